/*
 * Entity node that pairs an AI bot's name component with its task implementor.
 */
using Simulation.SinglePlayer;
using Svelto.ECS;

internal sealed class AiBotNode : NodeWithID
{
    public AlignmentRectifier.IAIBotNameComponent NameComponent;
    public MyTaskImplementor brain;

    public AiBotNode()
    {
    }
}
