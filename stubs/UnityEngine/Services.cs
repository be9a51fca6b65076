// Stand-in for the game engine (not the engine itself): time, input, prefs, JSON, application, log.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public enum KeyCode { A, D, W, J, K, L, Space, LeftArrow, RightArrow, UpArrow }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static float GetAxis(string axisName)
        {
            if (axisName != "Horizontal") return 0f;
            // Jumps straight to -1, 0 or 1 from the held keys, unlike Unity's keyboard axis, which
            // eases toward its value. Any other name, Vertical included, gives 0.
            return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
        }

        /// <summary>Host side: the key goes down (GetKeyDown holds for the next frame) and stays held.</summary>
        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        /// <summary>Host side: the key is let go.</summary>
        public static void Release(KeyCode key) => held.Remove(key);

        internal static void EndFrame() => down.Clear();
        internal static void Clear() { held.Clear(); down.Clear(); }
    }

    /// <summary>Kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>Hands on to System.Text.Json: public fields and [SerializeField] ones, no properties.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } },
        };

        /// <summary>
        /// Unlike Unity's JsonUtility, System.Text.Json here also writes dictionaries and nested
        /// classes that lack [Serializable].
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) =>
            string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);

        static void FieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
                if (info.Properties[i].AttributeProvider is PropertyInfo) info.Properties.RemoveAt(i);
            foreach (FieldInfo field in info.Type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (!field.IsDefined(typeof(SerializeField))) continue;
                JsonPropertyInfo property = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
                property.Get = field.GetValue;
                property.Set = field.SetValue;
                info.Properties.Add(property);
            }
        }
    }

    public static class Application
    {
        internal static bool quit;

        /// <summary>
        /// The working directory, unlike Unity's per-application data folder.
        /// </summary>
        public static string persistentDataPath => Directory.GetCurrentDirectory();

        /// <summary>Every live behaviour gets OnApplicationQuit, then the application counts as quit.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in EngineHost.components.OfType<MonoBehaviour>().ToArray())
                if (behaviour) EngineHost.Call(behaviour, "OnApplicationQuit");
            quit = true;
        }
    }

    /// <summary>The engine's log goes to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => System.Console.Error.WriteLine(message);
        public static void LogError(object message) => System.Console.Error.WriteLine("Error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }
}
