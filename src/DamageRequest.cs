using System.IO;
using Network.Events;

/// <summary>
/// Tells the battle server how much damage a shooter did to a player.
/// </summary>
internal sealed class DamageRequest : BinarySerializable
{
	readonly INetworkCommandSender sender;

	public int ShooterId;
	public int TargetId;
	public uint Damage;
	public OwnerReference Source;

	/// <summary>
	/// Only instances built with this constructor have a sender. Instances built from received
	/// bytes must not call Execute.
	/// </summary>
	public DamageRequest(INetworkCommandSender sender)
	{
		this.sender = sender;
	}

	public DamageRequest(byte[] data) : base(data)
	{
	}

	public void SetDamage(int shooterId, int targetId, uint damage, OwnerReference source)
	{
		ShooterId = shooterId;
		TargetId = targetId;
		Damage = damage;
		Source = source;
	}

	public void Execute()
	{
		sender.SendNetworkCommand(NetworkEvent.DamageRequest, this);
	}

	/// <summary>
	/// The layout is 13 bytes, little-endian: ShooterId, TargetId and Damage at 4 bytes each, then
	/// Source as 1 byte. Deserialize must read in the same order.
	/// </summary>
	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(ShooterId);
				writer.Write(TargetId);
				writer.Write(Damage);
				// Source travels as a single byte, so its values must stay within 0 to 255.
				writer.Write((byte)Source);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
		{
			ShooterId = reader.ReadInt32();
			TargetId = reader.ReadInt32();
			Damage = reader.ReadUInt32();
			Source = (OwnerReference)reader.ReadByte();
		}
	}
}
