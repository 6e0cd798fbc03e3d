using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
	public class VirtualMachineTests
	{
		[Fact]
		public void IlReaderWritesSeeksReadsAndGrowsLikeMemoryStream()
		{
			IlReader reader = new IlReader();
			MemoryStream stream = new MemoryStream();
			byte[] data = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
			reader.Write(data, 0, 10);
			stream.Write(data, 0, 10);
			// After 10 bytes, capacity has grown to MemoryStream's 256.
			Assert.Equal(stream.Capacity, reader.RemainingCapacity());
			Assert.Equal(256, reader.RemainingCapacity());

			// Seeking 4 past the end puts the position at 14, so bytes 10..13 are zero-filled and
			// the length becomes 15.
			reader.Seek(4, SeekOrigin.End);
			stream.Seek(4, SeekOrigin.End);
			reader.WriteByte(99);
			stream.WriteByte(99);
			Assert.Equal(stream.ToArray(), reader.ToArray());
			Assert.Equal(0, reader.ToArray()[12]);

			// The position after WriteByte is 15, and 15 - 13 = 2, so the read gets bytes 2..14:
			// 13 bytes, fewer than the 20 asked.
			reader.Seek(-13, SeekOrigin.Current);
			byte[] read = new byte[20];
			Assert.Equal(13, reader.Read(read, 0, 20));
			Assert.Equal(new byte[] { 3, 4, 5, 6, 7, 8, 9, 10, 0, 0, 0, 0, 99 }, read[0..13]);
			Assert.Equal(-1, reader.ReadByte());
			Assert.Equal(15, reader.GetLength());

			reader.SetLength(300);
			// Growing to 300 doubles the capacity from 256 to 512.
			Assert.Equal(512, reader.RemainingCapacity());
			Assert.Throws<IOException>(() => reader.Seek(-1, SeekOrigin.Begin));
			// Positions are told from the reader's start index, as MemoryStream tells them.
			Assert.Equal(new MemoryStream(data, 4, 6).Seek(2, SeekOrigin.Begin), new IlReader(data, 4, 6).Seek(2, SeekOrigin.Begin));
			// A buffer given to the constructor cannot grow. xUnit's Throws matches the exact
			// type, so a plain Exception is thrown here, not a subclass.
			Assert.Throws<Exception>(() => new IlReader(new byte[4]).Write(data, 0, 5));
		}

		[Fact]
		public void IlReaderReadInt32IsLittleEndian()
		{
			IlReader reader = new IlReader(new byte[] { 1, 2, 3, 4, 5 });
			// Bytes 1,2,3,4 read little-endian give 0x04030201.
			Assert.Equal(0x04030201, reader.ReadInt32());
			Assert.Throws<Exception>(() => reader.ReadInt32());
			// The failed read still leaves the offset at 5, past the last byte, rather than at 4.
			Assert.Equal(5, reader.GetPositionOffset());
		}

		[Fact]
		public void CharacterValueConvertsFromOtherKinds()
		{
			UnsignedIntValue wide = new UnsignedIntValue();
			// 65601 = 65536 + 65, so cutting it to 16 bits gives 'A'.
			wide.SetValue(65601);
			wide.SetKey("key");
			CharacterValue value = new CharacterValue();
			Assert.Equal('A', ((CharacterValue)value.CopyFrom(wide)).GetValue());
			// CopyFrom carries the key over along with the value.
			Assert.Equal("key", value.GetKey());

			Assert.Equal('\u0001', ((CharacterValue)value.CopyFrom(new BoolValue(true))).GetValue());
			Assert.Equal('x', ((CharacterValue)value.CopyFrom(new StringValue("x"))).GetValue());
			Assert.Equal('\uffff', ((CharacterValue)value.CopyFrom(new SByteValue(-1))).GetValue());
			Assert.Throws<OverflowException>(() => value.CopyFrom(new EnumValue((UriKind)70000)));
			Assert.Throws<ArgumentOutOfRangeException>(() => value.CopyFrom(new DecimalValue(1m)));
		}

		[Fact]
		public void UnsignedIntValueConvertsFromOtherKinds()
		{
			UnsignedIntValue value = new UnsignedIntValue();
			Assert.Equal(4294967295u, ((UnsignedIntValue)value.CopyFrom(new IntValue(-1))).GetValue());
			Assert.Equal(1u, ((UnsignedIntValue)value.CopyFrom(new BoolValue(true))).GetValue());
			// 3.9 truncates toward zero.
			Assert.Equal(3u, ((UnsignedIntValue)value.CopyFrom(new DoubleValue(3.9))).GetValue());
			Assert.Equal(123u, ((UnsignedIntValue)value.CopyFrom(new StringValue("123"))).GetValue());
			CharacterValue letter = new CharacterValue();
			letter.SetValue('q');
			Assert.Equal(113u, ((UnsignedIntValue)value.CopyFrom(letter)).GetValue());
			// The string "-1" throws when parsed, whereas an int of -1 wraps to 4294967295.
			Assert.Throws<OverflowException>(() => value.CopyFrom(new StringValue("-1")));
			Assert.Throws<ArgumentOutOfRangeException>(() => value.CopyFrom(new ArgumentHolder(value)));
		}

		[Fact]
		public void MethodInvokerRunsStreamedBodyAndConvertsResult()
		{
			// One method: (uint) -> char, body ldarg.0; castclass UInt32 (or String); ret.
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			// The header is a count, then name and offset pairs. The offsets start at 0 and are
			// patched once the methods are written.
			writer.Write(2);
			writer.Write("Pass");
			writer.Write(0);
			writer.Write("Fail");
			writer.Write(0);
			int uintToken = WriteTypeReference(writer, "System.UInt32");
			int charToken = WriteTypeReference(writer, "System.Char");
			int stringToken = WriteTypeReference(writer, "System.String");
			int pass = WriteMethod(writer, uintToken, charToken, uintToken);
			int fail = WriteMethod(writer, uintToken, charToken, stringToken);
			// 4 bytes of count + "Pass" (1 length byte + 4 chars) = 9.
			stream.Position = 9;
			writer.Write(pass);
			// 9 + 4 bytes of offset + "Fail" (5 bytes) = 18.
			stream.Position = 18;
			writer.Write(fail);

			object result = new MethodInvoker().Execute(stream, "Pass", new object[] { 65601u }, null, null, null);
			// The uint result is converted to char with the same 16-bit cut, so 65601 gives 'A'.
			Assert.Equal('A', result);
			// Casting a UInt32 argument to String throws.
			Assert.Throws<InvalidCastException>(() => new MethodInvoker().Execute(stream, "Fail", new object[] { 65601u }, null, null, null));
		}

		/// <summary>
		/// The token is the stream offset of the record. Everything after the name is written as
		/// fixed values.
		/// </summary>
		private static int WriteTypeReference(BinaryWriter writer, string text)
		{
			int token = (int)writer.BaseStream.Position;
			writer.Write((byte)1);
			writer.Write(text);
			writer.Write(false);
			writer.Write(-1);
			writer.Write(-1);
			writer.Write((short)0);
			return token;
		}

		/// <summary>
		/// The record holds the return type token, a parameter count of 1, the parameter token, a
		/// flag, a short, and the length-prefixed body. The returned offset is what the header
		/// points to.
		/// </summary>
		private static int WriteMethod(BinaryWriter writer, int parameterType, int returnType, int castType)
		{
			int offset = (int)writer.BaseStream.Position;
			writer.Write(returnType);
			writer.Write((short)1);
			writer.Write(parameterType);
			writer.Write(false);
			writer.Write((short)0);
			byte[] body = { 0x02, 0, 0x74, 4, 0, 0, 0, 0, 0x2A, 0 };
			// The cast token overwrites the zero placeholder in bytes 4..7.
			BitConverter.GetBytes(castType).CopyTo(body, 4);
			writer.Write(body.Length);
			writer.Write(body);
			return offset;
		}
	}
}
