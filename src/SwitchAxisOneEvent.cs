/// <summary>
/// Input handler component for the second world-switch key.
/// </summary>
internal interface SwitchAxisOneEvent : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
	void __nbc45b75309c2bf4042c818a4();
}
