// Stands in for the Unity engine: its objects, components and behaviours, as the scripts in src/ call them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Removes the object from the scene at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

        /// <summary>The first component of type T on an active object, in creation order.</summary>
        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject o in Engine.objects)
            {
                T found = o.activeSelf ? o.GetComponent<T>() : null;
                if (found != null) return found;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object joins the scene that is being built or running.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default;
        }

        /// <summary>Active objects only, as in Unity.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeSelf);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

        /// <summary>Runs the routine to its first yield at once; each yield waits one frame.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>World position only: children keep their own positions.</summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent) => parent.children.Add(this);

        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);

        public void Translate(Vector3 translation) => position = position + translation;

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class CreateAssetMenuAttribute : Attribute { }

    public class HideInInspectorAttribute : Attribute { }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
