namespace Robocraft.GUI
{
	/// <summary>
	/// What a button inside a list sends.
	/// </summary>
	internal static class ListButtonMessages
	{
		/// <summary>
		/// Which button of the list entry was clicked, and which entry.
		/// </summary>
		internal sealed class ListButtonPayload
		{
			public readonly string ButtonKey;
			public readonly string SelectedKey;

			public ListButtonPayload(string buttonKey, string selectedKey)
			{
				ButtonKey = buttonKey;
				SelectedKey = selectedKey;
			}
		}
	}
}
