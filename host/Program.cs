using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Builds the scene, runs frames and reads one command a line from standard input.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var scene = Scene.Build(Console.Out);
            EngineLoop.Frame();
            string line;
            while (!Application.IsQuitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                try
                {
                    scene.Run(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
        }
    }
}
