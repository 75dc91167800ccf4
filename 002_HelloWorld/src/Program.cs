/*
 * Writes a single greeting line to the debug output at startup.
 */
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;

namespace HelloWorld
{
    class HelloWorld
    {
        static void Main()
        {
            Debug.Print("Hello World");                    
        }
    }    
}
