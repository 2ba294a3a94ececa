// Stand-in for the Unity engine (UnityEngine): Resources (every path gives a blank placeholder asset
// of the asked type) and JsonUtility (public fields, as Unity serializes them).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public sealed class Resources
    {
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            // Always loads a GameObject, whereas Unity's untyped Load returns whatever asset is
            // stored at the path.
            return Load<GameObject>(path);
        }

        /// <summary>
        /// A path with no asset still gives a new blank asset here, cached per type and path, while
        /// Unity returns null for a path it cannot find.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + "|" + path;
            Object asset;
            if (cache.TryGetValue(key, out asset) && Object.IsAlive(asset))
            {
                return (T)asset;
            }
            string assetName = path == null ? string.Empty : path.Substring(path.LastIndexOf('/') + 1);
            asset = Create(typeof(T), assetName);
            // The game's effect prefabs (under "Particles/") carry a ParticleSystem on their root.
            if (asset is GameObject && path != null && path.StartsWith("Particles/"))
            {
                ((GameObject)asset).AddComponent<ParticleSystem>();
            }
            cache[key] = asset;
            return (T)asset;
        }

        private static Object Create(Type type, string assetName)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                return new GameObject(assetName, false);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                // A prefab whose root carries the component.
                return new GameObject(assetName, false).AddComponent(type);
            }
            Object asset;
            if (type == typeof(Texture) || type == typeof(Texture2D))
            {
                asset = new Texture2D(1, 1);
            }
            else if (type == typeof(Sprite))
            {
                asset = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
            }
            else
            {
                try
                {
                    asset = (Object)Activator.CreateInstance(type, true);
                }
                catch (MissingMethodException)
                {
                    asset = (Object)RuntimeHelpers.GetUninitializedObject(type);
                }
            }
            asset.name = assetName;
            return asset;
        }

        internal static void ResetCache()
        {
            cache.Clear();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Frees nothing here, while Unity unloads assets that nothing references any more.
            return new AsyncOperation(true);
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } }
        };

        // Unity serializes fields only (public, not [NonSerialized]), never properties.
        private static void FieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            // Private fields marked SerializeField, which Unity writes, are left out here as well,
            // since the default resolver lists public members only.
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                FieldInfo field = info.Properties[i].AttributeProvider as FieldInfo;
                if (field == null || field.IsDefined(typeof(NonSerializedAttribute), false))
                {
                    info.Properties.RemoveAt(i);
                }
            }
        }

        public static string ToJson(object obj)
        {
            return obj == null ? string.Empty : JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }
}
