// Stand-in for the Unity engine's sound, animation, drawing and UI types. Not the engine: nothing is
// heard or drawn; sources keep their playing time, animators keep their triggers.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public bool isPlaying { get; private set; }
        bool paused;

        // From 0, or on from where Pause left the clip.
        public void Play()
        {
            if (!paused) time = 0;
            paused = false;
            isPlaying = clip != null;
        }

        public void Pause()
        {
            paused |= isPlaying;
            isPlaying = false;
        }

        internal void Advance()
        {
            if (clip == null) isPlaying = paused = false;
            if (!isPlaying) return;
            time += Time.deltaTime;
            if (time < clip.length) return;
            time = clip.length;
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        HashSet<string> triggers = new HashSet<string>();
        public float speed = 1;

        public void SetTrigger(string name) => triggers.Add(name);

        public void ResetTrigger(string name) => triggers.Remove(name);

        /// <summary>Host side: whether the trigger is set.</summary>
        public bool IsSet(string name) => triggers.Contains(name);
    }

    public class Shader : Object
    {
        static Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            if (!found.ContainsKey(name)) found[name] = new Shader { name = name };
            return found[name];
        }
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
    }

    public class Renderer : Component
    {
        public Material material = new Material(null);
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class Projector : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.All<Camera>())
                {
                    if (c.enabled && c.tag == "MainCamera") return c;
                }
                return null;
            }
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public static class GUI
    {
        /// <summary>Host side: the labels drawn in the last step.</summary>
        public static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text) => labels.Add(text);

        public static bool Button(Rect position, string text) => Input.GetMouseButtonUp(0) && position.Contains(Input.mousePosition);
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Color color;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
