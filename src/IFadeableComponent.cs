/*
 * An input-handling component whose fade amount can be set as a float.
 */
using Svelto.ES.Legacy;

internal interface IFadeableComponent : IComponent, ICharacterInputHandler
{
    void SetFadeAmount(float amount);
}
