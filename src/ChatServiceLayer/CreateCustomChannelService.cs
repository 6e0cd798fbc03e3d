using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

namespace ChatServiceLayer
{
	/// <summary>
	/// Creates a custom chat channel with a password, with the player in it.
	/// </summary>
	internal sealed class CreateCustomChannelService : ChatRequest, IServiceRequest<ChatChannelRequestPayload>
	{
		ChatChannelRequestPayload payload;

		public void Inject(ChatChannelRequestPayload registerData)
		{
			payload = registerData;
		}

		protected override byte GetOperationCode()
		{
			return 3;
		}

		protected override OperationRequest BuildOperationRequest()
		{
			return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, payload.Name }, { 2, (int)payload.Type }, { 3, payload.Password } } };
		}
	}
}
