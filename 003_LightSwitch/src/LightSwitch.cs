using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using Configuration;

class LightSwitch
{
    static void Main()
    {
        // Must run before the pins are read from Parameters.
        Parameters.Setup();

        /* Initialisation pour les entrees et sorties des pins */

        InputPort button = new InputPort(Parameters.ButtonPin, false, Port.ResistorMode.Disabled);
        OutputPort led = new OutputPort(Parameters.LedPin, false);

        while (true)
        {
            /* 
             * -> reading the value of button.
             * -> Test which is true then execute instruction. 
            */
            bool readingValue = button.Read();

            // LED follows the raw read.
            if (readingValue == true)
            {
                led.Write(true);
            }

            else
            {
                led.Write(false);
            }

            // Polls ten times a second, so a press or release shows on the LED up to about 100 ms
            // late.
            Thread.Sleep(100);

        }
    }
}
