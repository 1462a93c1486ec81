// The start: the host's part. Registers the scenes, starts at "Splash", then runs frames and takes
// typed commands, one a line, until the input ends or Application.Quit is called.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Every tap, swipe and touch presses here; a swipe only moves the release point away from it.
    /// </summary>
    static readonly Vector2 Centre = new Vector2(400, 300);
    /// <summary>
    /// The clip names Show tests, in this order, against an object's Animation.
    /// </summary>
    static readonly string[] Clips = { "Run", "Jump", "Roll", "StepLeft", "StepRight", "Flying", "RunMagnet" };

    public static void Main()
    {
        Start();
        string line;
        // Quit is checked before each read, so lines typed after Application.Quit are never run,
        // and the loop also ends when the input ends and ReadLine gives null.
        while (!Host.QuitCalled && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Start()
    {
        Host.AddScene("Main Menu", Scenes.MainMenu);
        Host.AddScene("Game Play", Scenes.GamePlay);
        Host.AddScene("Splash", Scenes.Splash);
        Host.Boot("Splash");
    }

    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        // Runs of spaces count as one, so "  wait   2" gives two words; a blank line gives none
        // and does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // The seconds become a frame count by dividing by Host.FrameSeconds and
                    // rounding: with a frame length f, "wait 1" runs round(1/f) frames, and zero
                    // or a negative time runs none. Quit stops the frames early.
                    for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Host.FrameSeconds); i > 0 && !Host.QuitCalled; i--)
                        Host.Frame();
                    break;
                case "tap":
                    Tap(Centre, null);
                    break;
                case "swipe":
                    // The release lands 100 units from the centre in the named direction, so
                    // "swipe up" releases at (400, 400).
                    Tap(Centre + Direction(words[1]), null);
                    break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException, which the
                    // catch below reports; the frame after lets the key be seen.
                    Host.Key(Enum.Parse<KeyCode>(words[1]));
                    Host.Frame();
                    break;
                case "click":
                    // With a fourth word, only a public method of one parameter is called, and
                    // that word is passed to it; without one, only a method with no parameters is
                    // called.
                    Click(words[1], words[2], words.Length > 3 ? int.Parse(words[3]) : (int?)null);
                    break;
                case "touch":
                    // OnMouseDown is sent straight to the object while the mouse is held, then the
                    // release follows on the next frame.
                    GameObject target = Find(words[1]);
                    if (target != null)
                    {
                        Host.Mouse(true, Centre);
                        target.SendMessage("OnMouseDown");
                        Host.Frame();
                        Host.Mouse(false, Centre);
                        Host.Frame();
                    }
                    break;
                case "show":
                    Show(words.Length > 1 ? words[1] : null);
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0] + " (wait, tap, swipe, key, click, touch, show)");
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Missing words, unreadable numbers and unknown key or direction names all end here as
            // one message; the line is skipped and the loop goes on.
            Console.WriteLine("cannot read: " + line);
        }
    }

    static Vector2 Direction(string word)
    {
        // Up is +y, so "swipe down" releases below the press.
        switch (word)
        {
            case "up": return new Vector2(0, 100);
            case "down": return new Vector2(0, -100);
            case "left": return new Vector2(-100, 0);
            case "right": return new Vector2(100, 0);
            default: throw new ArgumentException(word);
        }
    }

    // A press at the centre on one frame, the release on the next.
    static void Tap(Vector2 release, Action onRelease)
    {
        Host.Mouse(true, Centre);
        Host.Frame();
        Host.Mouse(false, release);
        // The callback runs after the mouse is marked up but before the frame that sees the
        // release.
        onRelease?.Invoke();
        Host.Frame();
    }

    static GameObject Find(string name)
    {
        // GameObject.Find returns only active objects, so anything under an inactive parent, such
        // as the templates under "Prefabs", reports as missing.
        GameObject found = GameObject.Find(name);
        if (found == null)
            Console.WriteLine("no active object named " + name);
        return found;
    }

    // A UI button: the release of a tap calls the public method.
    static void Click(string objectName, string methodName, int? argument)
    {
        GameObject target = Find(objectName);
        if (target == null)
            return;
        // The first script that has a public instance method of this name and the matching
        // parameter count is used, and only that one.
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
            if (method == null || method.GetParameters().Length != (argument.HasValue ? 1 : 0))
                continue;
            Tap(Centre, () =>
            {
                try { method.Invoke(script, argument.HasValue ? new object[] { argument.Value } : null); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            });
            return;
        }
        // Reached only when no script on the object matched.
        Console.WriteLine(objectName + " has no button method " + methodName + (argument.HasValue ? "(int)" : "()"));
    }

    static void Show(string objectName)
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        // With no name, every root of the active scene is printed; with a name, Find prints the
        // error itself when it gives null.
        if (objectName == null)
            foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
                Show(root.transform, 0);
        else if (Find(objectName) != null)
            Show(GameObject.Find(objectName).transform, 0);
    }

    static void Show(Transform t, int depth)
    {
        GameObject go = t.gameObject;
        // Only activeSelf is tested, so an object that is off hides its whole subtree; children
        // are indented two spaces per level.
        if (!go.activeSelf)
            return;
        string line = new string(' ', depth * 2) + go.name + " " + t.position;
        if (go.GetComponent<Text>() != null)
            line += " \"" + go.GetComponent<Text>().text + "\"";
        if (go.GetComponent<Toggle>() != null)
            line += go.GetComponent<Toggle>().isOn ? " [x]" : " [ ]";
        if (go.GetComponent<Image>() != null)
            line += " fill " + go.GetComponent<Image>().fillAmount.ToString("F2", CultureInfo.InvariantCulture);
        if (go.GetComponent<Animation>() != null)
            line += " clip " + Array.Find(Clips, go.GetComponent<Animation>().IsPlaying);
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), depth + 1);
    }
}
