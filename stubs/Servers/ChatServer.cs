// Stand-in for the game's chat server: the chat channels (public, custom with a password, clan, platoon, battle) with their members, joined, created, left and listed by the player.
using System.Collections.Generic;

namespace Servers
{
	public sealed class ChatServer : StandInServer
	{
		public const byte Join = 1;
		public const byte Leave = 2;
		public const byte CreateCustom = 3;
		public const byte ListChannels = 4;
		public const byte ListCustomChannels = 5;

		sealed class Channel
		{
			public string Name;
			public ComponentRef Type;
			public string Password;
			public readonly List<string> Members = new List<string>();
		}

		readonly PlayerRecord player;
		readonly List<Channel> channels = new List<Channel>();

		/// <summary>
		/// The server starts with a public channel, a custom channel with a password and a battle
		/// channel, each with other members in it, and the clan and platoon channels the player is in.
		/// </summary>
		public ChatServer(PlayerRecord player)
		{
			this.player = player;
			Add("general", ComponentRef.Public, null, "mate", "rival");
			Add("builders", ComponentRef.Custom, "cubes", "mate");
			Add("462371074", ComponentRef.Clan, null, player.Name, "mate");
			Add("platoon", ComponentRef.Platoon, null, player.Name, "mate");
			Add("battle", ComponentRef.Battle, null, "rival");
		}

		void Add(string name, ComponentRef type, string password, params string[] members)
		{
			Channel channel = new Channel { Name = name, Type = type, Password = password };
			channel.Members.AddRange(members);
			channels.Add(channel);
		}

		Channel Find(string name, ComponentRef type)
		{
			return channels.Find(channel => channel.Type == type && string.Equals(channel.Name, name, System.StringComparison.OrdinalIgnoreCase));
		}

		protected override bool Answer(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			switch (operationCode)
			{
				case ListChannels:
					answer[1] = Listed(channel => channel.Type != ComponentRef.Custom);
					return true;
				case ListCustomChannels:
					answer[1] = Listed(channel => channel.Type == ComponentRef.Custom);
					return true;
			}
			return false;
		}

		/// <summary>
		/// Joining asks for the password of a channel that has one; joining a channel twice keeps the
		/// player in it once. Creating takes a name no custom channel has; leaving needs the player
		/// to be in the channel.
		/// </summary>
		protected override short AnswerWithCode(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			if (operationCode != Join && operationCode != Leave && operationCode != CreateCustom)
				return base.AnswerWithCode(operationCode, parameters, answer);
			string name = (string)parameters[1];
			ComponentRef type = (ComponentRef)(int)parameters[2];
			Channel channel = Find(name, type);
			switch (operationCode)
			{
				case CreateCustom:
					if (channel != null)
						return (short)ChatReturnCode.ChannelExists;
					Add(name, ComponentRef.Custom, (string)parameters[3], player.Name);
					return Ok;
				case Leave:
					if (channel == null || !channel.Members.Remove(player.Name))
						return (short)ChatReturnCode.NotInChannel;
					return Ok;
			}
			if (channel == null)
				return (short)ChatReturnCode.ChannelNotExists;
			string password = (string)parameters[3];
			if (channel.Password != null && string.IsNullOrEmpty(password))
				return (short)ChatReturnCode.PasswordRequired;
			if (channel.Password != null && channel.Password != password)
				return (short)ChatReturnCode.IncorrectPassword;
			if (!channel.Members.Contains(player.Name))
				channel.Members.Add(player.Name);
			Describe(channel, answer);
			return Ok;
		}

		static void Describe(Channel channel, Dictionary<byte, object> answer)
		{
			answer[1] = channel.Name;
			answer[2] = (int)channel.Type;
			answer[3] = channel.Members.ToArray();
		}

		/// <summary>
		/// The channels of a kind the player is in, each as its name, type and members.
		/// </summary>
		Dictionary<byte, object>[] Listed(System.Predicate<Channel> kind)
		{
			List<Dictionary<byte, object>> listed = new List<Dictionary<byte, object>>();
			foreach (Channel channel in channels)
			{
				if (!kind(channel) || !channel.Members.Contains(player.Name))
					continue;
				Dictionary<byte, object> described = new Dictionary<byte, object>();
				Describe(channel, described);
				listed.Add(described);
			}
			return listed.ToArray();
		}
	}
}
