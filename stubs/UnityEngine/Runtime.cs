// Stand-in for the Unity player loop: the scene's objects, Awake/Start/Update/FixedUpdate found by
// reflection as Unity's messages are, coroutines, Invoke, Destroy, Instantiate, 2D trigger messages and
// the frame clock. Written for this project; a frame is 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Steps frames on demand: each Step runs pending Starts, the fed input, Update, coroutines,
    /// Invokes, FixedUpdate, Starts again, triggers and due destroys in that order, so FixedUpdate
    /// comes once per frame after Update rather than on Unity's own fixed clock before it.
    /// OnEnable, OnDisable and OnDestroy are not sent when objects are activated, deactivated or
    /// destroyed, unlike Unity.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object wait;
        internal int frame;
        internal double until;
        internal bool done;
    }

    public static class Runtime
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static bool started { get; private set; }
        public static bool quit { get; internal set; }
        public static int frame { get; private set; }
        public static double gameTime { get; private set; }
        public static readonly List<Exception> errors = new List<Exception>();

        // the stand-in's own inputs for this frame, fed by the typed commands
        internal static bool touchDown;
        internal static Touch touch;
        internal static bool backKey;

        // forgets the scene and every static state of the stand-ins (a new scene, a new program start)
        public static void Reset()
        {
            objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            touching.Clear(); errors.Clear();
            started = false; quit = false; frame = 0; gameTime = 0;
            touchDown = false; backKey = false;
            Time.timeScale = 1f;
            PlayerPrefs.Unload();
            UnityEngine.Advertisements.Advertisement.Reset();
            Social.Reset();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        // keeps an object (and its children) out of the scene: it is only cloned
        public static void MakePrefab(GameObject go)
        {
            go.prefab = true;
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        static bool InScene(GameObject go) { return !go.prefab && !go.destroyed; }

        static bool Live(Component c) { return c.gameObject != null && InScene(c.gameObject) && c.gameObject.activeInHierarchy; }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            methods[(type, name)] = found;
            return found;
        }

        static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            errors.Add(e);
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes)
                ?? type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
            object[] args = ctor.GetParameters()
                .Select(p => p.ParameterType == typeof(GameObject) ? go : (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null))
                .ToArray();
            Component c = (Component)ctor.Invoke(args);
            c.gameObject = go;
            go.components.Add(c);
            components.Add(c);
            if (started && go.activeInHierarchy && InScene(go)) Awake(c);
            return c;
        }

        static void Awake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        // Awake of every component on the objects of go's subtree that are now active
        static void AwakeSubtree(GameObject go)
        {
            foreach (GameObject g in Subtree(go))
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray()) Awake(c);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (!started || !InScene(go)) return;
            bool now = go.activeInHierarchy;
            if (now && !wasActive)
            {
                AwakeSubtree(go);
            }
            else if (!now && wasActive)
            {
                StopCoroutines(c => c.owner.gameObject != null && !c.owner.gameObject.activeInHierarchy);
            }
        }

        // Awake of every active object, then Start of every enabled component, as Unity loads a scene
        public static void Begin()
        {
            started = true;
            foreach (Component c in components.ToArray()) if (Live(c)) Awake(c);
            StartPass();
        }

        static void StartPass()
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.started && mb.enabled && Live(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
        }

        // one frame; `events` are the frame's input events (a press), run after the pending Starts
        public static void Step(Action events = null)
        {
            if (!started) Begin();
            frame++;
            gameTime += Time.deltaTime;
            StartPass();
            try { events?.Invoke(); }
            catch (Exception e) { Report(e); }
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && mb.started && mb.enabled && Live(mb)) Send(mb, "Update");
            RunCoroutines();
            RunInvokes();
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && mb.started && mb.enabled && Live(mb)) Send(mb, "FixedUpdate");
            StartPass();
            Triggers();
            RunDestroys();
            if (touchDown && touch.phase == TouchPhase.Ended) touchDown = false;
            else if (touchDown) touch.phase = TouchPhase.Stationary;
            backKey = false;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !quit; i++) Step();
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
            {
                Console.WriteLine("Coroutine '" + (methodName ?? routine.GetType().Name) + "' couldn't be started because the game object is inactive");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Report(e); return; }
            object y = c.routine.Current;
            c.wait = y;
            c.frame = frame;
            if (y is WaitForSeconds w) c.until = gameTime + w.seconds - 1e-9;
            else if (y is IEnumerator nested) c.wait = StartCoroutine(c.owner, nested, null);
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _: return gameTime >= c.until;
                case CustomYieldInstruction cy: return !cy.keepWaiting;
                case Coroutine other: return other == null || other.done;
                default: return frame > c.frame;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && Ready(c)) Advance(c);
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines) if (which(c)) c.done = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add((owner, method, gameTime + time - 1e-9));
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (gameTime < inv.at) continue;
                invokes.Remove(inv);
                if (inv.owner.gameObject != null && !inv.owner.gameObject.destroyed) Send(inv.owner, inv.method);
            }
        }

        // ---- Instantiate and Destroy ----

        internal static Object Clone(Object original, Vector3? position)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = CloneObject(source, map);
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (var pair in map)
            {
                if (!(pair.Value is MonoBehaviour mb)) continue;
                for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(mb);
                        // Only references held directly in a field are pointed at the copies;
                        // references inside arrays or lists still point at the source objects,
                        // unlike Unity's Instantiate.
                        if (v != null && !(v is ValueType) && map.TryGetValue(v, out object mapped)) f.SetValue(mb, mapped);
                    }
            }
            if (started) AwakeSubtree(copy);
            return original is GameObject ? (Object)copy : (Object)map[original];
        }

        static GameObject CloneObject(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            if (!source.activeSelf) copy.SetActive(false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = c.CloneFor(copy);
                copy.components.Add(cc);
                components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CloneObject(child.gameObject, map);
                cc.transform.parentTransform = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        internal static void Destroy(Object obj, float t)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) destroys.Add((go, gameTime + t - 1e-9));
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToArray())
            {
                if (gameTime < d.at) continue;
                destroys.Remove(d);
                d.obj.transform.parent?.children.Remove(d.obj.transform);
                foreach (GameObject g in Subtree(d.obj)) g.destroyed = true;
                StopCoroutines(c => c.owner.gameObject == null || c.owner.gameObject.destroyed);
                objects.RemoveAll(g => g.destroyed);
                components.RemoveAll(c => c.gameObject.destroyed);
            }
        }

        // ---- finding ----

        public static string PathOf(GameObject go)
        {
            return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
        }

        static bool Named(GameObject go, string name)
        {
            return name.Contains("/") ? ("/" + PathOf(go)).EndsWith("/" + name.TrimStart('/')) : go.name == name;
        }

        internal static GameObject Find(string name)
        {
            return objects.FirstOrDefault(g => InScene(g) && g.activeInHierarchy && Named(g, name));
        }

        internal static GameObject[] FindWithTag(string tag)
        {
            return objects.Where(g => InScene(g) && g.activeInHierarchy && g.tag == tag).ToArray();
        }

        public static IEnumerable<GameObject> Roots()
        {
            return objects.Where(g => InScene(g) && g.transform.parent == null).ToList();
        }

        // UnitySendMessage, as a native plug-in calls back into the game
        public static void SendMessage(string objectName, string method, string value)
        {
            GameObject go = Find(objectName);
            if (go == null) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour) Send(c, method, value);
        }

        // ---- 2D triggers ----

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            // The boxes stay axis-aligned and ignore scale, rotation and offset, unlike Unity's
            // colliders.
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
        }

        // to the collider's object, and to the object of the body it belongs to
        static void TriggerEnter(Collider2D self, Collider2D other)
        {
            GameObject body = self.GetComponentInParent<Rigidbody2D>()?.gameObject;
            foreach (GameObject go in body == null || body == self.gameObject ? new[] { self.gameObject } : new[] { self.gameObject, body })
                foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Send(c, "OnTriggerEnter2D", other);
        }

        static void Triggers()
        {
            // Every pair of enabled colliders is tested, with no Rigidbody2D or trigger flag
            // needed, and only OnTriggerEnter2D is ever sent, never Stay or Exit, whereas Unity
            // needs a body on one side.
            var live = components.OfType<Collider2D>().Where(c => c.enabled && Live(c)).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || !Live(a) || !Live(b)) continue;
                    TriggerEnter(a, b);
                    TriggerEnter(b, a);
                }
            touching = now;
        }
    }
}
