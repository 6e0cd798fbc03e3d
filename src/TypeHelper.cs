using System;

/// <summary>
/// A type's array, pointer and by-ref modifiers as a list of GenericArgument, innermost first:
/// Column is the modifier (0 array, 1 pointer, 2 by-ref) and Row an array's rank, 0 for a vector.
/// Example: the text "T[,]*&amp;" gives (0,2), (1,0), (2,0), and int[,]*&amp; gives the same list.
/// </summary>
internal static class TypeHelper
{
	private const int ArrayModifier = 0;
	private const int PointerModifier = 1;
	private const int ByRefModifier = 2;

	/// <summary>
	/// Parses the modifiers that follow the name in a type's text: "[]" a vector, "[*]" or "[,]" an
	/// array of rank 1 or 2, "*" a pointer, "&amp;" a by-ref.
	/// </summary>
	public static ValueList<GenericArgument> ParseModifiers(string text)
	{
		ValueList<GenericArgument> modifiers = new ValueList<GenericArgument>();
		for (int i = text.IndexOfAny(new char[] { '[', '*', '&' }); i >= 0 && i < text.Length; i++)
		{
			GenericArgument modifier = new GenericArgument();
			if (text[i] == '*')
			{
				modifier.Kind = PointerModifier;
			}
			else if (text[i] == '&')
			{
				modifier.Kind = ByRefModifier;
			}
			else
			{
				int end = text.IndexOf(']', i);
				string inside = text.Substring(i + 1, end - i - 1);
				modifier.Kind = ArrayModifier;
				modifier.Rank = inside.Length == 0 ? 0 : inside.Split(',').Length;
				i = end;
			}
			modifiers.Add(modifier);
		}
		return modifiers;
	}

	/// <summary>
	/// Puts the modifiers on the type, innermost first.
	/// </summary>
	public static Type ApplyModifiers(Type type, ValueList<GenericArgument> modifiers)
	{
		foreach (GenericArgument modifier in modifiers)
		{
			if (modifier.Kind == PointerModifier)
				type = type.MakePointerType();
			else if (modifier.Kind == ByRefModifier)
				type = type.MakeByRefType();
			else if (modifier.Rank == 0)
				type = type.MakeArrayType();
			else
				type = type.MakeArrayType(modifier.Rank);
		}
		return type;
	}

	/// <summary>
	/// The type with all its modifiers taken off, e.g. List`1 for List`1[]&amp;.
	/// </summary>
	public static Type StripModifiers(Type type)
	{
		while (type.HasElementType)
			type = type.GetElementType();
		return type;
	}

	/// <summary>
	/// The type's modifiers, so that ApplyModifiers(StripModifiers(type), GetModifiers(type)) is the type again.
	/// </summary>
	public static ValueList<GenericArgument> GetModifiers(Type type)
	{
		ValueList<GenericArgument> modifiers = new ValueList<GenericArgument>();
		for (; type.HasElementType; type = type.GetElementType())
		{
			GenericArgument modifier = new GenericArgument();
			modifier.Kind = type.IsArray ? ArrayModifier : type.IsPointer ? PointerModifier : ByRefModifier;
			modifier.Rank = type.IsArray && !type.IsSZArray ? type.GetArrayRank() : 0;
			modifiers.Insert(0, modifier);
		}
		return modifiers;
	}
}
