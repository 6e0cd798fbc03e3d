using System;

/// <summary>
/// Stack item that holds one value of T under a fixed kind code, for the converters
/// (CharacterValue, UnsignedIntValue) to read. The kinds that only do that follow.
/// </summary>
internal abstract class TypedValue<T> : StackItem
{
	private readonly T value;
	private readonly int typeId;

	protected TypedValue(T value, int typeId)
	{
		this.value = value;
		this.typeId = typeId;
	}

	public T GetValue()
	{
		return value;
	}

	public override int TypeId
	{
		get
		{
			return typeId;
		}
	}
}

internal sealed class ByteValue : TypedValue<byte>
{
	public ByteValue(byte value) : base(value, 1) {}
}

internal sealed class IntValue : TypedValue<int>
{
	public IntValue(int value) : base(value, 2) {}
}

internal sealed class SByteValue : TypedValue<sbyte>
{
	public SByteValue(sbyte value) : base(value, 3) {}
}

/// <summary>
/// A 32-bit value, as an instruction's operand carries a type token.
/// </summary>
internal sealed class TokenHolder : TypedValue<int>
{
	public TokenHolder(int value) : base(value, 4) {}
}

internal sealed class BoolValue : TypedValue<bool>
{
	public BoolValue(bool value) : base(value, 6) {}
}

internal sealed class DecimalValue : TypedValue<decimal>
{
	public DecimalValue(decimal value) : base(value, 7) {}
}

internal sealed class LongValue : TypedValue<long>
{
	public LongValue(long value) : base(value, 8) {}
}

internal sealed class FloatValue : TypedValue<float>
{
	public FloatValue(float value) : base(value, 14) {}
}

internal sealed class DoubleValue : TypedValue<double>
{
	public DoubleValue(double value) : base(value, 15) {}
}

internal sealed class StringValue : TypedValue<string>
{
	public StringValue(string value) : base(value, 16) {}
}

internal sealed class UnsignedShortValue : TypedValue<ushort>
{
	public UnsignedShortValue(ushort value) : base(value, 18) {}
}

internal sealed class ShortValue : TypedValue<short>
{
	public ShortValue(short value) : base(value, 20) {}
}

internal sealed class UnsignedLongValue : TypedValue<ulong>
{
	public UnsignedLongValue(ulong value) : base(value, 22) {}
}

internal sealed class EnumValue : TypedValue<Enum>
{
	public EnumValue(Enum value) : base(value, 23) {}
}
