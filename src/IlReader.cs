/*
 * Implements an in-memory byte stream over one array. Reads, writes, seeks and length changes all
 * move the position, length and capacity fields over that buffer. origin marks where the visible
 * data starts, so positions, lengths and seek results given to callers are relative to it. Buffers
 * from the capacity constructors grow on demand. Those wrapping a caller's array never grow and
 * can be made read-only. After Close, the members that check isOpen throw.
 */
using System;
using System.IO;

sealed class IlReader : IDisposable
{
    byte[] buffer;
    /// <summary>
    /// The start of the visible data in buffer. It is nonzero only when the index/count constructor
    /// is given a nonzero index.
    /// </summary>
    int origin;
    int position;
    /// <summary>
    /// The absolute end of valid data in buffer, not measured from origin.
    /// </summary>
    int length;
    /// <summary>
    /// The absolute usable size. For a wrapped slice it is index + count, not the array length.
    /// </summary>
    int capacity;
    bool expandable;
    bool writable;
    bool isOpen;
    bool disposed;

    public IlReader() : this(0)
    {}

    public IlReader(int capacity)
    {
        if (capacity < 0)
            throw new ArgumentOutOfRangeException();

        buffer = new byte[capacity];
        this.capacity = capacity;
        expandable = true;
        writable = true;
        origin = 0;
        isOpen = true;
    }

    public IlReader(byte[] data) : this(data, true)
    {}

    public IlReader(byte[] data, bool writable)
    {
        if (data == null)
            throw new ArgumentNullException();

        buffer = data;
        length = capacity = data.Length;
        this.writable = writable;
        origin = 0;
        isOpen = true;
    }

    public IlReader(byte[] data, int index, int count) : this(data, index, count, true)
    {}

    public IlReader(byte[] data, int index, int count, bool writable)
    {
        if (data == null)
            throw new ArgumentNullException();
        if (index < 0)
            throw new ArgumentOutOfRangeException();
        if (count < 0)
            throw new ArgumentOutOfRangeException();
        if (data.Length - index < count)
            throw new ArgumentException();

        buffer = data;
        origin = position = index;
        // length and capacity are absolute offsets. With index 4 and count 10 both become 14, and
        // GetLength then reports 14 - 4 = 10.
        length = capacity = index + count;
        this.writable = writable;
        expandable = false;
        isOpen = true;
    }

    public bool CanRead()
    {
        return isOpen;
    }

    public bool CanSeek()
    {
        return isOpen;
    }

    public bool CanWrite()
    {
        return writable;
    }

    public void Close()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public void Dispose()
    {
        Close();
    }

    /// <summary>
    /// Runs its body only once. Clearing isOpen makes the checks in other members throw, and the
    /// buffer stays referenced.
    /// </summary>
    void Dispose(bool disposing)
    {
        if (disposed)
            return;

        if (disposing)
        {
            isOpen = false;
            writable = false;
            expandable = false;
        }

        disposed = true;
    }

    /// <summary>
    /// Grows to at least 256 bytes and at least double the current capacity. A request for 300 at
    /// capacity 200 gives 400, and a request for 10 at capacity 0 gives 256. It returns true only
    /// when it grew, which tells callers the new buffer is already zero past length.
    /// </summary>
    bool EnsureCapacity(int value)
    {
        if (value < 0)
            throw new IOException();

        if (value > capacity)
        {
            int newCapacity = value;
            if (newCapacity < 256)
                newCapacity = 256;
            if (newCapacity < capacity * 2)
                newCapacity = capacity * 2;

            SetCapacity(newCapacity);
            return true;
        }

        return false;
    }

    public void Flush()
    {}

    internal byte[] GetBuffer()
    {
        return buffer;
    }

    internal void GetOriginAndLength(out int originValue, out int lengthValue)
    {
        if (!isOpen)
            throw new Exception();

        originValue = origin;
        lengthValue = length;
    }

    internal int GetPosition()
    {
        if (!isOpen)
            throw new Exception();

        return position;
    }

    /// <summary>
    /// Moves forward by count but stops at length, and a negative count moves nothing. Returns the
    /// distance actually moved.
    /// </summary>
    public int AdvancePosition(int count)
    {
        if (!isOpen)
            throw new Exception();

        int available = length - position;
        if (available > count)
            available = count;
        if (available < 0)
            available = 0;

        position += available;
        return available;
    }

    public int RemainingCapacity()
    {
        if (!isOpen)
            throw new Exception();

        return capacity - origin;
    }

    /// <summary>
    /// A buffer that cannot grow throws here unless value equals capacity. The first length bytes
    /// are copied from index 0, and a value of 0 leaves no array.
    /// </summary>
    public void SetCapacity(int value)
    {
        if (!isOpen)
            throw new Exception();

        if (value == capacity)
            return;

        if (!expandable)
            throw new Exception();
        if (value < length)
            throw new ArgumentOutOfRangeException();

        if (value > 0)
        {
            byte[] newBuffer = new byte[value];
            if (length > 0)
                Buffer.BlockCopy(buffer, 0, newBuffer, 0, length);
            buffer = newBuffer;
        }
        else
        {
            buffer = null;
        }

        capacity = value;
    }

    public long GetLength()
    {
        if (!isOpen)
            throw new Exception();

        return length - origin;
    }

    public long GetPositionOffset()
    {
        if (!isOpen)
            throw new Exception();

        return position - origin;
    }

    public void SetPosition(long value)
    {
        if (!isOpen)
            throw new Exception();
        if (value < 0L)
            throw new ArgumentOutOfRangeException();
        if (value > int.MaxValue)
            throw new ArgumentOutOfRangeException();

        position = origin + (int)value;
    }

