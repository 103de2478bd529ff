/*
 * Drives the example through Program's text commands and reads its scene back by object name,
 * active or not; whatever the commands print to the console comes back as one string.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example afresh, with nothing saved, and plays its commands.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        // The startup output is captured and thrown away, so a test's first Do returns only what
        // its own commands print.
        Printed(Program.Start);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected static string Do(params string[] commands)
    {
        return Printed(() => Array.ForEach(commands, Program.Command));
    }

    static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally, so a command that throws still leaves later tests writing to
            // the real console.
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    protected static GameObject Find(string name)
    {
        return Engine.FindAny(name);
    }

    protected static bool Shown(string name)
    {
        // Throws when no object has that name, because Find then returns null.
        return Find(name).activeInHierarchy;
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static string Position(string name)
    {
        return Find(name).transform.localPosition.ToString();
    }

    protected static float ScaleX(string name)
    {
        return Find(name).transform.localScale.x;
    }

    protected static void ToMission(string level = "E1L1")
    {
        Do("click Play", "wait 1", "click Play", "click " + level);
    }
}
