// Stand-in for the Unity engine (not the engine itself): JSON over public fields, handed on to
// System.Text.Json.
using System;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson (object obj) { return JsonSerializer.Serialize (obj, obj.GetType (), options); }

		// Text that is not JSON throws ArgumentException, as the engine does.
		public static T FromJson<T> (string json)
		{
			try {
				return JsonSerializer.Deserialize<T> (json, options);
			} catch (JsonException e) {
				throw new ArgumentException ("JSON parse error: " + e.Message, e);
			}
		}
	}
}
