/*
 * Stands in for the Unity player's loop and for the device, the host's side apart from the Unity API.
 * It keeps the objects that have been built, loads them (Awake, OnEnable), runs frames (Start once,
 * then Update and OnGUI, then a pending level load), puts a touch, a key or a mouse click on the
 * device, and prints what a player would see or hear, one line as it happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> Printed = new List<string>();

        public static void Print(string line)
        {
            Engine.Printed.Add(line);
            Console.WriteLine(line);
        }

        // Any object that has been built and not destroyed, active or not.
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }

        // Awake, then OnEnable when enabled, for the scripts of what has been built since the last load.
        public static void Load()
        {
            List<GameObject> built = Engine.objects.FindAll(o => !o.loaded);
            built.ForEach(o => o.loaded = true);
            foreach (GameObject gameObject in built.Where(o => o.activeInHierarchy && !o.destroyed))
            {
                gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Engine.Wake(b, false));
            }
        }

        public static void Frame()
        {
            Engine.Load();
            List<MonoBehaviour> running = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // Each condition is read as the loop reaches the script, after the scripts before it ran.
            foreach (MonoBehaviour behaviour in running.Where(b => !b.started && b.Runs))
            {
                behaviour.started = true;
                Engine.Send(behaviour, "Start");
            }
            foreach (string method in new[] { "Update", "OnGUI" })
            {
                foreach (MonoBehaviour behaviour in running.Where(b => b.started && b.Runs))
                {
                    Engine.Send(behaviour, method);
                }
            }
            GUI.EndFrame();
            if (Application.levelToLoad != null)
            {
                Application.levelToLoad = null;
                Engine.objects.FindAll(o => o.transform.parent == null && !o.kept).ForEach(Engine.Destroy);
            }
        }

        // A one-finger touch that begins DX DY screen pixels from the object's centre for one frame
        // and ends the next.
        public static void Tap(GameObject target, float dx = 0, float dy = 0)
        {
            Vector3 centre = Camera.main.WorldToScreenPoint(target.transform.position);
            Vector2 point = new Vector2(centre.x + dx, centre.y + dy);
            foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
            {
                Input.touch = new Touch { position = point, phase = phase };
                Engine.Frame();
            }
            Input.touch = null;
        }

        public static void Key(KeyCode key)
        {
            Input.key = key;
            Engine.Frame();
            Input.key = null;
        }

        public static void Click(Vector2 point)
        {
            Input.mousePosition = point;
            Input.mouseDown = true;
            Engine.Frame();
            Input.mouseDown = false;
        }

        // A click on the centre of the GUI button with this text drawn in the last frame.
        public static bool Click(string text)
        {
            if (!GUI.last.TryGetValue(text, out Rect rect))
            {
                return false;
            }
            Engine.Click(new Vector2(rect.x + rect.width / 2, Screen.height - (rect.y + rect.height / 2)));
            return true;
        }

        // A new run: no objects, no input, a 720 x 1280 Android device, nothing cached.
        public static void Reset()
        {
            Engine.objects.Clear();
            Engine.Printed.Clear();
            Input.touch = null;
            Input.key = null;
            Input.mouseDown = false;
            GUI.drawn.Clear();
            GUI.last.Clear();
            Screen.width = 720;
            Screen.height = 1280;
            Screen.sleepTimeout = 0;
            Application.platform = RuntimePlatform.Android;
            Application.levelToLoad = null;
            ChartBoostAndroid.cached.Clear();
            AndroidJavaObject.currentActivity.calls.Clear();
        }

        // Awake once, then OnEnable when enabled; an object shown again gets OnEnable again.
        internal static void Wake(MonoBehaviour behaviour, bool activated)
        {
            if (behaviour.awoken && !activated)
            {
                return;
            }
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Engine.Send(behaviour, "Awake");
            }
            if (behaviour.enabled)
            {
                Engine.Send(behaviour, "OnEnable");
            }
        }

        internal static void Activate(GameObject gameObject)
        {
            if (!gameObject.loaded)
            {
                return;
            }
            gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Engine.Wake(b, true));
            Engine.Children(gameObject).FindAll(o => o.activeSelf).ForEach(Engine.Activate);
        }

        internal static void Destroy(GameObject gameObject)
        {
            gameObject.destroyed = true;
            Engine.objects.Remove(gameObject);
            Engine.Children(gameObject).ForEach(Engine.Destroy);
        }

        // Calls a script's method by name, private ones too; as in Unity, an exception is printed and
        // the frame goes on.
        internal static bool Send(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Engine.Print(e.InnerException.GetType().Name + " in " + behaviour.GetType().Name + "." + methodName + ": " + e.InnerException.Message);
            }
            return true;
        }

        private static List<GameObject> Children(GameObject gameObject)
        {
            return Engine.objects.FindAll(o => o.transform.parent == gameObject.transform);
        }
    }
}
