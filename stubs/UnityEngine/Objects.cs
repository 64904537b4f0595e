// Stand-in for the Unity engine (UnityEngine): objects, components and transforms, plain C# with no
// rendering. It holds only what src/ and the start in example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>Copies a GameObject, its components' field values and its children into the running scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            // Unity also accepts a component and returns its copy, but this cast throws for
            // anything other than a GameObject.
            GameObject copy = CopyTree((GameObject)original, null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            // Each copied object gets the (Clone) suffix, children included, whereas Unity adds it
            // to the root copy only.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.parent = parent;
            copy.transform.position = original.transform.position;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Where(c => !(c is Transform)))
                map[component] = copy.AddComponent(component.GetType());
            foreach (Transform child in original.transform)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    // Every instance field is copied here, private ones included, with references
                    // to copied objects remapped; Unity copies only serialized fields.
                    f.SetValue(to, value != null && map.TryGetValue(value, out var mapped) ? mapped : value);
                }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        bool activeSelfFlag = true;

        /// <summary>
        /// Any string can be assigned here, whereas Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            inScene = true;
            Engine.objects.Add(this);
            transform = (Transform)AddComponent(typeof(Transform));
        }

        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        /// <summary>Deactivating ends the coroutines of this object and of its children.</summary>
        public void SetActive(bool value)
        {
            activeSelfFlag = value;
            if (!value)
                Engine.StopRoutines(r => r.owner.transform.IsUnder(transform));
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (inScene)
                Engine.components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform)
                Collect(child.gameObject, includeInactive, found);
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    /// <summary>World position and rotation of an object; a child keeps its own world values.</summary>
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position;
        public Vector3 eulerAngles;

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>Moves in local space: a half turn about y reverses x.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        internal bool IsUnder(Transform ancestor)
        {
            for (Transform t = this; t != null; t = t.parent)
                if (t == ancestor)
                    return true;
            return false;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Writes to the console, which the tests capture, whereas Unity's print goes to Debug.Log.
        /// </summary>
        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>Runs the coroutine's first step at once; the frame loop resumes it.</summary>
        public void StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = Engine.FindMethod(GetType(), methodName);
            object[] args = method.GetParameters().Select(p => Convert.ChangeType(value, p.ParameterType)).ToArray();
            var routine = new Engine.Routine { owner = this, name = methodName, steps = (IEnumerator)method.Invoke(this, args) };
            Engine.routines.Add(routine);
            Engine.Advance(routine);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopRoutines(r => r.owner == this && r.name == methodName);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>
    /// Empty here, whereas Unity's LayerMask holds a bit mask with a value property and conversions
    /// to and from int.
    /// </summary>
    public struct LayerMask { }
}
