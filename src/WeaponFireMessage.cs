/*
 * Describes one weapon shot for the network: firing player, origin, direction, range, lock-on
 * state, target type, and the weapon's category and size. Configure and Apply both overwrite every
 * field, so one instance can be reused for each shot. Serialize packs origin and direction into
 * quantized shorts using two different ranges, writes range as a full float, and puts both lock-on
 * flags into one bitmask byte. Deserialize reads the same layout back in the same order. Only the
 * weapon's category and size are sent, and on read they are written into the descriptor this
 * message already holds.
 */
using System.IO;
using UnityEngine;
using Simulation.Hardware.Weapons;

internal sealed class WeaponFireMessage : BinarySerializable
{
	public int PlayerId;
	public Vector3 Origin;
	public Vector3 Direction;
	public bool IsHardLockOn;
	public bool IsSoftLockOn;
	public TargetType Target;
	public float Range;
	/// <summary>
	/// A default descriptor exists so Deserialize always has an object to write category and size
	/// into.
	/// </summary>
	public ItemDescriptor Weapon = new NoWeaponDescriptor(ItemCategory.NotAWeapon, ItemSize.NotAWeapon);

	public WeaponFireMessage()
	{
	}

	public WeaponFireMessage(byte[] serializedBuffer) : base(serializedBuffer)
	{
	}

	/// <summary>
	/// Configure and Apply do the same work. Each replaces the Weapon reference with the caller's
	/// descriptor, and a later Deserialize would then modify that caller's object.
	/// </summary>
	public void Configure(int firingPlayer, ItemDescriptor weaponItemDescriptor, Vector3 bulletStart, Vector3 bulletDirection, bool softLockOn, bool hardLockOn, float weaponRange, TargetType targetType)
	{
		PlayerId = firingPlayer;
		Weapon = weaponItemDescriptor;
		Origin = bulletStart;
		Direction = bulletDirection;
		IsSoftLockOn = softLockOn;
		IsHardLockOn = hardLockOn;
		Range = weaponRange;
        Target = targetType;
	}
    public void Apply(int firingPlayer, ItemDescriptor weaponItemDescriptor, Vector3 bulletStart, Vector3 bulletDirection, bool softLockOn, bool hardLockOn, float weaponRange, TargetType targetType)
    {
        PlayerId = firingPlayer;
        Weapon = weaponItemDescriptor;
        Origin = bulletStart;
        Direction = bulletDirection;
        IsSoftLockOn = softLockOn;
        IsHardLockOn = hardLockOn;
        Range = weaponRange;
        Target = targetType;
    }

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				//with one byte we can only store 255 players
				writer.Write((byte)PlayerId);

                // Origin is packed with the TQ3Q13 range and Direction with TQ0Q8. Each side must
                // use the matching range, because the same short stands for different floats under
                // each.
                writer.Write(FloatQuantizer.Compress(Origin.x, FloatQuantizer.QuantizationRange.TQ3Q13));
                writer.Write(FloatQuantizer.Compress(Origin.y, FloatQuantizer.QuantizationRange.TQ3Q13));
                writer.Write(FloatQuantizer.Compress(Origin.z, FloatQuantizer.QuantizationRange.TQ3Q13));

				writer.Write(FloatQuantizer.Compress(Direction.x, FloatQuantizer.QuantizationRange.TQ0Q8));
				writer.Write(FloatQuantizer.Compress(Direction.y, FloatQuantizer.QuantizationRange.TQ0Q8));
				writer.Write(FloatQuantizer.Compress(Direction.z, FloatQuantizer.QuantizationRange.TQ0Q8));

				// Range is written as a raw four-byte float, so it keeps full precision.
				writer.Write(Range);
				// Bit 0 holds soft lock and bit 1 holds hard lock. For example, soft lock alone
				// gives 1, and both flags give 3.
				byte lockOnMask = 0;
				lockOnMask |= (byte)(IsSoftLockOn ? 1 : 0);
				lockOnMask |= (byte)((IsHardLockOn ? 1 : 0) << 1);
				//write out bitmask for lock on states
				stream.WriteByte(lockOnMask);

				// The target type is sent as one byte, while category and size are sent as full
				// ints.
				writer.Write((byte)Target);
				writer.Write((int)Weapon.itemCategory);
				writer.Write((int)Weapon.itemSize);

				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] buffer)
	{
		using (MemoryStream stream = new MemoryStream(buffer))
		{
			using (BinaryReader reader = new BinaryReader(stream))
			{
				// Reads follow the write order: a byte, six shorts, a float, the mask byte, the
				// target byte, then two ints.
				PlayerId = reader.ReadByte();

                Origin.x = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.TQ3Q13);
                Origin.y = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.TQ3Q13);
                Origin.z = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.TQ3Q13);

				Direction.x = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.TQ0Q8);
				Direction.y = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.TQ0Q8);
				Direction.z = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.TQ0Q8);

				Range = reader.ReadSingle();

				byte lockOnMask = reader.ReadByte();
				IsSoftLockOn = ((lockOnMask & 1) != 0); 
				// The mask is decoded with the same bit positions used to build it: 3 gives true
				// for both flags.
				IsHardLockOn = ((lockOnMask >> 1 & 1) != 0);

				Target = (TargetType)reader.ReadByte();

				// These assignments change the Weapon descriptor the message already holds instead
				// of creating a new one.
				Weapon.itemCategory = (ItemCategory)reader.ReadInt32();
				Weapon.itemSize = (ItemSize)reader.ReadInt32();
			}
		}
	}
}
