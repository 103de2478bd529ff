// Plays Unity's part for the scripts: builds the scenes they look up on the engine stand-in, runs
// the frames, and turns typed commands into the player's touches, keys and collisions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds two pieces of host state between commands, the held driving buttons and the triggers the
/// truck is inside; Start empties both.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame advances game time by this many seconds, so "wait 1" runs 50 frames.
    /// </summary>
    const float FrameTime = 0.02f;
    /// <summary>
    /// Printed for an unknown command and also for a known one whose guard fails, such as "key"
    /// with an unknown key name or "drive" with no truck, since those fall through to the default
    /// case.
    /// </summary>
    const string Help = "commands: click NAME | hold NAME | release NAME | key Escape | wait SECONDS | drive SPEED | hit SPEED"
        + " | enter NAME | exit NAME | show NAME | axes | pref KEY";

    /// <summary>
    /// The on-screen driving buttons and what a finger on them (true) or lifted (false) calls.
    /// </summary>
    static readonly Dictionary<string, Action<TouchInputManager, bool>> DrivingButtons = new Dictionary<string, Action<TouchInputManager, bool>>
    {
        { "Race", (input, v) => input.FncRace(v, 1, 2, "Vertical") },
        { "Reverse", (input, v) => input.FncReverse(v, -1, 2, "Vertical") },
        { "Brake", (input, v) => input.FncBrake(v, 1, 2, "Jump") },
        { "Left", (input, v) => input.FncSteerLeft(v, -1, 2, "Horizontal") },
        { "Right", (input, v) => input.FncSteerRight(v, 1, 2, "Horizontal") },
    };
    static readonly HashSet<string> fingers = new HashSet<string>();
    /// <summary>
    /// A list, so entering the same trigger twice gives it two OnTriggerStay calls per frame until
    /// it is exited twice.
    /// </summary>
    static readonly List<GameObject> triggersInside = new List<GameObject>();

    public static void Main()
    {
        Start();
        // Engine.quit is tested before reading, so a command that quits ends the loop without
        // waiting for another line; end of input ends it too.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
            Command(line);
    }

    /// <summary>
    /// Loads scene 0 and runs one frame.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        // Resets the host state so a restart begins with no fingers down, no triggers entered and
        // Fire1 up; PlayerPrefs are not cleared, so saved values carry over within the process.
        fingers.Clear();
        triggersInside.Clear();
        Engine.SetButton("Fire1", false);
        Engine.quit = false;
        Engine.Load("Menu");
        Frame();
    }

    public static void Command(string line)
    {
        // Only the first space splits, so an argument with spaces such as "Main Camera" stays
        // whole.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        float number;
        // A missing or unparsable number leaves 0, so "drive" alone stops the truck; the invariant
        // culture reads "1.5" the same on every locale.
        float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        GameObject truck = GameObject.FindWithTag("Player"), named = GameObject.Find(arg);
        switch (words[0])
        {
            case "click":
                Click(arg);
                break;
            case "hold":
            case "release":
                Touch(arg, words[0] == "hold");
                break;
            // The key counts as down only for the frame run at the end of this command, because
            // Step clears pressed keys after the Updates.
            case "key" when Enum.TryParse(arg, out KeyCode key):
                Engine.PressKey(key);
                break;
            case "wait":
                // Counts from 1 because the Frame after the switch makes the last one: "wait 1"
                // rounds 1 / 0.02 to 50, loops 49 times, then runs one more; "wait 0" still runs
                // one frame.
                for (int i = 1; i < Math.Round(number / FrameTime); i++)
                    Frame();
                break;
            case "drive" when truck != null:
                // VehicleController.speed is this velocity dotted with the heading, so "drive 10"
                // reads back as 10 and "drive -5" as reversing.
                truck.GetComponent<Rigidbody>().velocity = truck.transform.forward * number;
                break;
            case "hit" when truck != null:
                // A head-on hit: relative velocity along the heading scaled by the number, one
                // contact at the truck's position with a backward normal.
                Collision collision = new Collision { relativeVelocity = truck.transform.forward * number };
                collision.contacts = new[] { new ContactPoint { point = truck.transform.position, normal = Vector3.back } };
                Engine.Send(truck, "OnCollisionEnter", collision);
                break;
            case "enter" when truck != null && named != null:
                triggersInside.Add(named);
                Engine.Send(named, "OnTriggerEnter", truck.GetComponent<Collider>());
                break;
            // Only a trigger entered earlier can be exited; with duplicates, the first entry is
            // removed.
            case "exit" when truck != null && triggersInside.Any(t => t.name == arg):
                GameObject trigger = triggersInside.First(t => t.name == arg);
                triggersInside.Remove(trigger);
                Engine.Send(trigger, "OnTriggerExit", truck.GetComponent<Collider>());
                break;
            case "show":
                Show(arg);
                break;
            case "axes":
                TouchInputManager input = GameObject.Find("TouchInputManager").GetComponent<TouchInputManager>();
                Debug.Log("Horizontal " + input.GetAxis("Horizontal") + " Vertical " + input.GetAxis("Vertical") + " Jump " + input.GetAxis("Jump"));
                break;
            case "pref":
                Debug.Log(arg + " " + PlayerPrefs.GetInt(arg));
                break;
            default:
                Debug.Log(Help);
                // Returns before Frame, so an unknown command does not advance game time.
                return;
        }
        // Each recognised command ends with one frame, so the scripts react before the next line
        // is read.
        Frame();
    }

    /// <summary>
    /// One frame, with OnTriggerStay for each trigger the truck is inside.
    /// </summary>
    static void Frame()
    {
        GameObject truck = GameObject.FindWithTag("Player");
        // Drops entries that test false as objects, so triggers gone with an unloaded scene
        // receive no more messages.
        triggersInside.RemoveAll(t => !t);
        foreach (GameObject trigger in triggersInside.ToArray())
            Engine.Send(trigger, "OnTriggerStay", truck.GetComponent<Collider>());
        // Stay messages go before the step, so they precede this frame's Starts and Updates.
        Engine.Step(FrameTime);
    }

    static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        Button button = target == null ? null : target.GetComponent<Button>();
        // A missing object, one without a Button, or a disabled Button cannot be pressed;
        // Engine.Run prints an exception from the script instead of ending the host.
        if (button == null || !button.enabled)
            Debug.Log(name + " can't be pressed");
        else
            Engine.Run(button.onClick);
    }

    /// <summary>
    /// A finger on a driving button also holds Fire1 while it is down.
    /// </summary>
    static void Touch(string name, bool down)
    {
        if (GameObject.Find(name) == null || !DrivingButtons.ContainsKey(name))
        {
            Debug.Log(name + " can't be touched");
            return;
        }
        Engine.Run(() => DrivingButtons[name](GameObject.Find("TouchInputManager").GetComponent<TouchInputManager>(), down));
        if (down)
            fingers.Add(name);
        else
            fingers.Remove(name);
        // Fire1 stays down while any finger is: hold Race, hold Left, release Race leaves Left
        // held and Fire1 down.
        Engine.SetButton("Fire1", fingers.Count > 0);
    }

    static void Show(string name)
    {
        // FindAny searches every object of the scene, inactive ones too, so hidden panels can be
        // inspected.
        GameObject target = Engine.FindAny(name);
        if (target == null)
        {
            Debug.Log("no " + name);
            return;
        }
        Text text = target.GetComponent<Text>();
        Transform t = target.transform;
        Debug.Log(name + (target.activeInHierarchy ? " active" : " inactive")
            + (text != null ? " text \"" + text.text + "\"" : "")
            + string.Concat(target.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => " disabled " + b.GetType().Name))
            + " position " + t.position + " rotation " + t.rotation.eulerAngles + " scale " + t.localScale);
    }
}
