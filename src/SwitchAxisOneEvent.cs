/// <summary>
/// Input handler component for the second world-switch key.
/// </summary>
internal interface SwitchAxisOneEvent : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
	void HandleSwitchAxisOne();
}
