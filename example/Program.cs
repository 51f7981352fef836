/*
 * Reads commands from standard input one line at a time and drives the game with them until input
 * ends. Scenes.Start builds and loads the first scene before any command runs. Each line then goes
 * to Commands.Run, which splits it into words and acts on the first word. A command can step
 * frames, change key state, call a public method on a scene object by reflection, send trigger or
 * collision messages between the player and a tagged object, tilt the player, or print the current
 * scene, labels, panels and prefs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// A scene has to exist before the first command arrives, so the loop starts only after this call.
Scenes.Start();
string line;
// ReadLine returns null at the end of input, which ends the program.
while ((line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}

/// <summary>The commands typed on standard input, one a line: frames, keys, clicks and contacts.</summary>
public static class Commands
{
    /// <summary>
    /// Frames use a fixed step of about 0.0167 seconds, so "frames 60" advances one simulated
    /// second.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are ignored. A blank line gives no words
        // and is skipped without output.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // With no second word the argument is "", so every parsing guard below fails. A bare
        // "frames" or "tilt" therefore falls through to "unknown command".
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            // A count that does not parse, such as "frames x", falls through to the default case.
            // A negative count runs no frames.
            case "frames" when int.TryParse(argument, out int count):
                for (int i = 0; i < count; i++)
                {
                    Engine.Frame(FrameTime);
                }
                break;
            // Enum.TryParse is case-sensitive here and also accepts numbers, so "key 32" parses as
            // well as "key Space".
            case "key" when Enum.TryParse(argument, out KeyCode key):
                Input.Press(key);
                // A press is followed by exactly one frame. Hold and release step no frames; the
                // next "frames" command carries their state.
                Engine.Frame(FrameTime);
                break;
            case "hold" when Enum.TryParse(argument, out KeyCode key):
                Input.Hold(key, true);
                break;
            case "release" when Enum.TryParse(argument, out KeyCode key):
                Input.Hold(key, false);
                break;
            // The object and method names are required, and any further words become the call's
            // arguments. For example, "click MainMenu PlayGame Runner" passes one string argument.
            case "click" when words.Length > 2:
                Click(words[1], words[2], words.Skip(3).ToArray());
                break;
            case "touch" when words.Length > 1:
                Touch(argument, true);
                break;
            case "leave" when words.Length > 1:
                Touch(argument, false);
                break;
            // The invariant culture makes "12.5" parse the same in every locale. The new z
            // rotation replaces the player's whole rotation.
            case "tilt" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float degrees):
                GameObject player = FindPlayer();
                if (player != null)
                {
                    player.transform.rotation = Quaternion.Euler(0f, 0f, degrees);
                }
                break;
            case "show":
                Show();
                break;
            case "prefs":
                foreach (var pref in Engine.Prefs)
                {
                    Console.WriteLine(pref.Key + " = " + pref.Value);
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line.Trim());
                break;
        }
    }

    // What a button's onClick does: a public method of a script on an active object.
    static void Click(string objectName, string methodName, string[] arguments)
    {
        GameObject target = GameObject.Find(objectName);
        // GameObject.Find is null-propagated, so a missing object and a missing method give the
        // same message. The first script on the object whose type has a public method of that name
        // is chosen.
        MonoBehaviour script = target?.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(methodName) != null);
        if (script == null)
        {
            Console.WriteLine("no active object " + objectName + " with a method " + methodName);
            return;
        }
        MethodInfo method = script.GetType().GetMethod(methodName);
        ParameterInfo[] parameters = method.GetParameters();
        if (parameters.Length != arguments.Length)
        {
            Console.WriteLine(methodName + " takes " + parameters.Length + " argument(s)");
            return;
        }
        try
        {
            // Each word is converted to its parameter's type, so "5" becomes the int 5 and a
            // string parameter gets the word unchanged.
            method.Invoke(script, parameters.Select((p, i) => Convert.ChangeType(arguments[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        }
        catch (Exception e) when (e is FormatException || e is TargetInvocationException)
        {
            // A TargetInvocationException wraps what the invoked method threw, so its inner
            // message is printed. A FormatException has no inner exception, so its own message is
            // printed.
            Console.WriteLine("click failed: " + (e.InnerException ?? e).Message);
        }
    }

    // The player meets the nearest active object with the tag, or leaves it.
    static void Touch(string tag, bool enter)
    {
        GameObject player = FindPlayer();
        // Nearness is measured on x only, and the player is excluded in case it carries the tag
        // itself. On a tie, OrderBy keeps the order FindGameObjectsWithTag returned.
        GameObject other = player == null ? null : GameObject.FindGameObjectsWithTag(tag).Where(o => o != player)
            .OrderBy(o => Math.Abs(o.transform.position.x - player.transform.position.x)).FirstOrDefault();
        // When there is no player, FindPlayer has already printed a message, so the tag message is
        // skipped.
        if (player != null && other == null)
        {
            Console.WriteLine("no active object tagged " + tag);
        }
        if (other == null)
        {
            return;
        }
        Collider2D collider = other.GetComponent<Collider2D>();
        // Leaving always sends the exit message, whatever kind of collider the object has.
        // Entering sends the trigger message or the collision message depending on isTrigger.
        if (!enter)
        {
            player.SendMessage("OnTriggerExit2D", collider);
            other.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>());
        }
        else if (collider.isTrigger)
        {
            player.SendMessage("OnTriggerEnter2D", collider);
            other.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        }
        else
        {
            // Both collision messages share one contact, placed at the other object's position.
            ContactPoint2D[] contacts = { new ContactPoint2D { point = other.transform.position } };
            player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other, contacts = contacts });
            other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player, contacts = contacts });
        }
    }

    static GameObject FindPlayer()
    {
        // If several objects carry the Player tag, the first one returned is used.
        GameObject player = GameObject.FindGameObjectsWithTag("Player").FirstOrDefault();
        if (player == null)
        {
            Console.WriteLine("no player in this scene");
        }
        return player;
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(text.gameObject.name + ": " + text.text);
        }
        // Panels are recognised only by a name ending in "Panel", which matches the names Scenes
        // gives them.
        string[] panels = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name).Where(n => n.EndsWith("Panel")).ToArray();
        Console.WriteLine("panels: " + string.Join(", ", panels));
    }
}
