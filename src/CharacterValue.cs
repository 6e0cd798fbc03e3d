/*
 * Stack item that stores a single char and reports type id 11. CopyFrom takes the key of another
 * item and converts that item's value to char according to its type id. Clone makes a new item
 * with the same value and key.
 */
using System;

internal sealed class CharacterValue : StackItem
{
    private char _value;

    public char GetValue()
    {
        return _value;
    }

    public void SetValue(char value)
    {
        _value = value;
    }

    public override object BoxedValue
    {
        get
        {
            return GetValue();
        }

        set
        {
            // Convert.ToChar(object) throws for values that have no char conversion, such as a
            // bool or a multi-character string.
            SetValue(Convert.ToChar(value));
        }
    }

    public override int TypeId
    {
        get
        {
            return 11;
        }
    }

    public override StackItem CopyFrom(StackItem other)
    {
        // The key is copied before the type switch, so an unsupported type or a failed conversion
        // still leaves the new key in place.
        SetKey(other.GetKey());
        switch (other.TypeId)
        {
            case 6:
                // A bool goes through Convert.ToByte to char 0 or 1, as in UnsignedIntValue;
                // Convert.ToChar(bool) alone always throws InvalidCastException.
                SetValue((char)Convert.ToByte(((BoolValue)other).GetValue()));
                break;
            case 4:
                SetValue((char)((TokenHolder)other).GetValue());
                break;
            case 20:
                SetValue((char)((ShortValue)other).GetValue());
                break;
            case 15:
                // Casting a floating value drops the fraction, so 65.9 becomes 'A'.
                SetValue((char)((DoubleValue)other).GetValue());
                break;
            case 10:
                SetValue((char)((UnsignedIntValue)other).GetValue());
                break;
            case 8:
                SetValue((char)((LongValue)other).GetValue());
                break;
            case 18:
                SetValue((char)((UnsignedShortValue)other).GetValue());
                break;
            case 2:
                SetValue((char)((IntValue)other).GetValue());
                break;
            case 3:
                // The sbyte is widened through uint, so negative values wrap: -1 becomes char
                // 0xFFFF.
                SetValue((char)(uint)((SByteValue)other).GetValue());
                break;
            case 16:
                // Convert.ToChar(string) needs exactly one character and throws FormatException
                // otherwise.
                SetValue(Convert.ToChar(((StringValue)other).GetValue()));
                break;
            case 14:
                SetValue((char)((FloatValue)other).GetValue());
                break;
            case 1:
                SetValue((char)((ByteValue)other).GetValue());
                break;
            case 11:
                SetValue(((CharacterValue)other).GetValue());
                break;
            case 23:
                SetValue(Convert.ToChar(((EnumValue)other).GetValue()));
                break;
            default:
                // Type ids without a case end here with ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override StackItem Clone()
    {
        CharacterValue copy = new CharacterValue();
        copy.SetValue(_value);
        copy.SetKey(GetKey());
        return copy;
    }
}
