using System;
using UnityEngine;

/// <summary>
/// The start. It plays the host's part for the game's scripts: registers a builder for each scene,
/// loads "Splash", and drives the engine stand-in with the commands read from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("Splash");
        Console.WriteLine("commands: tap NAME, drag NAME TARGET, key escape, wait SECONDS, show, quit");
        string line;
        while (!Host.HasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }
}
