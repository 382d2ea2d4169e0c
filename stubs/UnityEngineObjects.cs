// Stand-in for the Unity engine (UnityEngine): objects, the hierarchy, components, Unity's null rules,
// Instantiate and Destroy, tags and SendMessage. The player loop that drives them is in
// UnityEngineLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>A destroyed object compares equal to null and is false, as in Unity.</summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !this; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        /// <summary>
        /// Destroys at once, so the object is already null to later code in the same frame, while
        /// Unity defers Destroy until the end of the current frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!o)
            {
                return;
            }
            GameObject go = o as GameObject;
            if (go != null)
            {
                go.DestroyTree();
            }
            else if (o is Component)
            {
                ((Component)o).DestroyComponent();
            }
            else
            {
                o.destroyed = true;
            }
        }

        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            if (go != null)
            {
                return go.CloneTree(null);
            }
            Component c = (Component)original;
            GameObject copy = c.gameObject.CloneTree(null);
            int index = c.gameObject.components.IndexOf(c);
            return copy.components[index];
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original);
            Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
            t.position = position;
            t.rotation = rotation;
            return o;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return PlayerLoop.AllObjects().SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => c);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
            {
                PlayerLoop.Awaken(c);
            }
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

        /// <summary>This object first, then its children depth first; inactive ones only when asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                PlayerLoop.Activated(this);
            }
            else if (was && !activeInHierarchy)
            {
                PlayerLoop.Deactivated(this);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return PlayerLoop.AllObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>
        /// Calls the method on every script of this object, private ones too; a method that returns
        /// IEnumerator starts as a coroutine. A missing method is an error, as in Unity.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            bool found = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.CallMessage(methodName, value))
                {
                    found = true;
                }
            }
            if (!found)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        internal void DestroyTree()
        {
            if (destroyed)
            {
                return;
            }
            if (activeInHierarchy)
            {
                PlayerLoop.Deactivated(this);
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.DestroyTree();
            }
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            destroyed = true;
            transform.parent = null;
            PlayerLoop.roots.Remove(this);
        }

        /// <summary>A deep copy: the tree, its components' fields, and references inside the tree remapped.</summary>
        internal GameObject CloneTree(Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyShape(map, parent);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            copy.name = name + "(Clone)";
            if (copy.activeInHierarchy)
            {
                PlayerLoop.Activated(copy);
            }
            return copy;
        }

        private GameObject CopyShape(Dictionary<Object, Object> map, Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.active = active;
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyFrom(transform);
            foreach (Component c in components.Skip(1))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            copy.transform.SetParentRaw(parent);
            foreach (Transform child in transform.children)
            {
                child.gameObject.CopyShape(map, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Copies every instance field of the script, private and non-serialized ones included,
        /// while Unity's Instantiate copies only serialized fields; each Material field also gets
        /// its own copy here, where Unity keeps referencing the same material.
        /// </summary>
        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.IsSubclassOf(typeof(Delegate)) || f.Name.Contains("<"))
                    {
                        continue;
                    }
                    object v = f.GetValue(from);
                    Object uo = v as Object;
                    if (uo != null && map.ContainsKey(uo))
                    {
                        v = map[uo];
                    }
                    else if (v is Material)
                    {
                        v = new Material((Material)v);
                    }
                    f.SetValue(to, v);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

        internal void DestroyComponent()
        {
            Behaviour b = this as Behaviour;
            if (b != null && b.isActiveAndEnabled)
            {
                PlayerLoop.Disable(b);
            }
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                bool was = gameObject.activeInHierarchy;
                SetParentRaw(value);
                position = world;
                if (!was && gameObject.activeInHierarchy)
                {
                    PlayerLoop.Activated(gameObject);
                }
                else if (was && !gameObject.activeInHierarchy)
                {
                    PlayerLoop.Deactivated(gameObject);
                }
            }
        }

        internal void SetParentRaw(Transform p)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                PlayerLoop.roots.Remove(gameObject);
            }
            parentTransform = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            else if (!gameObject.destroyed)
            {
                PlayerLoop.roots.Add(gameObject);
            }
        }

        internal void CopyFrom(Transform t)
        {
            localPosition = t.localPosition;
            localRotation = t.localRotation;
            localScale = t.localScale;
        }

        /// <summary>Positions add up the parents' positions; parents' rotation and scale are not applied.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            // Subtracts Euler angles, which matches Unity's rotation setter only when parent and
            // target turn about one shared axis.
            set { localRotation = parentTransform == null ? value : Quaternion.Euler(value.eulerAngles - parentTransform.rotation.eulerAngles); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 e) { Rotate(e.x, e.y, e.z); }

        /// <summary>About an axis in local space; the axis is taken as along one of x, y, z.</summary>
        public void Rotate(Vector3 axis, float angle) { Rotate(axis.normalized * angle); }

        /// <summary>A path of child names separated by '/', inactive children included.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.gameObject.destroyed);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public Transform FindChild(string path) { return Find(path); }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                bool was = isActiveAndEnabled;
                isEnabled = value;
                if (!was && isActiveAndEnabled)
                {
                    PlayerLoop.Enable(this);
                }
                else if (was && !isActiveAndEnabled)
                {
                    PlayerLoop.Disable(this);
                }
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Starts the coroutine even when the object is inactive, while Unity refuses to start one
        /// on an inactive object and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.MoveNext();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                c.done = true;
            }
            coroutines.Clear();
        }

        internal MethodInfo FindMethod(string methodName, int parameters = -1)
        {
            for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == methodName && (parameters < 0 || m.GetParameters().Length == parameters))
                    {
                        return m;
                    }
                }
            }
            return null;
        }

        /// <summary>Calls the named method with the value when it takes one; false when there is none.</summary>
        internal bool CallMessage(string methodName, object value)
        {
            MethodInfo m = FindMethod(methodName, 1) ?? FindMethod(methodName, 0);
            if (m == null)
            {
                return false;
            }
            object result;
            try
            {
                result = m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator)
            {
                StartCoroutine((IEnumerator)result);
            }
            return true;
        }
    }
}
