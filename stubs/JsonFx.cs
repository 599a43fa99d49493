// Stand-in for JsonFx.Json: reading and writing JSON, handed on to System.Text.Json (public fields included).
using System.Text.Json;

namespace JsonFx.Json
{
	static class JsonOptions
	{
		public static readonly JsonSerializerOptions Value = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
	}

	public static class JsonReader
	{
		public static T Deserialize<T>(string json) { return JsonSerializer.Deserialize<T>(json, JsonOptions.Value); }
	}

	public static class JsonWriter
	{
		public static string Serialize(object value) { return JsonSerializer.Serialize(value, JsonOptions.Value); }
	}
}
