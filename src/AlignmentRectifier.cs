/// <summary>
/// Puts a machine back on its wheels.
/// </summary>
internal sealed class AlignmentRectifier
{
	/// <summary>
	/// The name an AI bot shows.
	/// </summary>
	internal interface IAIBotNameComponent
	{
	}
}
