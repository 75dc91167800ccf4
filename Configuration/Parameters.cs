/*
 * Holds the board's pin and analog channel numbers in static fields; until Setup runs, each one
 * holds zero, its enum's default.
 */
using Microsoft.SPOT.Hardware;

namespace Configuration
{
    // The board's pins, shared by LightSwitch (003) and VoltageReader (006).
    public static class Parameters
    {
        public static Cpu.Pin ButtonPin, LedPin, LowPin, HighPin;
        public static Cpu.AnalogChannel AnalogPin;

        /// <summary>
        /// Call this before any field is read.
        /// </summary>
        public static void Setup()
        {
            ButtonPin = (Cpu.Pin)1;
            LedPin = (Cpu.Pin)2;
            LowPin = (Cpu.Pin)3;
            HighPin = (Cpu.Pin)4;
            AnalogPin = (Cpu.AnalogChannel)0;
        }
    }
}
