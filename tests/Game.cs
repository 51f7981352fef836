using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine and the ad SDKs are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: a fresh engine, its scenes and its commands.</summary>
static class Game
{
    /// <summary>Loads the splash from a fresh engine with these settings saved, as the example starts.</summary>
    public static void Start(params (string key, int value)[] saved)
    {
        Engine.Reset();
        foreach ((string key, int value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        Scenes.Start();
    }

    /// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
    public static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands)
            {
                Commands.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>Waits for the splash's start button and opens the menu.</summary>
    public static string Menu()
    {
        return Run("frames 370", "click Splash OnStartButtonClicked", "frames 2");
    }

    /// <summary>A fresh game, with these settings saved, from the splash through the menu into a run of the mode.</summary>
    public static void Play(string mode, params (string key, int value)[] saved)
    {
        Start(saved);
        Menu();
        Run("click MainMenu PlayGame " + mode, "frames 2");
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>How many coroutines and Invokes the engine holds waiting.</summary>
    public static int Pending()
    {
        return ((ICollection)typeof(Engine).GetField("routines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count;
    }
}
