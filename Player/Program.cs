// The Player: the host that runs the game as the engine runs a build. It loads scene "menu",
// then reads commands from standard input, one a line, and runs one frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e);
            }
        }
    }

    /// <summary>Loads the first scene and runs its first frame.</summary>
    public static void Start()
    {
        Application.isQuitting = false;
        Scenes.Register();
        Engine.LoadScene("menu");
        Engine.Frame();
    }

    /// <summary>Runs one command: call, key, tap, drag, wait, show or quit.</summary>
    public static void Execute(string line)
    {
        var words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "call":
                Call(Find(words[1]), words[2], words.Skip(3).ToArray());
                break;
            case "key":
                Input.keyDown = Enum.Parse<KeyCode>(words[1]);
                break;
            case "tap":
                UICamera.hoveredObject = words.Length > 1 ? Find(words[1]) : null;
                Input.mouseDown = Input.mouseHeld = true;
                if (UICamera.hoveredObject != null) Input.mousePosition = UICamera.hoveredObject.transform.position;
                break;
            case "drag":
                Input.mouseHeld = true;
                Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "wait":
                for (int frames = (int)Math.Ceiling(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime - 0.001f); frames > 0; frames--) Engine.Frame();
                return;
            case "show":
                foreach (var root in Engine.Objects.Where(o => o.transform.parent == null && o.activeSelf)) Show(root, 0);
                break;
            case "quit":
                Application.Quit();
                return;
            default:
                Console.WriteLine("Commands: call OBJECT METHOD [ARG...], key KEYCODE, tap [OBJECT], drag X Y, wait SECONDS, show, quit");
                return;
        }
        Engine.Frame();
    }

    /// <summary>The object of that name, an active one first.</summary>
    public static GameObject Find(string name)
    {
        return Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
            ?? throw new ArgumentException("No object " + name);
    }

    /// <summary>What a button's click does: calls the method on a component of the object.</summary>
    private static void Call(GameObject target, string methodName, string[] args)
    {
        foreach (var component in target.components)
        {
            var method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length >= args.Length && m.GetParameters().Skip(args.Length).All(p => p.IsOptional));
            if (method == null) continue;
            var values = method.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, values, null);
            return;
        }
        throw new ArgumentException(target.name + " has no method " + methodName);
    }

    private static object Convert(string arg, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, arg);
        if (type == typeof(GameObject)) return Find(arg);
        if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return arg == "none" ? null : Resources.Load(arg, type);
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>Prints an active object, what its widgets show, and its active children.</summary>
    private static void Show(GameObject gameObject, int depth)
    {
        var shown = gameObject.components.Select(Describe).Where(d => d != null);
        Console.WriteLine(new string(' ', depth * 2) + gameObject.name + (shown.Any() ? ": " + string.Join(", ", shown) : ""));
        foreach (Transform child in gameObject.transform)
        {
            if (child.gameObject.activeSelf) Show(child.gameObject, depth + 1);
        }
    }

    private static string Describe(Component component)
    {
        switch (component)
        {
            case UILabel label: return "\"" + label.text + "\"";
            case UISprite sprite: return "sprite " + sprite.spriteName;
            case UI2DSprite sprite: return "sprite " + sprite.sprite2D;
            case UIProgressBar bar: return "progress " + bar.value.ToString("0.##", CultureInfo.InvariantCulture);
            case UIToggle toggle: return toggle.value ? "on" : "off";
            case AudioSource source: return source.mute ? "music muted" : "music on";
            case UITexture texture:
                var painted = texture.mainTexture is Texture2D picture ? ", " + picture.GetPixels().Count(c => c.a > 0f) + " px drawn" : "";
                return "texture " + texture.width + "x" + texture.height + painted;
            default: return null;
        }
    }
}
