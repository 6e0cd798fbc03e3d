/*
 * Packs a weapon's per-node positions, directions, flags and target types, plus its spread and
 * descriptor, into bytes and back. Populate fills the fields from caller data. Serialize writes a
 * count header, one fixed-size record per node and a trailer. Deserialize reads the same layout,
 * appending each node to the lists and writing category and size into the existing descriptor.
 */
using System.IO;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;
using UnityEngine;

sealed class WeaponStateSnapshot : BinarySerializable
    {
        /// <summary>
        /// Stored as one byte on the wire, so only 0 to 255 round-trip; Serialize reads this many
        /// entries from every per-node list.
        /// </summary>
        public int amountOfNodes;
        /// <summary>
        /// Also sent as one byte; no per-module data follows it.
        /// </summary>
        public int amountOfModules;
        public float Spread;
        public FasterList<Vector3> Directions = new FasterList<Vector3>();
        public FasterList<Vector3> Positions = new FasterList<Vector3>();
        public FasterList<bool> areHorizontal = new FasterList<bool>();
        public FasterList<bool> PrimaryFlags = new FasterList<bool>();
        public FasterList<TargetType> TargetTypes = new FasterList<TargetType>();
        /// <summary>
        /// Starts as a placeholder descriptor; Deserialize overwrites its category and size in
        /// place rather than replacing it.
        /// </summary>
        public ItemDescriptor weaponDescriptor = new NoWeaponDescriptor(ItemCategory.NotAWeapon, ItemSize.NotAWeapon);

        public WeaponStateSnapshot()
        {
        }

        public WeaponStateSnapshot(byte[] bytes) : base(bytes)
        {
        }

        public void Populate(int nodes, int modules, ItemDescriptor descriptor, FasterList<Vector3> positions,
            FasterList<Vector3> directions,
            FasterList<bool> areHorizontals, FasterList<bool> primaryFlags, float spread, 
            FasterList<TargetType> targetTypes)
        {
            amountOfNodes = nodes;
            amountOfModules = modules;
            // The lists are assigned by reference, so later changes to the caller's lists show up
            // here and in Serialize.
            Positions = positions;
            Directions = directions;
            PrimaryFlags = primaryFlags;
            areHorizontal = areHorizontals;
            TargetTypes = targetTypes;
            weaponDescriptor = descriptor;
            Spread = spread;
        }

        public override byte[] Serialize()
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stream))
                {
                    writer.Write((byte) amountOfNodes);
                    writer.Write((byte) amountOfModules);
                    // Nodes are written from the first index to the last. Deserialize appends them
                    // in the order it reads them, so the rebuilt lists keep the sender's order.
                    for (var i = 0; i < amountOfNodes; i++)
                    {
                        // Positions use the Half16Bit range and directions the Byte range;
                        // Deserialize reads each of these six values back as a 16-bit integer with
                        // the matching range.
                        writer.Write(
                            FloatQuantizer.Compress(Positions[i].x, FloatQuantizer.QuantizationRange.Half16Bit));
                        writer.Write(
                            FloatQuantizer.Compress(Positions[i].y, FloatQuantizer.QuantizationRange.Half16Bit));
                        writer.Write(
                            FloatQuantizer.Compress(Positions[i].z, FloatQuantizer.QuantizationRange.Half16Bit));
                        writer.Write(
                            FloatQuantizer.Compress(Directions[i].x, FloatQuantizer.QuantizationRange.Byte));
                        writer.Write(
                            FloatQuantizer.Compress(Directions[i].y, FloatQuantizer.QuantizationRange.Byte));
                        writer.Write(
                            FloatQuantizer.Compress(Directions[i].z, FloatQuantizer.QuantizationRange.Byte));
                        // Bit 0 holds the primary flag and bit 1 the horizontal flag; for example,
                        // primary and horizontal give 3, and horizontal only gives 2.
                        byte bitRailData = 0;
                        bitRailData |= (byte) (PrimaryFlags[i] ? 1 : 0);
                        bitRailData |= (byte) ((areHorizontal[i] ? 1 : 0) << 1);
                        stream.WriteByte(bitRailData);
                        // The target type is narrowed to one byte, so only enum values up to 255
                        // round-trip.
                        writer.Write((byte) TargetTypes[i]);
                    }

                    // The trailer is spread as a 4-byte float, then category and size as 4-byte
                    // ints.
                    writer.Write(Spread);
                    writer.Write((int) weaponDescriptor.itemCategory);
                    writer.Write((int) weaponDescriptor.itemSize);

                    // ToArray runs inside the using blocks, before the writer and stream are
                    // disposed.
                    return stream.ToArray();
                }
            }
        }

        public override void Deserialize(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                using (var reader = new BinaryReader(stream))
                {
                    // Counts are read as unsigned bytes, so a count written from 300 comes back as
                    // 44.
                    amountOfNodes = reader.ReadByte();
                    amountOfModules = reader.ReadByte();
                    // The counter only counts iterations; each pass reads the next record from the
                    // stream regardless of i.
                    for (var i = amountOfNodes - 1; i >= 0; i--)
                    {
                        var position = Vector3.zero;
                        var direction = Vector3.zero;
                        position.x = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Half16Bit);
                        position.y = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Half16Bit);
                        position.z = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Half16Bit);
                        direction.x = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Byte);
                        direction.y = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Byte);
                        direction.z = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Byte);
                        var bitRailData = reader.ReadByte();
                        // Bits are unpacked exactly as Serialize packed them: 3 gives primary and
                        // horizontal, 1 gives primary only.
                        var isPrimary = ((bitRailData >> 0) & 1) != 0;
                        var isHorizontal = ((bitRailData >> 1) & 1) != 0;

                        var targetType = (TargetType) reader.ReadByte();

                        // Entries are appended to whatever the lists already hold, so a fresh
                        // instance ends with exactly amountOfNodes entries per list.
                        Positions.Add(position);
                        Directions.Add(direction);
                        PrimaryFlags.Add(isPrimary);
                        areHorizontal.Add(isHorizontal);
                        TargetTypes.Add(targetType);
                    }

                    // The trailer is read in the same order Serialize wrote it.
                    Spread = reader.ReadSingle();
                    weaponDescriptor.itemCategory = (ItemCategory) reader.ReadInt32();
                    weaponDescriptor.itemSize = (ItemSize) reader.ReadInt32();
                }
            }
        }
    }
