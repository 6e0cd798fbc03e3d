namespace Loot
{
	/// <summary>
	/// An event about a match objective.
	/// </summary>
	internal struct ObjectiveEventData
	{
	}
}