    /// <summary>
    /// Copies up to count bytes, fewer near the end, and returns 0 at or past length. Runs of 8
    /// bytes or fewer are copied in a byte loop, and longer runs use Buffer.BlockCopy.
    /// </summary>
    public int Read(byte[] destination, int offset, int count)
    {
        if (!isOpen)
            throw new Exception();
        if (destination == null)
            throw new ArgumentNullException();
        if (offset < 0)
            throw new ArgumentOutOfRangeException();
        if (count < 0)
            throw new ArgumentOutOfRangeException();
        if (destination.Length - offset < count)
            throw new ArgumentException();

        int available = length - position;
        if (available > count)
            available = count;
        if (available <= 0)
            return 0;

        if (available <= 8)
        {
            int byteCount = available;
            while (--byteCount >= 0)
                destination[offset + byteCount] = buffer[position + byteCount];
        }
        else
        {
            Buffer.BlockCopy(buffer, position, destination, offset, available);
        }

        position += available;
        return available;
    }

    public int ReadByte()
    {
        if (!isOpen)
            throw new Exception();

        // Returns -1 at the end of data, as Stream.ReadByte does.
        if (position >= length)
            return -1;

        return buffer[position++];
    }

    /// <summary>
    /// Rejects any target before origin but allows one past length. For example, with origin 0 and
    /// position 5, Current with -6 throws. A later write then zero-fills the gap.
    /// </summary>
    public long Seek(long offset, SeekOrigin loc)
    {
        if (!isOpen)
            throw new Exception();
        if (offset > int.MaxValue)
            throw new ArgumentOutOfRangeException();

        switch (loc)
        {
            case SeekOrigin.Begin:
                if (offset < 0L)
                    throw new IOException();
                position = origin + (int)offset;
                break;
            case SeekOrigin.Current:
                if (offset + position < origin)
                    throw new IOException();
                position += (int)offset;
                break;
            case SeekOrigin.End:
                if (length + offset < origin)
                    throw new IOException();
                position = length + (int)offset;
                break;
            default:
                throw new ArgumentException();
        }

        return position - origin;
    }

    public void SetLength(long value)
    {
        if (!writable)
            throw new Exception();
        if (value > int.MaxValue)
            throw new ArgumentOutOfRangeException();
        if (value < 0L || value > int.MaxValue - origin)
            throw new ArgumentOutOfRangeException();

        // newLength is absolute, so origin 4 and value 10 give 14. If the buffer did not grow,
        // bytes between the old and new length are cleared, because an earlier shrink may have
        // left data there. A grown buffer is already zero in that range.
        int newLength = origin + (int)value;
        if (!EnsureCapacity(newLength) && newLength > length)
            Array.Clear(buffer, length, newLength - length);

        length = newLength;
        // Position is pulled back when the new length falls below it.
        if (position > newLength)
            position = newLength;
    }

    public byte[] ToArray()
    {
        byte[] copy = new byte[length - origin];
        Buffer.BlockCopy(buffer, origin, copy, 0, length - origin);
        return copy;
    }

    public void Write(byte[] source, int offset, int count)
    {
        if (!isOpen)
            throw new Exception();
        if (!writable)
            throw new Exception();
        if (source == null)
            throw new ArgumentNullException();
        if (offset < 0)
            throw new ArgumentOutOfRangeException();
        if (count < 0)
            throw new ArgumentOutOfRangeException();
        if (source.Length - offset < count)
            throw new ArgumentException();

        // An end that overflows int wraps to a negative value, which is rejected.
        int end = position + count;
        if (end < 0)
            throw new IOException();

        if (end > length)
        {
            // A gap exists when a seek put position past length. It is zeroed unless
            // EnsureCapacity has just allocated a fresh buffer, which is already zero.
            bool mustZero = position > length;
            if (end > capacity && EnsureCapacity(end))
                mustZero = false;
            if (mustZero)
                Array.Clear(buffer, length, end - length);
            length = end;
        }

        if (count <= 8)
        {
            int byteCount = count;
            while (--byteCount >= 0)
                buffer[position + byteCount] = source[offset + byteCount];
        }
        else
        {
            Buffer.BlockCopy(source, offset, buffer, position, count);
        }

        position = end;
    }

    public void WriteByte(byte value)
    {
        if (!isOpen)
            throw new Exception();
        if (!writable)
            throw new Exception();

        if (position >= length)
        {
            int newLength = position + 1;
            // The same gap handling as Write, for a single byte written past length.
            bool mustZero = position > length;
            if (newLength >= capacity && EnsureCapacity(newLength))
                mustZero = false;
            if (mustZero)
                Array.Clear(buffer, length, position - length);
            length = newLength;
        }

        buffer[position++] = value;
    }

    public void WriteTo(Stream stream)
    {
        if (!isOpen)
            throw new Exception();
        if (stream == null)
            throw new ArgumentNullException();

        // Writes everything from origin to length, whatever the current position.
        stream.Write(buffer, origin, length - origin);
    }

    internal int ReadInt32()
    {
        if (!isOpen)
            throw new Exception();

        // Advances position first. If fewer than 4 bytes remain, position is set to length and an
        // exception is thrown.
        int end = position += 4;
        if (end > length)
        {
            position = length;
            throw new Exception();
        }

        // The bytes combine little-endian, so 01 00 00 00 reads as 1.
        return buffer[end - 4] | buffer[end - 3] << 8 | buffer[end - 2] << 16 | buffer[end - 1] << 24;
    }
}
