/// <summary>
/// Marks a component that takes character input.
/// </summary>
internal interface ICharacterInputHandler
{
}
