// Stand-in for Unity's animation, audio, particle, rendering and immediate-mode GUI types. Nothing
// is drawn or heard: each keeps the state the scripts set so that the host can show it. Animator
// plays the clips the host declares, advancing them each frame and sending their events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>What an animation asset holds: its length, whether it loops, the float parameter that scales its speed, and its events.</summary>
    public class AnimationClipInfo
    {
        public float length = 1f;
        public bool loop;
        public string speedParameter;
        public List<(float time, string method, object arg)> events = new List<(float, string, object)>();
    }

    public struct AnimatorStateInfo
    {
        public string name;
        public float normalizedTime;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        /// <summary>The controller asset: clips by state name, shared by copies.</summary>
        public Dictionary<string, AnimationClipInfo> clips = new Dictionary<string, AnimationClipInfo>();
        readonly Dictionary<int, AnimatorStateInfo> layers = new Dictionary<int, AnimatorStateInfo>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        public void Play(string state) => Play(state, 0);

        public void Play(string state, int layer)
        {
            bool same = layers.TryGetValue(layer, out var current) && current.name == state;
            Play(state, layer, same ? current.normalizedTime : 0f);
        }

        public void Play(string state, int layer, float normalizedTime) =>
            layers[layer] = new AnimatorStateInfo { name = state, normalizedTime = normalizedTime };

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => layers.TryGetValue(layer, out var s) ? s : default;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetLayerWeight(int layer, float weight) => weights[layer] = weight;

        internal void Advance(float dt)
        {
            foreach (int layer in layers.Keys.ToList())
            {
                var state = layers[layer];
                if (state.name == null || !clips.TryGetValue(state.name, out var clip)) continue;
                float rate = dt * speed * (clip.speedParameter == null ? 1f : GetFloat(clip.speedParameter)) / clip.length;
                float from = state.normalizedTime;
                if (rate <= 0 || (!clip.loop && from >= 1f)) continue;
                float to = from + rate;
                var due = clip.events.Where(e => e.time >= from && e.time < to).ToList();
                if (clip.loop && to >= 1f)
                {
                    to -= 1f;
                    due.AddRange(clip.events.Where(e => e.time < to));
                }
                layers[layer] = new AnimatorStateInfo { name = state.name, normalizedTime = clip.loop ? to : Math.Min(to, 1f) };
                foreach (var e in due)
                    foreach (var b in gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (b.isActiveAndEnabled) Engine.Send(b, e.method, e.arg);
            }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        [NonSerialized] bool playing;
        public bool isPlaying => playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip oneShot) => playing = true;
    }

    public class ParticleSystem : Component
    {
        public float rate, startSpeed, forceY, forceZ;
        public EmissionModule emission => new EmissionModule { system = this };
        public MainModule main => new MainModule { system = this };
        public ForceOverLifetimeModule forceOverLifetime => new ForceOverLifetimeModule { system = this };

        public struct MinMaxCurve
        {
            public float constant;
            public static implicit operator MinMaxCurve(float value) => new MinMaxCurve { constant = value };
        }

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public MinMaxCurve rateOverTime { get => system.rate; set => system.rate = value.constant; }
        }

        public struct MainModule
        {
            internal ParticleSystem system;
            public MinMaxCurve startSpeed { get => system.startSpeed; set => system.startSpeed = value.constant; }
        }

        public struct ForceOverLifetimeModule
        {
            internal ParticleSystem system;
            public MinMaxCurve y { get => system.forceY; set => system.forceY = value.constant; }
            public MinMaxCurve z { get => system.forceZ; set => system.forceZ = value.constant; }
        }
    }

    public class Material : Object
    {
        public int renderQueue = 2000;
        public Material(string name) { this.name = name; }
        public Material(Material source) { name = source.name; renderQueue = source.renderQueue; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        [NonSerialized] bool ownMaterial;

        /// <summary>Reading it first makes this renderer's own copy, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial) sharedMaterial = sharedMaterial == null ? new Material("Default-Material") : new Material(sharedMaterial);
                ownMaterial = true;
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = true; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main => Engine.Objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The labels drawn in the last frame's OnGUI.</summary>
        public static readonly List<string> labels = new List<string>();
        public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
    }

    public class Font : Object { }
    public class Sprite : Object { }
}
