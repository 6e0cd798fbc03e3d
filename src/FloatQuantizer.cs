using System;
using UnityEngine;

/// <summary>
/// Packs floats into 16 bits for the network. Each range fixes a scale: a value is multiplied by
/// it, rounded and held to a short; Half16Bit keeps the value as a half-precision float instead.
/// Vectors pack component by component, rotations as the x, y and z of the unit quaternion with w
/// made non-negative, w coming back as what makes the length 1.
/// </summary>
internal static class FloatQuantizer
{
	internal enum QuantizationRange
	{
		/// <summary>Fixed point, 13 fractional bits: 1/8192 steps within ±4.</summary>
		TQ3Q13,
		/// <summary>Fixed point, 8 fractional bits: 1/256 steps within ±128.</summary>
		TQ0Q8,
		/// <summary>±768 in 32767 steps.</summary>
		Range768,
		/// <summary>±255 in 32767 steps.</summary>
		Range255,
		/// <summary>A half-precision float.</summary>
		Half16Bit,
		/// <summary>±1 in 127 steps.</summary>
		Byte,
		/// <summary>±2048 in 32767 steps.</summary>
		SpawnPosition,
		/// <summary>±1 in 32767 steps.</summary>
		SpawnRotation
	}

	/// <summary>
	/// Three packed components.
	/// </summary>
	internal struct PackedVector
	{
		public short X;
		public short Y;
		public short Z;
	}

	/// <summary>
	/// The packed x, y and z of a rotation.
	/// </summary>
	internal struct PackedRotation
	{
		public short X;
		public short Y;
		public short Z;
	}

	static float Scale(QuantizationRange range)
	{
		switch (range)
		{
			case QuantizationRange.TQ3Q13: return 8192f;
			case QuantizationRange.TQ0Q8: return 256f;
			case QuantizationRange.Range768: return 32767f / 768f;
			case QuantizationRange.Range255: return 32767f / 255f;
			case QuantizationRange.Byte: return 127f;
			case QuantizationRange.SpawnPosition: return 32767f / 2048f;
			case QuantizationRange.SpawnRotation: return 32767f;
			default: throw new ArgumentOutOfRangeException("range");
		}
	}

	/// <summary>
	/// A value beyond the range comes back at its edge; for example 0.5 in TQ3Q13 packs to 4096.
	/// </summary>
	public static short Compress(float value, QuantizationRange range)
	{
		if (range == QuantizationRange.Half16Bit)
			return BitConverter.HalfToInt16Bits((Half)value);
		double scaled = Math.Round(value * Scale(range));
		return (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, scaled));
	}

	public static float Decompress(short value, QuantizationRange range)
	{
		if (range == QuantizationRange.Half16Bit)
			return (float)BitConverter.Int16BitsToHalf(value);
		return value / Scale(range);
	}

	public static PackedVector CompressVector(Vector3 value, QuantizationRange range)
	{
		return new PackedVector { X = Compress(value.x, range), Y = Compress(value.y, range), Z = Compress(value.z, range) };
	}

	public static Vector3 DecompressVector(PackedVector value, QuantizationRange range)
	{
		return new Vector3(Decompress(value.X, range), Decompress(value.Y, range), Decompress(value.Z, range));
	}

	public static PackedRotation CompressRotation(Quaternion value, QuantizationRange range)
	{
		float sign = value.w < 0f ? -1f : 1f;
		return new PackedRotation { X = Compress(value.x * sign, range), Y = Compress(value.y * sign, range), Z = Compress(value.z * sign, range) };
	}

	public static Quaternion DecompressRotation(PackedRotation value, QuantizationRange range)
	{
		float x = Decompress(value.X, range);
		float y = Decompress(value.Y, range);
		float z = Decompress(value.Z, range);
		float w = (float)Math.Sqrt(Math.Max(0f, 1f - x * x - y * y - z * z));
		return new Quaternion(x, y, z, w);
	}
}
