/*
 * Tests start each program as a child dotnet process from the test output directory, with all
 * three standard streams redirected. Output lines are queued as they arrive, and input lines are
 * written to the child's stdin, which the board stub reads as pin levels. Stderr is read only
 * after the process ends.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using Xunit;

// Each program runs as its own process, as it does when started; most never end, so it is killed at the end.
sealed class Run : IDisposable
{
    /// <summary>
    /// Milliseconds allowed for each single line, each WaitFor, the process exit and the stderr
    /// read.
    /// </summary>
    const int Bound = 15000;
    readonly BlockingCollection<string> lines = new();
    public readonly Process Process;

    public Run(string name)
    {
        Process = Process.Start(new ProcessStartInfo("dotnet", name + ".dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        });
        // A null Data marks the end of output and is left out of the queue.
        Process.OutputDataReceived += (_, e) => { if (e.Data != null) lines.Add(e.Data); };
        Process.BeginOutputReadLine();
    }

    /// <summary>
    /// Returns null after Bound with no line, so a comparison fails instead of hanging.
    /// </summary>
    public string Next() => lines.TryTake(out string line, Bound) ? line : null;

    // Skips lines until the expected one; fails when none comes in time.
    public void WaitFor(string expected)
    {
        var clock = Stopwatch.StartNew();
        while (Next() != expected)
            Assert.True(clock.ElapsedMilliseconds < Bound);
    }

    public void Type(string line) => Process.StandardInput.WriteLine(line);

    public string Errors()
    {
        // The read starts before the wait so a child that writes a lot to stderr doesn't block on
        // a full pipe.
        var errors = Process.StandardError.ReadToEndAsync();
        Assert.True(Process.WaitForExit(Bound) && errors.Wait(Bound));
        return errors.Result;
    }

    public void Dispose() => Process.Kill(true);
}

public class ProgramTests
{
    [Fact]
    public void LocksKeepBothThreadsRunning()
    {
        using var run = new Run("TwoThreadsInTheLocks");
        // If the process is still alive after two seconds, both threads are taken to be still
        // running.
        Assert.False(run.Process.WaitForExit(2000));
        run.Process.Kill(true);
        Assert.Equal("", run.Errors());
    }

    [Fact]
    public void RaceEndsInTheUnhandledException()
    {
        using var run = new Run("TwoThreadsAtTheRaces");
        // Errors waits for the exit, so this also requires the race to end within Bound.
        Assert.Contains("Unhandled exception. System.Exception", run.Errors());
        Assert.NotEqual(0, run.Process.ExitCode);
    }

    [Fact]
    public void HelloWorldPrintsAndEnds()
    {
        using var run = new Run("HelloWorld");
        Assert.Equal("Hello World", run.Next());
        Assert.Equal("", run.Errors());
        Assert.Equal(0, run.Process.ExitCode);
    }

    [Fact]
    public void EvenAndIndentedOddNumbersInterleave()
    {
        using var run = new Run("TwoThreads");
        // The two threads' lines have no fixed order, so only membership among the first five is
        // checked.
        var first = new[] { run.Next(), run.Next(), run.Next(), run.Next(), run.Next() };
        Assert.Contains("0", first);
        Assert.Contains("2", first);
        Assert.Contains("     1", first);
        Assert.Contains("     3", first);
    }

    [Fact]
    public void LedFollowsTheButton()
    {
        using var run = new Run("LightSwitch");
        // Pin 2 is the LED, shown at its initial level; typing "1 1" sets button pin 1 high.
        run.WaitFor("pin 2 = 0");
        run.Type("1 1");
        run.WaitFor("pin 2 = 1");
        run.Type("1 0");
        run.WaitFor("pin 2 = 0");
    }

    [Fact]
    public void VoltageReaderPowersTheSensorAndPrintsVolts()
    {
        using var run = new Run("VoltageReader");
        run.Type("A0 0.5");
        // Pins 3 and 4 are LowPin and HighPin, and 1.65 is the printed reading for 0.5.
        run.WaitFor("pin 3 = 0");
        run.WaitFor("pin 4 = 1");
        run.WaitFor("1.65");
    }
}
