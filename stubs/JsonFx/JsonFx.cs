// Stand-in for JsonFx (not served here): JsonWriter and JsonReader hand on to System.Text.Json,
// public fields included.
using System.Text.Encodings.Web;
using System.Text.Json;

namespace JsonFx.Json
{
	public static class JsonWriter
	{
		internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		public static string Serialize(object value) { return JsonSerializer.Serialize(value, options); }
	}

	public static class JsonReader
	{
		public static T Deserialize<T>(string value) { return JsonSerializer.Deserialize<T>(value, JsonWriter.options); }
	}
}
