/// <summary>
/// Damage queries and callbacks keyed by entity id.
/// </summary>
internal interface afi
{
	float __n1eb2787f06312c996b0dded8(int id);
	float __n6d9eee39b8d9835d86143416(int id);
	void __ne2bf29e39d48be0738701d5a(int id, ctg data);
	void __n7668ab239309bcc842300085(mv data);
	void __necadccbee15a107435349cba(Svelto.DataStructures.FasterList<ChunkDamageInfo> damage, int id);
}

internal struct ctg
{
}

internal struct mv
{
}
