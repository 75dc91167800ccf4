// Stand-in for the .NET Micro Framework board and its runtime (Microsoft.SPOT), which these machines
// lack: the console plays the debugger's output and the board's pins (the README says what to type).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.SPOT
{
    public static class Debug
    {
        public static void Print(string text) => Console.WriteLine(text);
    }
}

namespace Microsoft.SPOT.Hardware
{
    public static class Cpu
    {
        public enum Pin { }
        public enum AnalogChannel { }
    }

    public static class Port
    {
        public enum ResistorMode { Disabled }
    }

    public class InputPort
    {
        readonly Cpu.Pin pin;

        public InputPort(Cpu.Pin pin, bool glitchFilter, Port.ResistorMode resistorMode)
        {
            this.pin = pin;
            Board.Listen();
        }

        public bool Read() => Board.Level(((int)pin).ToString()) == 1;
    }

    public class AnalogInput
    {
        readonly Cpu.AnalogChannel channel;

        public AnalogInput(Cpu.AnalogChannel channel)
        {
            this.channel = channel;
            Board.Listen();
        }

        public double Scale { get; set; } = 1;

        public double Read() => Board.Level("A" + (int)channel) * Scale;
    }

    public class OutputPort
    {
        readonly Cpu.Pin pin;
        bool level;

        public OutputPort(Cpu.Pin pin, bool initialState)
        {
            this.pin = pin;
            Show(initialState);
        }

        // Shows only a change: a program may write the same level many times a second.
        public void Write(bool state)
        {
            if (state != level)
                Show(state);
        }

        void Show(bool state)
        {
            level = state;
            Console.WriteLine("pin " + (int)pin + " = " + (state ? 1 : 0));
        }
    }

    static class Board
    {
        static readonly ConcurrentDictionary<string, double> levels = new();
        static Thread reader;

        public static double Level(string input) => levels.GetValueOrDefault(input);

        // The first input starts reading standard input, so a program without inputs never waits on it.
        public static void Listen()
        {
            lock (levels)
            {
                if (reader != null)
                    return;
                reader = new Thread(Read) { IsBackground = true };
                reader.Start();
            }
        }

        static void Read()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length != 2)
                    continue;
                bool analog = words[0].StartsWith('A');
                if (int.TryParse(analog ? words[0][1..] : words[0], out int number)
                    && double.TryParse(words[1], out double level)
                    && (analog ? level >= 0 && level <= 1 : words[1] is "0" or "1"))
                    levels[(analog ? "A" : "") + number] = level;
            }
        }
    }
}
