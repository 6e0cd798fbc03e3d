using System;

/// <summary>
/// The cube type, face, byte and int values the build tools have selected; listeners hear each
/// change.
/// </summary>
internal sealed class CubeTypeSelector : ICubeTypeSelector
{
	/// <summary>
	/// Each event starts as an empty delegate, so the setters can raise it without a null check,
	/// even after every listener is removed.
	/// </summary>
	Action<CubeTypeID> onCubeType = delegate { };
	Action<CubeFaceChoice> onCubeFace = delegate { };
	Action<byte> onByte = delegate { };
	Action<int> onInt = delegate { };
	CubeTypeID cubeType;
	CubeFaceChoice cubeFace;
	byte byteValue;
	int intValue;

	public void AddCubeTypeListener(Action<CubeTypeID> listener) { onCubeType += listener; }
	public void RemoveCubeTypeListener(Action<CubeTypeID> listener) { onCubeType -= listener; }
	public void AddCubeFaceListener(Action<CubeFaceChoice> listener) { onCubeFace += listener; }
	public void RemoveCubeFaceListener(Action<CubeFaceChoice> listener) { onCubeFace -= listener; }
	public void AddByteListener(Action<byte> listener) { onByte += listener; }
	public void RemoveByteListener(Action<byte> listener) { onByte -= listener; }
	public void AddIntListener(Action<int> listener) { onInt += listener; }
	public void RemoveIntListener(Action<int> listener) { onInt -= listener; }

	/// <summary>
	/// The value is stored before listeners are told, so a listener calling GetCubeType sees the
	/// new value. The event fires even when the value is unchanged.
	/// </summary>
	public void SetCubeType(CubeTypeID value)
	{
		cubeType = value;
		onCubeType(value);
	}

	public CubeTypeID GetCubeType() { return cubeType; }

	public void SetIntValue(int value)
	{
		intValue = value;
		onInt(value);
	}

	public int GetIntValue() { return intValue; }

	public void SetByteValue(byte value)
	{
		byteValue = value;
		onByte(value);
	}

	public byte GetByteValue() { return byteValue; }

	public void SetCubeFace(CubeFaceChoice value)
	{
		cubeFace = value;
		onCubeFace(value);
	}

	public CubeFaceChoice GetCubeFace() { return cubeFace; }
}
