using System;

/// <summary>
/// Makes the stack item that holds values of a type, for MethodInvoker's arguments and results.
/// </summary>
internal static class DynamicInvoker
{
	/// <summary>
	/// CharacterValue for char and UnsignedIntValue for uint, the kinds that take a value from outside
	/// and convert into themselves; other types are not supported. A null value leaves the item at its
	/// default, e.g. CreateItem(null, typeof(uint)) holds 0 and CreateItem(65, typeof(uint)) holds 65.
	/// </summary>
	public static StackItem CreateItem(object value, Type type)
	{
		StackItem item;
		if (type == typeof(char))
			item = new CharacterValue();
		else if (type == typeof(uint))
			item = new UnsignedIntValue();
		else
			throw new NotSupportedException();

		if (value != null)
			item.BoxedValue = value;
		return item;
	}
}
