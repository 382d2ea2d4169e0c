// The host's building blocks for scenes: plain objects, buttons wired to a script's message
// methods, text meshes and collider boxes, made the way the editor would have made them.
using UnityEngine;

namespace Example
{
    public static class Kit
    {
        /// <summary>
        /// Creates a named object at local (x, y, z); with no parent it sits at the scene root,
        /// where local and world position are the same.
        /// </summary>
        public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                // The parent is set before the position, so x, y and z are measured in the
                // parent's space.
                go.transform.parent = parent.transform;
            }
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        public static T Add<T>(string name, GameObject parent = null) where T : Component, new()
        {
            // The component sits on a fresh object at the parent's origin; callers reach that
            // object through the component's gameObject.
            return Obj(name, parent).AddComponent<T>();
        }

        /// <summary>A hidden object: it starts inactive, as a panel the script opens later.</summary>
        public static GameObject Hidden(string name, GameObject parent = null)
        {
            GameObject go = Obj(name, parent);
            // Panels made this way stay inactive until the scene's script calls SetActive(true) on
            // them.
            go.SetActive(false);
            return go;
        }

        public static tk2dTextMesh Text(string name, GameObject parent, string text = "")
        {
            tk2dTextMesh t = Add<tk2dTextMesh>(name, parent);
            t.text = text;
            return t;
        }

        /// <summary>A sliced-sprite button whose click (and optionally down and up) goes to target's methods.</summary>
        public static tk2dSlicedSprite Button(string name, GameObject parent, Component target, string click, string down = null, string up = null)
        {
            tk2dSlicedSprite s = Add<tk2dSlicedSprite>(name, parent);
            // Wire runs before the sound item is added, so the button's tk2dUIItem is in place
            // first.
            Wire(s.gameObject, target, click, down, up);
            s.gameObject.AddComponent<tk2dUISoundItem>();
            s.gameObject.AddComponent<MeshRenderer>();
            return s;
        }

        public static tk2dUIItem Wire(GameObject go, Component target, string click, string down = null, string up = null)
        {
            // An existing tk2dUIItem is reused, so wiring the same object again overwrites its
            // targets rather than adding a second item.
            tk2dUIItem item = go.GetComponent<tk2dUIItem>() ?? go.AddComponent<tk2dUIItem>();
            item.sendMessageTarget = target == null ? null : target.gameObject;
            // Method names left null are stored as empty strings.
            item.SendMessageOnClickMethodName = click ?? string.Empty;
            item.SendMessageOnDownMethodName = down ?? string.Empty;
            item.SendMessageOnUpMethodName = up ?? string.Empty;
            return item;
        }

        public static tk2dCameraAnchor Anchor(string name, GameObject parent)
        {
            return Add<tk2dCameraAnchor>(name, parent);
        }

        /// <summary>A collider box of the given size at a local position.</summary>
        public static BoxCollider Box(string name, GameObject parent, float x, float y, float z, float size = 1f, bool trigger = false)
        {
            BoxCollider b = Add<BoxCollider>(name, parent);
            b.transform.localPosition = new Vector3(x, y, z);
            // The box is a cube with edge size, for example 0.8 gives 0.8 by 0.8 by 0.8; callers
            // that need other proportions set size again afterwards.
            b.size = new Vector3(size, size, size);
            b.isTrigger = trigger;
            return b;
        }

        public static AudioSource[] Sounds(GameObject parent, int count)
        {
            AudioSource[] a = new AudioSource[count];
            for (int i = 0; i < count; i++)
            {
                // The sources are named sound0 to sound(count-1) in array order, and a count of 0
                // gives an empty array.
                a[i] = Add<AudioSource>("sound" + i, parent);
            }
            return a;
        }

        public static Camera Camera(string name, string tag, float z = -10)
        {
            Camera c = Add<Camera>(name);
            c.tag = tag;
            // The default z of -10 puts the camera at (0, 0, -10) in world space.
            c.transform.position = new Vector3(0, 0, z);
            return c;
        }

        public static Material Mat(string name)
        {
            return new Material(Shader.Find(name));
        }
    }
}
