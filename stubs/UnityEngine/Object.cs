// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: the scene's
// objects, components and their messages, kept just far enough for the game's scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

        // A destroyed object compares equal to null, as in Unity.
        static bool Alive(Object o) => (object)o != null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The name is copied once here. In Unity a component's name is always its object's
            // name, so renaming one renames both; here the two drift apart.
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            Engine.Serialize(component);
            if (activeInHierarchy) Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// This accepts any string as a tag, where Unity rejects a tag that the project does not
        /// define.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        // Calls the method, private too, on each MonoBehaviour of this object.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no behaviour answers is dropped silently here, where Unity by default
            // logs an error for a missing receiver.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName, value);
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.CompareTag(tag));
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.CompareTag(tag)).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
    }

    // Kept flat: a child's position and rotation are not composed with its parent's.
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion rotation { get; set; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                if (gameObject.activeInHierarchy) Engine.Wake(gameObject);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        /// <summary>
        /// Adds to the stored Euler angles, where Unity turns in local space, so results differ
        /// once several axes are involved.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;

        // Turns forward (+z) toward the target.
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180.0 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180.0 / Math.PI);
            rotation = Quaternion.Euler(pitch, yaw, 0f);
        }
    }
}
