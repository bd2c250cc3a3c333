// Stand-in for the MiniJSON plugin, handing on to System.Text.Json.
using System.Collections;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>
		/// Gives a List, a Dictionary with string keys, a string, a number, a bool or null; null for text that is not JSON.
		/// </summary>
		public static object Deserialize(string json)
		{
			try
			{
				return Plain(JsonDocument.Parse(json).RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		/// <summary>
		/// Writes numbers, bools, strings, lists and dictionaries as JSON, and any other value as the string of its ToString().
		/// </summary>
		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(Plain(obj));
		}

		static object Plain(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Array: return element.EnumerateArray().Select(Plain).ToList();
				case JsonValueKind.Object: return element.EnumerateObject().ToDictionary(p => p.Name, p => Plain(p.Value));
				case JsonValueKind.String: return element.GetString();
				case JsonValueKind.Number: long l; return element.TryGetInt64(out l) ? l : (object)element.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		static object Plain(object obj)
		{
			if (obj == null || obj is string || obj is bool || obj.GetType().IsPrimitive || obj is decimal) return obj;
			var dictionary = obj as IDictionary;
			if (dictionary != null) return dictionary.Keys.Cast<object>().ToDictionary(k => k.ToString(), k => Plain(dictionary[k]));
			var list = obj as IEnumerable;
			if (list != null) return list.Cast<object>().Select(Plain).ToList();
			return obj.ToString();
		}
	}
}
