// Stand-in for the Unity engine: rendering, physics, audio and animation objects. Nothing is drawn, hit or played:
// each keeps the values it is given (an Animation keeps its clips and play state) and does nothing else.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, while Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = -1;
        internal Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
        public Material(Material source) { shader = source.shader; name = source.name; CopyPropertiesFromMaterial(source); }
        public void CopyPropertiesFromMaterial(Material source)
        {
            renderQueue = source.renderQueue;
            foreach (var p in source.props) props[p.Key] = p.Value;
        }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        T Get<T>(string n) { return props.TryGetValue(n, out object v) && v is T t ? t : default(T); }
        /// <summary>
        /// This is true here only for properties already set on this material, while Unity answers
        /// from the shader's property list.
        /// </summary>
        public bool HasProperty(string n) { return props.ContainsKey(n); }
        public void SetFloat(string n, float v) { props[n] = v; }
        public void SetColor(string n, Color v) { props[n] = v; }
        public Color GetColor(string n) { return Get<Color>(n); }
        public void SetVector(string n, Vector4 v) { props[n] = v; }
    }

    public class Texture : Object
    {
        public int width, height;
        public FilterMode filterMode = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        public byte[] data;
        internal Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// The bytes are only kept: nothing is decoded, width and height do not change, and any
        /// non-empty array counts as success, while Unity decodes PNG or JPG data and resizes the
        /// texture.
        /// </summary>
        public bool LoadImage(byte[] bytes) { data = bytes; return bytes != null && bytes.Length > 0; }
    }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

    public class RenderTexture : Texture
    {
        public RenderTextureFormat format;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            return new RenderTexture(width, height, depthBuffer) { format = format };
        }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5;
        // The point on the camera's orthographic view that a screen pixel shows, z along the view.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The mapping is always orthographic here; Unity's default camera is perspective,
            // where the point also depends on fieldOfView and z.
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            return transform.position + transform.rotation * new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// These are two separate fields here, while in Unity sharedMaterial is the first entry of
        /// sharedMaterials.
        /// </summary>
        public Material sharedMaterial;
        public Material[] sharedMaterials = new Material[0];
        /// <summary>
        /// The shared material is returned as it is here, so a change reaches every renderer using
        /// it; Unity's getter gives this renderer its own copy.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
        public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }
    public class ParticleRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }

    public class AudioClip : Object { }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    public class AnimationState : Object
    {
        public AnimationClip clip;
        public float time, speed = 1, weight;
        public int layer;
        public bool enabled;
        public WrapMode wrapMode;
        public float length { get { return clip == null ? 0 : clip.length; } }
    }

    public class Animation : Behaviour, IEnumerable
    {
        static readonly List<Animation> playing = new List<Animation>();
        readonly List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip;
        public bool playAutomatically = true;
        // As in the engine, the default clip is one of the animation's states.
        void Default() { if (clip != null && !states.Exists(s => s.clip == clip)) states.Add(new AnimationState { clip = clip, name = clip.name, wrapMode = clip.wrapMode }); }
        public AnimationState this[string name] { get { Default(); return states.Find(s => s.name == name); } }
        public IEnumerator GetEnumerator() { Default(); return states.ToArray().GetEnumerator(); }
        // The frame loop moves playing states on; one that does not loop stops at its clip's end.
        internal static void Advance(float deltaSeconds)
        {
            foreach (Animation a in playing.ToArray())
            {
                foreach (AnimationState s in a.states)
                {
                    if (!s.enabled) continue;
                    s.time += deltaSeconds * s.speed;
                    if (s.time >= s.length && s.wrapMode != WrapMode.Loop && s.wrapMode != WrapMode.PingPong && s.wrapMode != WrapMode.ClampForever) s.enabled = false;
                }
                if (!a.isPlaying) playing.Remove(a);
            }
        }
        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
        }
        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
        public bool isPlaying { get { return states.Exists(s => s.enabled); } }
        public bool Play() { return clip != null ? Play(clip.name) : false; }
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            // Every state is stopped here, while Unity's Play by default stops only states on the
            // same layer.
            Stop();
            s.enabled = true; s.time = 0; s.weight = 1;
            if (!playing.Contains(this)) playing.Add(this);
            return true;
        }
        /// <summary>
        /// There is no blending here: the state starts at once with full weight, while Unity fades
        /// weights over a default time.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0; }
        public void Stop() { foreach (AnimationState s in states) s.enabled = false; }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    // An editor-only type in Unity; named by the game's scene config, it only holds its name here.
    public class SceneAsset : Object { }

    public static class Caching
    {
        public static bool CleanCache() { return true; }
    }
}
