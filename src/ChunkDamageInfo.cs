/// <summary>
/// Damage dealt to one chunk of a machine.
/// </summary>
internal struct ChunkDamageInfo
{
}
