using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the start command does: Program.Start, then the player's commands.
public abstract class Play
{
    // A start on a fresh install, with no saved prefs, unless the last run's are kept.
    protected static string Start(bool fresh = true)
    {
        if (fresh)
        {
            File.Delete("PlayerPrefs.txt");
        }
        return Output(Program.Start);
    }

    protected static string Do(params string[] commands) => Output(() => Array.ForEach(commands, Program.Do));

    static string Output(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static GameObject Find(string name) => Engine.Objects().First(g => g.name == name);

    protected static bool Active(string name) => Engine.Objects().Any(g => g.name == name && g.activeInHierarchy);

    // The names of the active objects among name1 to name20.
    protected static string Shown(string name) => string.Join(" ", Enumerable.Range(1, 20).Select(i => name + i).Where(Active));

    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
}
