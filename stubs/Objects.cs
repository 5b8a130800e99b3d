// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, transforms and
// behaviours, written from the scripts' calls. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        string objectName = "";

        /// <summary>A component shares the name of its game object.</summary>
        public string name
        {
            get { Component c = this as Component; return c != null ? c.gameObject.objectName : objectName; }
            set { Component c = this as Component; if (c != null) c.gameObject.objectName = value; else objectName = value; }
        }

        /// <summary>A destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name; }

        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy.id = ++lastId;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame, or after t scaled seconds.</summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
        public static void DestroyObject(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            return Engine.Instantiate(original, source.transform.position, source.transform.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Instantiate(original, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is T found) return found;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.RefreshTree(this);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        /// <summary>On an active object Awake and OnEnable run at once; on an inactive one they wait.</summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is Behaviour b) Engine.Refresh(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null); }
        public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value); }

        public void BroadcastMessage(string methodName)
        {
            Engine.SendMessage(this, methodName, null);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.BroadcastMessage(methodName);
        }

        /// <summary>The finds see active objects only.</summary>
        public static GameObject Find(string name)
        {
            // Only a whole-name match is found here; Unity also reads a name containing slashes as
            // a path through the hierarchy.
            return Engine.objects.Find(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null here, and an empty array from FindGameObjectsWithTag,
            // unlike Unity, which throws for a tag that is not defined.
            return Engine.objects.Find(g => g.activeInHierarchy && g.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        /// <summary>
        /// Read-only here; in Unity a component's tag can also be set, which sets its game object's
        /// tag.
        /// </summary>
        public string tag { get { return owner.tag; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        /// <summary>Called on a copy made by Instantiate, to copy state the copy must not share.</summary>
        internal virtual void Cloned() { }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// Private in this stub; Unity exposes lossyScale as a public read-only property.
        /// </summary>
        Vector3 lossyScale
        {
            get
            {
                if ((object)parentTransform == null) return localScale;
                Vector3 p = parentTransform.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if ((object)parentTransform == null) return localPosition;
                Vector3 s = parentTransform.lossyScale;
                return parentTransform.position + parentTransform.rotation * new Vector3(s.x * localPosition.x, s.y * localPosition.y, s.z * localPosition.z);
            }
            set
            {
                if ((object)parentTransform == null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale;
                Vector3 l = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return (object)parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        /// <summary>A new parent keeps the world pose.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Only world position and rotation are kept; Unity's parent setter also keeps the
                // world scale by changing localScale, which this stub leaves as it was.
                Vector3 p = position;
                Quaternion r = rotation;
                if ((object)parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if ((object)value != null) value.children.Add(this);
                position = p;
                rotation = r;
                Engine.RefreshTree(gameObject);
            }
        }

        internal void AttachCopy(Transform copyParent)
        {
            parentTransform = copyParent;
            copyParent.children.Add(this);
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public void Rotate(float x, float y, float z, Space relativeTo)
        {
            if (relativeTo == Space.Self) Rotate(x, y, z);
            else rotation = Quaternion.Euler(x, y, z) * rotation;
        }

        /// <summary>The old form: turns by angle radians about a world axis through the object.</summary>
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
        }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, live, started;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; Engine.Refresh(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method after time scaled seconds, so it waits while timeScale is 0.</summary>
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.now + time)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => (object)i.owner == this && i.method == methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int yieldFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
