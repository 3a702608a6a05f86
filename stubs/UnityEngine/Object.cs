// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with the scene they live in. Only the members the scripts in src/ use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        internal virtual bool IsGone { get { return destroyed; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsGone; }
        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return World.Instantiate(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)World.Instantiate(original); }
        public static void Destroy(Object obj) { World.Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { World.Destroy(obj, t); }
        public static Object FindObjectOfType(Type t)
        {
            foreach (GameObject g in World.SceneObjects())
                if (g.activeInHierarchy) { Component c = g.GetComponent(t); if (c != null) return c; }
            return null;
        }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component).gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool prefab;       // made by the host as a prefab: kept out of the scene
        internal bool keepOnLoad;
        public string tag = "Untagged";
        public int layer;
        Transform tr;

        public GameObject(string name)
        {
            this.name = name;
            tr = new Transform();
            tr.go = this;
            components.Add(tr);
            World.roots.Add(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
        }
        internal bool InScene { get { GameObject r = tr.root.go; return !r.prefab && !r.destroyed && World.roots.Contains(r); } }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            if (value && InScene && activeInHierarchy) World.Wake(this);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t) { foreach (Component c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in components) if (c is T && !c.destroyed) l.Add((T)(object)c); return l.ToArray(); }
        public T GetComponentInChildren<T>() { T[] all = GetComponentsInChildren<T>(); return all.Length > 0 ? all[0] : default(T); }
        public T[] GetComponentsInChildren<T>()
        {
            List<T> l = new List<T>();
            Collect(this, l);
            return l.ToArray();
        }
        static void Collect<T>(GameObject g, List<T> l)
        {
            foreach (Component c in g.components) if (c is T && !c.destroyed) l.Add((T)(object)c);
            foreach (Transform ch in g.tr.children) Collect(ch.go, l);
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            components.Add(c);
            if (World.running && InScene && activeInHierarchy) World.Wake(this);
            return c;
        }


        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                found |= World.Call(mb, method, value);
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver on " + name);
        }

        // Active scene objects only, as in Unity; a name with '/' is a path from a root.
        public static GameObject Find(string name)
        {
            foreach (GameObject g in World.SceneObjects())
                if (g.name == name && g.activeInHierarchy) return g;
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject r in World.roots.ToArray())
                    if (r.name == parts[0] && r.InScene && r.activeInHierarchy)
                    {
                        Transform t = r.tr.Find(parts[1]);
                        if (t != null && t.go.activeInHierarchy) return t.go;
                    }
            }
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> l = new List<GameObject>();
            foreach (GameObject g in World.SceneObjects()) if (g.tag == tag && g.activeInHierarchy) l.Add(g);
            return l.ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        internal GameObject go;
        internal override bool IsGone { get { return destroyed || go == null || go.destroyed; } }
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        // Engine components copy all their state when instantiated.
        internal virtual Component CloneFor(GameObject target)
        {
            Component c = (Component)MemberwiseClone();
            c.go = target;
            return c;
        }
        internal virtual void Remap(Func<object, object> map) { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string method, float time) { World.AddInvoke(this, method, time); }
        public void CancelInvoke() { World.CancelInvoke(this, null); }
        public void CancelInvoke(string method) { World.CancelInvoke(this, method); }
        public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
        public Coroutine StartCoroutine(string method, object value)
        {
            MethodInfo m = World.FindMethod(GetType(), method);
            object r = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return StartCoroutine((IEnumerator)r);
        }
        public static void print(object message) { Debug.Log(message); }
        internal override Component CloneFor(GameObject target)
        {
            // Scripts copy their serialized fields (public or [SerializeField], not [NonSerialized]);
            // the rest start from their initial values, as Unity does.
            MonoBehaviour c = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
            c.go = target;
            c.enabled = enabled;
            foreach (FieldInfo f in ScriptFields())
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false))
                    f.SetValue(c, f.GetValue(this));
            return c;
        }
        // The fields the script's own classes declare.
        IEnumerable<FieldInfo> ScriptFields()
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }
        internal override void Remap(Func<object, object> map)
        {
            foreach (FieldInfo f in ScriptFields())
            {
                object v = f.GetValue(this);
                if (v is Object) f.SetValue(this, map(v));
                else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
                {
                    Array a = (Array)((Array)v).Clone();
                    for (int i = 0; i < a.Length; i++) a.SetValue(map(a.GetValue(i)), i);
                    f.SetValue(this, a);
                }
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTr;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTr; } set { SetParent(value); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            if (parentTr != null) parentTr.children.Remove(this);
            else World.roots.Remove(go);
            parentTr = p;
            if (p != null) p.children.Add(this);
            else World.roots.Add(go);
            if (worldPositionStays) { position = pos; rotation = rot; }
        }
        public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        // A name with '/' walks down the path.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part && !c.IsGone) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }

        public Vector3 lossyScale
        {
            get { return parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale); }
        }
        public Vector3 position
        {
            get { return parentTr == null ? localPosition : parentTr.TransformPoint(localPosition); }
            set { localPosition = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
            set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public void Rotate(Vector3 euler) { Rotate(euler.x, euler.y, euler.z); }
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
        internal override Component CloneFor(GameObject target)
        {
            Transform t = target.transform;
            t.localPosition = localPosition; t.localRotation = localRotation; t.localScale = localScale;
            return t;
        }
    }
}
