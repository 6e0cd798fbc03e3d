/// <summary>
/// Groups user input into categories that can be blocked.
/// </summary>
internal class InputMask
{
	internal enum UserInputCategory
	{
	}
}
