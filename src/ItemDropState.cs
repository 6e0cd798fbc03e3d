/// <summary>
/// Holds a dropped item's slot, position, direction, descriptor, chunk entries and elapsed time,
/// and turns them into a compact byte array and back. Serialize writes a fixed header with
/// quantized vectors. It then writes runs of consecutive entries that share an Id, storing the Id
/// and count once per run, and ends with the elapsed time. Deserialize reads the same layout in the
/// same order, so any change to one must be made to the other.
/// </summary>
internal class ItemDropState : BinarySerializable {
    public int Slot;
    public UnityEngine.Vector3 Position;
    public UnityEngine.Vector3 Direction;
    private float _elapsed;
    /// <summary>
    /// Deserialize writes into this descriptor and appends to Entries, so both need these non-null
    /// defaults.
    /// </summary>
    public ItemDescriptor Descriptor = new NoWeaponDescriptor(ItemCategory.NotAWeapon, ItemSize.NotAWeapon);
    public System.Collections.Generic.List<ChunkInfo> Entries = new System.Collections.Generic.List<ChunkInfo>();

    public ItemDropState() {
    }

    public ItemDropState(byte[] data) : base(data) {
    }

    public float GetElapsed() {
        return _elapsed;
    }

    private void SetElapsed(float elapsed) {
        _elapsed = elapsed;
    }

    public void Initialize(int slot, UnityEngine.Vector3 position, UnityEngine.Vector3 direction, ItemDescriptor descriptor, System.Collections.Generic.List<ChunkInfo> entries, float elapsed) {
        Slot = slot;
        Position = position;
        Direction = direction;
        Descriptor = descriptor;
        Entries = entries;
        SetElapsed(elapsed);
    }

    public void AdvanceElapsed() {
        // Each call adds 0.001, so a thousand calls add about one.
        SetElapsed(GetElapsed() + 0.001f);
    }

    public override byte[] Serialize() {
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream)) {
                // Slot is stored in one byte, so only values 0 to 255 read back unchanged.
                writer.Write((byte)Slot);
                writer.Write((int)Descriptor.itemCategory);
                writer.Write((int)Descriptor.itemSize);
                // Position uses Range768 and direction uses Range255; Deserialize reads each value
                // back as Int16 with the same range.
                writer.Write(FloatQuantizer.Compress(Position.x, FloatQuantizer.QuantizationRange.Range768));
                writer.Write(FloatQuantizer.Compress(Position.y, FloatQuantizer.QuantizationRange.Range768));
                writer.Write(FloatQuantizer.Compress(Position.z, FloatQuantizer.QuantizationRange.Range768));
                writer.Write(FloatQuantizer.Compress(Direction.x, FloatQuantizer.QuantizationRange.Range255));
                writer.Write(FloatQuantizer.Compress(Direction.y, FloatQuantizer.QuantizationRange.Range255));
                writer.Write(FloatQuantizer.Compress(Direction.z, FloatQuantizer.QuantizationRange.Range255));
                // Run grouping: Ids 3,3,5,3 give group ids 3,5,3 with starts 0,2,3. The
                // groupIds.Count != 0 test makes the first entry open a group even when its Id
                // equals the initial 0.
                int currentId = 0;
                System.Collections.Generic.List<byte> groupIds = new System.Collections.Generic.List<byte>();
                System.Collections.Generic.List<int> groupStarts = new System.Collections.Generic.List<int>();
                for (int i = 0; i < Entries.Count; i++) {
                    if (groupIds.Count != 0 && currentId == Entries[i].Id) {
                        continue;
                    }
                    currentId = (byte)Entries[i].Id;
                    groupIds.Add((byte)currentId);
                    groupStarts.Add(i);
                }
                // This end sentinel makes each group size the next start minus this start: with
                // four entries, the sizes are 2,1,1.
                groupStarts.Add(Entries.Count);
                int entryIndex = 0;
                // The group count is one byte; each group's size is a ushort.
                writer.Write((byte)groupIds.Count);
                for (int group = 0; group < groupIds.Count; group++) {
                    writer.Write(groupIds[group]);
                    ushort groupSize = (ushort)(groupStarts[group + 1] - groupStarts[group]);
                    writer.Write(groupSize);
                    for (int j = 0; j < groupSize; j++) {
                        ChunkInfo chunk = Entries[entryIndex++];
                        // Deserialize reads each position component as one byte, Size as Int32 and
                        // IsLoaded as a bool, so these writes must keep those widths.
                        writer.Write(chunk.Position.x);
                        writer.Write(chunk.Position.y);
                        writer.Write(chunk.Position.z);
                        writer.Write(chunk.Size);
                        writer.Write(chunk.IsLoaded);
                    }
                }
                writer.Write(GetElapsed());
                return stream.ToArray();
            }
        }
    }

    public override void Deserialize(byte[] data) {
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data)) {
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream)) {
                Slot = reader.ReadByte();
                // Fields are set on the existing descriptor, and chunks are appended to Entries
                // without clearing it first.
                Descriptor.itemCategory = (ItemCategory)reader.ReadInt32();
                Descriptor.itemSize = (ItemSize)reader.ReadInt32();
                Position.x = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Range768);
                Position.y = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Range768);
                Position.z = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Range768);
                Direction.x = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Range255);
                Direction.y = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Range255);
                Direction.z = FloatQuantizer.Decompress(reader.ReadInt16(), FloatQuantizer.QuantizationRange.Range255);
                byte groupCount = reader.ReadByte();
                for (int group = 0; group < groupCount; group++) {
                    int groupId = reader.ReadByte();
                    int groupSize = reader.ReadUInt16();
                    for (int j = 0; j < groupSize; j++) {
                        ChunkInfo chunk = new ChunkInfo();
                        // Every chunk of a run gets the run's Id, restoring what Serialize stored
                        // once per group.
                        chunk.Id = groupId;
                        chunk.Position.x = reader.ReadByte();
                        chunk.Position.y = reader.ReadByte();
                        chunk.Position.z = reader.ReadByte();
                        chunk.Size = reader.ReadInt32();
                        chunk.IsLoaded = reader.ReadBoolean();
                        Entries.Add(chunk);
                    }
                }
                SetElapsed(reader.ReadSingle());
            }
        }
    }
}
