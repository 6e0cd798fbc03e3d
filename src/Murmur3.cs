/// <summary>
/// MurmurHash3, x86 32-bit variant.
/// </summary>
internal static class Murmur3
{
	public static uint MurmurHash3_x86_32(byte[] data, uint length, uint seed)
	{
		const uint c1 = 0xcc9e2d51;
		const uint c2 = 0x1b873593;
		uint h = seed;
		// Only the first length bytes are read, so length must not exceed data.Length.
		int blocks = (int)(length / 4);
		for (int i = 0; i < blocks; i++)
		{
			uint k = (uint)(data[i * 4] | data[i * 4 + 1] << 8 | data[i * 4 + 2] << 16 | data[i * 4 + 3] << 24);
			k = RotateLeft(k * c1, 15) * c2;
			h = RotateLeft(h ^ k, 13) * 5 + 0xe6546b64;
		}
		uint tail = 0;
		int offset = blocks * 4;
		// The 1 to 3 leftover bytes fold in last. For length 7: one 4-byte block, then a 3-byte
		// tail.
		switch (length & 3)
		{
			case 3:
				tail ^= (uint)data[offset + 2] << 16;
				goto case 2;
			case 2:
				tail ^= (uint)data[offset + 1] << 8;
				goto case 1;
			case 1:
				tail ^= data[offset];
				h ^= RotateLeft(tail * c1, 15) * c2;
				break;
		}
		// The length is mixed in so that inputs differing only in trailing zero bytes hash
		// differently.
		h ^= length;
		h ^= h >> 16;
		h *= 0x85ebca6b;
		h ^= h >> 13;
		h *= 0xc2b2ae35;
		h ^= h >> 16;
		return h;
	}

	static uint RotateLeft(uint x, int r)
	{
		return x << r | x >> (32 - r);
	}
}
