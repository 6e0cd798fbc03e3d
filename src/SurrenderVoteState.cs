using System.Collections.Generic;
using System.IO;

/// <summary>
/// A change of the surrender vote as the battle server reports it: a vote opened by a player for
/// some seconds, the votes cast so far, or the vote over, passed or not, with the seconds until
/// the next one may open.
/// </summary>
internal sealed class SurrenderVoteState : BinarySerializable
{
	public const byte Opened = 0;
	public const byte VotesCast = 1;
	public const byte Ended = 2;

	public byte Kind;
	public int PlayerId;
	public int Seconds;
	public bool Passed;
	public List<bool> Votes = new List<bool>();

	public SurrenderVoteState(byte kind, int playerId, int seconds, bool passed, List<bool> votes)
	{
		Kind = kind;
		PlayerId = playerId;
		Seconds = seconds;
		Passed = passed;
		Votes = votes;
	}

	public SurrenderVoteState(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(Kind);
				writer.Write(PlayerId);
				writer.Write(Seconds);
				writer.Write(Passed);
				writer.Write(Votes.Count);
				foreach (bool vote in Votes)
					writer.Write(vote);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
		{
			Kind = reader.ReadByte();
			PlayerId = reader.ReadInt32();
			Seconds = reader.ReadInt32();
			Passed = reader.ReadBoolean();
			Votes = new List<bool>();
			for (int count = reader.ReadInt32(); count > 0; count--)
				Votes.Add(reader.ReadBoolean());
		}
	}
}
