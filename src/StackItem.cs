using System;

/// <summary>
/// An item of MethodInvoker's stack, arguments and locals: a kind code (TypeId), the value boxed,
/// conversion from an item of another kind (CopyFrom), a copy (Clone) and a key that copies and
/// clones carry along. A kind that only holds a value for the converters to read leaves the boxed
/// value, conversion and clone unsupported.
/// </summary>
internal abstract class StackItem
{
	private object key;

	public object GetKey()
	{
		return key;
	}

	public void SetKey(object value)
	{
		key = value;
	}

	public abstract int TypeId { get; }

	public virtual object BoxedValue
	{
		get
		{
			throw new NotSupportedException();
		}

		set
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Takes the other item's key and its value converted to this kind; returns this item.
	/// </summary>
	public virtual StackItem CopyFrom(StackItem other)
	{
		throw new NotSupportedException();
	}

	public virtual StackItem Clone()
	{
		throw new NotSupportedException();
	}
}
