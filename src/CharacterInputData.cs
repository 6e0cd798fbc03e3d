/// <summary>
/// One frame of character input: the value of each input action, by action id.
/// </summary>
internal struct CharacterInputData
{
	public float[] data;
}
