// Part of the engine stand-in: UnityEngine.PlayerPrefs, small saved settings. They are kept in
// memory and, when the host names a file (FilePath), in that file as JSON: Save writes it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // One saved value: its kind ("int" or "string") and its text.
        private sealed class Entry
        {
            public string Type { get; set; }
            public string Value { get; set; }
        }

        private static Dictionary<string, Entry> s_Values = new Dictionary<string, Entry>();
        private static string s_FilePath;

        /// <summary>The file the prefs live in; setting it loads that file (none yet: empty). Null: memory only.</summary>
        public static string FilePath
        {
            get { return s_FilePath; }
            set
            {
                s_FilePath = value;
                s_Values = new Dictionary<string, Entry>();
                if (string.IsNullOrEmpty(value) || !File.Exists(value))
                {
                    return;
                }
                try
                {
                    Dictionary<string, Entry> loaded = JsonSerializer.Deserialize<Dictionary<string, Entry>>(File.ReadAllText(value));
                    if (loaded != null)
                    {
                        foreach (KeyValuePair<string, Entry> pair in loaded)
                        {
                            if (pair.Value != null && pair.Value.Type != null && pair.Value.Value != null)
                            {
                                s_Values[pair.Key] = pair.Value;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError("PlayerPrefs: cannot read " + value + ": " + e.Message);
                }
            }
        }

        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            return s_Values.TryGetValue(key, out Entry e) && e.Type == "int"
                && int.TryParse(e.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            return s_Values.TryGetValue(key, out Entry e) && e.Type == "string" ? e.Value : defaultValue;
        }

        public static bool HasKey(string key) { return key != null && s_Values.ContainsKey(key); }

        public static void DeleteAll() { s_Values.Clear(); }

        /// <summary>Writes the prefs to FilePath (nothing to do without one).</summary>
        public static void Save()
        {
            // Without a FilePath nothing is ever stored on disk, and even with one the prefs are
            // written only by this method, unlike Unity, which also writes them to disk when the
            // application quits.
            if (string.IsNullOrEmpty(s_FilePath))
            {
                return;
            }
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(s_FilePath));
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                JsonSerializerOptions options = new JsonSerializerOptions
                {
                    WriteIndented = true,
                    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                };
                string tmp = s_FilePath + ".tmp";
                File.WriteAllText(tmp, JsonSerializer.Serialize(s_Values, options));
                File.Move(tmp, s_FilePath, true);
            }
            catch (Exception e)
            {
                Debug.LogError("PlayerPrefs: cannot write " + s_FilePath + ": " + e.Message);
            }
        }

        private static void Set(string key, string type, string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            s_Values[key] = new Entry { Type = type, Value = value };
        }
    }
}
