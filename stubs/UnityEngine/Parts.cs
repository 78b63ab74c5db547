// Stand-in for Unity: assets and the components that would draw or sound (GUI elements, renderers,
// lights, cameras, animation, audio). Nothing is drawn or heard: what is played is recorded.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { public Texture2D(string name = null) { this.name = name; } }
    public class Material : Object { public Color color = new Color(1, 1, 1, 1); }
    public class GUIStyle { }
    public class GUISkin : Object { }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class GUIElement : Behaviour
    {
        // The element's screen rectangle, from its transform's viewport position and scale and the pixel inset.
        internal virtual Rect ScreenRect(Rect inset)
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = Screen.width, h = Screen.height;
            return new Rect(p.x * w - s.x * w / 2 + inset.x, p.y * h - s.y * h / 2 + inset.y, s.x * w + inset.width, s.y * h + inset.height);
        }
        public bool HitTest(Vector3 screenPosition) => ScreenRect(Inset).Contains(screenPosition);
        internal virtual Rect Inset => new Rect(0, 0, 0, 0);
    }

    public sealed class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        internal override Rect Inset => pixelInset;
    }

    public sealed class GUIText : GUIElement
    {
        public string text = "";
        public FontStyle fontStyle;
        public Material material = new Material();
        internal override void Cloned() { material = new Material { color = material.color }; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public sealed class Light : Behaviour { }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        float Tan => Mathf.Sin(fieldOfView * Mathf.PI / 360) / Mathf.Cos(fieldOfView * Mathf.PI / 360);
        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            var d = new Vector3((position.x / Screen.width * 2 - 1) * Tan * aspect, (position.y / Screen.height * 2 - 1) * Tan, 1);
            return new Ray(transform.position, transform.rotation * d);
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            var l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(0.5f + l.x / (l.z * Tan * aspect) / 2, 0.5f + l.y / (l.z * Tan) / 2, l.z);
        }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public sealed class AnimationClip : Object { }
    public sealed class AnimationState
    {
        public string name;
        public float speed = 1;
        public WrapMode wrapMode;
        public int layer;
    }

    // The clips are the names the scene gives; Play and CrossFade record the clip now playing.
    public sealed class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;
        public string clip;
        public string playing;
        public readonly List<string> played = new List<string>();

        public Animation Add(params string[] clips)
        {
            foreach (var c in clips) states[c] = new AnimationState { name = c };
            clip ??= clips.FirstOrDefault();
            return this;
        }
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;
        public bool Play() => clip != null && Play(clip);
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        /// <summary>
        /// The play mode is ignored and no other clip is stopped, unlike Unity, which stops the
        /// other clips in the same layer or, with StopAll, every clip.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            if (!states.ContainsKey(animation)) return false;
            playing = animation;
            played.Add(animation);
            return true;
        }
        /// <summary>
        /// This switches at once through Play with no blend, unlike Unity, which fades the new clip
        /// in over time.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);
        /// <summary>
        /// This does nothing here, while Unity resets the named clip to its start.
        /// </summary>
        public void Rewind(string name) { }
        public void Stop() => playing = null;
        internal override void Cloned() { states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Key, speed = p.Value.speed, wrapMode = p.Value.wrapMode, layer = p.Value.layer }); }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    // Play and PlayOneShot record what would sound.
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool isPlaying;
        public List<AudioClip> oneShots = new List<AudioClip>();
        /// <summary>
        /// isPlaying stays true until Stop is called, unlike Unity, where it turns false once the
        /// clip has finished.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
        /// <summary>
        /// volumeScale is ignored here, unlike Unity, which scales the one-shot's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => oneShots.Add(clip);
        internal override void Cloned() { oneShots = new List<AudioClip>(); }
    }
}
