using System;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads Home, then plays one command a line from standard input until the input
/// ends or the game quits, printing the status after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.WriteLine(Scenes.Start());
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Commands.Run(line));
        }
    }
}
