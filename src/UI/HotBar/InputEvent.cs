namespace UI.HotBar
{
	/// <summary>
	/// The input that put an item on the hot bar.
	/// </summary>
	internal struct InputEvent
	{
	}
}
