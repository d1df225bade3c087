// Stand-in for the small JSON reader plug-in: parses an object and reads string members via System.Text.Json.
using System.Text.Json;

namespace Boomlagoon.JSON
{
    public class JSONObject
    {
        readonly JsonElement root;
        JSONObject(JsonElement root) { this.root = root; }

        public static JSONObject Parse(string text)
        {
            using JsonDocument doc = JsonDocument.Parse(text);
            return new JSONObject(doc.RootElement.Clone());
        }

        public string GetString(string key) => root.TryGetProperty(key, out JsonElement v) ? v.ToString() : null;
    }
}

// Stand-in for the build-variant check: this is the plain build, never the modded one.
namespace Unity.Lang
{
    public static class Utils
    {
        public static bool isC4Mod() => false;
    }
}
