// Stand-in for the Unity engine (UnityEngine): the player loop that Unity runs (life cycle messages,
// coroutines, delayed destroys, scene loading), and EngineHost, through which the host program
// plays Unity's part: it names the scenes, runs the frames and feeds the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly HashSet<GameObject> assets = new HashSet<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<string> sceneOrder = new List<string>();
        internal static string pendingScene;

        internal static bool IsAsset(GameObject go)
        {
            return assets.Contains(go.transform.root.gameObject);
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            return roots.ToList().SelectMany(r => r.transform.SelfAndDescendants()).Select(t => t.gameObject).Where(g => !g.destroyed);
        }

        internal static IEnumerable<Component> AllComponents()
        {
            return AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).Where(c => !c.destroyed);
        }

        internal static MethodInfo FindMessage(Type type, string name, bool withArgument)
        {
            string key = type.FullName + ":" + name + ":" + withArgument;
            if (!messages.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= (withArgument ? 1 : 0))
                        .OrderByDescending(m => m.GetParameters().Length)
                        .FirstOrDefault();
                }
                messages[key] = found;
            }
            return found;
        }

        // Runs a message, logging an exception as Unity does instead of stopping the player loop.
        internal static void Send(MonoBehaviour mb, string name)
        {
            try
            {
                mb.Message(name, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (c.gameObject.activeInHierarchy && !IsAsset(c.gameObject))
                {
                    Wake(mb);
                }
            }
        }

        private static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                Send(mb, "OnEnable");
            }
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (IsAsset(go))
            {
                return;
            }
            foreach (Transform t in go.transform.SelfAndDescendants().ToList())
            {
                if (t != go.transform && !t.gameObject.activeSelf)
                {
                    continue;
                }
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (active)
                    {
                        Wake(mb);
                    }
                    else if (mb.awoken)
                    {
                        mb.StopAllCoroutines();
                        if (mb.enabled)
                        {
                            Send(mb, "OnDisable");
                        }
                    }
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float when)
        {
            toDestroy.Add(new KeyValuePair<Object, float>(obj, when));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
                {
                    foreach (Component c in t.gameObject.components.ToList())
                    {
                        DestroyComponent(c);
                    }
                    t.gameObject.destroyed = true;
                }
                Transform parent = go.transform.parent;
                if (parent != null)
                {
                    parent.children.Remove(go.transform);
                }
                roots.Remove(go);
                assets.Remove(go);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                if (mb.awoken)
                {
                    if (mb.enabled && mb.gameObject.activeInHierarchy)
                    {
                        Send(mb, "OnDisable");
                    }
                    Send(mb, "OnDestroy");
                }
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        // Instantiate: copies the object with its children and the public or [SerializeField]
        // fields of its components; references inside the copied hierarchy point at the copies.
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, map);
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            // With no parent given, the copy takes the source's local position, rotation and scale
            // as its own, so copying a child object moves it. Unity keeps the source's world
            // position and rotation.
            copy.transform.localPosition = source.transform.localPosition;
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
            }
            if (rotation.HasValue)
            {
                copy.transform.rotation = rotation.Value;
            }
            if (copy.activeInHierarchy)
            {
                foreach (Component c in copy.GetComponentsInChildren<Component>(false))
                {
                    if (c is MonoBehaviour mb)
                    {
                        Wake(mb);
                    }
                }
            }
            return original is GameObject ? (Object)copy : map[original];
        }

        private static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name + (source.transform.parent == null ? "(Clone)" : ""));
            copy.activeSelf_ = source.activeSelf_;
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                Component added = copy.AddComponentInternal(c.GetType());
                if (added is MonoBehaviour mb)
                {
                    behaviours.Add(mb);
                }
                map[c] = added;
            }
            foreach (Transform child in source.transform.children.ToList())
            {
                GameObject childCopy = CopyHierarchy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b)
            {
                ((Behaviour)to).enabled = b.enabled;
            }
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++)
                {
                    result.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return result;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList result = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    result.Add(CopyValue(item, map));
                }
                return result;
            }
            // Any other value is assigned as it is, so a plain class instance, delegate or
            // dictionary in a copied field is shared by the original and the copy. Unity
            // deep-copies [Serializable] class fields and copies no delegates or dictionaries.
            return value;
        }

        internal static void Frame(float dt)
        {
            if (pendingScene != null)
            {
                LoadPendingScene();
            }
            Time.Advance(dt);
            RunStarts();
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    Send(mb, "Update");
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                foreach (Coroutine c in mb.coroutines.ToArray())
                {
                    if (!mb.destroyed && c.Ready())
                    {
                        c.Step();
                    }
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    // LateUpdate and OnGUI run back to back for each behaviour, and OnGUI runs
                    // only once a frame. Unity runs every LateUpdate before any OnGUI and calls
                    // OnGUI once for each GUI event, several times a frame.
                    Send(mb, "LateUpdate");
                    Send(mb, "OnGUI");
                }
            }
            foreach (var pair in toDestroy.Where(p => p.Value <= Time.time).ToList())
            {
                toDestroy.Remove(pair);
                DestroyNow(pair.Key);
            }
            Input.EndFrame();
        }

        private static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
                    {
                        mb.started = true;
                        any = true;
                        Send(mb, "Start");
                    }
                }
            }
        }

        private static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in roots.ToList())
            {
                if (!go.keepOnLoad)
                {
                    DestroyNow(go);
                }
            }
            toDestroy.RemoveAll(p => p.Key.destroyed);
            Application.loadedLevelName = name;
            Application.loadedLevel = sceneOrder.IndexOf(name);
            Debug.Log("Scene loaded: " + name);
            scenes[name]();
        }

        internal static void Reset()
        {
            foreach (GameObject go in roots.ToList())
            {
                DestroyNow(go);
            }
            foreach (GameObject go in assets.ToList())
            {
                DestroyNow(go);
            }
            behaviours.Clear();
            toDestroy.Clear();
            scenes.Clear();
            sceneOrder.Clear();
            pendingScene = null;
            Time.Reset();
            Input.Reset();
            GUIUtility.hotControl = 0;
            PlayerPrefs.DeleteAll();
        }
    }

    public class YieldInstruction
    {
        internal virtual bool keepWaiting { get { return false; } }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private float resumeAt;
        private YieldInstruction waitingOn;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal override bool keepWaiting { get { return !done; } }

        internal bool Ready()
        {
            return !done && Time.time >= resumeAt && (waitingOn == null || !waitingOn.keepWaiting);
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        internal void Step()
        {
            waitingOn = null;
            while (!done)
            {
                if (stack.Count == 0)
                {
                    Stop();
                    return;
                }
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds wait)
                {
                    resumeAt = Time.time + wait.seconds;
                }
                else if (current is YieldInstruction instruction)
                {
                    waitingOn = instruction;
                }
                else
                {
                    // A yield of null or of any other plain value waits until Time.time is at
                    // least 0.0001 s past the time of the yield. Unity resumes such a coroutine on
                    // the next frame whatever the clock shows.
                    resumeAt = Time.time + 0.0001f;
                }
                return;
            }
        }
    }

    /// <summary>What the host program uses to play Unity's part.</summary>
    public static class EngineHost
    {
        /// <summary>Names a scene of the game and the code that makes what it holds.</summary>
        public static void AddScene(string name, Action make)
        {
            Engine.scenes[name] = make;
            Engine.sceneOrder.Add(name);
        }

        /// <summary>Runs one frame of the player loop, dt seconds long.</summary>
        public static void Frame(float dt) { Engine.Frame(dt); }

        /// <summary>Makes a prefab: an object that is kept out of the scene and copied by Instantiate.</summary>
        public static GameObject NewPrefab(string name)
        {
            GameObject go = new GameObject(name);
            Engine.roots.Remove(go);
            Engine.assets.Add(go);
            return go;
        }

        /// <summary>Clears every object, scene, preference and clock, as a new start of the player.</summary>
        public static void Reset() { Engine.Reset(); }

        /// <summary>The active objects of the scene, by name.</summary>
        public static IEnumerable<GameObject> Objects() { return Engine.AllObjects().Where(g => g.activeInHierarchy); }

        /// <summary>Sends a message to every behaviour of the scene, as Unity does on quit.</summary>
        public static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
            {
                if (mb.awoken && !mb.destroyed)
                {
                    Engine.Send(mb, message);
                }
            }
        }

        /// <summary>Whether the object is a UI widget: it lies under a UI root.</summary>
        public static bool IsWidget(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                if (t.gameObject.components.Any(c => c.IsWidgetRoot))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The object, or the nearest of its parents, that takes the message; null where none does.</summary>
        public static GameObject Receiver(GameObject go, string message)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                if (t.gameObject.components.Any(c => c is MonoBehaviour && Engine.FindMessage(c.GetType(), message, true) != null))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Where the object shows on the screen: a widget's position counts in pixels from the
        /// screen's centre; anything else is seen through the main camera.
        /// </summary>
        public static Vector3 ScreenPoint(GameObject go)
        {
            Vector3 p = go.transform.position;
            if (IsWidget(go))
            {
                return new Vector3(Screen.width / 2f, Screen.height / 2f) + (p - go.transform.root.position);
            }
            Camera camera = Camera.main;
            return camera == null ? p : camera.WorldToScreenPoint(p);
        }

        /// <summary>The text renderer: a line for each active object that shows something.</summary>
        public static List<string> ScreenText()
        {
            var lines = new List<string>();
            foreach (GameObject go in Objects())
            {
                foreach (Component c in go.components)
                {
                    string text = c is Behaviour b && !b.enabled ? null : c.ScreenText;
                    if (!string.IsNullOrEmpty(text))
                    {
                        lines.Add(go.name + ": " + text);
                    }
                }
            }
            return lines;
        }
    }
}
