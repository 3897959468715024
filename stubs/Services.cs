// Stand-in for the Unity engine's input, saving, resources and analytics services. Not the engine:
// the host sets the input, resources are blank placeholders and analytics events are only logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode { LeftControl }

    public static class Input
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<string> buttonsDown = new HashSet<string>();
        static bool clicked;

        public static Vector3 mousePosition;

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        public static bool GetButtonDown(string name) => buttonsDown.Contains(name);

        public static bool GetMouseButtonUp(int button) => button == 0 && clicked;

        /// <summary>Host side: an axis held until set again.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;

        /// <summary>Host side: a key held down or let go.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) keys.Add(key); else keys.Remove(key);
        }

        /// <summary>Host side: a button pressed for the next step.</summary>
        public static void PressButton(string name) => buttonsDown.Add(name);

        /// <summary>Host side: a click released at position in the next step.</summary>
        public static void Click(Vector2 position)
        {
            mousePosition = new Vector3(position.x, position.y, 0);
            clicked = true;
        }

        internal static void EndStep()
        {
            buttonsDown.Clear();
            clicked = false;
        }

        internal static void Clear()
        {
            EndStep();
            axes.Clear();
            keys.Clear();
        }
    }

    public static class JsonUtility
    {
        static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Resources
    {
        // The art is missing: each path loads as a blank GameObject of that name, outside the scene.
        public static Object Load(string path, Type systemTypeInstance) => new GameObject(path, false);

        public static void UnloadUnusedAssets() { }
    }
}

namespace UnityEngine.Analytics
{
    // Stand-in for the analytics service: events are logged, never sent.
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Debug.Log("Analytics " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
    }
}
