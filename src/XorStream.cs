/*
 * Wraps another stream and XORs every byte written or read with a mask built from the key, a fixed
 * constant and the byte's position in the base stream. Because XOR is its own inverse, reading at
 * the same positions with the same key restores the written bytes. Every other member passes
 * through to the base stream, so position, length and seeking are the base stream's.
 */
using System;
using System.IO;

internal sealed class XorStream : Stream {
    private readonly int _key;
    private Stream _baseStream;

    public XorStream(Stream baseStream, int key) {
        this.SetBaseStream(baseStream);
        this._key = key;
    }

    public Stream GetBaseStream() {
      return this._baseStream;
    }

    private void SetBaseStream(Stream baseStream) {
      this._baseStream = baseStream;
    }

    private byte XorByte(byte value, long position) {
      // Only the low eight bits of the combined value survive the byte cast, so the mask pattern
      // repeats every 256 positions.
      byte mask = (byte) (this._key ^ -559030707 ^ (int) position);
      return (byte) (value ^ mask);
    }

    public override void Write(byte[] buffer, int offset, int count) {
      // A copy is masked, leaving the caller's buffer unchanged. The position is read before the
      // base write, which advances it.
      byte[] masked = new byte[count];
      Buffer.BlockCopy(buffer, offset, masked, 0, count);
      long position = this.Position;
      for (int index = 0; index < count; ++index)
        masked[index] = this.XorByte(masked[index], position + index);
      this.GetBaseStream().Write(masked, 0, count);
    }

    public override int Read(byte[] buffer, int offset, int count) {
      // The position is taken before the base read advances it. Only the bytes actually read are
      // unmasked into buffer at offset, so a short read leaves the rest of the buffer untouched.
      long position = this.Position;
      byte[] masked = new byte[count];
      int bytesRead = this.GetBaseStream().Read(masked, 0, count);
      for (int index = 0; index < bytesRead; ++index)
        buffer[index + offset] = this.XorByte(masked[index], position + index);
      return bytesRead;
    }

    public override long Seek(long offset, SeekOrigin origin) {
      return this.GetBaseStream().Seek(offset, origin);
    }

    public override void SetLength(long value) {
      this.GetBaseStream().SetLength(value);
    }

    public override bool CanRead {
      get {
        return this.GetBaseStream().CanRead;
      }
    }

    public override bool CanSeek {
      get {
        return this.GetBaseStream().CanSeek;
      }
    }

    public override bool CanWrite {
      get {
        return this.GetBaseStream().CanWrite;
      }
    }

    public override void Flush() {
      this.GetBaseStream().Flush();
    }

    public override long Length {
      get {
        return this.GetBaseStream().Length;
      }
    }

    public override long Position {
      get {
        return this.GetBaseStream().Position;
      }
      set {
        this.GetBaseStream().Position = value;
      }
    }
}
