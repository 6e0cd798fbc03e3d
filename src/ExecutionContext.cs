using System;

/// <summary>
/// Decodes a method body for MethodInvoker. An instruction is an opcode byte and its operand: a kind
/// byte, 0 for none or 4 for a TokenHolder read as a little-endian 32-bit value.
/// </summary>
internal sealed class ExecutionContext : IDisposable
{
	private IlReader reader;

	public ExecutionContext(IlReader reader)
	{
		this.reader = reader;
	}

	/// <summary>
	/// The next opcode, or -1 at the end of the body.
	/// </summary>
	public int ReadOpcode()
	{
		return reader.ReadByte();
	}

	public StackItem ReadOperand()
	{
		switch (reader.ReadByte())
		{
			case 0:
				return null;
			case 4:
				return new TokenHolder(reader.ReadInt32());
			default:
				throw new InvalidProgramException();
		}
	}

	public void Dispose()
	{
		reader = null;
	}
}
