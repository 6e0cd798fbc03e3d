using System.Collections.Generic;

namespace ChatServiceLayer
{
	/// <summary>
	/// A request to the chat server whose answer carries a value; a refused request fails with the
	/// server's ChatReturnCode as its error code.
	/// </summary>
	internal abstract class ChatRequest<T> : PhotonRequestBase2<T>
	{
		protected ChatRequest() : base(string.Empty, string.Empty, 0)
		{
		}

		protected override ServiceConnection Connection
		{
			get { return ServiceConnection.Chat; }
		}

		/// <summary>
		/// A channel as the server describes it: 1 its name, 2 its kind, 3 its members' names.
		/// </summary>
		protected static ChatChannelInfo ReadChannel(Dictionary<byte, object> described)
		{
			string[] members = (string[])described[3];
			ChatUser[] users = new ChatUser[members.Length];
			for (int i = 0; i < members.Length; i++)
				users[i] = new ChatUser(members[i]);
			return new ChatChannelInfo((string)described[1], (ComponentRef)(int)described[2], users);
		}
	}

	/// <summary>
	/// A request to the chat server whose answer carries no value.
	/// </summary>
	internal abstract class ChatRequest : ServiceAnswerRequest2
	{
		protected ChatRequest() : base(string.Empty, string.Empty, 0)
		{
		}

		protected override ServiceConnection Connection
		{
			get { return ServiceConnection.Chat; }
		}
	}
}
