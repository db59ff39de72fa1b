using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one global scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example as a player would: a newly loaded scene and commands through Program.Run.
static class Game
{
    // Loads the scene, runs the commands and returns all that was printed.
    public static string New(params string[] commands) => Capture(() => Scene.Load(), commands);

    // Runs the commands on the scene as it is and returns what they printed.
    public static string Play(params string[] commands) => Capture(() => { }, commands);

    public static GameObject Find(string path) => GameObject.Find(path);

    static string Capture(Action first, string[] commands)
    {
        var output = new StringWriter();
        var previous = Console.Out;
        Console.SetOut(output);
        try
        {
            first();
            foreach (var command in commands) Program.Run(command);
        }
        finally { Console.SetOut(previous); }
        return output.ToString();
    }
}
