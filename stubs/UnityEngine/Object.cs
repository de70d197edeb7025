// Stand-in for the Unity engine's object model (a plain stand-in: no rendering, physics or sound),
// with only the members that src/ calls. Objects, components and the hierarchy live in memory; the
// host in Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps objects, components and the parent-child tree in memory; Instantiate clones a tree
    /// with MemberwiseClone and then repoints copied references, and Destroy only flags an object
    /// and queues it with Engine.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Set by Destroy (the stand-in's own): the object stays readable until the frame ends.
        /// </summary>
        public bool destroyed { get; internal set; }

        /// <summary>
        /// Copies the whole hierarchy with its components and field values; fields that referred
        /// inside the original refer to the copy. The copy is an active root.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            Copy(original, copies);
            foreach (var copy in copies.Values)
                Remap(copy, copies);
            var root = (GameObject)copies[original];
            root.transform.parent = null;
            root.transform.position = original.transform.position;
            // Unity gives the clone the original's active state, so an inactive original yields an
            // inactive copy; here the root is always made active.
            root.activeSelf = true;
            foreach (var copy in copies.Values)
                if (copy is MonoBehaviour behaviour && behaviour.gameObject.activeInHierarchy)
                    Engine.Call(behaviour, "Awake");
            return root;
        }

        public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original.gameObject).transform;
            copy.position = position;
            copy.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            Engine.doomed.Add(obj);
        }

        static void Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            // The clone keeps the original's name, where Unity appends (Clone); every field,
            // private ones too, is copied, where Unity copies only serialized fields.
            var copy = (GameObject)original.MemberwiseClone();
            copies[original] = copy;
            Engine.objects.Add(copy);
            foreach (var component in original.components)
            {
                copies[component] = (Object)component.MemberwiseClone();
                if (copies[component] is MonoBehaviour behaviour)
                    behaviour.started = false;
            }
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copies);
        }

        static void Remap(Object copy, Dictionary<Object, Object> copies)
        {
            const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = copy.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(Fields))
                {
                    var value = field.GetValue(copy);
                    if (value is Object target && copies.TryGetValue(target, out var mapped))
                        field.SetValue(copy, mapped);
                    else if (value is IList list && value.GetType().IsGenericType)
                    {
                        var newList = (IList)System.Activator.CreateInstance(value.GetType());
                        foreach (var item in list)
                            newList.Add(item is Object inner && copies.TryGetValue(inner, out var innerCopy) ? innerCopy : item);
                        field.SetValue(copy, newList);
                    }
                }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";

        public GameObject(string name = "")
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes: Unity would also call OnEnable or OnDisable, and Awake on first
        /// activation, which this stub does not.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Adding a Transform of another kind (a RectTransform) replaces the object's transform.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform replacement)
            {
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                Engine.Call(behaviour, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T && !c.destroyed);

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>
        /// Inactive children are searched too, unlike Unity's default, which returns a component
        /// only from an active GameObject.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            var found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).GetComponentInChildren<T>();
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Position is kept relative to the parent, so children move with it; rotation is the object's own.
    /// </summary>
    public class Transform : Component
    {
        Vector3 localPosition;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; internal set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation, Space relativeTo) => position += translation;

        public void SetParent(Transform newParent)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(position.x, position.y);
            set => position = new Vector3(value.x, value.y, position.z);
        }
    }
}
