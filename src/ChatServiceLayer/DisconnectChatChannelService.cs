using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

namespace ChatServiceLayer
{
	/// <summary>
	/// Leaves a chat channel.
	/// </summary>
	internal sealed class DisconnectChatChannelService : ChatRequest, IServiceRequest<NamedReference>
	{
		NamedReference channel;

		public void Inject(NamedReference registerData)
		{
			channel = registerData;
		}

		protected override byte GetOperationCode()
		{
			return 2;
		}

		protected override OperationRequest BuildOperationRequest()
		{
			// Parameter 1 carries the channel name and parameter 2 its target as an int. Inject
			// must run first, or channel is null here.
			return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, channel.Name }, { 2, (int)channel.Target } } };
		}
	}
}
