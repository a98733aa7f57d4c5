// Stand-in for the engine's object model (UnityEngine.Object and GameObject): plain C# objects
// with Unity 3 style own `active` flags, components, messages and a deep-copying Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [EngineState]
        internal bool m_Destroyed;

        public virtual string name { get; set; }

        /// <summary>An object dropped with its scene compares equal to null, as in the engine.</summary>
        internal virtual bool Destroyed
        {
            get { return m_Destroyed; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.Destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Equals compares references only, so a destroyed object's Equals(null) is false in this
        /// stub, while in Unity it is true, as with ==.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// Deep-copies a GameObject (or a component's GameObject): children, components and their
        /// fields; every reference into the copied hierarchy is pointed at the copy.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyHierarchy(source, null, map);
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields((Component)pair.Key, pair.Value, map);
                }
            }
            var added = map.Values.OfType<MonoBehaviour>().ToList();
            Engine.Loaded(added);
            return original is Component ? (Object)map[original] : copy;
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            // The copy keeps the source's name unchanged, whereas Unity appends (Clone) to the
            // name of an instantiated object.
            var go = new GameObject(source.name);
            go.m_Active = source.m_Active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.m_LocalPosition = source.transform.m_LocalPosition;
            go.transform.m_LocalRotation = source.transform.m_LocalRotation;
            if (parent != null)
            {
                go.transform.m_Parent = parent;
                parent.m_Children.Add(go.transform);
            }
            foreach (Component c in source.m_Components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.m_Components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.m_Children)
            {
                CopyHierarchy(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void CopyFields(Component source, object target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Every instance field below Component is copied, private and unserialized ones
                // included, whereas Unity's Instantiate copies only the fields it serializes and
                // leaves the rest at their defaults.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(EngineStateAttribute)))
                    {
                        continue;
                    }
                    f.SetValue(target, CopyValue(f.GetValue(source), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Delegate)
            {
                return null;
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
            Type type = value.GetType();
            if (value is Array)
            {
                var array = (Array)value;
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList && type.IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map));
                }
                return list;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(type, true);
                map[value] = copy;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(copy, CopyValue(f.GetValue(value), map));
                    }
                }
                return copy;
            }
            return value;
        }
    }

    /// <summary>Marks the stand-in's own bookkeeping fields, which Instantiate does not copy.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class EngineStateAttribute : Attribute
    {
    }

    public sealed class GameObject : Object
    {
        internal bool m_Active = true;
        internal List<Component> m_Components = new List<Component>();
        Transform m_Transform;

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>The object's own flag, as in Unity 3: a parent's flag does not change it.</summary>
        public bool active
        {
            get { return m_Active; }
            set { Engine.SetActive(this, value); }
        }

        /// <summary>
        /// Sets the flag of the whole hierarchy first, then tells its scripts parent first, so an
        /// OnEnable already finds its children active.
        /// </summary>
        public void SetActiveRecursively(bool state)
        {
            var changed = new List<GameObject>();
            Mark(this, state, changed);
            foreach (GameObject go in changed)
            {
                Engine.Changed(go);
            }
        }

        static void Mark(GameObject go, bool state, List<GameObject> changed)
        {
            if (go.m_Active != state)
            {
                go.m_Active = state;
                changed.Add(go);
            }
            foreach (Transform child in go.transform.m_Children)
            {
                Mark(child.gameObject, state, changed);
            }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in m_Components)
            {
                if (c is T)
                {
                    return c as T;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            return m_Components.FirstOrDefault(c => c.GetType().Name == type);
        }

        /// <summary>The components on this object and its descendants that are active.</summary>
        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found) where T : class
        {
            if (go.m_Active)
            {
                found.AddRange(go.m_Components.OfType<T>());
            }
            foreach (Transform child in go.transform.m_Children)
            {
                Collect(child.gameObject, found);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour)
            {
                Engine.Loaded(new List<MonoBehaviour> { c as MonoBehaviour });
            }
            return c;
        }

        /// <summary>
        /// Calls the method of that name, public or not, with one or no parameter, on every script
        /// of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(mb, methodName, value);
            }
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            // Only the object's own name is compared, so a path with slashes, which Unity's Find
            // resolves through the hierarchy, matches only an object whose name itself holds those
            // slashes.
            return Engine.Objects.FirstOrDefault(go => go.m_Active && go.name == name);
        }
    }
}
