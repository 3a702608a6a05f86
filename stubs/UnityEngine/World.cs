// Stand-in for the Unity engine (UnityEngine): the player loop. Awake, Start before the first Update,
// FixedUpdate on a fixed step, Update, LateUpdate, Invoke by method name on scaled game time,
// coroutines (yield null, 0, WaitForSeconds, WaitForEndOfFrame), Instantiate with references inside
// the copy remapped, Destroy at the end of the frame, and scene loads. The host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Frame runs one pass of the loop. It wakes new objects and starts pending behaviours, then
    /// runs FixedUpdate and a physics step for each whole fixed step in the accumulated scaled
    /// time. After that it advances animators and agents, then runs Update, due Invokes,
    /// coroutines, LateUpdate, end-of-frame coroutines, due destroys and any pending scene load.
    /// Behaviours are found each time by walking the non-prefab roots, and script methods are found
    /// by name through a reflection cache.
    /// </summary>
    internal static class World
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool running;
        class Invocation { public MonoBehaviour mb; public string method; public float due; }
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        class Waiting { public float until = -1; public bool endOfFrame; public int frame; }
        static readonly Dictionary<Coroutine, Waiting> waits = new Dictionary<Coroutine, Waiting>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static string pendingScene;
        static float fixedAccumulator;

        internal static void Reset()
        {
            foreach (GameObject r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); invokes.Clear(); coroutines.Clear(); waits.Clear(); toDestroy.Clear();
            pendingScene = null; running = false; fixedAccumulator = 0;
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) if (!r.prefab && !r.destroyed) Walk(r.transform, all);
            return all;
        }
        static void Walk(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform c in t.children) Walk(c, all);
        }
        internal static List<T> Active<T>() where T : Component
        {
            List<T> l = new List<T>();
            foreach (GameObject g in SceneObjects())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components) if (c is T && !c.destroyed) l.Add((T)c);
            return l;
        }

        // ---- calling scripts by name ----
        internal static MethodInfo FindMethod(Type t, string name)
        {
            string key = t.FullName + "::" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type s = t; s != null && m == null; s = s.BaseType)
                foreach (MethodInfo c in s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (c.Name == name && c.GetParameters().Length <= 1) { m = c; if (c.GetParameters().Length == 0) break; }
            methods[key] = m;
            return m;
        }
        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
                args = new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                IEnumerator r = m.Invoke(mb, args) as IEnumerator;
                if (r != null) StartCoroutine(mb, r);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        // ---- life cycle ----
        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.awoken || mb.IsGone) continue;
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            foreach (Transform ch in g.transform.children.ToArray()) Wake(ch.gameObject);
        }
        // Start runs for every new behaviour before any of them updates.
        static void StartPending()
        {
            foreach (MonoBehaviour mb in Active<MonoBehaviour>())
                if (!mb.started && !mb.IsGone && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start", null); }
        }
        static void Each(string method)
        {
            foreach (MonoBehaviour mb in Active<MonoBehaviour>())
                if (mb.started && !mb.IsGone && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, method, null);
        }

        internal static void Frame(float dt)
        {
            running = true;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Input.BeginFrame();
            foreach (GameObject r in roots.ToArray()) if (r.InScene) Wake(r);
            StartPending();
            // Scaled time is not clamped here, as Unity's maximumDeltaTime clamps it, so one long
            // frame runs every FixedUpdate it owes.
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                float keep = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                Time.deltaTime = keep;
            }
            // Animators advance before Update here, while Unity runs its animation update after
            // Update.
            foreach (Animator a in Active<Animator>()) a.Advance(Time.deltaTime);
            foreach (NavMeshAgent a in Active<NavMeshAgent>()) a.Advance(Time.deltaTime);
            Each("Update");
            RunInvokes();
            ResumeCoroutines(false);
            Each("LateUpdate");
            ResumeCoroutines(true);
            RunDestroys();
            if (pendingScene != null) LoadScene();
            PlayerPrefs.Flush();
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string m, float t)
        {
            invokes.Add(new Invocation { mb = mb, method = m, due = Time.time + t });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string m)
        {
            invokes.RemoveAll(i => i.mb == (object)mb && (m == null || i.method == m));
        }
        static void RunInvokes()
        {
            for (int guard = 0; guard < 1000; guard++)
            {
                Invocation next = null;
                foreach (Invocation i in invokes) if (i.due <= Time.time && (next == null || i.due < next.due)) next = i;
                if (next == null) return;
                invokes.Remove(next);
                if (next.mb.IsGone) continue;
                if (!Call(next.mb, next.method, null))
                    Console.WriteLine("Trying to Invoke method: " + next.mb.GetType().Name + "." + next.method + " couldn't be called.");
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            Coroutine co = new Coroutine { routine = routine, owner = mb };
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            waits.Remove(co);
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { coroutines.Remove(co); return; }
            object y = co.routine.Current;
            Waiting w = new Waiting { frame = Time.frameCount };
            // Any other yield, such as a nested coroutine or WaitForFixedUpdate, waits one frame
            // here, whereas Unity waits for the nested routine to finish or for the next fixed
            // step.
            if (y is WaitForSeconds) w.until = Time.time + ((WaitForSeconds)y).seconds;
            else if (y is WaitForEndOfFrame) w.endOfFrame = true;
            waits[co] = w;
        }
        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner.IsGone || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); waits.Remove(co); continue; }
                Waiting w;
                if (!waits.TryGetValue(co, out w) || w.endOfFrame != endOfFrame) continue;
                // yield null waits for the next frame; end of frame may be this one's.
                if (!endOfFrame && w.frame == Time.frameCount) continue;
                if (w.until >= 0 && Time.time < w.until) continue;
                Advance(co);
            }
        }

        // ---- Instantiate / Destroy ----
        internal static Object Instantiate(Object original)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = Clone(src, null, map);
            copy.name = src.name + "(Clone)";
            Func<object, object> remap = v => { object c; return v != null && map.TryGetValue(v, out c) ? c : v; };
            foreach (object c in map.Values) if (c is Component) ((Component)c).Remap(remap);
            // Before the first Frame the copy is woken later by Frame, whereas Unity calls Awake
            // at once on Instantiate.
            if (running && copy.activeInHierarchy) Wake(copy);
            return original is GameObject ? copy : (Object)map[original];
        }
        static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name);
            g.tag = src.tag; g.layer = src.layer; g.activeSelfFlag = src.activeSelfFlag;
            if (parent != null) g.transform.SetParent(parent, false);
            map[src] = g;
            foreach (Component c in src.components)
            {
                if (c.destroyed) continue;
                Component n = c.CloneFor(g);
                if (!(c is Transform)) g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform ch in src.transform.children) Clone(ch.gameObject, g.transform, map);
            return g;
        }
        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
            {
                if (d.Value > Time.time) continue;
                toDestroy.Remove(d);
                DestroyNow(d.Key);
            }
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject g = obj as GameObject;
            if (g == null)
            {
                Component c = (Component)obj;
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                // Destroying a single MonoBehaviour calls no OnDestroy here, unlike Unity.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour) CancelInvoke((MonoBehaviour)c, null);
                return;
            }
            foreach (Transform ch in g.transform.children.ToArray()) DestroyNow(ch.gameObject);
            foreach (Component c in g.components)
            {
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy", null);
                c.destroyed = true;
                if (c is MonoBehaviour) CancelInvoke((MonoBehaviour)c, null);
            }
            g.destroyed = true;
            if (g.transform.parentTr != null) g.transform.parentTr.children.Remove(g.transform);
            roots.Remove(g);
        }

        // ---- scenes ----
        static void LoadScene()
        {
            string scene = pendingScene;
            pendingScene = null;
            foreach (GameObject r in roots.ToArray()) if (!r.prefab && !r.keepOnLoad) DestroyNow(r);
            invokes.RemoveAll(i => i.mb.IsGone);
            Application.loadedLevelName = scene;
            Host.LoadedScenes.Add(scene);
        }
    }
}
