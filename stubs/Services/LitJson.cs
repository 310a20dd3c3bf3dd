// Stand-in for LitJson (not served by any registry): hands the work to System.Text.Json.
using System.Text.Json;

namespace LitJson
{
	public class JsonData
	{
		JsonElement element;

		public JsonData(JsonElement element) { this.element = element; }

		public JsonData this[string prop] { get { return new JsonData(element.GetProperty(prop)); } }

		/// <summary>
		/// Booleans give "true" here (LitJson: "True"); objects and arrays give raw JSON instead of
		/// LitJson's placeholder text.
		/// </summary>
		public override string ToString() { return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText(); }
	}

	public static class JsonMapper
	{
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj); }
		public static JsonData ToObject(string json) { return new JsonData(JsonDocument.Parse(json).RootElement.Clone()); }
	}
}
