// The start: builds the scene, runs it on the engine stand-in's frames and reads the player's
// actions from standard input, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Runs one 0.02 s step after building the scene and before reading any command. The loop ends
    /// when ReadLine returns null at the end of input.
    /// </summary>
    public static void Main()
    {
        Scene.Build();
        Host.Run(0.02f);
        for (string line; (line = Console.ReadLine()) != null;) Execute(line);
    }

    /// <summary>
    /// The scene's object of that name, shown or hidden.
    /// </summary>
    public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Runs one command line. Each successful command except show then advances time with Host.Run:
    /// 0.02 s for move, look and click, or the given seconds for wait.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Looked up before the switch, among hidden objects too, so that the guarded case below
        // can reject move, click and show when the name is unknown or missing.
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        try
        {
            switch (words.FirstOrDefault())
            {
                // An empty or all-space line splits into no words.
                case null:
                    return;
                case "wait":
                    Host.Run(Number(words[1]));
                    return;
                case "look":
                    (Input.axes["Mouse X"], Input.axes["Mouse Y"]) = (Number(words[1]), Number(words[2]));
                    Host.Run(0.02f);
                    return;
                // This case comes before the specific cases so that they always see a non-null
                // target. A bare "move" prints "No object named " with nothing after it, because
                // ElementAtOrDefault gives null.
                case "move" or "click" or "show" when target == null:
                    Console.WriteLine("No object named " + words.ElementAtOrDefault(1));
                    return;
                case "move":
                    target.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    Host.Run(0.02f);
                    return;
                // Neither a hidden object nor an object without a Button component can be clicked.
                case "click" when !target.activeInHierarchy || !target.GetComponent<Button>():
                    Console.WriteLine("No button named " + words[1] + " is shown");
                    return;
                case "click":
                    target.GetComponent<Button>().onClick.Invoke();
                    Host.Run(0.02f);
                    return;
                case "show":
                    Console.WriteLine(Describe(target));
                    return;
                default:
                    Console.WriteLine("Unknown command: " + words[0]);
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            // A missing argument (IndexOutOfRangeException) or a number that does not parse
            // (FormatException) ends here. Other exceptions are not caught.
            Console.WriteLine("Usage: move NAME x y z | look dx dy | click NAME | wait SECONDS | show NAME");
        }
    }

    /// <summary>
    /// Uses the invariant culture, so "1.5" reads as one and a half whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Invariant formatting keeps decimal points in vectors and numbers. Audio details are added
    /// only when the object has an AudioSource.
    /// </summary>
    static string Describe(GameObject target)
    {
        string text = FormattableString.Invariant($"{target.name}: active {target.activeInHierarchy}, position {target.transform.position}, rotation {target.transform.eulerAngles}");
        AudioSource source = target.GetComponent<AudioSource>();
        return source ? text + FormattableString.Invariant($", playing {source.isPlaying}, volume {source.volume}, pitch {source.pitch}") : text;
    }
}
