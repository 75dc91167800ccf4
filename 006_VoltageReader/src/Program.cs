internal class VoltageReader
{
    // Kept for the program's life: a collected port releases its pin and the sensor loses power.
    static Microsoft.SPOT.Hardware.OutputPort lowPort, highPort;

    static void Main()
    {
        // Setup GlobalParameters
        Configuration.Parameters.Setup();

        // Setup Analog Input
        var analogPin = new Microsoft.SPOT.Hardware.AnalogInput(Configuration.Parameters.AnalogPin);

        // Setup other pins for the sensors
        lowPort = new Microsoft.SPOT.Hardware.OutputPort(Configuration.Parameters.LowPin, false);
        // Low and high pins power the sensor.
        highPort = new Microsoft.SPOT.Hardware.OutputPort(Configuration.Parameters.HighPin, true);

        // Scale multiplies the raw reading, so Read() returns volts in 0 to 3.3 rather than a
        // fraction.
        analogPin.Scale = 3.3;

        while (true)
        {
            Microsoft.SPOT.Debug.Print(analogPin.Read().ToString("f"));
            // One reading every three seconds.
            System.Threading.Thread.Sleep(3000);
        }
    }
}
