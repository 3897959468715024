// Stand-in for the Unity engine's object model: objects, components, behaviours and transforms.
// Not the engine: only what the scripts call, written from their use of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component clone = (Component)c.MemberwiseClone();
                copy.Attach(clone);
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Component c in go.components) c.destroyed = true;
                Engine.objects.Remove(go);
                Engine.kept.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            if (!ReferenceEquals(obj, null)) obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            Engine.kept.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (inScene) Engine.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && Engine.objects.Contains(this)) Engine.behaviours.Add(b);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (Find(r.type) == null) AddComponent(r.type);
            }
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            return c;
        }

        Component Find(Type type) => components.Find(c => type.IsInstanceOfType(c));

        public T GetComponent<T>() where T : Component => (T)Find(typeof(T));

        public T GetComponentInChildren<T>() where T : Component
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (GameObject child in Engine.objects.ToArray())
            {
                if (child.transform.parent != transform) continue;
                T found = child.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed) Engine.Call(b, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }

        public void StopAllCoroutines() => Engine.Stop(this);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void LookAt(Vector3 target, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(target - position, worldUp);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
