/*
 * An input handler component that also accepts EditingInput values.
 */
using Svelto.ES.Legacy;

internal interface IEditingInputHandler : IComponent, ICharacterInputHandler
{
    void HandleEditingInput(EditingInput input);
}
