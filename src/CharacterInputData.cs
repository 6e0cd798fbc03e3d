/// <summary>
/// One frame of character input.
/// </summary>
internal struct CharacterInputData
{
}
