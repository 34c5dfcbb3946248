// The start: it does the host's part of Unity for the game. It registers the game's four scenes,
// which Scenes builds in code, loads "Main Menu" and plays a player's commands from standard input,
// one a line, running one frame after each (see README.md).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Runs until a script sets Engine.quit or standard input ends; a failing command prints its
    /// message and the loop reads the next line.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                // Method.Invoke in Click wraps a script's exception in a
                // TargetInvocationException, so the inner message is the useful one; other errors,
                // such as a bad KeyCode name, arrive unwrapped.
                Console.WriteLine((e.InnerException ?? e).Message);
            }
        }
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.Start("Main Menu");
    }

    public static void Do(string line)
    {
        // At most three parts, so a click argument keeps its spaces: "click LevelSelection.Play
        // level two" gives the argument "level two".
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string what = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                Click(what, words.Length > 2 ? words[2] : null);
                break;
            case "key":
                // Input holds the key only until the frame run below ends, when Engine.Frame
                // clears input.
                Input.key = Enum.Parse<KeyCode>(what);
                break;
            case "tap":
                // Camera.main is null when no active camera is tagged MainCamera, and the
                // resulting NullReferenceException reaches Main's catch.
                Input.mousePosition = Camera.main.WorldToScreenPoint(Find(what).transform.position);
                Input.mouseUp = true;
                break;
            case "drive":
                Drive(what);
                break;
            case "wait":
                // The frame count is seconds over 0.02, rounded: "wait 1" runs 50 frames and "wait
                // 0.01" none; it stops early once a script quits.
                for (int i = 0; i < Math.Round(float.Parse(what) / Engine.frameSeconds) && !Engine.quit; i++)
                {
                    Engine.Frame();
                }
                return;
            case "show":
                Show();
                return;
            default:
                Console.WriteLine("commands: click Script.Method [argument], key KeyCode, tap Name, drive Name, wait Seconds, show");
                return;
        }
        // Every command that gets here runs exactly one frame, so that frame's Update and physics
        // step see its input or move.
        Engine.Frame();
    }

    /// <summary>
    /// Only active objects match, and the first in Engine.Objects order wins: roots, each followed
    /// by its children depth first.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? throw new ArgumentException("no active object " + name);

    // A button press: the public method on the active object that carries the script.
    static void Click(string scriptAndMethod, string argument)
    {
        string[] names = scriptAndMethod.Split('.');
        var script = Engine.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => c.GetType().Name == names[0])
            ?? throw new ArgumentException("no active " + names[0]);
        // names[^1] is the last part, so with no dot the whole word serves as both script and
        // method name.
        MethodInfo method = script.GetType().GetMethod(names[^1]) ?? throw new ArgumentException("no method " + scriptAndMethod);
        // Every parameter gets the same argument; with none given, a value-type parameter fails
        // because Convert.ChangeType cannot turn null into it.
        object[] args = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray();
        method.Invoke(script, args);
    }

    // The player's car is the active car whose controller is enabled.
    static void Drive(string name)
    {
        var car = Engine.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<RCC_CarControllerV3>()).FirstOrDefault(c => c != null);
        if (car == null)
        {
            Console.WriteLine("there is no car here");
            return;
        }
        if (!car.enabled)
        {
            Console.WriteLine("the car's controller is off: it stays");
            return;
        }
        // The car jumps to the target's position; the physics step of the next frame reports any
        // trigger or collider it now overlaps.
        car.transform.position = Find(name).transform.position;
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        foreach (var g in Engine.Objects().Where(g => g.activeInHierarchy))
        {
            string where = g.transform.position.Equals(default(Vector3)) ? "" : " at " + g.transform.position;
            string turned = g.transform.rotation.eulerAngles.Equals(default(Vector3)) ? "" : " turned " + g.transform.rotation.eulerAngles;
            string text = g.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" : "";
            // With no Image the null-conditional comparison is false, so no mark is printed.
            string image = g.GetComponent<Image>()?.color.a == 0 ? " (cleared)" : "";
            Console.WriteLine("  " + g.name + where + turned + text + image);
        }
        Console.WriteLine($"time scale {Time.timeScale}, volume {AudioListener.volume}, quality {QualitySettings.GetQualityLevel()}, accelerometer steering {RCC_Settings.instance.useAccelerometerForSteering}");
        Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
    }
}
