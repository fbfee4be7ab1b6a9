// Stand-in for Unity's PlayerPrefs: keys kept in one JSON file, playerprefs.json, under
// Application.persistentDataPath, read at first use and written on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "playerprefs.json";

        private static Dictionary<string, object> values;

        private static string loadedFrom;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, FileName); }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                loadedFrom = FilePath;
                values = new Dictionary<string, object>();
                if (!File.Exists(loadedFrom)) return values;
                using (var document = JsonDocument.Parse(File.ReadAllText(loadedFrom)))
                {
                    foreach (var property in document.RootElement.EnumerateObject())
                    {
                        values[property.Name] = property.Value.ValueKind == JsonValueKind.Number
                            ? property.Value.GetInt32()
                            : property.Value.GetString();
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var value) && value is string text ? text : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Unity keeps a set value in memory until Save or the normal quit writes it to disk,
            // while this stub rewrites the file on every set.
            Save();
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }
}
