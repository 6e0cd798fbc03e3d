using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// The invoker's state, the reading of its method stream and the interpreter loop. The stream, all
/// little-endian with strings as BinaryReader reads them: an int count and that many (name, int
/// offset) pairs; at a method's offset its return type token, an Int16 parameter count with a type
/// token and a by-ref bool each, an Int16 local count, an int body length and the body. A type token
/// is the offset of its entry: a kind byte, then for kind 0 an int metadata token of this module,
/// otherwise a TypeReference: its text, the generic-parameter bool, the type and method argument
/// indices (ints) and an Int16 count of generic argument tokens (ints).
/// </summary>
internal sealed partial class MethodInvoker
{
	// CIL's one-byte codes of the instructions the handlers serve.
	private const int LoadFirstArgumentOpcode = 0x02;
	private const int ReturnOpcode = 0x2A;
	private const int CastClassOpcode = 0x74;

	// Resolved types by token, shared by all invokers; also the lock ResolveType holds.
	private static readonly Dictionary<int, object> resolvedTypes = new Dictionary<int, object>();
	// Guards reading the method stream, which invokers may share.
	private static readonly object streamLock = new object();
	// The return type that leaves no result.
	private static readonly System.Type voidType = typeof(void);

	private readonly System.Reflection.Module module = typeof(MethodInvoker).Module;
	// The evaluation stack.
	private readonly ValueList<StackItem> stack = new ValueList<StackItem>();
	private Stream methodStream;
	private MethodDescriptor method;
	// The method body.
	private byte[] body;
	// Type arguments and method type arguments of the run.
	private System.Type[] typeArguments;
	private System.Type[] methodTypeArguments;
	// The caller's extra objects, held for the run.
	private object[] extra;
	// Arguments and locals of the run.
	private StackItem[] argumentSlots;
	private StackItem[] localSlots;
	private ExecutionContext executionContext;
	// Set once the method has returned.
	private bool returned;
	// Cleared at the start of each run; none of the instructions served sets it.
	private object hfo;

	/// <summary>
	/// Whether the stream lock was entered, so ReleaseLock exits it only then.
	/// </summary>
	private struct LockState
	{
		public bool lockTaken;
	}

	/// <summary>
	/// Looks the name up in the stream's directory and reads that method's record.
	/// </summary>
	private void ReadMethod(string name, Stream stream)
	{
		MethodInvoker.LockState state = default(MethodInvoker.LockState);
		try
		{
			System.Threading.Monitor.Enter(MethodInvoker.streamLock, ref state.lockTaken);
			stream.Position = 0;
			BinaryReader reader = new BinaryReader(stream, Encoding.UTF8, true);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				string entry = reader.ReadString();
				int offset = reader.ReadInt32();
				if (entry == name)
				{
					stream.Position = offset;
					int returnType = reader.ReadInt32();
					ParameterDescriptor[] parameters = this.ReadParameters(reader);
					this.method = new MethodDescriptor(returnType, parameters, reader.ReadInt16());
					this.body = reader.ReadBytes(reader.ReadInt32());
					return;
				}
			}
			throw new System.MissingMethodException(name);
		}
		finally
		{
			this.ReleaseLock(ref state);
		}
	}

	/// <summary>
	/// Reads the type table entry at offset token of the method stream.
	/// </summary>
	private TypeToken ReadTypeToken(int token)
	{
		MethodInvoker.LockState state = default(MethodInvoker.LockState);
		try
		{
			System.Threading.Monitor.Enter(MethodInvoker.streamLock, ref state.lockTaken);
			this.methodStream.Position = token;
			BinaryReader reader = new BinaryReader(this.methodStream, Encoding.UTF8, true);
			int kind = reader.ReadByte();
			if (kind == 0)
			{
				return new TypeToken(0, reader.ReadInt32(), null);
			}
			string text = reader.ReadString();
			bool genericParameter = reader.ReadBoolean();
			int typeArgumentIndex = reader.ReadInt32();
			int methodArgumentIndex = reader.ReadInt32();
			TypeToken[] arguments = new TypeToken[reader.ReadInt16()];
			for (int i = 0; i < arguments.Length; i++)
			{
				arguments[i] = new TypeToken(0, reader.ReadInt32(), null);
			}
			return new TypeToken(kind, 0, new TypeReference(text, genericParameter, typeArgumentIndex, methodArgumentIndex, arguments));
		}
		finally
		{
			this.ReleaseLock(ref state);
		}
	}

	private ParameterDescriptor ReadParameter(BinaryReader reader)
	{
		int typeToken = reader.ReadInt32();
		return new ParameterDescriptor(typeToken, reader.ReadBoolean());
	}

	/// <summary>
	/// Puts each argument in the stack item of its parameter's type; a by-ref parameter gets an
	/// ArgumentHolder around the item of its element type, which Run copies back.
	/// </summary>
	private StackItem[] CreateArgumentSlots(object[] arguments)
	{
		ParameterDescriptor[] parameters = this.method.GetParameters();
		StackItem[] items = new StackItem[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
		{
			System.Type type = this.ResolveType(parameters[i].GetTypeToken());
			if (parameters[i].IsByRef())
			{
				items[i] = new ArgumentHolder(DynamicInvoker.CreateItem(arguments[i], type.GetElementType()));
			}
			else
			{
				items[i] = DynamicInvoker.CreateItem(arguments[i], type);
			}
		}
		return items;
	}

	/// <summary>
	/// The local slots, empty until a value is stored in them.
	/// </summary>
	private StackItem[] CreateLocalSlots()
	{
		return new StackItem[this.method.GetLocalCount()];
	}

	/// <summary>
	/// Runs the body an instruction at a time, handing each its operand, until the method returns or
	/// the body ends; an opcode no handler serves is an invalid program.
	/// </summary>
	private void Interpret()
	{
		while (!this.returned)
		{
			int opcode = this.executionContext.ReadOpcode();
			if (opcode < 0)
			{
				break;
			}
			StackItem operand = this.executionContext.ReadOperand();
			switch (opcode)
			{
				case LoadFirstArgumentOpcode:
					this.HandleLoadFirstArgument(operand);
					break;
				case CastClassOpcode:
					this.HandleCastClass(operand);
					break;
				case ReturnOpcode:
					this.HandleFlaggedOpcode(operand);
					break;
				default:
					throw new System.InvalidProgramException();
			}
		}
	}

	/// <summary>
	/// Records whether the method has returned, which ends Interpret's loop.
	/// </summary>
	private void SetReturned(bool returned)
	{
		this.returned = returned;
	}

	private void Push(StackItem item)
	{
		this.stack.Add(item);
	}

	private StackItem Pop()
	{
		StackItem item = this.stack[this.stack.Count - 1];
		this.stack.RemoveAt(this.stack.Count - 1);
		return item;
	}

	/// <summary>
	/// castclass's test: the value is of the type, or a null reference.
	/// </summary>
	private bool IsInstanceOrNull(StackItem value, System.Type type)
	{
		object boxed = value.BoxedValue;
		return boxed == null || type.IsInstanceOfType(boxed);
	}
}
