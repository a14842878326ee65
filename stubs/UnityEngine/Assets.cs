// Stand-in for UnityEngine's asset types and the built-in components the scripts hold (no rendering, audio or physics runs here), written for this project.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { public int width { get; set; } = 1; public int height { get; set; } = 1; }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int w, int h) { width = w; height = h; }
        /// <summary>
        /// Each read returns a new 1x1 texture whose pixels read as default Color, whereas Unity
        /// returns one shared 4x4 white texture.
        /// </summary>
        public static Texture2D whiteTexture => new Texture2D { name = "white" };
        Color[] pixels;
        Color[] Pixels => pixels ??= new Color[width * height];
        public Color[] GetPixels(int x, int y, int w, int h)
        {
            var r = new Color[w * h];
            for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = Pixels[(y + j) * width + x + i];
            return r;
        }
        public void SetPixels(Color[] c) => Array.Copy(c, Pixels, Math.Min(c.Length, Pixels.Length));
        public void Apply() { }
    }
    public class Sprite : Object
    {
        public Texture2D texture { get; set; } = new Texture2D();
        public Rect rect => new Rect(0, 0, texture.width, texture.height);
        public Rect textureRect => rect;
        /// <summary>
        /// r and pivot are ignored, so rect always spans the whole texture, whereas Unity keeps the
        /// rect it was given.
        /// </summary>
        public static Sprite Create(Texture2D t, Rect r, Vector2 pivot) => new Sprite { texture = t };
    }
    public class AudioClip : Object { public float length { get; set; } }
    public class Font : Object { }
    public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
    public class Material : Object
    {
        public Material() { }
        public Material(Shader s) { shader = s; }
        public Material(Material m) { shader = m.shader; color = m.color; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        /// <summary>
        /// Only "_Color" is kept, as color, and other property names are dropped, whereas Unity
        /// stores any shader property.
        /// </summary>
        public void SetColor(string n, Color c) { if (n == "_Color") color = c; }
        public void SetTextureOffset(string n, Vector2 o) => mainTextureOffset = o;
    }
    public class Mesh : Object { }
    public class AnimationClip : Object { public float length { get; set; } }
    public class RuntimeAnimatorController : Object { }
    public class PhysicMaterial : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
        /// <summary>
        /// material and sharedMaterial are one and the same Material here, whereas in Unity reading
        /// material gives this renderer its own copy of the shared one.
        /// </summary>
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get; set; } = new Material[0];
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// This only means enabled and active in the hierarchy, whereas Unity reports whether any
        /// camera sees the renderer.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }
    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }
    public class MeshFilter : Component { public Mesh mesh { get; set; } }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
        public float characterSize { get; set; } = 1;
        public FontStyle fontStyle { get; set; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Object o in EngineLoop.ActiveComponents(typeof(Camera)))
                    if (((Camera)o).CompareTag("MainCamera") && ((Camera)o).enabled) return (Camera)o;
                return null;
            }
        }
        float? fixedAspect;
        public float aspect { get => fixedAspect ?? (float)Screen.width / Screen.height; set => fixedAspect = value; }
        public float fieldOfView { get; set; } = 60;
        public float orthographicSize { get; set; } = 5;
        public bool orthographic { get; set; }
        public Color backgroundColor { get; set; }
        public float depth { get; set; }
        /// <summary>
        /// No projection happens: ScreenPointToRay ignores p and always points along forward, and
        /// the other two only offset by the camera position, unlike Unity's perspective or
        /// orthographic mapping.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, transform.forward);
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(p.x, p.y, p.z);
        public Vector3 WorldToScreenPoint(Vector3 p) => p - transform.position;
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }

    // Plays nothing: it keeps what it was told, so the scripts' checks see the state they set.
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        public void Play() => isPlaying = clip != null;
        public void Play(ulong delay) => Play();
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = clip != null;
        public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Any name is stored on first set, whereas Unity only accepts parameters declared in the
        /// controller and warns for others.
        /// </summary>
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1;
        public void SetTrigger(string n) => parameters[n] = true;
        public void ResetTrigger(string n) => parameters.Remove(n);
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out object v) && (bool)v;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public int GetInteger(string n) => parameters.TryGetValue(n, out object v) ? (int)v : 0;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out object v) ? (float)v : 0;
        public void Play(string state) { }
        public void Play(string state, int layer, float time) { }
        public void Rebind() { }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    // Nothing is drawn: a clip "plays" for its length (a blank clip for one frame).
    public class Animation : Behaviour
    {
        int startFrame = -1;
        double end;
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool isPlaying => startFrame >= 0 && (Time.frameCount <= startFrame || Time.timeAsDouble < end);
        public bool Play() => Play(clip);
        public bool Play(string name) => Play(clip);
        bool Play(AnimationClip c)
        {
            startFrame = Time.frameCount;
            end = Time.timeAsDouble + (c == null ? 0 : c.length);
            return true;
        }
        public void Stop() => startFrame = -1;
        public void Stop(string name) => Stop();
        public bool IsPlaying(string name) => isPlaying;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Play(bool withChildren) => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Stop(bool withChildren) => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void Clear() { }
        public void Emit(int count) { }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public Camera worldCamera { get; set; }
        public RenderMode renderMode { get; set; }
        public float scaleFactor { get; set; } = 1;
    }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
    public class CanvasRenderer : Component
    {
        public Material material { get; private set; }
        public Texture texture { get; private set; }
        public void SetMaterial(Material m, Texture t) { material = m; texture = t; }
    }
    public static class QualitySettings { public static int vSyncCount { get; set; } }
    // Nothing is drawn, so a screen point maps to the rectangle's local point as if the rectangle sat at the screen's origin.
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = (Vector2)rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }
    public class Light : Behaviour { public float intensity { get; set; } = 1; public Color color { get; set; } = Color.white; }
}

namespace UnityEngine
{
    // Immediate-mode GUI draws nothing here: no renderer runs.
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
    }
}
