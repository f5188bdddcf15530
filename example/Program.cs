/*
 * Console host that does the engine's part for the scripts of src/: it reads typed lines from
 * standard input, builds the objects a scene would hold, delivers taps, keys, clicks and animation
 * events frame by frame through the stand-in engine, and lets the stand-in print what the game did.
 * The lines are listed in README.md.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        string line;
        // Reads to the end of standard input; ReadLine gives null there, which ends the run.
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // After trimming, blank lines and lines starting with # are skipped.
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            // An error in one line is printed together with that line, and the loop goes on, so
            // the lines after a mistake still run.
            try
            {
                // Runs of spaces count as one separator, so no word is ever empty.
                Program.Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine(line + ": " + e.Message);
            }
        }
    }

    private static void Run(string[] words)
    {
        // The text after the first N words, which may hold spaces.
        Func<int, string> rest = n => string.Join(" ", words.Skip(n));
        switch (words[0])
        {
            case "screen":
                Screen.width = int.Parse(words[1]);
                Screen.height = int.Parse(words[2]);
                break;
            case "object":
                // An odd word count means a parent is named. "object A" and "object A 1 2" have no
                // parent, while "object A P" and "object A P 1 2" take P. With four or more words,
                // the last two give the position.
                Transform parent = words.Length % 2 == 1 ? Program.Find(words[2]).transform : null;
                GameObject gameObject = new GameObject(words[1]);
                gameObject.transform.parent = parent;
                if (words.Length >= 4)
                {
                    // The position is in world units, at depth 0.
                    gameObject.transform.position = new Vector3(Program.Number(words[words.Length - 2]), Program.Number(words[words.Length - 1]), 0);
                }
                break;
            case "add":
                Program.Find(words[1]).AddComponent(Program.TypeNamed(words[2]));
                break;
            case "set":
                // The value is everything after the path, spaces included, so a string member can
                // hold several words.
                Program.Set(words[1].Split('.'), rest(2));
                break;
            case "hide":
                Program.Find(words[1]).SetActive(false);
                break;
            case "tap":
                // The offsets are read only when both are given; otherwise the touch lands on the
                // object's centre. Each tap runs two frames.
                Engine.Tap(Program.Find(words[1]), words.Length > 3 ? Program.Number(words[2]) : 0, words.Length > 3 ? Program.Number(words[3]) : 0);
                break;
            case "key":
                // The key must be named exactly as a KeyCode member, matching case, such as
                // Escape.
                Engine.Key(Enum.Parse<KeyCode>(words[1]));
                break;
            case "click":
                // Only buttons drawn in the previous frame count, so a frame must run after a GUI
                // appears before it can be clicked.
                if (!Engine.Click(rest(1)))
                {
                    throw new ArgumentException("no button " + rest(1) + " was drawn");
                }
                break;
            case "event":
                // Loading first gives any scripts built since the last frame their Awake and
                // OnEnable before the message reaches them.
                Engine.Load();
                Program.Find(words[1]).SendMessage(words[2]);
                break;
            case "frame":
                // With no count, one frame runs; a count of zero or less runs none.
                for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                Engine.Load();
                Program.Show(Program.Find(words[1]));
                break;
            default:
                throw new ArgumentException("unknown line");
        }
    }

    private static GameObject Find(string name)
    {
        // Inactive objects are found too, unlike GameObject.Find, so lines can reach hidden
        // objects.
        return Engine.Find(name) ?? throw new ArgumentException("no object " + name);
    }

    private static float Number(string text)
    {
        // The invariant culture reads 1.5 the same under any locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // A script of src/, a stand-in in no namespace, or an engine type.
    private static Type TypeNamed(string name)
    {
        Assembly[] assemblies = { typeof(AppController).Assembly, typeof(GameObject).Assembly };
        // The scripts' assembly is searched before the engine's. In each, the bare name is tried
        // first and then the name under UnityEngine, and only Component types are accepted.
        return assemblies.Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t))
            ?? throw new ArgumentException("no component type " + name);
    }

    // NAME.TYPE.MEMBER VALUE: a public field or property, the value read by its type.
    private static void Set(string[] path, string value)
    {
        // The first component of that type, or of a type derived from it, is used.
        Component component = Program.Find(path[0]).GetComponent(Program.TypeNamed(path[1])) ?? throw new ArgumentException("no " + path[1] + " on " + path[0]);
        // Only public members are found, and only by their exact name.
        MemberInfo member = component.GetType().GetMember(path[2]).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo) ?? throw new ArgumentException("no member " + path[2]);
        Type type = member is FieldInfo field ? field.FieldType : ((PropertyInfo) member).PropertyType;
        // Texture2D values are written as WIDTHxHEIGHT, so 64x32 makes a 64 by 32 texture. An
        // AudioClip is made from just its name, and a GameObject is looked up by its name.
        object read = type == typeof(int) ? int.Parse(value)
            : type == typeof(float) ? Program.Number(value)
            : type == typeof(bool) ? bool.Parse(value)
            : type == typeof(string) ? value
            : type == typeof(GameObject) ? Program.Find(value)
            : type == typeof(AudioClip) ? new AudioClip { name = value }
            : type == typeof(Sprite) ? Resources.Load(value, typeof(Sprite))
            : type == typeof(Texture2D) ? new Texture2D(int.Parse(value.Split('x')[0]), int.Parse(value.Split('x')[1]))
            : throw new ArgumentException("no value of type " + type.Name);
        if (member is FieldInfo target)
        {
            target.SetValue(component, read);
        }
        else
        {
            ((PropertyInfo) member).SetValue(component, read);
        }
    }

    // The object's state: active or not, its scale, its sprite, its animator's triggers, its texture's transparent pixels.
    private static void Show(GameObject gameObject)
    {
        Vector3 scale = gameObject.transform.localScale;
        // activeInHierarchy reports an object under a hidden parent as inactive, even when its own
        // flag is on.
        string state = gameObject.name + ": " + (gameObject.activeInHierarchy ? "active" : "inactive") + FormattableString.Invariant($", scale {scale.x} x {scale.y}");
        if (gameObject.GetComponent(typeof(SpriteRenderer)) is SpriteRenderer renderer && renderer.sprite != null)
        {
            Texture2D texture = renderer.sprite.texture;
            // Only pixels whose alpha is exactly 0 count: a 4 by 2 texture with three such pixels
            // prints 3 of 8 pixels transparent.
            int transparent = texture.GetPixels(0, 0, texture.width, texture.height).Count(c => c.a == 0);
            state += (renderer.sprite.name == "" ? "" : ", sprite " + renderer.sprite.name) + (renderer.enabled ? "" : " (hidden)") + ", " + transparent + " of " + texture.width * texture.height + " pixels transparent";
        }
        if (gameObject.GetComponent(typeof(Animator)) is Animator animator)
        {
            // The animator's triggers follow, separated by spaces.
            state += ", triggers " + string.Join(" ", animator.triggers);
        }
        Console.WriteLine(state);
    }
}
