/// <summary>
/// The context component the scene holds: the engine drives the game's composition root through it.
/// </summary>
internal abstract class GameContext : Svelto.Context.UnityContext<GameCompositionRoot>
{
}
