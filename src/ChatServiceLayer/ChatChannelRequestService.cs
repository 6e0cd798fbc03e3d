using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

namespace ChatServiceLayer
{
	/// <summary>
	/// Joins a chat channel, with its password when it has one; the answer is the channel joined.
	/// </summary>
	internal sealed class ChatChannelRequestService : ChatRequest<ChatChannelInfo>, IServiceRequest<ChatChannelRequestPayload>
	{
		ChatChannelRequestPayload payload;

		public void Inject(ChatChannelRequestPayload registerData)
		{
			payload = registerData;
		}

		protected override byte GetOperationCode()
		{
			return 1;
		}

		protected override OperationRequest BuildOperationRequest()
		{
			return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, payload.Name }, { 2, (int)payload.Type }, { 3, payload.Password } } };
		}

		protected override ChatChannelInfo ParseResponse(OperationResponse response)
		{
			return ReadChannel(response.Parameters);
		}
	}
}
