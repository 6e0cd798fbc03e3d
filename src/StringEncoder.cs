using System.Text;
using UnityEngine;

/// <summary>
/// Scene helpers, and text as the native game-events library reads it.
/// </summary>
internal static class StringEncoder
{
	/// <summary>
	/// The object at the top of the transform's hierarchy.
	/// </summary>
	public static GameObject GetRoot(Transform transform)
	{
		while (transform.parent != null)
			transform = transform.parent;
		return transform.gameObject;
	}

	/// <summary>
	/// The transform of the entity the object belongs to: the top of its hierarchy, where a
	/// machine keeps its rigidbody.
	/// </summary>
	public static Transform GetLocalPlayerEntityTransform(Transform transform)
	{
		return GetRoot(transform).transform;
	}

	/// <summary>
	/// The text as the native library reads it: one character for each byte of its UTF-8 form, so
	/// a character outside ASCII takes two to four.
	/// </summary>
	public static string Encode(string text)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		char[] characters = new char[bytes.Length];
		for (int i = 0; i < bytes.Length; i++)
			characters[i] = (char)bytes[i];
		return new string(characters);
	}
}
