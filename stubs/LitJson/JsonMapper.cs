// Stand-in for LitJson (JsonMapper.ToObject, JsonData), over System.Text.Json.
using System.Text.Json;

namespace LitJson
{
    /// <summary>
    /// Only key lookup, text and int conversion exist here, read through System.Text.Json.
    /// </summary>
    public class JsonData
    {
        readonly JsonElement element;
        internal JsonData(JsonElement element) { this.element = element; }

        public JsonData this[string key] { get { return new JsonData(element.GetProperty(key)); } }

        public override string ToString() { return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText(); }

        public static explicit operator int(JsonData data) { return data.element.GetInt32(); }
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(string json) { return new JsonData(JsonDocument.Parse(json).RootElement.Clone()); }
    }
}
