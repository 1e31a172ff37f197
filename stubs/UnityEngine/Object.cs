// Stands in for the Unity engine: its objects, components and transforms, with only the members
// that src/ calls. Not Unity's code; written from the way src/ uses it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds: a name, and the making and removing of scene objects.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Puts a copy of a game object into the scene: new components of the same types with the
        /// original's public and [SerializeField] fields, each woken at once.
        /// </summary>
        public static T Instantiate<T>(T anOriginal, Vector3 aPosition, Quaternion aRotation, Transform aParent = null) where T : Object
        {
            GameObject Original = (GameObject)(Object)anOriginal;
            GameObject Copy = new GameObject(Original.name);
            foreach (Component Part in Original.myComponents)
            {
                Component NewPart = Copy.AddComponent(Part.GetType());
                for (Type Level = Part.GetType(); Level != typeof(Component); Level = Level.BaseType)
                {
                    foreach (FieldInfo Field in Level.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (Field.IsPublic || Field.IsDefined(typeof(SerializeField)))
                            Field.SetValue(NewPart, Field.GetValue(Part));
                    }
                }
            }
            Copy.transform.SetParent(aParent);
            Copy.transform.position = aPosition;
            Engine.Awaken(Copy);
            return (T)(Object)Copy;
        }

        /// <summary>
        /// Takes a game object and its children out of the scene.
        /// </summary>
        public static void Destroy(Object anObject)
        {
            GameObject Removed = (GameObject)anObject;
            Removed.transform.SetParent(null);
            Engine.Remove(Removed);
        }
    }

    /// <summary>
    /// A scene object: a transform and a list of components. Made with new, it is in the scene.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> myComponents = new List<Component>();

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public GameObject(string aName)
        {
            name = aName;
            transform = new Transform { gameObject = this };
            Engine.Scene.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type aType)
        {
            Component Part = (Component)Activator.CreateInstance(aType);
            Part.gameObject = this;
            myComponents.Add(Part);
            return Part;
        }

        public T GetComponent<T>()
        {
            foreach (Component Part in myComponents)
            {
                if (Part is T Found)
                    return Found;
            }
            return default;
        }

        public void SetActive(bool anActive)
        {
            activeSelf = anActive;
        }
    }

    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A place in the world; a child keeps its place relative to its parent. Scale is not
    /// modelled: every object is one unit wide.
    /// </summary>
    public class Transform : Component
    {
        private Vector3 myPosition;
        private readonly List<Transform> myChildren = new List<Transform>();
        private Transform myParent;

        public Vector3 lossyScale => new Vector3(1, 1, 1);

        internal IEnumerable<Transform> Children => myChildren;

        public Vector3 position
        {
            get { return myPosition; }
            set
            {
                Vector3 Shift = value - myPosition;
                myPosition = value;
                foreach (Transform Child in myChildren)
                    Child.position += Shift;
            }
        }

        internal void SetParent(Transform aParent)
        {
            myParent?.myChildren.Remove(this);
            myParent = aParent;
            aParent?.myChildren.Add(this);
        }
    }

    /// <summary>
    /// A script; the engine loop calls its Awake, Start and Update, which it finds by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool myAwoken;
        internal bool myStarted;
    }

    /// <summary>
    /// Marks a private field that the editor sets and Instantiate copies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
