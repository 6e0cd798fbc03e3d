/*
 * A stack item holding one unsigned 32-bit value, identified by TypeId 10. Values enter in three
 * ways. SetValue stores one directly. The BoxedValue setter narrows common numeric types by cast
 * and sends anything else through Convert.ToUInt32. CopyFrom takes another item's key and converts
 * its value according to that item's TypeId. Clone produces a new item with the same value and
 * key.
 */
using System;

internal sealed class UnsignedIntValue : StackItem
{
	private uint storedValue;

	public uint GetValue()
	{
		return storedValue;
	}

	public void SetValue(uint newValue)
	{
		this.storedValue = newValue;
	}

	public override object BoxedValue
	{
		get
		{
			return GetValue();
		}

		set
		{
			// In an unchecked context these integer casts wrap without range checks: an int of -1
			// becomes 4294967295, and a long of 4294967296 becomes 0.
			if (value is short)
			{
				SetValue((uint)((short)value));
				return;
			}
			if (value is int)
			{
				SetValue((uint)((int)value));
				return;
			}
			if (value is long)
			{
				SetValue((uint)((long)value));
				return;
			}
			if (value is ulong)
			{
				SetValue((uint)((ulong)value));
				return;
			}
			if (value is float)
			{
				SetValue((uint)((float)value));
				return;
			}
			if (value is double)
			{
				SetValue((uint)((double)value));
				return;
			}
			// Other types, such as strings or decimals, go through Convert.ToUInt32, which throws
			// on text it cannot parse or on values out of range.
			SetValue(Convert.ToUInt32(value));
		}
	}

	public override StackItem Clone()
	{
		UnsignedIntValue copy = new UnsignedIntValue();
		copy.SetValue(storedValue);
		copy.SetKey(GetKey());
		return copy;
	}

	public override int TypeId
	{
		get
		{
			return 10;
		}
	}

	public override StackItem CopyFrom(StackItem other)
	{
		// The key is set before the type switch, so an unsupported TypeId throws after the key has
		// already changed.
		SetKey(other.GetKey());
		switch (other.TypeId)
		{
		case 6:
			// A bool becomes 1 or 0.
			SetValue(Convert.ToByte(((BoolValue)other).GetValue()));
			break;
		case 1:
			SetValue(((ByteValue)other).GetValue());
			break;
		case 15:
			SetValue((uint)((DoubleValue)other).GetValue());
			break;
		case 4:
			SetValue((uint)((TokenHolder)other).GetValue());
			break;
		case 14:
			SetValue((uint)((FloatValue)other).GetValue());
			break;
		case 18:
			SetValue(((UnsignedShortValue)other).GetValue());
			break;
		case 10:
			SetValue(((UnsignedIntValue)other).GetValue());
			break;
		case 20:
			SetValue((uint)((ShortValue)other).GetValue());
			break;
		case 8:
			SetValue((uint)((LongValue)other).GetValue());
			break;
		case 23:
			SetValue(Convert.ToUInt32(((EnumValue)other).GetValue()));
			break;
		case 16:
			SetValue(Convert.ToUInt32(((StringValue)other).GetValue()));
			break;
		case 2:
			SetValue((uint)((IntValue)other).GetValue());
			break;
		case 3:
			SetValue((uint)((SByteValue)other).GetValue());
			break;
		case 22:
			SetValue((uint)((UnsignedLongValue)other).GetValue());
			break;
		case 7:
			// An explicit decimal conversion throws OverflowException when the value is out of
			// range, unlike the other casts here.
			SetValue((uint)((DecimalValue)other).GetValue());
			break;
		case 11:
			// A char widens to its UTF-16 code unit value.
			SetValue(((CharacterValue)other).GetValue());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}
