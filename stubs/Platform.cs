/*
 * Stands in for Unity's device and application: Input (touches, keys, the mouse), Screen,
 * Application and the immediate-mode GUI. Engine puts the input on the device for one frame; what
 * Application does and what GUI draws is printed.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        Escape
    }

    public enum RuntimePlatform
    {
        Android,
        LinuxPlayer
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch? touch;
        internal static KeyCode? key;
        internal static bool mouseDown;
        public static Vector3 mousePosition;

        public static int touchCount
        {
            get { return Input.touch.HasValue ? 1 : 0; }
        }

        public static Touch GetTouch(int index)
        {
            return Input.touch.Value;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Input.key == key;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Input.mouseDown;
        }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        internal static int? levelToLoad;

        // The level's objects are typed in by the host; at the end of this frame every object that
        // DontDestroyOnLoad did not keep is destroyed.
        public static void LoadLevel(int index)
        {
            Application.levelToLoad = index;
            Engine.Print("loads level " + index);
        }

        public static void Quit()
        {
            Engine.Print("quits");
        }

        public static void OpenURL(string url)
        {
            Engine.Print("opens " + url);
        }
    }

    public static class GUI
    {
        internal static Dictionary<string, Rect> drawn = new Dictionary<string, Rect>();
        internal static Dictionary<string, Rect> last = new Dictionary<string, Rect>();

        public static void Box(Rect position, string text)
        {
            GUI.Draw("box", position, text);
        }

        // True when this frame's mouse click falls inside the rect, whose y counts from the top.
        public static bool Button(Rect position, string text)
        {
            GUI.Draw("button", position, text);
            return Input.mouseDown && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }

        internal static void EndFrame()
        {
            GUI.last = GUI.drawn;
            GUI.drawn = new Dictionary<string, Rect>();
        }

        // Printed when it appears, not each frame that it stays.
        private static void Draw(string kind, Rect position, string text)
        {
            if (!GUI.last.ContainsKey(text) && !GUI.drawn.ContainsKey(text))
            {
                Engine.Print(kind + ": " + text.Replace('\n', ' '));
            }
            GUI.drawn[text] = position;
        }
    }
}
