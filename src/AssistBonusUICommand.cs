/// <summary>
/// Records an assist the local player saw a shooter earn.
/// </summary>
internal sealed class AssistBonusUICommand : AddSpawnRecordCommand
{
}
