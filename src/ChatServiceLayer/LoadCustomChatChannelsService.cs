namespace ChatServiceLayer
{
	/// <summary>
	/// Loads the custom channels the player is in.
	/// </summary>
	internal sealed class LoadCustomChatChannelsService : LoadChatChannelsService
	{
		protected override byte GetOperationCode()
		{
			return 5;
		}
	}
}
