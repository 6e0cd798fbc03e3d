/// <summary>
/// The context component of the battle scene: the engine drives the battle's composition root
/// through it once the scene is loaded.
/// </summary>
internal sealed class BattleContext : Svelto.Context.UnityContext<BattleCompositionRoot>
{
}
