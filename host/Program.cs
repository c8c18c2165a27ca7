// The start: does Unity's part for the game's scripts (scenes, frames, input) and reads one command a line.
//   dotnet run --project host [-- SCENE] [--switch]
using System;
using System.Linq;
using UnityStandIn;

public static class Program
{
    public static void Main(string[] args)
    {
        string scene = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Loading";
        HostRunner.Start(scene, args.Contains("--switch"));

        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
            HostRunner.Execute(line);
    }
}
