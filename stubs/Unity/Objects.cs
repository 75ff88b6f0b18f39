// Stand-in for Unity's objects and components (Object, GameObject, Component, MonoBehaviour,
// Transform): not Unity. Instantiate copies, Destroy at the end of the frame and SendMessage behave
// as the scripts in src/ expect of Unity; UnityStandIn.Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// A destroyed object compares equal to null and is false, as in Unity.
        /// </summary>
        internal virtual bool IsDestroyed => false;

        public static implicit operator bool(Object o) => !(o is null) && !o.IsDestroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Unity calls Awake on the copy's scripts at once; here nothing runs until Host's next
        /// RunStarts calls Start.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<object, object>();
            var copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var component in source.components)
                if (!(component is Transform))
                    map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            foreach (var child in source.transform.children)
            {
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Copies the serialized fields (public or [SerializeField]); references into the copied
        /// hierarchy point at the copies, and lists are copied.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            foreach (var field in SerializedFields(from.GetType()))
                field.SetValue(to, Remap(field.GetValue(from), map));
        }

        /// <summary>
        /// A value that is neither an Object nor a list passes through as it is, so an instance of
        /// a plain serializable class is shared by the original and the copy, where Unity gives the
        /// copy its own.
        /// </summary>
        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is IList list && !(value is string))
            {
                var type = value.GetType();
                IList result = type.IsArray
                    ? Array.CreateInstance(type.GetElementType(), list.Count)
                    : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < list.Count; i++)
                {
                    if (type.IsArray) result[i] = Remap(list[i], map);
                    else result.Add(Remap(list[i], map));
                }
                return result;
            }
            return value;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            // NonSerialized is not checked, so a public field marked with it is copied here,
            // though Unity skips it.
            for (; type != typeof(Component) && type != typeof(Object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly)
                        yield return field;
        }

        /// <summary>
        /// Serialized list and array fields start empty, not null, as Unity deserializes them.
        /// </summary>
        internal static void FillLists(object target)
        {
            foreach (var field in SerializedFields(target.GetType()))
                if (field.GetValue(target) == null && typeof(IList).IsAssignableFrom(field.FieldType))
                    field.SetValue(target, field.FieldType.IsArray
                        ? Array.CreateInstance(field.FieldType.GetElementType(), 0)
                        : Activator.CreateInstance(field.FieldType));
        }

        /// <summary>
        /// Takes effect at the end of the frame; children go with their parent. The scripts
        /// destroy only whole objects.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject target && target) Host.destroyQueue.Add(target);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var go in Host.live)
                foreach (var component in go.components)
                    if (component is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Attach(new Transform());
            Host.live.Add(this);
        }

        internal override bool IsDestroyed => destroyed;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        internal Component Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            FillLists(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        /// <summary>
        /// No Awake or OnEnable is called here, unlike Unity; a script's first call is Start at the
        /// next RunStarts.
        /// </summary>
        public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type, true));

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
                if (component is T t) return t;
            return null;
        }

        /// <summary>
        /// An undefined tag just compares false here, while Unity logs an error for a tag that is
        /// not defined.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Calls the method of that name on every script of the object, private ones too, with the
        /// argument converted to the parameter's type.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                if (!(component is MonoBehaviour)) continue;
                var method = Host.FindMethod(component.GetType(), methodName);
                if (method == null) continue;
                var parameters = method.GetParameters();
                var args = parameters.Length == 0 ? null
                    : new[] { value is IConvertible && parameters[0].ParameterType != value.GetType()
                        ? Convert.ChangeType(value, parameters[0].ParameterType) : value };
                Host.Invoke(component, method, args);
            }
        }

        /// <summary>
        /// Only the whole name is compared, so a name with a slash is not read as a path through
        /// parents as it is in Unity.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var go in Host.live)
                if (go.name == name) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal override bool IsDestroyed => owner == null || owner.destroyed;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => owner.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Host calls Update and FixedUpdate on started scripts whatever this field holds, while
        /// Unity stops calling them on a disabled script.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>
    /// position and rotation are world values; localPosition, localRotation and localScale relate
    /// to the parent, so children move, turn and scale with it.
    /// </summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        Vector3 WorldScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.WorldScale, localScale);

        /// <summary>
        /// Setting the parent keeps the world position, rotation and scale.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var worldPosition = position;
                var worldRotation = rotation;
                var worldScale = WorldScale;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
                localScale = value == null ? worldScale : Divide(worldScale, value.WorldScale);
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        public Vector3 TransformPoint(Vector3 point)
        {
            var local = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var local = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(localRotation) * (local - localPosition), localScale);
        }

        // A zero scale flattens that axis; dividing by it gives 0 rather than infinity.
        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }
}
