/*
 * Stands in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
 * Transform, with only the members that the game's scripts call. Every GameObject is kept by Engine,
 * which runs its behaviours' Awake, OnEnable, Start, Update and OnGUI as the Unity player would.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, an object that has been destroyed counts as false.
        public static implicit operator bool(Object target)
        {
            return !ReferenceEquals(target, null) && !target.destroyed;
        }

        /// <summary>
        /// The target is cast to GameObject, so passing a component throws. The object and its
        /// children leave Engine's list at once, whereas Unity's Destroy also accepts components
        /// and waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object target)
        {
            Engine.Destroy((GameObject) target);
            Engine.Print(target.name + " destroyed");
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject) target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool loaded;
        internal bool kept;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            this.activeSelf = true;
            this.transform = (Transform) this.AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Hiding sends no OnDisable to the object's scripts in this stub, unlike Unity, which
        /// does.
        /// </summary>
        public void SetActive(bool value)
        {
            if (this.activeSelf == value)
            {
                return;
            }
            bool wasActive = this.activeInHierarchy;
            this.activeSelf = value;
            Engine.Print(this.name + (value ? " shown" : " hidden"));
            if (!wasActive && this.activeInHierarchy)
            {
                Engine.Activate(this);
            }
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component) Activator.CreateInstance(componentType);
            component.gameObject = this;
            this.components.Add(component);
            if (this.loaded && this.activeInHierarchy && component is MonoBehaviour behaviour)
            {
                Engine.Wake(behaviour, true);
            }
            return component;
        }

        public Component GetComponent(Type type)
        {
            return this.components.Find(type.IsInstanceOfType);
        }

        // Calls the method by name on every script of this object; Unity reports a message that
        // nothing receives.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in this.components.FindAll(c => c is MonoBehaviour))
            {
                received |= Engine.Send(behaviour, methodName);
            }
            if (!received)
            {
                Engine.Print("SendMessage " + methodName + " has no receiver on " + this.name);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public Collider2D collider2D
        {
            get { return (Collider2D) this.GetComponent(typeof(Collider2D)); }
        }

        public AudioSource audio
        {
            get { return (AudioSource) this.GetComponent(typeof(AudioSource)); }
        }

        // Unity 4's shortcut to the object's own active flag.
        public bool active
        {
            get { return this.gameObject.activeSelf; }
            set { this.gameObject.SetActive(value); }
        }

        public Component GetComponent(Type type)
        {
            return this.gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return this.isEnabled; }
            // Turning a script off sends no OnDisable in this stub, unlike Unity, which does.
            set
            {
                bool turnedOn = value && !this.isEnabled;
                this.isEnabled = value;
                if (turnedOn && this is MonoBehaviour behaviour && behaviour.awoken && this.gameObject.activeInHierarchy)
                {
                    Engine.Send(behaviour, "OnEnable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal bool Runs
        {
            get { return this.enabled && !this.gameObject.destroyed && this.gameObject.activeInHierarchy; }
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        // World position: the host places every object in world units.
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }
}
