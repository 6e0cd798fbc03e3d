using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace RoboCraft.MiniJSON
{
	/// <summary>
	/// Writes dictionaries, lists, strings, numbers, booleans and null as JSON.
	/// </summary>
	internal static class Json
	{
		public static string Serialize(object value)
		{
			StringBuilder builder = new StringBuilder();
			Write(builder, value);
			return builder.ToString();
		}

		static void Write(StringBuilder builder, object value)
		{
			// Test order matters: strings and dictionaries are also IEnumerable, and bool is
			// IConvertible (Convert.ToString gives "True"). Numbers use the invariant culture, so
			// 1.5 stays "1.5" under a comma-decimal locale.
			if (value == null)
				builder.Append("null");
			else if (value is string)
				WriteString(builder, (string)value);
			else if (value is bool)
				builder.Append((bool)value ? "true" : "false");
			else if (value is IDictionary)
			{
				builder.Append('{');
				bool first = true;
				foreach (DictionaryEntry entry in (IDictionary)value)
				{
					if (!first)
						builder.Append(',');
					first = false;
					// Keys are always written as strings, so an int key 1 becomes "1".
					WriteString(builder, entry.Key.ToString());
					builder.Append(':');
					Write(builder, entry.Value);
				}
				builder.Append('}');
			}
			else if (value is IEnumerable)
			{
				builder.Append('[');
				bool first = true;
				foreach (object item in (IEnumerable)value)
				{
					if (!first)
						builder.Append(',');
					first = false;
					Write(builder, item);
				}
				builder.Append(']');
			}
			else if (value is IConvertible)
				builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
			else
				WriteString(builder, value.ToString());
		}

		static void WriteString(StringBuilder builder, string text)
		{
			builder.Append('"');
			foreach (char c in text)
			{
				if (c == '"' || c == '\\')
					builder.Append('\\').Append(c);
				else if (c < ' ')
					builder.Append("\\u").Append(((int)c).ToString("x4"));
				else
					builder.Append(c);
			}
			builder.Append('"');
		}
	}
}
