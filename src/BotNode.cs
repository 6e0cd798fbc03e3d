/*
 * Entity node carrying a bot's Team value alongside its threat component.
 */
using Svelto.ECS;

internal sealed class BotNode : NodeWithID
{
    public AmmoState Team;

    public IThreatComponent Threat;
}
