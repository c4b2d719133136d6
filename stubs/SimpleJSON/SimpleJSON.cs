// Stand-in for SimpleJSON (not served here) over System.Text.Json. A missing key or index gives a
// node that equals null, whose Value is "" and AsInt 0, so node["result"].AsInt works on any reply.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			try { return new JSONNode(JsonDocument.Parse(text).RootElement); }
			catch (JsonException) { return new JSONNode(null); }
		}
	}

	public class JSONNode
	{
		readonly JsonElement? element;
		internal JSONNode(JsonElement? element) { this.element = element; }

		bool Missing { get { return element == null || element.Value.ValueKind == JsonValueKind.Null; } }

		public JSONNode this[string key]
		{
			// Each lookup wraps a new node, so reading one key twice gives two nodes that == calls
			// unequal, unlike SimpleJSON, which returns its stored node and also lets indexers set
			// values.
			get { return new JSONNode(!Missing && element.Value.ValueKind == JsonValueKind.Object && element.Value.TryGetProperty(key, out var v) ? v : (JsonElement?)null); }
		}

		public JSONNode this[int index]
		{
			get { return new JSONNode(!Missing && element.Value.ValueKind == JsonValueKind.Array && index >= 0 && index < element.Value.GetArrayLength() ? element.Value[index] : (JsonElement?)null); }
		}

		public int Count
		{
			get
			{
				if (Missing) return 0;
				if (element.Value.ValueKind == JsonValueKind.Array) return element.Value.GetArrayLength();
				int count = 0;
				if (element.Value.ValueKind == JsonValueKind.Object) foreach (var p in element.Value.EnumerateObject()) count++;
				return count;
			}
		}

		public string Value
		{
			get { return Missing ? "" : element.Value.ValueKind == JsonValueKind.String ? element.Value.GetString() : element.Value.GetRawText(); }
		}

		public int AsInt { get { return int.TryParse(Value, out int i) ? i : (int)(double.TryParse(Value, out double d) ? d : 0); } }

		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.Missing;
			return b == null ? aNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override string ToString() { return Missing ? "" : element.Value.GetRawText(); }
	}
}
