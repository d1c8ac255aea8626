// The start: a console host that plays the engine's part. It fills the build list, loads scene 0,
// runs frames of 0.02 s and turns each line read from standard input into a player's action.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // The scenes are registered before anything is loaded, because LoadScene(0) looks scene 0
        // up among them.
        Scenes.Register();
        // Advertisement.isSupported answers true only on Android or iPhone, so the ad scripts take
        // their mobile path here.
        EngineHost.platform = RuntimePlatform.Android;
        SceneManager.LoadScene(0);
        // Runs the first frames of the loaded scene before any input line is read.
        Host.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines and lines whose first non-blank character is # are skipped, so a script
            // of actions can hold notes.
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            // Handlers reached through MethodInfo.Invoke throw wrapped in
            // TargetInvocationException, so the inner exception is printed instead; one failing
            // line does not stop the loop.
            try { Host.Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + ((e as TargetInvocationException)?.InnerException ?? e)); }
        }
    }
}

/// <summary>Turns a player's actions into taps, touches, key presses and time.</summary>
public static class Host
{
    const float FrameLength = 0.02f;
    /// <summary>
    /// Pairs that a "touch" put into contact and no "leave" has taken out; each frame both sides
    /// get OnTriggerStay while both are active.
    /// </summary>
    static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();

    public static void Step()
    {
        // Pairs with a side that now compares equal to null are dropped first. The pairs are then
        // walked through a copy, so a stay handler may change the list.
        contacts.RemoveAll(c => c.a == null || c.b == null);
        foreach (var (a, b) in contacts.ToList())
            if (a.activeInHierarchy && b.activeInHierarchy) Trigger("OnTriggerStay", a, b);
        // A player acts on a new scene only after its first frame has run.
        if (EngineHost.Frame(FrameLength)) EngineHost.Frame(FrameLength);
    }

