/*
 * Record of a session's name, id, region, game mode, creation time and network config. All fields
 * are readonly and are set once by the constructor.
 */
using System;

internal sealed class SessionDescriptor
{
    public readonly string Name;
    public readonly int Id;
    public readonly string Region;
    public readonly GameModeType GameMode;
    public readonly DateTime CreatedAt;
    public readonly NetworkConfig Config;

    public SessionDescriptor(string name, int id, string region, GameModeType gameMode, DateTime createdAt, NetworkConfig config)
    {
        Name = name;
        Id = id;
        Region = region;
        GameMode = gameMode;
        CreatedAt = createdAt;
        Config = config;
    }
}
