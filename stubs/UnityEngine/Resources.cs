// Stand-in for Unity's Resources.Load: prefabs are built from Resources/<path>.json next to the
// running program; a Sprite or AudioClip stands for a placeholder .png or .wav that exists there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        private static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = systemTypeInstance.Name + ":" + path;
            if (Loaded.TryGetValue(key, out var cached)) return cached;
            Object result = null;
            var file = Path.Combine(Root, path);
            // Unity's Resources.Load finds an asset of any type at the path; this stub builds only
            // GameObject, Sprite and AudioClip and gives null for any other type.
            if (systemTypeInstance == typeof(GameObject) && File.Exists(file + ".json"))
                result = LoadPrefab(path, File.ReadAllText(file + ".json"));
            else if (systemTypeInstance == typeof(Sprite) && File.Exists(file + ".png"))
                result = new Sprite { name = path };
            else if (systemTypeInstance == typeof(AudioClip) && File.Exists(file + ".wav"))
                result = AudioClip.FromWave(path, File.ReadAllBytes(file + ".wav"));
            if (result != null) Loaded[key] = result;
            return result;
        }

        private static GameObject LoadPrefab(string path, string json)
        {
            var prefab = new GameObject(Path.GetFileName(path), true);
            var renderer = prefab.AddComponent<SpriteRenderer>();
            using (var document = JsonDocument.Parse(json))
            {
                var root = document.RootElement;
                if (root.TryGetProperty("tag", out var tag)) prefab.tag = tag.GetString();
                if (root.TryGetProperty("size", out var size))
                    renderer.size = new Vector2(size[0].GetSingle(), size[1].GetSingle());
                if (root.TryGetProperty("sprite", out var sprite))
                    renderer.sprite = Load(sprite.GetString(), typeof(Sprite)) as Sprite;
                if (!root.TryGetProperty("components", out var components)) return prefab;
                foreach (var entry in components.EnumerateArray())
                {
                    var component = prefab.AddComponent(FindType(entry.GetProperty("type").GetString()));
                    foreach (var property in entry.EnumerateObject().Where(o => o.Name != "type"))
                    {
                        var field = component.GetType().GetField(property.Name, BindingFlags.Public | BindingFlags.Instance);
                        if (field == null) throw new InvalidOperationException($"{path}: no field {property.Name}");
                        field.SetValue(component, Convert(property.Value, field.FieldType));
                    }
                }
            }
            return prefab;
        }

        private static object Convert(JsonElement value, Type type)
        {
            if (type.IsEnum) return Enum.Parse(type, value.GetString());
            if (type == typeof(string)) return value.GetString();
            if (type == typeof(bool)) return value.GetBoolean();
            if (type == typeof(int)) return value.GetInt32();
            if (type == typeof(float)) return value.GetSingle();
            throw new InvalidOperationException($"Unsupported field type {type}");
        }

        internal static Type FindType(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name) ?? assembly.GetType("UnityEngine.UI." + name);
                if (type != null) return type;
            }
            throw new InvalidOperationException($"Unknown component type {name}");
        }
    }
}
