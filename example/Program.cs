/*
 * Plays the host's part: names the prefs file (the first argument, else playerprefs.txt), loads
 * the story scene, then runs the commands read from standard input.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.UsePrefsFile(args.Length > 0 ? args[0] : "playerprefs.txt");
        Scenes.Start();
        Commands.Run(Console.In, Console.Out);
    }
}
