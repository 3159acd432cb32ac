/*
 * Helpers that write preference files, start a scene and feed it command strings while capturing
 * everything printed to the console. Start loads a scene before running its commands, Run
 * continues the current scene, and both fail the test when the output contains "exception".
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scenes that the player builds, with the commands a user types.
public static class Play
{
    // A profile after the tutorial: one building on tile5_1, today's bonus taken.
    public static string City(string date)
    {
        // Money 400, exp 110, level 2 and Building1 on tile5_1 with income 10 are the figures the
        // game tests calculate from.
        return Profile("tutorial=1", "date=" + date, "buildingsCount=1", "tilesJSON=[\"tile5_1\"]",
            "playerJSON={\"money\":400,\"energy\":100,\"gems\":10,\"happy\":50,\"population\":0,\"populationall\":0,\"exp\":110,\"level\":2}",
            "buildingsJSON=[{\"name\":\"Building1\",\"number\":1,\"income\":10,\"tile\":\"tile5_1\",\"x\":8.32,\"y\":-0.32}]");
    }

    public static string Today { get { return DateTime.Now.ToString("MM/dd/yyyy"); } }

    public static string Profile(params string[] prefs)
    {
        // Each call makes a new temp file, so tests don't share saved state, and each pref goes on
        // its own line.
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, prefs);
        return file;
    }

    public static string Start(string scene, string prefs, params string[] commands)
    {
        return Printed(delegate { Program.Start(scene, prefs); }, commands);
    }

    public static string Run(params string[] commands)
    {
        return Printed(delegate { }, commands);
    }

    private static string Printed(Action start, string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // The engine prints sounds and scene loads to the console, so redirecting it captures
        // them, and finally puts the console back even if a command throws.
        Console.SetOut(output);
        try
        {
            start();
            foreach (string command in commands)
                Program.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.DoesNotContain("exception", output.ToString());
        return output.ToString();
    }

    public static T Get<T>(string name) where T : Component
    {
        // FindAny has to return inactive objects too, since Active is asserted false on hidden
        // windows.
        return Engine.FindAny(name).GetComponent<T>();
    }

    public static bool Active(string name)
    {
        return Engine.FindAny(name).activeInHierarchy;
    }
}
