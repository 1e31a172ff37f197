// Stands in for the Unity engine: the scene, its frame loop, and the engine services src/ calls
// (time, keys, random numbers, log, quit, clipboard). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The scene and its frames. Not a Unity type: the engine runs this loop itself, and here
    /// stubs/Player drives it.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// The game objects in the scene, oldest first.
        /// </summary>
        public static readonly List<GameObject> Scene = new List<GameObject>();

        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// Empties the scene for a new one.
        /// </summary>
        public static void Reset()
        {
            Scene.Clear();
            QuitRequested = false;
            Input.ourKeys.Clear();
        }

        /// <summary>
        /// One frame: Awake once, Start before the first Update, then Update, for each behaviour of
        /// an active object in the scene.
        /// </summary>
        public static void Frame(float aDeltaTime, IEnumerable<KeyCode> someKeys)
        {
            Time.deltaTime = aDeltaTime;
            Input.ourKeys = new HashSet<KeyCode>(someKeys);

            List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
            foreach (GameObject Item in Scene)
            {
                if (Item.activeSelf)
                    Behaviours.AddRange(Item.myComponents.FindAll(Part => Part is MonoBehaviour).ConvertAll(Part => (MonoBehaviour)Part));
            }

            foreach (MonoBehaviour Behaviour in Behaviours)
                Awaken(Behaviour);

            foreach (MonoBehaviour Behaviour in Behaviours)
            {
                if (!Behaviour.myStarted && Scene.Contains(Behaviour.gameObject))
                {
                    Behaviour.myStarted = true;
                    Call(Behaviour, "Start");
                }
            }

            foreach (MonoBehaviour Behaviour in Behaviours)
            {
                if (Scene.Contains(Behaviour.gameObject) && Behaviour.gameObject.activeSelf)
                    Call(Behaviour, "Update");
            }
        }

        internal static void Awaken(GameObject anObject)
        {
            foreach (Component Part in anObject.myComponents)
            {
                if (Part is MonoBehaviour Behaviour)
                    Awaken(Behaviour);
            }
        }

        internal static void Remove(GameObject anObject)
        {
            Scene.Remove(anObject);
            foreach (Transform Child in anObject.transform.Children)
                Remove(Child.gameObject);
        }

        private static void Awaken(MonoBehaviour aBehaviour)
        {
            if (aBehaviour.myAwoken)
                return;
            aBehaviour.myAwoken = true;
            Call(aBehaviour, "Awake");
        }

        private static void Call(MonoBehaviour aBehaviour, string aMessage)
        {
            MethodInfo Method = aBehaviour.GetType().GetMethod(aMessage, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (Method != null)
                ((Action)Delegate.CreateDelegate(typeof(Action), aBehaviour, Method))();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds since the frame before.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Backspace,
        Delete,
        Escape,
        Space,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    /// <summary>
    /// The keys down in this frame.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> ourKeys = new HashSet<KeyCode>();

        public static bool anyKey => ourKeys.Count > 0;

        public static bool GetKeyDown(KeyCode aKey) => ourKeys.Contains(aKey);

        public static bool GetKey(KeyCode aKey) => ourKeys.Contains(aKey);
    }

    /// <summary>
    /// One sequence of numbers for each seed.
    /// </summary>
    public static class Random
    {
        private static System.Random ourGenerator = new System.Random();

        /// <summary>
        /// A whole number from aMin up to, but not including, aMax.
        /// </summary>
        public static int Range(int aMin, int aMax) => ourGenerator.Next(aMin, aMax);

        public static void InitState(int aSeed)
        {
            ourGenerator = new System.Random(aSeed);
        }
    }

    public static class Debug
    {
        public static void Log(object aMessage)
        {
            Console.WriteLine(aMessage);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Tells the loop to end.
        /// </summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; }
    }
}
