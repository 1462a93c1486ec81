// Stand-in for the Unity engine (UnityEngine): Object, GameObject and Component, with Unity's null
// for destroyed objects, Instantiate copying a hierarchy and Destroy at the end of the frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // This cast throws for a Component here, unlike Unity, which copies the component's
            // whole GameObject and returns the copied component.
            return (T)(Object)Copy((GameObject)(Object)original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation argument is ignored here, unlike Unity, which sets the copy's rotation.
            return (T)(Object)Copy((GameObject)(Object)original, position);
        }

        static GameObject Copy(GameObject original, Vector3? position)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = original.Clone(map);
            copy.name = original.name + "(Clone)";
            copy.transform.Adopt(null);
            foreach (Object o in map.Values)
                if (o is Component c) c.Remap(map);
            if (position.HasValue) copy.transform.position = position.Value;
            Host.Awaken(copy);
            return copy;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Destroying a Component throws here, because of the cast to GameObject. Unity removes
            // just that component.
            Host.doomed.Add(((GameObject)obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).dontDestroy = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroy;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name, params Type[] components) : this(name, Array.Find(components, t => typeof(Transform).IsAssignableFrom(t)))
        {
            Host.roots.Add(this);
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) Attach((Component)Activator.CreateInstance(t));
        }

        GameObject(string name, Type transformType)
        {
            this.name = name;
            transform = (Transform)Activator.CreateInstance(transformType ?? typeof(Transform));
            transform.gameObject = this;
            this.components.Add(transform);
        }

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            var go = new GameObject(name, (Type)null) { tag = tag, activeSelf = activeSelf };
            go.components.Clear();
            map[this] = go;
            foreach (Component c in components)
            {
                Component copy = c.Copy();
                copy.gameObject = go;
                map[c] = copy;
                go.components.Add(copy);
                if (c == transform) go.transform = (Transform)copy;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(map).transform.Adopt(go.transform);
            return go;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Host.Awaken(this);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.FindAll(c => c is T).ConvertAll(c => c as T).ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) Host.Call(mb, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Array.Find(Host.ActiveObjects(), go => go.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Array.FindAll(Host.ActiveObjects(), go => go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }

        // Points the copy's references into the copied hierarchy, as Instantiate does.
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(this);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(this, mapped);
                    else if (value is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is Object e && map.TryGetValue(e, out Object m)) copy[i] = m;
                        f.SetValue(this, copy);
                    }
                }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
