// Stand-in for the Unity engine (UnityEngine): renderers, materials and textures as blank
// placeholders, audio as silence, Animator parameters, legacy Animation and particles as state only.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode
    {
        Point,
        Bilinear
    }

    public enum TextureFormat
    {
        RGB24
    }

    public class Shader : Object
    {
        /// <summary>
        /// Returns a new Shader for any name, while Unity returns null when no shader has that
        /// name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public int width, height;
        public FilterMode filterMode;
        public float mipMapBias;
    }

    /// <summary>A blank picture: it keeps the bytes it is given and encodes as a blank PNG.</summary>
    public class Texture2D : Texture
    {
        private static readonly byte[] blankPng = System.Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        private byte[] data;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        /// <summary>
        /// Keeps the bytes without decoding them: width and height stay unchanged and any non-empty
        /// array counts as loaded, whereas Unity decodes PNG or JPG data, resizes the texture and
        /// returns false for data it cannot read.
        /// </summary>
        public bool LoadImage(byte[] bytes) { data = bytes; return bytes != null && bytes.Length > 0; }
        /// <summary>
        /// Does nothing, while Unity copies screen pixels into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public byte[] EncodeToPNG() { return data != null && data.Length > 0 ? data : blankPng; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Shader shader;
        public Color color = Color.white;

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : "Material"; }

        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetTexture(string property, Texture t) { textures[property] = t; }
        public Texture GetTexture(string property) { Texture t; return textures.TryGetValue(property, out t) ? t : null; }
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
    }

    public class Renderer : Component
    {
        private Material[] mats = { new Material((Shader)null) };
        public bool enabled = true;

        public Material material { get { return mats[0]; } set { mats[0] = value; } }

        /// <summary>A copy of the array, as in Unity: changes count only when it is assigned back.</summary>
        public Material[] materials { get { return (Material[])mats.Clone(); } set { mats = (Material[])value.Clone(); } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform rootBone;
    }

    public class AudioClip : Object
    {
        /// <summary>Silence: every sample is 0.</summary>
        public bool GetData(float[] data, int offsetSamples)
        {
            System.Array.Clear(data, 0, data.Length);
            return true;
        }
    }

    /// <summary>Silent: it only keeps whether it is playing.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
    }

    public class AnimationState
    {
        public float time;
    }

    /// <summary>Legacy animation: it keeps whether a clip is playing and each state's time.</summary>
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public bool isPlaying { get; private set; }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s))
                {
                    s = states[name] = new AnimationState();
                }
                return s;
            }
        }

        public bool Play() { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
        public void Sample() { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
