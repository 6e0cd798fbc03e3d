using System;

/// <summary>
/// Stack item holding a char; its kind code is 11.
/// </summary>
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

    public override object GetBoxedValue()
    {
        return GetValue();
    }

    public override void SetBoxedValue(object value)
    {
        SetValue(Convert.ToChar(value));
    }

    public override int GetKind()
    {
        return 11;
    }

    /// <summary>
    /// Copies the other item's shared state, then converts its value by kind. Integer sources are
    /// cast without range checks, so wider values keep only their low 16 bits, e.g. 65601 becomes
    /// 'A' (65).
    /// </summary>
    public override StackItem CopyFrom(StackItem other)
    {
        abkt(other.abks());
        switch (other.GetKind())
        {
            case 6:
                // Convert.ToChar throws OverflowException for values outside the char range,
                // unlike the casts below.
                SetValue(Convert.ToChar(((cda)other).acjq()));
                break;
            case 4:
                SetValue((char)((TokenHolder)other).adml());
                break;
            case 20:
                SetValue((char)((aux)other).ssx());
                break;
            case 15:
                SetValue((char)((axm)other).tqn());
                break;
            case 10:
                SetValue((char)((UnsignedIntValue)other).GetValue());
                break;
            case 8:
                SetValue((char)((aee)other).nlg());
                break;
            case 18:
                SetValue((char)((azc)other).uba());
                break;
            case 2:
                SetValue((char)(int)((cau)other).abse());
                break;
            case 3:
                SetValue((char)(uint)((auy)other).sta());
                break;
            case 16:
                SetValue(Convert.ToChar(((bky)other).xvn()));
                break;
            case 14:
                SetValue((char)((ano)other).qdh());
                break;
            case 1:
                SetValue((char)((czn)other).aimr());
                break;
            case 11:
                SetValue(((CharacterValue)other).GetValue());
                break;
            case 23:
                SetValue(Convert.ToChar((object)((awy)other).tks()));
                break;
            // Any kind not listed here cannot be converted to a char.
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override StackItem Clone()
    {
        CharacterValue copy = new CharacterValue();
        copy.SetValue(_value);
        // The clone gets both the value and the shared state copied from this item.
        copy.abkt(abks());
        return copy;
    }
}
