// Stand-in for the Unity engine (UnityEngine): the player loop -- frames, messages, scenes, settings. Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Engine
    {
        static string prefsPath = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "game.prefs";
        // Where WWW sends a URL whose host ends in ".example" (the game's own server).
        public static string Backend = Environment.GetEnvironmentVariable("GAME_BACKEND");
        // Seeds UnityEngine.Random at Reset.
        public static int Seed = ParseSeed(Environment.GetEnvironmentVariable("GAME_SEED"));
        // Builds a scene's objects; called with the build index once the old scene's objects are gone.
        public static Action<int> SceneBuilder;
        // The build settings: index -> scene name.
        public static string[] SceneNames = { "Start", "MainMenu", "Game" };
        // Game seconds one Frame lasts.
        public static float FrameTime = 0.05f;
        // Set by Application.Quit.
        public static bool QuitRequested;
        // Silences Debug.Log and its kin.
        public static bool Quiet;
        // Every address Application.OpenURL was given.
        public static readonly List<string> OpenedUrls = new List<string>();

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingWake = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<ValueTuple<Type, string, int>, MethodInfo> methods = new Dictionary<ValueTuple<Type, string, int>, MethodInfo>();
        internal static readonly List<KeyValuePair<Task, int>> webRequests = new List<KeyValuePair<Task, int>>();
        internal static HashSet<KeyCode> keysNow = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        static int deferDepth;
        static bool inFrame;
        static bool loading;
        static int pendingScene = -1;
        internal static int loadedLevel = -1;
        internal static double time;
        internal static double unscaledTime;
        internal static float deltaTime;
        internal static float timeScale = 1f;
        internal static int frameCount;

        static int ParseSeed(string s)
        {
            int seed;
            return int.TryParse(s, out seed) ? seed : 1;
        }

        public static string PrefsPath
        {
            get { return prefsPath; }
            set
            {
                prefsPath = value;
                PlayerPrefs.Unload();
            }
        }

        // Every live GameObject, roots and children, active or not.
        public static IEnumerable<GameObject> AllObjects { get { return LiveObjects(); } }

        // Destroys everything without messages and starts again: time 0, no scene, prefs reread from PrefsPath.
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            pendingWake.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            lock (webRequests)
            {
                webRequests.Clear();
            }
            keysNow.Clear();
            keysNext.Clear();
            deferDepth = 0;
            inFrame = false;
            loading = false;
            pendingScene = -1;
            loadedLevel = -1;
            time = 0;
            unscaledTime = 0;
            deltaTime = 0f;
            timeScale = 1f;
            frameCount = 0;
            QuitRequested = false;
            OpenedUrls.Clear();
            PlayerPrefs.Unload();
            // Seeding from Seed, which is 1 when GAME_SEED is unset or not an integer, makes every
            // Reset replay the same Random sequence; Unity seeds Random differently at each
            // launch.
            Random.InitState(Seed);
        }

        // Loads scene 0, as the player does at launch (Unity sends no OnLevelWasLoaded for it).
        public static void LoadFirstScene()
        {
            LoadScene(0, false);
        }

        // The player leaving or returning to the app: OnApplicationFocus then OnApplicationPause to every behaviour.
        public static void Pause(bool paused)
        {
            SendToAll("OnApplicationFocus", !paused);
            SendToAll("OnApplicationPause", paused);
        }

        // Runs frames until that much game time has passed (or the game quits).
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Frame();
            }
        }

        // Input.GetKeyDown(key) is true during the next frame.
        public static void PressKey(KeyCode key)
        {
            keysNext.Add(key);
        }

        // Calls the method on every enabled behaviour of an active object that has it (PUN's callbacks): a method
        // with no parameters gets none, one taking object[] gets args as the array.
        public static void Broadcast(string method, params object[] args)
        {
            if (args == null)
            {
                args = new object[] { null };
            }
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || !mb.enabledFlag || mb.destroyed)
                    {
                        continue;
                    }
                    MethodInfo mi = FindMethod(mb.GetType(), method, args.Length) ?? FindMethod(mb.GetType(), method, 1);
                    if (mi == null)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = mi.GetParameters();
                    if (ps.Length == args.Length)
                    {
                        Invoke(mb, mi, args);
                    }
                    else if (ps.Length == 0)
                    {
                        Invoke(mb, mi, new object[0]);
                    }
                    else if (ps.Length == 1 && ps[0].ParameterType == typeof(object[]))
                    {
                        Invoke(mb, mi, new object[] { args });
                    }
                }
            }
        }

        // One frame: Start for new behaviours, FixedUpdate, Update, due Invokes, coroutines, LateUpdate,
        // end-of-frame coroutines, due Destroys, then a requested scene load.
        public static void Frame()
        {
            if (inFrame)
            {
                return;
            }
            inFrame = true;
            try
            {
                frameCount++;
                // deltaTime is always FrameTime scaled by timeScale (0.05 × 1 = 0.05 by default),
                // and unscaledTime gains FrameTime every frame; in Unity both follow the real
                // length of each frame.
                deltaTime = FrameTime * timeScale;
                time += deltaTime;
                unscaledTime += FrameTime;
                keysNow = keysNext;
                keysNext = new HashSet<KeyCode>();
                WaitForReplies();

                List<MonoBehaviour> all = Behaviours();
                foreach (MonoBehaviour mb in all)
                {
                    if (!mb.destroyed && mb.enableSent && !mb.started)
                    {
                        mb.started = true;
                        IEnumerator routine = Send(mb, "Start") as IEnumerator;
                        if (routine != null)
                        {
                            StartCoroutine(mb, routine, "Start");
                        }
                    }
                }
                // FixedUpdate runs exactly once per frame here, even while timeScale is 0; Unity
                // runs it zero or more times per frame on its own fixed timestep and not at all
                // while timeScale is 0.
                SendFrameMessage(all, 0);
                SendFrameMessage(all, 1);
                RunInvokes();
                foreach (Coroutine co in coroutines.ToArray())
                {
                    if (Ready(co))
                    {
                        Step(co);
                    }
                }
                SendFrameMessage(all, 2);
                foreach (Coroutine co in coroutines.ToArray())
                {
                    if (!co.done && co.waitFor is WaitForEndOfFrame && !co.owner.destroyed)
                    {
                        Step(co);
                    }
                }
                coroutines.RemoveAll(c => c.done);
                List<KeyValuePair<Object, double>> due = destroys.FindAll(d => d.Value <= time + 1e-6);
                destroys.RemoveAll(d => d.Value <= time + 1e-6);
                foreach (KeyValuePair<Object, double> d in due)
                {
                    DestroyNow(d.Key);
                }
            }
            finally
            {
                inFrame = false;
            }
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index, true);
            }
            keysNow.Clear();
            objects.RemoveAll(o => o.destroyed);
        }

        static readonly Dictionary<Type, MethodInfo[]> frameMethods = new Dictionary<Type, MethodInfo[]>();

        // FixedUpdate (0), Update (1), LateUpdate (2) to every started, enabled behaviour of an active object.
        static void SendFrameMessage(List<MonoBehaviour> all, int which)
        {
            foreach (MonoBehaviour mb in all)
            {
                if (mb.destroyed || !mb.enableSent || !mb.started)
                {
                    continue;
                }
                MethodInfo[] table;
                Type type = mb.GetType();
                if (!frameMethods.TryGetValue(type, out table))
                {
                    table = new MethodInfo[] { FindMethod(type, "FixedUpdate", 0), FindMethod(type, "Update", 0), FindMethod(type, "LateUpdate", 0) };
                    frameMethods[type] = table;
                }
                if (table[which] != null)
                {
                    try
                    {
                        table[which].Invoke(mb, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException ?? e);
                    }
                }
            }
        }

        // ---- objects ----

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static GameObject[] LiveObjects()
        {
            return objects.FindAll(o => !o.destroyed).ToArray();
        }

        // The live list itself, for lookups that change nothing while they walk it.
        internal static List<GameObject> Objects { get { return objects; } }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                if (go.destroyed)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour)
                    {
                        list.Add((MonoBehaviour)c);
                    }
                }
            }
            return list;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (go.destroyed)
            {
                throw new InvalidOperationException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            }
            if (type == typeof(Transform))
            {
                return go.transform;
            }
            if (type == typeof(RectTransform))
            {
                if (!(go.transform is RectTransform))
                {
                    go.ReplaceTransform(new RectTransform());
                }
                return go.transform;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (go.GetComponent(req.m_Type0) == null)
                {
                    AddComponent(go, req.m_Type0);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && go.activeInHierarchy)
            {
                Wake(mb);
            }
            return c;
        }

        static void Wake(MonoBehaviour mb)
        {
            if (deferDepth > 0)
            {
                pendingWake.Add(mb);
                return;
            }
            if (mb.destroyed || !mb.owner.activeInHierarchy)
            {
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.enableSent && !mb.destroyed && mb.owner.activeInHierarchy)
            {
                mb.enableSent = true;
                Send(mb, "OnEnable");
            }
        }

        static void FlushWake()
        {
            while (deferDepth == 0 && pendingWake.Count > 0)
            {
                MonoBehaviour[] list = pendingWake.ToArray();
                pendingWake.Clear();
                foreach (MonoBehaviour mb in list)
                {
                    Wake(mb);
                }
            }
        }

        internal static void Activated(GameObject go)
        {
            foreach (GameObject g in go.transform.SelfAndDescendants())
            {
                if (!g.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour)
                    {
                        Wake((MonoBehaviour)c);
                    }
                }
            }
        }

        internal static void Deactivating(GameObject go)
        {
            foreach (GameObject g in go.transform.SelfAndDescendants())
            {
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null)
                    {
                        continue;
                    }
                    StopCoroutines(mb, co => true);
                    if (mb.enableSent)
                    {
                        mb.enableSent = false;
                        Send(mb, "OnDisable");
                    }
                }
            }
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now && !wasActive)
            {
                Activated(go);
            }
            else if (!now && wasActive)
            {
                Deactivating(go);
            }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledFlag == value)
            {
                return;
            }
            b.enabledFlag = value;
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.destroyed || mb.owner == null)
            {
                return;
            }
            if (value && mb.owner.activeInHierarchy)
            {
                Wake(mb);
            }
            else if (!value && mb.enableSent)
            {
                mb.enableSent = false;
                Send(mb, "OnDisable");
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, time + Math.Max(0f, t)));
        }

        static readonly HashSet<Object> dying = new HashSet<Object>();

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed || !dying.Add(obj))
            {
                return;
            }
            try
            {
                Kill(obj);
            }
            finally
            {
                dying.Remove(obj);
            }
        }

        static void Kill(Object obj)
        {
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                List<GameObject> tree = new List<GameObject>(go.transform.SelfAndDescendants());
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && mb.enableSent)
                        {
                            mb.enableSent = false;
                            Send(mb, "OnDisable");
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && mb.awoken && !mb.destroyed)
                        {
                            Send(mb, "OnDestroy");
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components)
                    {
                        Forget(c);
                    }
                }
                Transform parent = go.transform.parentT;
                if (parent != null)
                {
                    parent.children.Remove(go.transform);
                    go.transform.parentT = null;
                }
            }
            else if (comp != null)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Can't destroy Transform component of '" + comp.name + "'.");
                    return;
                }
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null && mb.enableSent)
                {
                    mb.enableSent = false;
                    Send(mb, "OnDisable");
                }
                if (mb != null && mb.awoken)
                {
                    Send(mb, "OnDestroy");
                }
                Forget(comp);
                if (comp.owner != null)
                {
                    comp.owner.components.Remove(comp);
                }
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopCoroutines(mb, co => true);
                CancelInvokes(mb, null);
            }
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation, bool worldStays = false)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject;
            if ((object)source == null && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            if ((object)source == null)
            {
                Object asset = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                asset.name = original.name + "(Clone)";
                return asset;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component[]> pairs = new List<Component[]>();
            deferDepth++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, map, pairs);
                copy.name = source.name + "(Clone)";
                foreach (Component[] pair in pairs)
                {
                    CopyFields(pair[0], pair[1], map);
                }
                if (worldStays)
                {
                    copy.transform.position = source.transform.position;
                    copy.transform.rotation = source.transform.rotation;
                }
                if (parent != null)
                {
                    copy.transform.SetParent(parent, placed || worldStays);
                }
                if (placed)
                {
                    copy.transform.position = position;
                    copy.transform.rotation = rotation;
                }
            }
            finally
            {
                deferDepth--;
            }
            foreach (GameObject g in copy.transform.SelfAndDescendants())
            {
                if (!g.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour)
                    {
                        Wake((MonoBehaviour)c);
                    }
                }
            }
            FlushWake();
            object result;
            return (Object)(map.TryGetValue(original, out result) ? result : copy);
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Component[]> pairs)
        {
            GameObject g = new GameObject(source.name, source.transform is RectTransform);
            g.activeFlag = source.activeFlag;
            g.tag = source.tag;
            g.transform.CopyLocal(source.transform);
            if (g.transform is RectTransform)
            {
                ((RectTransform)g.transform).CopyRect((RectTransform)source.transform);
            }
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.owner = g;
                if (c is Behaviour)
                {
                    ((Behaviour)n).enabledFlag = ((Behaviour)c).enabledFlag;
                }
                g.components.Add(n);
                map[c] = n;
                pairs.Add(new Component[] { c, n });
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CopyTree(child.gameObject, map, pairs);
                cc.transform.parentT = g.transform;
                g.transform.children.Add(cc.transform);
            }
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field is copied, private and non-serialized ones included, so
                    // the clone keeps runtime state; Unity's Instantiate copies only serialized
                    // fields and leaves the rest at their defaults.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            object mapped;
            if (map.TryGetValue(value, out mapped))
            {
                return mapped;
            }
            if (value is Object)
            {
                return value;
            }
            Delegate d = value as Delegate;
            if (d != null && d.Target != null && map.ContainsKey(d.Target) && d.GetInvocationList().Length == 1)
            {
                return Delegate.CreateDelegate(d.GetType(), map[d.Target], d.Method);
            }
            Type type = value.GetType();
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                Array a = (Array)value;
                Array n = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    n.SetValue(Remap(a.GetValue(i), map), i);
                }
                return n;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(type);
                foreach (object o in (IList)value)
                {
                    n.Add(Remap(o, map));
                }
                return n;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && !type.Assembly.GetName().Name.StartsWith("System") && type.Assembly != typeof(object).Assembly)
            {
                object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                map[value] = n;
                CopyFields(value, n, map);
                return n;
            }
            return value;
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            ValueTuple<Type, string, int> key = ValueTuple.Create(type, name, argc);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            MethodInfo fallback = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int n = mi.GetParameters().Length;
                    if (n == argc && found == null)
                    {
                        found = mi;
                    }
                    else if (fallback == null && n == 0 && argc > 0)
                    {
                        fallback = mi;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            found = found ?? fallback;
            methods[key] = found;
            return found;
        }

        static object Invoke(object target, MethodInfo mi, object[] args)
        {
            ParameterInfo[] ps = mi.GetParameters();
            object[] real = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                real[i] = i < args.Length ? args[i] : (ps[i].HasDefaultValue ? ps[i].DefaultValue : null);
                if (real[i] == null && ps[i].ParameterType.IsValueType)
                {
                    real[i] = Activator.CreateInstance(ps[i].ParameterType);
                }
            }
            try
            {
                return mi.Invoke(target, real);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // Sends a message by name to one behaviour; returns what the method returned.
        internal static object Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo mi = FindMethod(mb.GetType(), name, args.Length);
            return mi == null ? null : Invoke(mb, mi, args);
        }

        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo mi = FindMethod(mb.GetType(), name, args.Length);
            if (mi == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            return Invoke(mb, mi, args);
        }

        internal static bool SendMessageTo(GameObject go, string name, object value, SendMessageOptions options)
        {
            bool any = false;
            if (go.activeInHierarchy)
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed)
                    {
                        continue;
                    }
                    MethodInfo mi = FindMethod(mb.GetType(), name, 1);
                    if (mi != null)
                    {
                        any = true;
                        Invoke(mb, mi, new object[] { value });
                    }
                }
            }
            if (!any && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + name + " has no receiver!");
            }
            return any;
        }

        internal static void SendToAll(string name, params object[] args)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!mb.destroyed && mb.awoken && mb.owner.activeInHierarchy)
                {
                    Send(mb, name, args);
                }
            }
        }

        // ---- Invoke ----

        class InvokeCall
        {
            public MonoBehaviour target;
            public string name;
            public double due;
            public float repeat;
            public bool gone;
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float delay, float repeat)
        {
            invokes.Add(new InvokeCall { target = mb, name = name, due = time + delay, repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour mb, string name)
        {
            foreach (InvokeCall call in invokes)
            {
                if (call.target == (object)mb && (name == null || call.name == name))
                {
                    call.gone = true;
                }
            }
            invokes.RemoveAll(i => i.gone);
        }

        internal static bool HasInvoke(MonoBehaviour mb, string name)
        {
            return invokes.Exists(i => i.target == (object)mb && (name == null || i.name == name));
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.ToArray())
            {
                if (call.gone || call.due > time + 1e-6)
                {
                    continue;
                }
                if (call.target.destroyed || call.repeat < 0f)
                {
                    call.gone = true;
                }
                else
                {
                    call.due = Math.Max(call.due + call.repeat, time + 1e-4);
                }
                if (!call.target.destroyed)
                {
                    Call(call.target, call.name);
                }
            }
            invokes.RemoveAll(i => i.gone);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!mb.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.owner = mb;
            co.routine = routine;
            co.methodName = methodName;
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == (object)mb && which(co))
                {
                    co.done = true;
                }
            }
        }

        static bool Ready(Coroutine co)
        {
            if (co.done || co.steppedFrame == frameCount)
            {
                return false;
            }
            if (co.owner.destroyed)
            {
                co.done = true;
                return false;
            }
            object w = co.waitFor;
            if (w is WaitForSeconds)
            {
                return time + 1e-6 >= co.resumeAt;
            }
            if (w is WaitForEndOfFrame)
            {
                return false;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).done;
            }
            // Any other yielded value, a WaitForFixedUpdate included, resumes the coroutine in the
            // next frame after Update; Unity resumes a WaitForFixedUpdate after FixedUpdate.
            return true;
        }

        static void Step(Coroutine co)
        {
            co.steppedFrame = frameCount;
            co.waitFor = null;
            while (!co.done)
            {
                if (co.stack.Count == 0)
                {
                    co.done = true;
                    foreach (Coroutine waiting in coroutines.ToArray())
                    {
                        if (waiting.waitFor == co && !waiting.done)
                        {
                            Step(waiting);
                        }
                    }
                    return;
                }
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (co.done)
                {
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    co.stack.Push((IEnumerator)current);
                    continue;
                }
                if (current is WaitForSeconds)
                {
                    co.resumeAt = (float)(time + ((WaitForSeconds)current).seconds);
                }
                co.waitFor = current;
                return;
            }
        }

        // ---- web replies ----

        internal static void TrackRequest(Task task)
        {
            lock (webRequests)
            {
                webRequests.Add(new KeyValuePair<Task, int>(task, frameCount));
            }
        }

        // An HTTP reply started in an earlier frame is in by the next frame (or has failed by its timeout).
        static void WaitForReplies()
        {
            KeyValuePair<Task, int>[] list;
            lock (webRequests)
            {
                list = webRequests.ToArray();
            }
            foreach (KeyValuePair<Task, int> r in list)
            {
                if (r.Value < frameCount)
                {
                    try
                    {
                        r.Key.Wait(TimeSpan.FromSeconds(12));
                    }
                    catch (Exception)
                    {
                    }
                    lock (webRequests)
                    {
                        webRequests.Remove(r);
                    }
                }
            }
        }

        // ---- scenes ----

        internal static void RequestScene(int index)
        {
            if (index < 0 || index >= SceneNames.Length)
            {
                Debug.LogError("Scene with build index: " + index + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (inFrame || loading)
            {
                pendingScene = index;
            }
            else
            {
                LoadScene(index, true);
            }
        }

        internal static void RequestScene(string name)
        {
            int index = Array.IndexOf(SceneNames, name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            RequestScene(index);
        }

        static void LoadScene(int index, bool notify)
        {
            loading = true;
            foreach (GameObject go in LiveObjects())
            {
                if (!go.destroyed && go.transform.parentT == null && !go.keptOnLoad)
                {
                    DestroyNow(go);
                }
            }
            loadedLevel = index;
            deferDepth++;
            try
            {
                if (SceneBuilder != null)
                {
                    SceneBuilder(index);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                deferDepth--;
            }
            FlushWake();
            // Unity sends no OnLevelWasLoaded for the first scene of a launch.
            if (notify)
            {
                SendToAll("OnLevelWasLoaded", index);
            }
            loading = false;
            if (pendingScene >= 0 && !inFrame)
            {
                int next = pendingScene;
                pendingScene = -1;
                LoadScene(next, true);
            }
        }

        internal static void Quit()
        {
            QuitRequested = true;
            SendToAll("OnApplicationQuit");
        }
    }
}
