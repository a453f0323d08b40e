using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static readonly AdServer server = new AdServer("https://www.example.com/");
    static StringWriter output;

    /// <summary>Builds the example's scene and runs the host commands.</summary>
    public static void Run(params string[] commands) => RunWith(server, commands);

    public static void RunWith(AdServer adServer, params string[] commands)
    {
        Host.UseAdServer(adServer);
        Console.SetOut(output = new StringWriter());
        Host.Build();
        More(commands);
    }

    /// <summary>Runs more host commands on the same scene.</summary>
    public static void More(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    /// <summary>All that was printed since the scene was built.</summary>
    public static string Output => output.ToString();

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static plane Plane => Get<plane>("GamePlane");

    public static int Count(string text) => Output.Split('\n').Count(line => line.Contains(text));
}
