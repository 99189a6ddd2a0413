// Stand-in for LitJson (JsonMapper.ToObject, JsonData) as the map loader reads it; the parsing is System.Text.Json's.
using System.Text.Json;

namespace LitJson
{
	public class JsonData
	{
		readonly JsonElement element;

		public JsonData() { }
		internal JsonData(JsonElement element) { this.element = element; }

		public JsonData this[string prop_name] { get { return new JsonData(element.GetProperty(prop_name)); } }
		public JsonData this[int index] { get { return new JsonData(element[index]); } }
		/// <summary>
		/// Only arrays have a Count in this stub; LitJson also counts an object's properties.
		/// </summary>
		public int Count { get { return element.GetArrayLength(); } }

		public override string ToString()
		{
			return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
		}

		public static explicit operator int(JsonData data) { return data.element.GetInt32(); }
	}

	public static class JsonMapper
	{
		public static JsonData ToObject(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json))
				return new JsonData(document.RootElement.Clone());
		}
	}
}
