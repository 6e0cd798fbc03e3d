/// <summary>
/// A chat channel the player has: its key, name and kind, and whether it is disconnected.
/// </summary>
internal interface IChatChannel
{
	string GetKey();

	string GetName();

	ComponentRef GetChannelType();

	bool IsDisconected();
}
