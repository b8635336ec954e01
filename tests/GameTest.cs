using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's singletons are statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at Home, saving into its own temporary folder, and reads what
/// the engine printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter _console = Console.Out;
    private readonly StringWriter _printed = new StringWriter();
    protected readonly string DataPath = Directory.CreateTempSubdirectory().FullName;
    protected readonly string Startup;

    protected GameTest()
    {
        Application.persistentDataPath = DataPath;
        Console.SetOut(_printed);
        Startup = Printed(() => Scenes.Start());
    }

    protected string Printed(Action action)
    {
        int from = _printed.GetStringBuilder().Length;
        action();
        return _printed.ToString().Substring(from);
    }

    /// <summary>
    /// Plays the example's commands; returns what they printed.
    /// </summary>
    protected string Play(params string[] commands)
    {
        return Printed(() => Array.ForEach(commands, c => Commands.Run(c)));
    }

    protected static int Count(string printed, string line)
    {
        return printed.Split('\n').Count(l => l.StartsWith(line));
    }

    /// <summary>
    /// The saved file's three Int32 values: current high score, max high score, rank.
    /// </summary>
    protected int[] Record()
    {
        byte[] bytes = File.ReadAllBytes(Path.Combine(DataPath, "GameData.dat"));
        return new[] { 0, 4, 8 }.Select(i => BitConverter.ToInt32(bytes, i)).ToArray();
    }

    protected void WriteRecord(params int[] values)
    {
        File.WriteAllBytes(Path.Combine(DataPath, "GameData.dat"), values.SelectMany(BitConverter.GetBytes).ToArray());
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        Directory.Delete(DataPath, true);
    }
}
