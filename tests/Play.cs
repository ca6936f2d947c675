using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the host from an empty store and types commands as a user would.
static class Play
{
    public static string start(params string[] commands)
    {
        PlayerPrefs.DeleteAll();
        return restart(commands);
    }

    // A new run of the game that keeps the store.
    public static string restart(params string[] commands)
    {
        Time.timeScale = 1;
        return capture(Host.start) + run(commands);
    }

    public static string run(params string[] commands)
    {
        return capture(() =>
        {
            foreach (string command in commands)
            {
                Host.run(command);
            }
        });
    }

    static string capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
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

    // What the screen showed last.
    public static string last(string output)
    {
        return output.Substring(output.LastIndexOf("== "));
    }
}
