/*
 * Holds a bot's player, team and machine ids, set once in the constructor. Player and team ids can
 * be read only through IAIBotIdDataComponent, while machine id is also public.
 */
using Simulation.SinglePlayer;

internal sealed class AIBotIdData : IAIBotIdDataComponent
{
    private int _playerId;
    private int _teamId;
    private int _machineId;

    public AIBotIdData(int playerId, int teamId, int machineId)
    {
        _playerId = playerId;
        _teamId = teamId;
        _machineId = machineId;
    }

    int IAIBotIdDataComponent.playerId
    {
        get { return _playerId; }
    }

    int IAIBotIdDataComponent.teamId
    {
        get { return _teamId; }
    }

    public int machineId
    {
        get { return _machineId; }
    }
}
