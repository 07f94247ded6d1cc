// Stands in for the Unity engine (UnityEngine): objects, game objects, components, scripts and
// transforms, with Instantiate and Destroy. Nothing is drawn, played or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName = string.Empty;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy(obj, t);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, null, true, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, true, position, rotation);
        }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Deep copy of the hierarchy; references into the original hierarchy point at the copies.
        static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            if (original is null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c)
                {
                    ((Component)pair.Value).CopyFrom(c, map);
                }
            }
            copy.name = source.name + "(Clone)";
            if (parent is not null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            if (place)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            if (parent is null || parent.gameObject.inScene)
            {
                copy.SetInScene(true);
                if (!Engine.building && copy.activeInHierarchy)
                {
                    Engine.Activate(copy);
                }
            }
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false, source.transform is RectTransform);
            copy.tag = source.tag;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            for (int i = 1; i < source.components.Count; i++)
            {
                Component c = (Component)Activator.CreateInstance(source.components[i].GetType(), true);
                copy.Attach(c);
                map[source.components[i]] = c;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        // A reference into the copied hierarchy becomes its copy; arrays are copied too.
        internal static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (value is Array array)
            {
                Array result = (Array)array.Clone();
                if (typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                {
                    for (int i = 0; i < result.Length; i++)
                    {
                        result.SetValue(Remap(array.GetValue(i), map), i);
                    }
                }
                return result;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        // Lives in the loaded scene.
        public GameObject(string name) : this(name, true, false)
        {
        }

        internal GameObject(string name, bool inScene, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            this.inScene = inScene;
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                return active && (transform.parentTransform is null || transform.parentTransform.gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// Deactivating sends no OnDisable in this stub; Unity calls OnDisable on each enabled
        /// script that leaves the active hierarchy.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == active || destroyed)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (inScene && !Engine.building)
            {
                if (value && activeInHierarchy)
                {
                    Engine.Activate(this);
                }
                else if (!value && was)
                {
                    Engine.StopInactiveCoroutines();
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                return ToRectTransform();
            }
            if (type.IsSubclassOf(typeof(MonoBehaviour)))
            {
                foreach (Type required in ScriptType.Of(type).required)
                {
                    if (GetComponent(required) is null)
                    {
                        AddComponent(required);
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour b && inScene && !Engine.building && activeInHierarchy)
            {
                Engine.Wake(b);
            }
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (inScene)
            {
                Engine.Enter(c);
            }
        }

        // AddComponent<RectTransform>() replaces the Transform, keeping its place and values.
        RectTransform ToRectTransform()
        {
            if (transform is RectTransform existing)
            {
                return existing;
            }
            Transform old = transform;
            RectTransform rect = new RectTransform();
            rect.gameObject = this;
            rect.localPosition = old.localPosition;
            rect.localRotation = old.localRotation;
            rect.localScale = old.localScale;
            rect.parentTransform = old.parentTransform;
            if (old.parentTransform is not null)
            {
                List<Transform> siblings = old.parentTransform.children;
                siblings[siblings.IndexOf(old)] = rect;
            }
            rect.children = old.children;
            foreach (Transform child in rect.children)
            {
                child.parentTransform = rect;
            }
            old.destroyed = true;
            components[0] = rect;
            transform = rect;
            return rect;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        // Components on active objects only, as Unity's default.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (activeInHierarchy)
            {
                Collect(found);
            }
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.active)
                {
                    child.gameObject.Collect(found);
                }
            }
        }

        // Calls the method (private too) on every script of this object that has it.
        public void SendMessage(string methodName, object value)
        {
            // When no script has the method nothing happens; Unity's default SendMessage logs an
            // error about the missing receiver.
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    MethodInfo m = b.script.Method(methodName);
                    if (m is not null)
                    {
                        Engine.Call(b, m, m.GetParameters().Length == 0 ? null : new object[] { value });
                    }
                }
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject o in Engine.objects)
            {
                if (!o.destroyed && o.name == name && o.activeInHierarchy)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that matches no object, defined or not, gives null in this stub, unlike Unity,
        /// which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject o in Engine.objects)
            {
                if (!o.destroyed && o.tag == tag && o.activeInHierarchy)
                {
                    return o;
                }
            }
            return null;
        }

        // Moves the object and its children into or out of the scene (out: under a prefab).
        internal void SetInScene(bool value)
        {
            if (inScene != value)
            {
                inScene = value;
                if (value)
                {
                    Engine.objects.Add(this);
                }
                else
                {
                    Engine.objects.Remove(this);
                }
                foreach (Component c in components)
                {
                    if (value)
                    {
                        Engine.Enter(c);
                    }
                    else
                    {
                        Engine.Leave(c);
                    }
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.SetInScene(value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Copies the state of the component it is cloned from (Instantiate).
        internal virtual void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            // Setting false sends nothing here, whereas Unity calls OnDisable on an active script.
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (value && this is MonoBehaviour b && b.awoken && gameObject.inScene && gameObject.activeInHierarchy)
                {
                    Engine.Call(b, b.script.onEnable, null);
                }
            }
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            isEnabled = ((Behaviour)source).isEnabled;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly ScriptType script;
        internal bool awoken;
        internal bool started;

        public MonoBehaviour()
        {
            script = ScriptType.Of(GetType());
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = script.Method(methodName);
            if (m is null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            ParameterInfo[] parameters = m.GetParameters();
            object[] args = null;
            if (parameters.Length > 0)
            {
                args = new object[] { value ?? (parameters[0].HasDefaultValue ? parameters[0].DefaultValue : null) };
            }
            IEnumerator routine = (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return Engine.StartCoroutine(this, routine, methodName);
        }

        // Stops the coroutines of this script that were started by that name.
        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(this, methodName);
        }

        // Public and [SerializeField] fields are copied; the rest start fresh, as in Unity.
        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            foreach (FieldInfo f in script.fields)
            {
                // Any other field value, such as a List or an instance of a plain class, is shared
                // by reference with the original; Unity's Instantiate gives the clone its own
                // serialized copy of lists and serializable classes.
                f.SetValue(this, Remap(f.GetValue(source), map));
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    // What the engine looks up once per script type: its messages, copied fields, required components.
    internal sealed class ScriptType
    {
        static readonly Dictionary<Type, ScriptType> cache = new Dictionary<Type, ScriptType>();
        readonly Type type;
        readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        /// <summary>
        /// Only these six messages are looked up, so OnDisable, LateUpdate, collision messages and
        /// Unity's other messages never reach a script in this stub.
        /// </summary>
        internal readonly MethodInfo awake, onEnable, start, update, fixedUpdate, onDestroy;
        internal readonly List<FieldInfo> fields = new List<FieldInfo>();
        internal readonly List<Type> required = new List<Type>();

        ScriptType(Type type)
        {
            this.type = type;
            awake = Find("Awake", true);
            onEnable = Find("OnEnable", true);
            start = Find("Start", true);
            update = Find("Update", true);
            fixedUpdate = Find("FixedUpdate", true);
            onDestroy = Find("OnDestroy", true);
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    {
                        fields.Add(f);
                    }
                }
            }
            foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
            {
                required.Add(r.type);
            }
        }

        internal static ScriptType Of(Type type)
        {
            lock (cache)
            {
                if (!cache.TryGetValue(type, out ScriptType s))
                {
                    s = new ScriptType(type);
                    cache[type] = s;
                }
                return s;
            }
        }

        internal MethodInfo Method(string name)
        {
            lock (methods)
            {
                if (!methods.TryGetValue(name, out MethodInfo m))
                {
                    m = Find(name, false);
                    methods[name] = m;
                }
                return m;
            }
        }

        MethodInfo Find(string name, bool parameterless)
        {
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && (!parameterless || m.GetParameters().Length == 0))
                    {
                        return m;
                    }
                }
            }
            return null;
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent { get { return parentTransform; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // world = parent's position + parent's rotation * localPosition (scale is not applied).
        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        internal Vector3 lossyScale
        {
            get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        // Keeps the world position, rotation and scale, as Unity's default.
        public void SetParent(Transform parent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            if (parentTransform is not null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if (parent is not null)
            {
                parent.children.Add(this);
            }
            position = worldPosition;
            rotation = worldRotation;
            Vector3 p = parent is null ? Vector3.one : parent.lossyScale;
            localScale = new Vector3(p.x != 0f ? worldScale.x / p.x : localScale.x, p.y != 0f ? worldScale.y / p.y : localScale.y, p.z != 0f ? worldScale.z / p.z : localScale.z);
            if (parent is not null && parent.gameObject.inScene != gameObject.inScene)
            {
                gameObject.SetInScene(parent.gameObject.inScene);
            }
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.magnitude > 1e-6f)
            {
                rotation = Quaternion.LookRotation(direction, Vector3.up);
            }
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            Transform t = (Transform)source;
            localPosition = t.localPosition;
            localRotation = t.localRotation;
            localScale = t.localScale;
        }
    }

    // anchoredPosition and anchoredPosition3D are the local position; sizeDelta is kept.
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        internal RectTransform()
        {
        }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            sizeDelta = ((RectTransform)source).sizeDelta;
        }
    }
}
