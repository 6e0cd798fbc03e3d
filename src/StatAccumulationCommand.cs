/*
 * Base command that sums, for each player, every cube type's value times its count from an
 * injected payload. It adds that total to the stat recorder under a stat id that subclasses choose
 * in ConfigureStat.
 */
using System.Collections.Generic;
using Svelto.Command;
using Svelto.IoC;

abstract class StatAccumulationCommand : ICommand, Svelto.Command.Dispatcher.IInjectableCommand, IInjectableCommand<object>
{
    StatPayload _payload;
    InGameStatId _statId;

    protected abstract void ConfigureStat();

    /// <summary>
    /// ConfigureStat runs from the base constructor, before the subclass constructor body, so it
    /// has to set the stat id through SetStatId without relying on anything that body initialises.
    /// </summary>
    public StatAccumulationCommand()
    {
        ConfigureStat();
    }

    [Inject]
    public StatRecorder StatWriter { private get; set; }

    [Inject]
    public CubeTypeDatabase CubeValueProvider { private get; set; }

    public ICommand Inject(object payload)
    {
        // A payload that is not a StatPayload becomes null here; Inject must receive one before
        // Execute runs.
        _payload = payload as StatPayload;
        return this;
    }

    public void Execute()
    {
        foreach (KeyValuePair<int, Dictionary<uint, uint>> player in _payload.GetCubeCountsByPlayer())
        {
            int playerId = player.Key;
            int total = 0;
            foreach (KeyValuePair<uint, uint> cube in player.Value)
            {
                uint cubeValue = (uint)CubeValueProvider.GetCubeValue(cube.Key);
                // Example: a cube value of 5 with a count of 3 adds 15; the product is computed as
                // uint and then cast to int.
                total += (int)(cubeValue * cube.Value);
            }
            StatWriter.AddStat(playerId, GetStatId(), total);
        }
    }

    protected InGameStatId GetStatId()
    {
        return _statId;
    }

    protected void SetStatId(InGameStatId statId)
    {
        _statId = statId;
    }
}
