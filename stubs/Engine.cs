// Stand-in for the Unity engine's player loop: the world's objects, messages, Invoke, coroutines,
// Destroy, Instantiate, trigger and visibility checks, and scene loads. No rendering, physics or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly double due;
            internal Invocation(MonoBehaviour owner, string method, double due) { this.owner = owner; this.method = method; this.due = due; }
        }

        sealed class Doom
        {
            internal Object target;
            internal double due;
        }

        const double Epsilon = 1e-9;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Doom> dooms = new List<Doom>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<long> touching = new HashSet<long>();
        static GameObject mouseTarget;
        internal static string pendingScene;
        internal static int frame;
        internal static double now, realNow;

        internal static void Clear()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            dooms.Clear();
            touching.Clear();
            mouseTarget = null;
            pendingScene = null;
            frame = 0;
            now = realNow = 0;
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(Behaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls the named method, private ones too; false when the script has none or the editor skips it.</summary>
        internal static bool Send(Behaviour b, string name, object arg = null)
        {
            // The editor runs only the scripts whose class asks for it.
            if (EngineHost.runAsEditor && !b.GetType().IsDefined(typeof(ExecuteInEditMode), true)) return false;
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine && b is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        static void SendAll(GameObject g, string name, object arg = null)
        {
            foreach (Component c in g.components.ToArray())
                if (c is Behaviour b && b.live) Send(b, name, arg);
        }

        internal static void SendMessage(GameObject g, string name, object value)
        {
            bool received = false;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b && Send(b, name, value)) received = true;
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- life of behaviours ----

        /// <summary>Awake once the object is first active, then OnEnable or OnDisable as the behaviour goes live or not.</summary>
        internal static void Refresh(Behaviour b)
        {
            if (b.destroyed || (object)b.gameObject == null) return;
            if (b.gameObject.activeInHierarchy && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            bool live = !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
            if (live && !b.live)
            {
                b.live = true;
                Send(b, "OnEnable");
            }
            else if (!live && b.live)
            {
                b.live = false;
                Send(b, "OnDisable");
                if (!b.gameObject.activeInHierarchy) StopCoroutines(b);
            }
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is Behaviour b) Refresh(b);
            foreach (Transform child in g.transform.children.ToArray())
                RefreshTree(child.gameObject);
        }

        static List<Behaviour> LiveBehaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components)
                    if (c is Behaviour b && b.live) list.Add(b);
            return list;
        }

        static void SendToStarted(string message)
        {
            foreach (Behaviour b in LiveBehaviours())
                if (b.live && b.started) Send(b, message);
        }

        // ---- Invoke and coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            Step(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more = false;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); }
            if (!more) { c.done = true; return; }
            c.yieldFrame = frame;
            // Only WaitForSeconds delays the routine. Any other yielded value, a nested Coroutine
            // included, resumes on the next frame, whereas Unity waits for a yielded Coroutine to
            // finish.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
        }

        static void StopCoroutines(Component owner)
        {
            foreach (Coroutine c in coroutines)
                if ((object)c.owner == owner) c.done = true;
        }

        static void RunInvokes()
        {
            List<Invocation> due = invokes.FindAll(i => i.due <= now + Epsilon);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Invocation i in due)
                if (invokes.Remove(i) && !i.owner.destroyed)
                    if (!Send(i.owner, i.method)) Debug.LogError("Trying to Invoke method: " + i.method + " couldn't be called.");
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.yieldFrame < frame && now + Epsilon >= c.resumeAt) Step(c);
            coroutines.RemoveAll(c => c.done);
        }

        // ---- Destroy ----

        internal static void Destroy(Object obj, float t)
        {
            if ((object)obj != null) dooms.Add(new Doom { target = obj, due = now + t });
        }

        static void Collect(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (Transform child in g.transform.children) Collect(child.gameObject, all);
        }

        static void End(Component c)
        {
            c.destroyed = true;
            invokes.RemoveAll(i => (object)i.owner == c);
            StopCoroutines(c);
        }

        /// <summary>Sends OnDisable, then OnDestroy, to the object and its children, then removes them.</summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                List<GameObject> all = new List<GameObject>();
                Collect(g, all);
                foreach (GameObject o in all)
                    foreach (Component c in o.components.ToArray())
                        if (c is Behaviour b && b.live) { b.live = false; Send(b, "OnDisable"); }
                foreach (GameObject o in all)
                    foreach (Component c in o.components.ToArray())
                        if (c is Behaviour b && b.awoken) Send(b, "OnDestroy");
                foreach (GameObject o in all)
                {
                    o.destroyed = true;
                    foreach (Component c in o.components) End(c);
                    objects.Remove(o);
                }
                Transform parent = g.transform.parent;
                if ((object)parent != null) parent.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b)
                {
                    if (b.live) { b.live = false; Send(b, "OnDisable"); }
                    if (b.awoken) Send(b, "OnDestroy");
                }
                End(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void RunDestroys()
        {
            List<Doom> due = dooms.FindAll(d => d.due <= now + Epsilon);
            dooms.RemoveAll(d => d.due <= now + Epsilon);
            foreach (Doom d in due) DestroyNow(d.target);
        }

        // ---- Instantiate ----

        /// <summary>
        /// Copies the game object of the original with its children, components and field values;
        /// references inside the copied hierarchy point at the copies. Awake and OnEnable run once the
        /// whole copy exists.
        /// </summary>
        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            copy.active = source.active;
            RefreshTree(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name);
            g.active = false;
            g.tag = source.tag;
            g.layer = source.layer;
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // Every field is copied as it stands, private unserialized ones included. Unity's
                // Instantiate copies only serialized fields and leaves the rest at their defaults.
                Component k = (Component)c.ShallowCopy();
                if (k is Behaviour b) { b.awoken = false; b.live = false; b.started = false; }
                g.Attach(k);
                k.Cloned();
                map[c] = k;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.active = child.gameObject.active;
                childCopy.transform.AttachCopy(g.transform);
            }
            return g;
        }

        static object Mapped(object value, Dictionary<Object, Object> map)
        {
            return value is Object o && map.TryGetValue(o, out Object copy) ? copy : value;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object)
                        f.SetValue(c, Mapped(value, map));
                    else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++) copy.SetValue(Mapped(copy.GetValue(i), map), i);
                        f.SetValue(c, copy);
                    }
                    else if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
                    {
                        IList copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list) copy.Add(Mapped(item, map));
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        // ---- triggers, mouse and visibility ----

        static List<Collider> LiveColliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject g in objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider col) list.Add(col);
            return list;
        }

        /// <summary>Two colliders that start to overlap, at least one a trigger, each get OnTriggerEnter.</summary>
        static void CheckTriggers()
        {
            // No Rigidbody is needed here, unlike Unity, where a trigger pair fires only if one of
            // the two has a Rigidbody. OnTriggerStay and OnTriggerExit are never sent.
            List<Collider> colliders = LiveColliders();
            HashSet<long> overlapping = new HashSet<long>();
            List<(Collider, Collider)> enters = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.Overlaps(b)) continue;
                    long key = (long)a.id << 32 | (uint)b.id;
                    overlapping.Add(key);
                    if (!touching.Contains(key) && (a.isTrigger || b.isTrigger)) enters.Add((a, b));
                }
            touching = overlapping;
            foreach ((Collider a, Collider b) in enters)
            {
                if (a.destroyed || b.destroyed) continue;
                SendAll(a.gameObject, "OnTriggerEnter", b);
                if (!a.destroyed && !b.destroyed) SendAll(b.gameObject, "OnTriggerEnter", a);
            }
        }

        internal static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (Collider c in LiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float distance;
                if (c.Hit(ray, out distance) && distance <= maxDistance && distance < best)
                {
                    best = distance;
                    hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * distance };
                }
            }
            return hit.collider != null;
        }

        /// <summary>While the mouse button is held, the collider under it gets OnMouseDown once, then OnMouseDrag.</summary>
        static void MouseMessages()
        {
            // Only OnMouseDown and OnMouseDrag are sent. Unity also sends OnMouseUp,
            // OnMouseUpAsButton, OnMouseEnter, OnMouseOver and OnMouseExit, none of which are sent
            // here.
            if (!Input.GetKey(KeyCode.Mouse0)) { mouseTarget = null; return; }
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                Camera cam = Camera.main;
                RaycastHit hit;
                if (cam != null && Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity, Physics.DefaultRaycastLayers))
                {
                    mouseTarget = hit.collider.gameObject;
                    SendAll(mouseTarget, "OnMouseDown");
                }
            }
            else if (mouseTarget != null) SendAll(mouseTarget, "OnMouseDrag");
        }

        /// <summary>A renderer whose position leaves the main camera's view gets OnBecameInvisible once.</summary>
        static void CheckVisibility()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            foreach (GameObject g in objects.ToArray())
            {
                Renderer r = g.GetComponent<Renderer>();
                if (r == null || !g.activeInHierarchy) continue;
                // Only the object's position is tested, and only against the main camera, whereas
                // Unity uses the renderer's bounds and every camera. OnBecameVisible is never
                // sent.
                bool seen = cam.Sees(g.transform.position);
                if (r.visible && !seen) SendAll(g, "OnBecameInvisible");
                r.visible = seen;
            }
        }

        // ---- the frame ----

        internal static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            realNow += seconds;

            for (bool any = true; any;)
            {
                any = false;
                foreach (Behaviour b in LiveBehaviours())
                    if (b.live && !b.started) { b.started = true; any = true; Send(b, "Start"); }
            }
            // FixedUpdate runs exactly once per frame using that frame's deltaTime, whereas Unity
            // runs it on a fixed timestep zero or more times a frame. LateUpdate is never sent.
            SendToStarted("FixedUpdate");
            CheckTriggers();
            MouseMessages();
            SendToStarted("Update");
            RunInvokes();
            RunCoroutines();
            GUI.drawnLabels.Clear();
            SendToStarted("OnGUI");
            CheckVisibility();
            RunDestroys();
            if (pendingScene != null) LoadPendingScene();
            Input.EndFrame();
        }

        /// <summary>Every object goes, then the builder the host registered under the name builds the scene.</summary>
        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in objects.ToArray())
                if ((object)g.transform.parent == null) DestroyNow(g);
            invokes.Clear();
            coroutines.Clear();
            dooms.Clear();
            touching.Clear();
            Application.loadedLevelName = name;
            Application.loadedLevel = EngineHost.scenes.IndexOf(name);
            Action build;
            if (EngineHost.builders.TryGetValue(name, out build) && build != null) build();
        }
    }
}
