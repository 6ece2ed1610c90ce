// Stand-in for the Android platform (Org.Json.JSONObject): no Android runs here; a JSON object read from its text,
// handing the parsing on to System.Text.Json. GetString gives a member's value as text, as Android does for numbers
// and booleans too, and throws JSONException for a member that is not there.
using System.Text.Json;

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
        readonly JsonElement root;

        public JSONObject(string json)
        {
            try
            {
                root = JsonDocument.Parse(json).RootElement;
            }
            catch (JsonException e)
            {
                throw new JSONException(e.Message);
            }
            if (root.ValueKind != JsonValueKind.Object)
                throw new JSONException($"Value {json} of type {root.ValueKind} cannot be converted to JSONObject");
        }

        public string GetString(string name)
        {
            if (!root.TryGetProperty(name, out var value) || value.ValueKind == JsonValueKind.Null)
                throw new JSONException($"No value for {name}");
            return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
        }

        public override string ToString() => root.GetRawText();
    }
}
