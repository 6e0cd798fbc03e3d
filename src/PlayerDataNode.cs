/*
 * Entity node whose public fields hold one player's stats, inventory, equipment, progress and
 * profile components.
 */
using Svelto.ECS;

internal sealed class PlayerDataNode : NodeWithID
{
    public IPlayerStatsComponent stats;
    public IInventoryComponent inventory;
    public IAudioSource equipment;
    public IProgressComponent progress;
    public IProfileComponent profile;

    public PlayerDataNode()
    {
    }
}
