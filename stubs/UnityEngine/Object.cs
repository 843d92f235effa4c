// Stand-in for UnityEngine.Object, GameObject, Component and Transform: a scene of objects with
// components, Instantiate (serialized fields copied, references inside the copy pointing at the
// clones), Destroy at the end of the frame with Unity's fake null, and SendMessage by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class Range : Attribute { public Range(float a, float b) { } }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        public string name;
        internal bool destroyed;

        protected virtual bool IsAlive() { return !destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || !a.IsAlive(), bNull = (object)b == null || !b.IsAlive();
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
        /// <summary>
        /// The id is the object's default hash code, which is not guaranteed to be unique, whereas
        /// Unity gives each live object its own instance id.
        /// </summary>
        public int GetInstanceID() { return base.GetHashCode(); }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        public static void Destroy(Object o, float t)
        {
            if ((object)o == null) return;
            if (t <= 0f) PlayerLoop.pendingDestroy.Add(o);
            else PlayerLoop.Delay(t, delegate { PlayerLoop.pendingDestroy.Add(o); });
        }
        public static void DestroyImmediate(Object o) { PlayerLoop.DestroyNow(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            // A child object marks the root of its hierarchy to be kept; Unity applies
            // DontDestroyOnLoad only to root objects and only warns for others.
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in PlayerLoop.AllObjects())
                foreach (Component c in go.components) if (c is T && go.activeInHierarchy) return (T)(Object)c;
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Object o = Clone(original, null);
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.transform.position = position;
            go.transform.rotation = rotation;
            return (T)o;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T o = Instantiate(original, position, rotation);
            (o as GameObject ?? ((Component)(Object)o).gameObject).transform.SetParent(parent, true);
            return o;
        }

        static Object Clone(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Anything that is neither a GameObject nor a Component comes back as the same object
            // rather than a copy, unlike Unity, which copies such objects (a ScriptableObject, for
            // one).
            if (!(original is GameObject) && !(original is Component)) return original;
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            if (parent != null) copy.transform.SetParent(parent, false);
            PlayerLoop.Added(copy);
            return map[original] as Object;
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.activeSelfValue = source.activeSelf;
            copy.tag = source.tag; copy.layer = source.layer;
            map[source] = copy; map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static bool Serialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
                && !f.IsDefined(typeof(NonSerializedAttribute), true);
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && (Serialized(f) || f.DeclaringType.Namespace != null && f.DeclaringType.Assembly == typeof(Object).Assembly))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            // Delegate fields are carried over and still point at the original's targets; Unity
            // does not serialize plain delegates, so a clone's delegates would stay as its field
            // initializers leave them.
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v is Delegate) return v;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            if (v is Array)
            {
                Array a = (Array)((Array)v).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
                return a;
            }
            if (v is IList && v.GetType().IsGenericType)
            {
                IList l = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in (IList)v) l.Add(CopyValue(e, map));
                return l;
            }
            // A struct, or an instance of a class without [Serializable] or without a
            // parameterless constructor, is returned as it is, so such a class instance ends up
            // shared by original and clone; Unity skips a field of a non-serializable class, and
            // the clone keeps whatever its own construction gave it.
            if (v.GetType().IsValueType || !v.GetType().IsSerializable || v.GetType().GetConstructor(Type.EmptyTypes) == null) return v;
            object n = Activator.CreateInstance(v.GetType());
            foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (Serialized(f)) f.SetValue(n, CopyValue(f.GetValue(v), map));
            return n;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (register) PlayerLoop.Added(this);
        }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            List<MonoBehaviour> before = PlayerLoop.ActiveBehaviours(this);
            activeSelfValue = value;
            PlayerLoop.ActivationChanged(this, before);
        }
        public T GetComponent<T>() { foreach (Component c in components) if (c is T) return (T)(object)c; return default(T); }
        public Component GetComponent(Type t) { foreach (Component c in components) if (t.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (Component c in components) if (c.GetType().Name == type) return c; return null; }
        public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in components) if (c is T) l.Add((T)(object)c); return l.ToArray(); }
        public T GetComponentInChildren<T>() { T[] all = GetComponentsInChildren<T>(false); return all.Length > 0 ? all[0] : default(T); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> l = new List<T>();
            Collect(this, l, includeInactive);
            return l.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> l, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components) if (c is T) l.Add((T)(object)c);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, l, includeInactive);
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            PlayerLoop.ComponentAdded(c);
            return c;
        }
        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && PlayerLoop.Call(c, method, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver on " + name);
        }
        public static GameObject Find(string name)
        {
            // Names are compared whole, so a name containing '/' does not walk a path as it does
            // in Unity's GameObject.Find.
            foreach (GameObject go in PlayerLoop.AllObjects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public new string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        protected override bool IsAlive() { return !destroyed && owner != null && !owner.destroyed; }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type t) { return owner.GetComponent(t); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string method) { owner.SendMessage(method); }
        public void SendMessage(string method, object value) { owner.SendMessage(method, value); }
        public void SendMessage(string method, object value, SendMessageOptions options) { owner.SendMessage(method, value, options); }
        public void SendMessage(string method, SendMessageOptions options) { owner.SendMessage(method, options); }
        public override string ToString() { return owner.name + " (" + GetType().Name + ")"; }
    }

    // The scene is 2.5D: positions compose through parents' positions and scales; rotation is kept
    // as the euler angles that were set and does not turn children.
    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentValue;
        Vector3 local, scale = Vector3.one;
        public Quaternion rotation;

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 lossyScale { get { return parentValue == null ? scale : Vector3.Scale(parentValue.lossyScale, scale); } }
        public Vector3 position
        {
            get { return parentValue == null ? local : parentValue.position + Vector3.Scale(parentValue.lossyScale, local); }
            set
            {
                if (parentValue == null) { local = value; return; }
                Vector3 s = parentValue.lossyScale, d = value - parentValue.position;
                local = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        /// <summary>
        /// forward is always world +z whatever the rotation, unlike Unity, where it turns with the
        /// object.
        /// </summary>
        public Vector3 forward { get { return Vector3.forward; } }
        public Transform parent { get { return parentValue; } set { SetParent(value, true); } }
        public Transform root { get { return parentValue == null ? this : parentValue.root; } }
        public Transform GetChild(int i) { return children[i]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position, worldScale = lossyScale;
            List<MonoBehaviour> before = PlayerLoop.ActiveBehaviours(gameObject);
            if (parentValue != null) parentValue.children.Remove(this);
            else PlayerLoop.roots.Remove(gameObject);
            parentValue = p;
            if (p != null) p.children.Add(this);
            else if (PlayerLoop.IsInScene(gameObject)) PlayerLoop.roots.Add(gameObject);
            if (worldPositionStays)
            {
                position = world;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                scale = new Vector3(ps.x == 0 ? 0 : worldScale.x / ps.x, ps.y == 0 ? 0 : worldScale.y / ps.y, ps.z == 0 ? 0 : worldScale.z / ps.z);
            }
            PlayerLoop.ActivationChanged(gameObject, before);
        }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.children) if (c.gameObject.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }
        // in the object's own axes (its rotation), not scaled
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(Vector3 v) { position = position + rotation * v; }
        public void Rotate(Vector3 e) { rotation.euler = rotation.euler + e; }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
    }
}
