/*
 * Runs the start program as a player would: in a fresh working folder (or a given one, to start
 * again), one typed command at a time, reading back the screen it prints.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

sealed class Game : IDisposable
{
    readonly Process process;
    readonly string folder;
    public string Screen { get; private set; }

    public Game(string folder = null)
    {
        this.folder = folder ?? Directory.CreateTempSubdirectory().FullName;
        var start = new ProcessStartInfo("dotnet", typeof(Scenes).Assembly.Location)
        {
            WorkingDirectory = this.folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        process = Process.Start(start);
        Screen = Read();
    }

    /// <summary>Types the commands; returns the last screen.</summary>
    public string Send(params string[] commands)
    {
        foreach (string command in commands)
        {
            process.StandardInput.WriteLine(command);
            Screen = Read();
        }
        return Screen;
    }

    string Read()
    {
        var screen = new StringBuilder();
        for (string line; (line = process.StandardOutput.ReadLine()) != null && line != "";)
            screen.AppendLine(line);
        return screen.ToString();
    }

    /// <summary>Ends the input, so that the program stops, and starts it again in the same folder.</summary>
    public Game Restart()
    {
        process.StandardInput.Close();
        process.WaitForExit();
        return new Game(folder);
    }

    public bool Exited => process.WaitForExit(5000) && process.ExitCode == 0;

    public void Dispose()
    {
        if (!process.HasExited) process.Kill();
    }

    /// <summary>From the start screen into the round, past the instructions when they show.</summary>
    public Game Play()
    {
        if (Send("wait 3", "press ConfirmBTN").Contains("Instructions")) Send("press SameAsStart");
        return this;
    }

    public float Number(string pattern) => float.Parse(Regex.Match(Screen, pattern).Groups[1].Value, CultureInfo.InvariantCulture);

    public float Z => Number(@"player \S+ x \S+ z (\S+)");

    /// <summary>Steers into the lanes that the next tower leaves free (or, to crash, blocks) until the screen shows what is asked.</summary>
    public string Steer(string until, bool intoTower = false)
    {
        int lane = (int)Number(@"player \S+ x (\S+)") / 2;
        for (int step = 0; step < 3000 && !Screen.Contains(until); step++)
        {
            string[] blocked = Regex.Match(Screen, @"blocks x (.*)").Groups[1].Value.Split(' ');
            int wanted = new[] { -2, -1, 0, 1, 2 }.Where(l => blocked.Contains((2 * l).ToString()) == intoTower)
                .OrderBy(l => Math.Abs(l - lane)).First();
            for (; lane != wanted; lane += Math.Sign(wanted - lane))
                Send(wanted > lane ? "tap right" : "tap left");
            Send("wait 0.05");
        }
        return Screen;
    }

    public string Crash() => Steer(" hidden,", intoTower: true);
}
