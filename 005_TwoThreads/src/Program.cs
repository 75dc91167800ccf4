/*
 * Starts two threads that print even and odd numbers to the debug output at different rates, then
 * blocks the main thread forever.
 */
using System.Threading;
using Microsoft.SPOT;

class TwoThreads
{
    static void Main()
    {
        System.Threading.Thread T1 = new System.Threading.Thread(new System.Threading.ThreadStart(EvenActivity));
        System.Threading.Thread T2 = new System.Threading.Thread(new System.Threading.ThreadStart(OddActivity));
        T1.Start();
        T2.Start();
        // Main never returns, so the program stays running while both threads loop.
        System.Threading.Thread.Sleep(Timeout.Infinite);
    }

    static void EvenActivity()
    {
        int X = 0;
        while (true)
        {
            Debug.Print(X.ToString());
            X = X + 2;
            // Evens print every 200 ms and odds every 300 ms, so about three evens appear for
            // every two odds.
            System.Threading.Thread.Sleep(200);
        }

    }

    static void OddActivity()
    {
        int X = 1;
        while (true)
        {
            // The leading spaces indent odd values to set them apart from even ones in the shared
            // output.
            Debug.Print("     " + X);
            X = X + 2;
            System.Threading.Thread.Sleep(300);
        }

    }

}
