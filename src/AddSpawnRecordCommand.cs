using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Records an entry of the battle (a bonus earned, a projectile spawned) in the battle's record.
/// </summary>
internal class AddSpawnRecordCommand : ICommand
{
	SpawnRecord record;

	[Inject]
	internal SpawnRecords Records { private get; set; }

	public AddSpawnRecordCommand Inject(ref SpawnRecord spawnRecord)
	{
		record = spawnRecord;
		return this;
	}

	public void Execute()
	{
		Records.Add(record);
	}
}