    public static void Wait(float seconds)
    {
        // The time becomes a whole count of 0.02 s frames: 1 second gives 50 steps, and 0.005
        // rounds to 0, so no frame runs.
        for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--) Step();
    }

    /// <summary>
    /// Among objects sharing a name, an active one is preferred; with no match at all it throws
    /// instead of returning null.
    /// </summary>
    public static GameObject Find(string name) =>
        EngineHost.Objects.Where(g => g.name == name).OrderByDescending(g => g.activeInHierarchy).FirstOrDefault()
        ?? throw new ArgumentException("no object named " + name);

    /// <summary>Physics involves only active objects that have a collider.</summary>
    static bool CanTouch(GameObject a, GameObject b) => a.activeInHierarchy && b.activeInHierarchy
        && a.GetComponent<Collider>() != null && b.GetComponent<Collider>() != null;

    /// <summary>
    /// Both sides get the message, each with the other's collider.
    /// </summary>
    static void Trigger(string message, GameObject a, GameObject b)
    {
        a.SendMessage(message, b.GetComponent<Collider>());
        b.SendMessage(message, a.GetComponent<Collider>());
    }

    public static void Run(string line)
    {
        // Words are split on any run of spaces; F reads numbers with the invariant culture, so
        // "0.5" parses the same under any locale.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            // wait, spray, show and prefs return directly; every other action breaks out to the
            // single Step at the end of the switch.
            case "wait":
                Wait(F(1));
                return;
            case "tap":
                Tap(w[1], w.Skip(2).ToArray());
                break;
            case "touch":
                GameObject first = Find(w[1]), second = Find(w[2]);
                // A touch where either side is inactive or has no collider is ignored and not
                // recorded as a contact.
                if (!CanTouch(first, second)) break;
                Trigger("OnTriggerEnter", first, second);
                contacts.Add((first, second));
                break;
            case "leave":
                GameObject one = Find(w[1]), other = Find(w[2]);
                if (one.activeInHierarchy && other.activeInHierarchy) Trigger("OnTriggerExit", one, other);
                // Pairs are removed by name in either order, so "leave a b" also ends a contact
                // made as "touch b a".
                contacts.RemoveAll(c => c.a.name == w[1] && c.b.name == w[2] || c.a.name == w[2] && c.b.name == w[1]);
                break;
            case "hit":
                GameObject a = Find(w[1]), b = Find(w[2]);
                if (!CanTouch(a, b)) break;
                // A one-off collision: unlike touch, nothing is recorded, so no stay or exit
                // follows.
                a.SendMessage("OnCollisionEnter", new Collision(b.GetComponent<Collider>()));
                b.SendMessage("OnCollisionEnter", new Collision(a.GetComponent<Collider>()));
                break;
            case "spray":
                GameObject target = Find(w[1]), spray = Find(w[2]);
                // At most the given count of particle hits, one per frame; it stops early once the
                // spray object is inactive or the target has no collider.
                for (int i = int.Parse(w[3]); i > 0 && spray.activeInHierarchy && target.GetComponent<Collider>() != null; i--)
                {
                    target.SendMessage("OnParticleCollision", spray);
                    Step();
                }
                return;
            case "move":
                Find(w[1]).transform.position = new Vector3(F(2), F(3), F(4));
                break;
            case "key":
                EngineHost.PressKey(Enum.Parse<KeyCode>(w[1]));
                break;
            case "show":
                // The rest of the line is joined back together, so "show Main Camera" finds an
                // object whose name holds a space.
                Show(Find(string.Join(" ", w.Skip(1))));
                return;
            case "prefs":
                foreach (var pref in EngineHost.Prefs) Console.WriteLine($"{pref.Key} = {pref.Value}");
                return;
            default:
                throw new ArgumentException("unknown action " + w[0]);
        }
        Step();
    }

    /// <summary>A press of the UI button bound to Type.Method, on the first active component of that type.</summary>
    static void Tap(string handler, string[] args)
    {
        int dot = handler.LastIndexOf('.');
        // "MainMenuManager.Play" splits at the last dot into a type name, looked up in the
        // assembly holding AdsNetwork, and a method name.
        Type type = typeof(AdsNetwork).Assembly.GetType(handler.Substring(0, dot)) ?? throw new ArgumentException("no type " + handler);
        // Overloads are told apart only by how many arguments the line gives.
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == handler.Substring(dot + 1) && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException("no handler " + handler);
        MethodInfo getComponent = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type);
        // Static handlers run with no instance. Otherwise the first active object, in
        // EngineHost.Objects order, that has the component is used.
        object component = method.IsStatic ? null : EngineHost.Objects.Where(g => g.activeInHierarchy)
            .Select(g => getComponent.Invoke(g, null)).FirstOrDefault(c => c != null) ?? throw new ArgumentException("no active " + type.Name);
        // Each word is converted by its parameter's type: int and float are parsed, GameObject is
        // found by name, and anything else is passed as the raw string.
        object[] values = method.GetParameters().Select((p, i) =>
            p.ParameterType == typeof(int) ? int.Parse(args[i]) :
            p.ParameterType == typeof(float) ? float.Parse(args[i], CultureInfo.InvariantCulture) :
            p.ParameterType == typeof(GameObject) ? Find(args[i]) : (object)args[i]).ToArray();
        method.Invoke(component, values);
    }

    static void Show(GameObject g)
    {
        // Text, fill, alpha, enabled and interactable are added only for the components the object
        // has.
        string line = $"{g.name}: active={g.activeInHierarchy} position={g.transform.position}";
        if (g.GetComponent<Text>() is Text text) line += $" text=\"{text.text}\"";
        if (g.GetComponent<Image>() is Image image) line += $" fill={image.fillAmount:0.##} alpha={image.color.a:0.##} enabled={image.enabled}";
        if (g.GetComponent<Button>() is Button button) line += $" interactable={button.interactable}";
        Console.WriteLine(line);
    }
}
