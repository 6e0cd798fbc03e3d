/// <summary>
/// Stores spawn point arrays per team and returns one spawn point for a team.
/// </summary>
internal interface ISpawnPointProvider2
{
    void SetSpawnPoints(int team, SpawningPoint[] spawnPoints);

    SpawningPoint GetSpawnPoint(int team);
}
