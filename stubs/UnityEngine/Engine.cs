// Stand-in for the Unity player loop: scenes built by registered builders, the MonoBehaviour life cycle
// in Unity's order, coroutines, Invoke, destruction, input and the mouse messages of colliders.
// The host (host/) and the tests drive it frame by frame; nothing here is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public const string DontDestroyScene = "DontDestroyOnLoad";
        /// <summary>Game seconds one frame lasts (before Time.timeScale).</summary>
        public static float FrameTime = 1f / 30f;
        /// <summary>Every exception a script threw inside a callback; Unity logs these and goes on, so does this.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested;
        public static int FrameCount { get; private set; }
        public static string ActiveScene { get; private set; }
        public static readonly List<string> LoadedScenes = new List<string>();

        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<GameObject, string> prefabs = new Dictionary<GameObject, string>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<Component> awoken = new HashSet<Component>(), started = new HashSet<Component>(), enabledCalled = new HashSet<Component>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<(Object obj, float at)> pendingDestroys = new List<(Object, float)>();
        static readonly List<SceneOp> sceneOps = new List<SceneOp>();
        static string building;
        static List<Component> buildComponents;

        internal static string SceneForNewObjects => building ?? ActiveScene;

        // ---------- set-up by the host ----------
        public static void RegisterScene(string name, Action builder) => sceneBuilders[name] = builder;
        public static void RegisterPrefab(string name, Func<GameObject> builder) => prefabBuilders[name] = builder;
        public static bool HasScene(string name) => sceneBuilders.ContainsKey(name);

        /// <summary>Forgets every object, scene, routine and input; used between tests.</summary>
        public static void Reset()
        {
            // as when the player quits: every live script gets OnDisable and OnDestroy
            foreach (var c in objects.ToList().SelectMany(o => o.components).ToList()) DestroyComponent(c);
            foreach (var go in objects) go.destroyed = true;
            objects.Clear(); awoken.Clear(); started.Clear(); enabledCalled.Clear(); routines.Clear(); invocations.Clear();
            pendingDestroys.Clear(); sceneOps.Clear(); answers.Clear(); LoadedScenes.Clear(); prefabs.Clear(); Errors.Clear();
            ActiveScene = null; building = null; QuitRequested = false; FrameCount = 0;
            Time.Reset(); Input.Reset();
        }

        /// <summary>Loads the first scene at once, as the player does at launch.</summary>
        public static void Boot(string scene)
        {
            RequestLoad(scene, LoadSceneMode.Single);
            ProcessSceneOps();
        }

        // ---------- objects ----------
        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (go.sceneName == null) go.sceneName = DontDestroyScene;
        }

        public static IEnumerable<GameObject> LiveObjects() => objects.Where(o => !o.destroyed && !prefabs.ContainsKey(o.transform.root.gameObject)).ToList();
        public static IEnumerable<Component> LiveComponents() => LiveObjects().SelectMany(o => o.components).Where(c => !c.destroyed).ToList();
        /// <summary>The first live component of the named type, active ones first (how the host finds a button's target).</summary>
        public static Component FindComponent(string typeName)
        {
            var all = LiveComponents().Where(c => c.GetType().Name == typeName).ToList();
            return all.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? all.FirstOrDefault();
        }

        internal static void ComponentAdded(Component c)
        {
            if (building != null) { buildComponents.Add(c); return; }
            if (prefabs.ContainsKey(c.gameObject.transform.root.gameObject)) return;
            if (c.gameObject.activeInHierarchy) Awaken(c);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (building != null) return;
            bool now = go.activeInHierarchy;
            if (wasActive == now) return;
            foreach (var c in Hierarchy(go).SelectMany(g => g.components).ToList())
            {
                if (now) Awaken(c);
                else
                {
                    if (enabledCalled.Remove(c)) Call(c, "OnDisable");
                    routines.RemoveAll(r => r.owner == c);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (building != null || !awoken.Contains(b) || !b.gameObject.activeInHierarchy) return;
            if (b.enabled && enabledCalled.Add(b)) Call(b, "OnEnable");
            else if (!b.enabled && enabledCalled.Remove(b)) Call(b, "OnDisable");
        }

        static void Awaken(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (awoken.Add(c)) Call(c, "Awake");
            if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy && enabledCalled.Add(c)) Call(c, "OnEnable");
        }

        static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var g in Hierarchy(child.gameObject)) yield return g;
        }

        internal static void Destroy(Object o, float delay)
        {
            if (ReferenceEquals(o, null)) return;
            pendingDestroys.Add((o, Time.time + delay));
        }

        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var g in Hierarchy(go).Reverse().ToList())
                {
                    foreach (var c in g.components.ToList()) DestroyComponent(c);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.parentT?.children.Remove(go.transform);
            }
            else if (o is Component c) DestroyComponent(c);
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (enabledCalled.Remove(c)) Call(c, "OnDisable");
            if (awoken.Contains(c)) Call(c, "OnDestroy");
            c.destroyed = true;
            awoken.Remove(c); started.Remove(c);
            routines.RemoveAll(r => r.owner == c);
            invocations.RemoveAll(i => i.owner == c);
        }

        internal static void DontDestroyOnLoad(Object o)
        {
            var go = o is Component c ? c.gameObject : o as GameObject;
            if (go == null) return;
            foreach (var g in Hierarchy(go.transform.root.gameObject)) g.sceneName = DontDestroyScene;
        }

        internal static Object Instantiate(Object original, Transform parent)
        {
            if (original is GameObject go && prefabs.TryGetValue(go, out var prefabName))
            {
                building = ActiveScene;
                buildComponents = new List<Component>();
                GameObject copy;
                try
                {
                    copy = prefabBuilders[prefabName]();
                    copy.name = prefabName + "(Clone)";
                    if (parent != null) copy.transform.SetParent(parent, false);
                    FillFields(buildComponents);
                }
                finally { building = null; }
                foreach (var c in buildComponents) Awaken(c);
                return copy;
            }
            if (original is Texture2D tex) return tex.Copy();
            var clone = original.CloneShallow();
            clone.name = original.name + "(Clone)";
            return clone;
        }

        /// <summary>Resources.Load of a prefab: an inactive template that Instantiate builds anew.</summary>
        internal static GameObject LoadPrefab(string name)
        {
            if (!prefabBuilders.TryGetValue(name, out var build)) return null;
            var template = prefabs.FirstOrDefault(p => p.Value == name).Key;
            if (template != null) return template;
            var saved = building;
            building = "(prefab)";
            buildComponents = new List<Component>();
            template = new GameObject(name);
            prefabs[template] = name;
            building = saved;
            return template;
        }

        // ---------- scenes ----------
        class SceneOp { public string name; public LoadSceneMode mode; public bool unload; public AsyncOperation op; }

        internal static AsyncOperation RequestLoad(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            sceneOps.Add(new SceneOp { name = name, mode = mode, op = op });
            return op;
        }

        internal static AsyncOperation RequestUnload(string name)
        {
            var op = new AsyncOperation();
            sceneOps.Add(new SceneOp { name = name, unload = true, op = op });
            return op;
        }

        internal static bool IsLoaded(string name) => LoadedScenes.Contains(name);

        static void ProcessSceneOps()
        {
            while (sceneOps.Count > 0)
            {
                // This picks the first queued operation whose allowSceneActivation is set, even if
                // an earlier one is held back, and the loop stops only when none is allowed. Unity
                // instead stalls every later queued scene operation while one waits with
                // allowSceneActivation false.
                var op = sceneOps.FirstOrDefault(o => o.op.allowSceneActivation);
                if (op == null) return;
                sceneOps.Remove(op);
                if (op.unload) UnloadScene(op.name);
                else LoadScene(op.name, op.mode);
                // Each load or unload completes inside the frame that processes it, so its done
                // flag is set at once. In Unity, an asynchronous load can take several frames and
                // report progress in between.
                op.op.done = true;
            }
        }

        static void UnloadScene(string name)
        {
            foreach (var go in objects.Where(o => o.sceneName == name && o.transform.parent == null).ToList()) DestroyNow(go);
            LoadedScenes.Remove(name);
            if (ActiveScene == name) ActiveScene = LoadedScenes.LastOrDefault();
        }

        static void LoadScene(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var s in LoadedScenes.ToList()) UnloadScene(s);
            if (!sceneBuilders.TryGetValue(name, out var builder))
            {
                Console.WriteLine($"[Engine] scene '{name}' is not built yet");
                return;
            }
            Console.WriteLine($"[Engine] scene '{name}' loaded");
            building = name;
            buildComponents = new List<Component>();
            try { builder(); }
            finally { building = null; }
            LoadedScenes.Add(name);
            if (mode == LoadSceneMode.Single || ActiveScene == null) ActiveScene = name;
            var built = buildComponents;
            building = name;
            // Serialized Object references that the builder left unset are filled here, before any
            // Awake, with a matching game script from the same build or with a new blank object.
            // In Unity, such a reference simply stays null.
            try { FillFields(built); }
            finally { building = null; }
            foreach (var c in built) if (!prefabs.ContainsKey(c.gameObject.transform.root.gameObject)) Awaken(c);
            int index = sceneBuilders.Keys.ToList().IndexOf(name);
            // Unity sends OnLevelWasLoaded for the scenes loaded after the first one
            if (FrameCount > 0) foreach (var c in LiveComponents().OfType<MonoBehaviour>().ToList())
            {
                var m = Method(c.GetType(), "OnLevelWasLoaded", typeof(int));
                if (m == null || c.destroyed || !awoken.Contains(c)) continue;
                var result = Guard(() => m.Invoke(c, new object[] { index }));
                if (result is IEnumerator e) StartCoroutine(c, e);
            }
        }

        /// <summary>
        /// Each serialized field (public or [SerializeField]) of an Object type that the builder left empty gets the
        /// scene's own component of that type if it has one (game scripts), else a new blank object; arrays and
        /// lists keep the length the builder gave and get their empty slots filled the same way.
        /// </summary>
        static void FillFields(List<Component> built)
        {
            for (int i = 0; i < built.Count; i++)
            {
                var c = built[i];
                for (var t = c.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                    foreach (var f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                        var ft = f.FieldType;
                        if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                        {
                            var arr = (Array)f.GetValue(c) ?? Array.CreateInstance(ft.GetElementType(), 0);
                            for (int k = 0; k < arr.Length; k++)
                                if (arr.GetValue(k) as Object == null) arr.SetValue(Blank(ft.GetElementType(), f.Name + k, c, built), k);
                            f.SetValue(c, arr);
                        }
                        else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(ft.GetGenericArguments()[0]))
                        {
                            var list = (IList)f.GetValue(c) ?? (IList)Activator.CreateInstance(ft);
                            for (int k = 0; k < list.Count; k++)
                                if (list[k] as Object == null) list[k] = Blank(ft.GetGenericArguments()[0], f.Name + k, c, built);
                            f.SetValue(c, list);
                        }
                        else if (typeof(Object).IsAssignableFrom(ft) && f.GetValue(c) as Object == null)
                            f.SetValue(c, Blank(ft, f.Name, c, built));
                    }
            }
        }

        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>
        {
            { typeof(Object), typeof(GameObject) }, { typeof(Component), typeof(Transform) }, { typeof(Renderer), typeof(MeshRenderer) },
            { typeof(Collider), typeof(BoxCollider) }, { typeof(Texture), typeof(Texture2D) }, { typeof(UI.Graphic), typeof(UI.Image) },
            { typeof(UI.MaskableGraphic), typeof(UI.Image) }, { typeof(Behaviour), typeof(MonoBehaviour) },
        };

        static Object Blank(Type t, string name, Component owner, List<Component> built)
        {
            if (concrete.TryGetValue(t, out var ct)) t = ct;
            if (typeof(Component).IsAssignableFrom(t))
            {
                bool gameScript = typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Engine).Assembly;
                if (gameScript)
                {
                    var existing = built.FirstOrDefault(b => t.IsInstanceOfType(b));
                    if (existing != null) return existing;
                }
                if (t.IsAbstract) return null;
                var holder = new GameObject(name);
                holder.transform.SetParent(owner.transform, false);
                return t == typeof(Transform) ? holder.transform : holder.AddComponent(t);
            }
            if (t == typeof(GameObject))
            {
                var go = new GameObject(name);
                go.transform.SetParent(owner.transform, false);
                return go;
            }
            if (t == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
            if (t == typeof(Sprite)) return Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
            if (t.IsAbstract) return null;
            var o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        // ---------- frames ----------
        /// <summary>Runs one frame: pending scene loads, Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate, destruction.</summary>
        public static void Frame()
        {
            ProcessSceneOps();
            Time.Advance(FrameTime);
            FrameCount++;
            Input.BeginFrame();
            RunStarts();
            // FixedUpdate runs exactly once per frame here. Unity runs it zero or more times per
            // frame, as many times as whole fixed timesteps fit into the elapsed time.
            foreach (var c in Enabled()) Call(c, "FixedUpdate");
            MouseMessages();
            foreach (var answer in answers.Where(a => a.frame < FrameCount).ToList())
            {
                answers.Remove(answer);
                Guard(() => { answer.action(); return null; });
            }
            foreach (var c in Enabled()) Call(c, "Update");
            RunInvocations();
            // Routines started earlier in this frame, by Start, FixedUpdate or Update, already ran
            // to their first yield. One that yielded null counts as ready, so it is stepped again
            // here in the same frame. Unity resumes a coroutine that yields null only in the next
            // frame.
            RunRoutines(false);
            foreach (var c in Enabled()) Call(c, "LateUpdate");
            // Routines waiting on WaitForEndOfFrame resume right after LateUpdate, with no
            // rendering step. Unity resumes them after the frame has been rendered.
            RunRoutines(true);
            foreach (var d in pendingDestroys.Where(d => d.at <= Time.time).ToList())
            {
                pendingDestroys.Remove(d);
                DestroyNow(d.obj);
            }
            Input.EndFrame();
        }

        static readonly List<(int frame, Action action)> answers = new List<(int, Action)>();
        /// <summary>An answer from a device service or plug-in: it reaches the game in the next frame, as on a phone.</summary>
        public static void NextFrame(Action answer) => answers.Add((FrameCount, answer));

        /// <summary>Runs frames for the given game seconds (at least one frame).</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime));
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        static List<MonoBehaviour> Enabled() =>
            LiveComponents().OfType<MonoBehaviour>().Where(c => started.Contains(c) && c.isActiveAndEnabled).ToList();

        static void RunStarts()
        {
            var pending = LiveComponents().OfType<MonoBehaviour>().Where(c => awoken.Contains(c) && !started.Contains(c) && c.isActiveAndEnabled).ToList();
            foreach (var c in pending)
            {
                if (c.destroyed || !c.isActiveAndEnabled || !started.Add(c)) continue;
                var m = Method(c.GetType(), "Start");
                if (m == null) continue;
                var result = Guard(() => m.Invoke(c, null));
                if (result is IEnumerator e) StartCoroutine(c, e);
            }
            foreach (var c in pending) Call(c, "OnApplicationFocus", true);
        }

        /// <summary>OnMouseDown/Drag/Up go to the scripts on the collider under the pointer, as in Unity.</summary>
        static GameObject mouseTarget;
        static void MouseMessages()
        {
            if (Input.GetMouseButtonDown(0))
            {
                mouseTarget = Physics.Raycast(Camera.main?.ScreenPointToRay(Input.mousePosition) ?? new Ray(Input.mousePosition, Vector3.forward), out var hit) ? hit.collider.gameObject : null;
                if (mouseTarget != null) Send(mouseTarget, "OnMouseDown", null);
            }
            else if (Input.GetMouseButton(0) && mouseTarget != null) Send(mouseTarget, "OnMouseDrag", null);
            if (Input.GetMouseButtonUp(0) && mouseTarget != null)
            {
                Send(mouseTarget, "OnMouseUp", null);
                mouseTarget = null;
            }
        }

        internal static void Send(GameObject go, string method, object arg)
        {
            foreach (var c in go.components.OfType<MonoBehaviour>().ToList())
                if (c.isActiveAndEnabled) Call(c, method, arg);
        }

        // ---------- reflection calls ----------
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo Method(Type t, string name, Type arg = null)
        {
            var key = (t, name, arg == null ? 0 : 1);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var tt = t; m == null && tt != null; tt = tt.BaseType)
                    m = tt.GetMethod(name, AnyInstance | BindingFlags.DeclaredOnly, null, arg == null ? Type.EmptyTypes : new[] { arg }, null);
                methods[key] = m;
            }
            return m;
        }

        static void Call(Component c, string name, object arg = null)
        {
            if (c.destroyed) return;
            var m = Method(c.GetType(), name, arg?.GetType());
            if (m == null) return;
            var result = Guard(() => m.Invoke(c, arg == null ? null : new[] { arg }));
            if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
        }

        /// <summary>Runs script code; an exception is logged and kept in Errors, and the game goes on as Unity's does.</summary>
        public static object Guard(Func<object> action)
        {
            try { return action(); }
            catch (Exception ex)
            {
                var inner = ex is TargetInvocationException t && t.InnerException != null ? t.InnerException : ex;
                Errors.Add(inner);
                Console.WriteLine($"[Exception] {inner.GetType().Name}: {inner.Message}\n{inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim()}");
                return null;
            }
        }

        // ---------- coroutines and Invoke ----------
        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object waitingOn;
            public float resumeAt, resumeAtReal;
            public Coroutine handle;
            public bool endOfFrame;
        }
        class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            var handle = new Coroutine { routine = e };
            if (e == null) { handle.done = true; return handle; }
            var r = new Routine { owner = owner, handle = handle };
            r.stack.Push(e);
            Step(r);
            if (r.stack.Count > 0) routines.Add(r);
            return handle;
        }

        internal static void StopCoroutine(MonoBehaviour owner, object which)
        {
            foreach (var r in routines.Where(r => r.owner == owner).ToList())
            {
                bool match = which is Coroutine c ? r.handle == c
                    : which is string s ? r.handle.routine.GetType().Name.Contains("<" + s + ">")
                    : ReferenceEquals(r.handle.routine, which);
                if (match) { routines.Remove(r); r.handle.done = true; }
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static bool Ready(Routine r, bool endOfFrame)
        {
            if (r.endOfFrame != endOfFrame) return false;
            switch (r.waitingOn)
            {
                case WaitForSeconds _: return Time.time >= r.resumeAt;
                case WaitForSecondsRealtime _: return Time.unscaledTime >= r.resumeAtReal;
                case WWW w: return w.isDone;
                case AsyncOperation a: return a.isDone;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (var r in routines.ToList())
            {
                if (!routines.Contains(r) || r.owner.destroyed || !Ready(r, endOfFrame)) continue;
                Step(r);
                if (r.stack.Count == 0) routines.Remove(r);
            }
        }

        static void Step(Routine r)
        {
            r.waitingOn = null;
            r.endOfFrame = false;
            while (r.stack.Count > 0)
            {
                var top = r.stack.Peek();
                bool more = false;
                Guard(() => more = top.MoveNext());
                if (!more)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0) r.handle.done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                if (y is Coroutine c && c.done) continue;
                r.waitingOn = y;
                if (y is WaitForSeconds ws) r.resumeAt = Time.time + ws.seconds;
                if (y is WaitForSecondsRealtime wr) r.resumeAtReal = Time.unscaledTime + wr.seconds;
                if (y is WaitForEndOfFrame) r.endOfFrame = true;
                return;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat) =>
            invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invocations.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour owner, string method) => invocations.Any(i => i.owner == owner && i.method == method);

        static void RunInvocations()
        {
            foreach (var i in invocations.Where(i => i.at <= Time.time).ToList())
            {
                if (i.repeat > 0) i.at += i.repeat; else invocations.Remove(i);
                if (!i.owner.destroyed && i.owner.gameObject.activeInHierarchy) Call(i.owner, i.method);
            }
        }
    }
}
