// Stand-in for the anti-cheat saved-settings plug-in: keys and values kept unencrypted in a JSON file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        static string path = "prefs.json";
        static Dictionary<string, string> data;

        // Setting the path (even to the same value) makes the next use read that file.
        public static string Path { get => path; set { path = value; data = null; } }

        static Dictionary<string, string> Data() =>
            data ??= (File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : null) ?? new();

        static string Get(string key) => Data().TryGetValue(key, out string v) ? v : null;

        /// <summary>
        /// Each set rewrites the whole file at once, while the real plug-in stores values through
        /// the engine's PlayerPrefs, which are written to disk later.
        /// </summary>
        static void Set(string key, string value)
        {
            Dictionary<string, string> d = Data();
            if (key == null) d.Clear(); else d[key] = value ?? "";
            File.WriteAllText(path, JsonSerializer.Serialize(d));
        }

        public static bool HasKey(string key) => Get(key) != null;
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static bool GetBool(string key, bool defaultValue = false) { string v = Get(key); return v == null ? defaultValue : v == "1"; }
        public static void SetBool(string key, bool value) => Set(key, value ? "1" : "0");
        public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
        public static void SetString(string key, string value) => Set(key, value);
        public static void DeleteAll() => Set(null, null);
    }
}
