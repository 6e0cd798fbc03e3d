using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace ChatServiceLayer
{
	/// <summary>
	/// Loads the channels the player is in, but for custom ones.
	/// </summary>
	internal class LoadChatChannelsService : ChatRequest<IEnumerable<ChatChannelInfo>>
	{
		protected override byte GetOperationCode()
		{
			return 4;
		}

		protected override IEnumerable<ChatChannelInfo> ParseResponse(OperationResponse response)
		{
			List<ChatChannelInfo> channels = new List<ChatChannelInfo>();
			foreach (Dictionary<byte, object> described in (Dictionary<byte, object>[])response.Parameters[1])
				channels.Add(ReadChannel(described));
			return channels;
		}
	}
}
