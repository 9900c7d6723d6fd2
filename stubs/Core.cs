// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
    public class Object {
        string n;
        internal bool dead;
        public virtual string name { get => n; set => n = value; }
        public static implicit operator bool(Object o) => o is not null && !o.dead;
        public static bool operator ==(Object a, Object b) { bool x = !a, y = !b; return x || y ? x && y : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && !this;
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object obj, float t = 0) { if (obj) Host.kill.Add((obj, Host.now + t)); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation);

        internal static void Kill(Object o) {
            if (!o) return;
            if (o is GameObject g) { g.transform.Link(null); Mark(g); }
            else if (o is Component c) { if (c is Transform) return; c.dead = true; c.gameObject.comps.Remove(c); }
            else o.dead = true;
        }
        internal static void Mark(GameObject g) {
            g.dead = true;
            foreach (var c in g.comps) c.dead = true;
            foreach (var k in g.transform.kids) Mark(k.gameObject);
        }

        // Copies the hierarchy; references into it are remapped, all others kept.
        static T Clone<T>(T o, Vector3 pos, Quaternion rot) where T : Object {
            var root = o as GameObject ?? (o as Component).gameObject;
            var m = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var made = new List<(Component a, Component b)>();
            GameObject Make(GameObject g, Transform p) {
                var s = g.transform;
                var t = (Transform)Activator.CreateInstance(s.GetType());
                t.localPosition = s.localPosition; t.lr = s.lr; t.localScale = s.localScale;
                var c = new GameObject(g == root ? g.name + "(Clone)" : g.name, t) { tag = g.tag, layer = g.layer, act = g.act };
                t.Link(p);
                m[g] = c; m[s] = t;
                foreach (var k in g.comps.Where(k => k != s)) {
                    var n = (Component)RuntimeHelpers.GetUninitializedObject(k.GetType());
                    n.gameObject = c; c.comps.Add(n); m[k] = n; made.Add((k, n));
                }
                foreach (var k in s.kids.ToList()) Make(k.gameObject, t);
                return c;
            }
            var r = Make(root, null);
            foreach (var (a, b) in made) {
                for (var t = a.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(b, Cp(f.GetValue(a), m));
                if (a is Behaviour x && b is Behaviour y) { y.en = x.en; y.awake = true; }
            }
            r.transform.localPosition = pos; r.transform.lr = rot;
            Host.Refresh(r);
            return (T)m[o];
        }
        static object Cp(object v, Dictionary<object, object> m) {
            if (v is Object o) return m.TryGetValue(o, out var c) ? c : o;
            if (v == null || v is string || v is Delegate) return v;
            var t = v.GetType();
            if (v is ICloneable k) v = k.Clone();
            else if (t.IsGenericType && v is IEnumerable && t.Namespace == "System.Collections.Generic") v = Activator.CreateInstance(t, v);
            if (v is IList l && !(t.IsArray && t.GetElementType().IsValueType))
                for (int i = 0; i < l.Count; i++) l[i] = Cp(l[i], m);
            return v;
        }
    }

    public class GameObject : Object {
        internal List<Component> comps = new();
        internal bool asset, act = true;
        public Transform transform { get; }
        /// <summary>
        /// Any string is accepted as a tag in this stub; Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        internal GameObject(string n, Transform t) { name = n; transform = t; t.gameObject = this; comps.Add(t); Host.all.Add(this); }
        public GameObject(string name = "New Game Object", params Type[] components)
            : this(name, components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform()) {
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        public bool activeSelf => act;
        public bool activeInHierarchy => act && (transform.p is null || transform.p.gameObject.activeInHierarchy);
        public void SetActive(bool v) { if (act != v) { act = v; Host.Refresh(this); } }
        public T GetComponent<T>() { foreach (var c in comps) if (c is T t && !c.dead) return t; return default; }
        public T[] GetComponents<T>() => comps.Where(c => !c.dead).OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        internal Component AddComponent(Type t) {
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = this; comps.Add(c);
            return c;
        }
        public static GameObject Find(string name) => Host.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        internal bool en = true, awake, started, wasOn;
        public bool enabled { get => en; set { if (en != value) { en = value; Host.Refresh(gameObject); } } }
        internal bool On => en && !dead && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour {
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.now + time));
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component {
        public Vector3 localPosition, localScale = new(1, 1, 1);
        internal Quaternion lr = Quaternion.identity;
        internal Transform p;
        internal List<Transform> kids = new();
        internal void Link(Transform v) { p?.kids.Remove(this); p = v; v?.kids.Add(this); }
        // keeps world position and rotation
        public Transform parent {
            get => p;
            // World scale is not kept, unlike Unity's parent setter, which adjusts localScale.
            set { if (ReferenceEquals(value, p)) return; var a = position; var r = rotation; Link(value); position = a; rotation = r; Host.Refresh(gameObject); }
        }
        public Vector3 position {
            // The parent's scale is left out; Unity scales local positions by it.
            get => p is null ? localPosition : p.position + p.rotation * localPosition;
            set => localPosition = p is null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
        }
        public Quaternion rotation {
            get => p is null ? lr : p.rotation * lr;
            set => lr = p is null ? value : (Quaternion.Inverse(p.rotation) * value).Norm();
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 right => rotation * Vector3.right;
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        /// <summary>
        /// Matches direct children by exact name only; Unity's Transform.Find also takes paths like
        /// "a/b".
        /// </summary>
        public Transform Find(string n) => kids.FirstOrDefault(k => k.name == n);
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void Rotate(float x, float y, float z) => lr = (lr * Quaternion.Euler(x, y, z)).Norm();
    }

    public class RectTransform : Transform { }
}
