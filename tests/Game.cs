using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The example host on its own prefs file, with what its commands print.</summary>
public sealed class Game : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    public readonly Host Host;

    public Game(string scene = "Title", params string[] passedQuizzes)
    {
        PlayerPrefs.path = prefs;
        foreach (string quiz in passedQuizzes) PlayerPrefs.SetInt(quiz, 1);
        Host = new Host(output, scene);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands) Host.Do(command);
        return output.ToString().Substring(start);
    }

    public string Show() => Run("show");

    /// <summary>The show line of the named object, or null where it is not shown.</summary>
    public string Line(string name) => Show().Split('\n').Select(l => l.TrimEnd('\r')).FirstOrDefault(l => l.StartsWith(name + " "));

    /// <summary>The text shown on the named object.</summary>
    public string Text(string name)
    {
        string line = Line(name);
        return line?.Substring(line.IndexOf('"')).Trim('"').Replace("\\n", "\n");
    }

    public string Scene => Application.loadedLevelName;

    public void Dispose() => File.Delete(prefs);
}
