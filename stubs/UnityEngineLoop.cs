// Stand-in for the Unity engine (UnityEngine): the player loop, which the host program drives.
// The host registers a builder for each scene name, loads one, and calls Step once per fixed
// step (0.02 s): Start for new scripts, FixedUpdate, physics, Update, then coroutines. A scene
// asked for with Application.LoadLevel loads at the end of the step. Script errors are logged and
// kept in Errors, as Unity logs them and goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        private static bool building;
        private static string pendingLoad;

        public const float FixedStep = 0.02f;
        public static int StepCount { get; private set; }
        public static float Time { get; private set; }
        public static string SceneName { get; private set; }
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Why the last asked-for scene did not load, until the host clears it.</summary>
        public static string LoadError;

        /// <summary>The host's builder for a scene: it creates the scene's objects.</summary>
        public static void Register(string sceneName, Action builder) { scenes[sceneName] = builder; }

        /// <summary>Root objects of the loaded scene, in creation order.</summary>
        public static IList<GameObject> Roots { get { return roots.AsReadOnly(); } }

        internal static void RequestLoad(string sceneName) { pendingLoad = sceneName; }

        /// <summary>
        /// Replaces the scene now: the old objects go, the builder runs, then Awake and OnEnable reach
        /// every active script. Statics stay. An unknown name is logged and the scene stays.
        /// </summary>
        public static void Load(string sceneName)
        {
            pendingLoad = null;
            if (!scenes.ContainsKey(sceneName))
            {
                LoadError = "Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings";
                Debug.LogError(LoadError);
                return;
            }
            foreach (GameObject go in roots.ToList())
            {
                go.DestroyTree();
            }
            roots.Clear();
            SceneName = sceneName;
            building = true;
            try
            {
                scenes[sceneName]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in roots.ToList())
            {
                if (go.activeInHierarchy)
                {
                    Activated(go);
                }
            }
        }

        /// <summary>Takes an object out of the scene, as a prefab: it is only copied by Instantiate.</summary>
        public static T MakePrefab<T>(T o) where T : Object
        {
            GameObject go = o is GameObject ? (GameObject)(Object)o : ((Component)(Object)o).gameObject;
            roots.Remove(go);
            return o;
        }

        public static void Step()
        {
            RunStarts();
            Broadcast("FixedUpdate");
            Physics.Simulate(FixedStep);
            StepCount++;
            Time = StepCount * FixedStep;
            Broadcast("Update");
            foreach (MonoBehaviour mb in Behaviours())
            {
                foreach (Coroutine c in mb.coroutines.ToList())
                {
                    if (!c.done && c.startStep < StepCount && c.Ready() && mb.isActiveAndEnabled)
                    {
                        Guard(c.MoveNext);
                    }
                }
            }
            Broadcast("LateUpdate");
            if (pendingLoad != null)
            {
                Load(pendingLoad);
            }
        }

        /// <summary>The application goes to the background (true) or comes back (false).</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                Call(mb, "OnApplicationPause", paused);
            }
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToList())
            {
                AddTree(root, all);
            }
            return all;
        }

        private static void AddTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children)
            {
                AddTree(child.gameObject, all);
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();
        }

        private static void RunStarts()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().Where(m => m.awoken && !m.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour mb in fresh)
                {
                    if (mb.isActiveAndEnabled && !mb.started)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
                }
            }
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.isActiveAndEnabled)
                {
                    Call(mb, message);
                }
            }
        }

        /// <summary>Calls a message method when the script has one; errors are logged, not thrown.</summary>
        internal static void Call(MonoBehaviour mb, string message, params object[] args)
        {
            Tuple<Type, string> key = Tuple.Create(mb.GetType(), message);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                m = mb.FindMethod(message);
                methods[key] = m;
            }
            if (m == null)
            {
                return;
            }
            Guard(() =>
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator)
                {
                    mb.StartCoroutine((IEnumerator)result);
                }
            });
        }

        private static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Errors.Add(inner);
                Debug.LogException(inner);
            }
        }

        internal static void Awaken(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (building || mb == null || !mb.gameObject.activeInHierarchy || !roots.Contains(mb.transform.root.gameObject))
            {
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.isActiveAndEnabled)
            {
                Call(mb, "OnEnable");
            }
        }

        /// <summary>The object has just become active in the hierarchy: its subtree wakes.</summary>
        internal static void Activated(GameObject go)
        {
            if (building)
            {
                return;
            }
            foreach (Component c in go.components.ToList())
            {
                Awaken(c);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Activated(child.gameObject);
                }
            }
        }

        /// <summary>The object has just stopped being active: OnDisable, and its coroutines stop.</summary>
        internal static void Deactivated(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivated(child.gameObject);
                }
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList())
            {
                Disable(mb);
            }
        }

        internal static void Enable(Behaviour b)
        {
            Awaken(b);
        }

        internal static void Disable(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken)
            {
                return;
            }
            Call(mb, "OnDisable");
            mb.StopAllCoroutines();
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A running coroutine; it waits for null (a step), WaitForSeconds, a WWW or another coroutine.</summary>
    public class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private object waitingFor;
        private float until;
        internal bool done;
        internal int startStep;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            startStep = PlayerLoop.StepCount;
        }

        internal void MoveNext()
        {
            startStep = PlayerLoop.StepCount;
            if (done || !routine.MoveNext())
            {
                done = true;
                owner.coroutines.Remove(this);
                return;
            }
            waitingFor = routine.Current;
            WaitForSeconds w = waitingFor as WaitForSeconds;
            if (w != null)
            {
                until = PlayerLoop.Time + w.seconds - 0.0001f;
            }
        }

        internal bool Ready()
        {
            if (waitingFor is WaitForSeconds)
            {
                return PlayerLoop.Time >= until;
            }
            if (waitingFor is WWW)
            {
                return ((WWW)waitingFor).isDone;
            }
            if (waitingFor is Coroutine)
            {
                return ((Coroutine)waitingFor).done;
            }
            return true;
        }
    }
}
