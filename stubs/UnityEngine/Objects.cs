// Stand-in for the Unity engine: objects, components, the transform hierarchy and behaviours.
// Written from what the game's scripts call; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

    public class Object {
        static int nextId;
        readonly int instanceId = ++nextId;
        [NonSerialized] internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        public int GetInstanceID() => instanceId;

        // A destroyed object compares equal to null, as in Unity.
        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) {
            if (IsNull(a) || IsNull(b)) {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => instanceId;
        /// <summary>
        /// Gives only the name, while Unity's Object.ToString adds the type in parentheses after
        /// it.
        /// </summary>
        public override string ToString() => name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Engine.Clone(original, null, position, rotation);
        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            Engine.Clone(original, parent, null, null);

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
        public static void DestroyObject(Object obj, float t = 0f) => Engine.Destroy(obj, t);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) {
                // The root of the hierarchy is marked even when a child is passed; Unity keeps
                // only root objects this way and logs a warning for others.
                go.transform.root.gameObject.keptOnLoad = true;
            }
        }
    }

    public enum Space { World, Self }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    public sealed class GameObject : Object {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfValue = true;
        [NonSerialized] internal bool keptOnLoad;
        public string tag = "Untagged";

        public GameObject(string name) {
            this.name = name;
            Engine.Register(this);
            var t = new Transform();
            t.Attach(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy {
            get {
                for (Transform t = transform; t != null; t = t.parent) {
                    if (!t.gameObject.activeSelfValue) {
                        return false;
                    }
                }
                return !destroyed;
            }
        }

        public void SetActive(bool value) {
            if (activeSelfValue != value) {
                activeSelfValue = value;
                Engine.Refresh(this);
            }
        }

        public T AddComponent<T>() where T : Component, new() {
            var c = new T();
            c.Attach(this);
            Engine.Refresh(this);
            return c;
        }

        public T GetComponent<T>() {
            foreach (Component c in components) {
                if (c is T found && !c.destroyed) {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>() {
            // The object's own component is returned even when the object is inactive; Unity
            // returns only components found on active objects.
            T found = GetComponent<T>();
            if (found != null) {
                return found;
            }
            foreach (Transform child in transform) {
                if (child.gameObject.activeSelf) {
                    found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null) {
                        return found;
                    }
                }
            }
            return default;
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a path through the hierarchy
        /// separated by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.FindActive(go => go.name == name);
        /// <summary>
        /// No list of defined tags is checked, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.FindActive(go => go.tag == tag);
    }

    public class Component : Object {
        [NonSerialized] GameObject owner;

        internal void Attach(GameObject go) {
            owner = go;
            go.components.Add(this);
            if (this is MonoBehaviour mb) {
                Engine.Register(mb);
            }
        }

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
    }

    public class Transform : Component, IEnumerable {
        [NonSerialized] internal Transform parentValue;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent => parentValue;
        public Transform root => parentValue == null ? this : parentValue.root;
        public int childCount => children.Count;

        public Transform GetChild(int index) {
            if (index < 0 || index >= children.Count) {
                // Unity throws a UnityException with this message here, not an
                // InvalidOperationException.
                throw new InvalidOperationException("Transform child out of bounds");
            }
            return children[index];
        }

        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

        public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);

        public Vector3 position {
            get => parentValue == null ? localPosition
                : parentValue.position + parentValue.rotation * Vector3.Scale(parentValue.lossyScale, localPosition);
            set {
                if (parentValue == null) {
                    localPosition = value;
                    return;
                }
                Vector3 s = parentValue.lossyScale;
                Vector3 p = Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
                localPosition = new Vector3(Divide(p.x, s.x), Divide(p.y, s.y), Divide(p.z, s.z));
            }
        }

        static float Divide(float a, float b) => b == 0f ? 0f : a / b;

        public Quaternion rotation {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) {
                localRotation = localRotation * q;
            } else {
                rotation = q * rotation;
            }
        }

        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays) {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Quaternion worldRotation = rotation;
            parentValue?.children.Remove(this);
            parentValue = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 s = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(Divide(worldScale.x, s.x), Divide(worldScale.y, s.y), Divide(worldScale.z, s.z));
            }
            Engine.Refresh(gameObject);
        }
    }

    public class Behaviour : Component {
        bool enabledValue = true;
        public bool enabled {
            get => enabledValue;
            set {
                if (enabledValue != value) {
                    enabledValue = value;
                    Engine.Refresh(gameObject);
                }
            }
        }
        public bool isActiveAndEnabled => enabledValue && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour {
        [NonSerialized] internal bool awoken, started, enabledNotified;
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => coroutines.RemoveAll(c => c.routine == routine && c.Stop());

        public void StopAllCoroutines() => coroutines.RemoveAll(c => c.Stop());
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal object waitingFor;
        internal int yieldedFrame;
        internal double resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Stop() {
            done = true;
            return true;
        }
    }

    /// <summary>Waits in game time, which stands still while timeScale is 0.</summary>
    public class WaitForSeconds : YieldInstruction {
        public float waitTime;
        public WaitForSeconds(float seconds) { waitTime = seconds; }
    }

    public class WaitForSecondsRealtime : YieldInstruction {
        public float waitTime;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
    }
}
