/// <summary>
/// A grid position of three ints.
/// </summary>
internal struct Int3
{
	public int x;
	public int y;
	public int z;

	public Int3(int x, int y, int z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Int3 zero
	{
		get { return new Int3(0, 0, 0); }
	}

	public static bool operator ==(Int3 a, Int3 b)
	{
		return a.x == b.x && a.y == b.y && a.z == b.z;
	}

	public static bool operator !=(Int3 a, Int3 b)
	{
		return !(a == b);
	}

	public override bool Equals(object other)
	{
		return other is Int3 && this == (Int3)other;
	}

	public override int GetHashCode()
	{
		// All three fields are combined, matching ==, so equal positions hash equally as
		// dictionary keys.
		return System.HashCode.Combine(x, y, z);
	}
}
