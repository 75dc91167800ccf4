/*
 * Two threads write one shared static without locking, and whichever sees the other's write
 * between its store and its check throws, ending the process.
 */
using System;
using System.Threading;
class TwoThreadsAtTheRaces
{
    static int x;
    static void Main()
    {
        Thread thread1 = new Thread(new ThreadStart(Activity1));
        Thread thread2 = new Thread(new ThreadStart(Activity2));
        thread1.Start();
        thread2.Start();
        // Main never returns, so only a thread's exception ends the run.
        Thread.Sleep(Timeout.Infinite);
    }
    static void Activity1()
    {
        do
        {
            x = 0;
        } while (x == 0);
        throw new Exception();
    }
    static void Activity2()
    {
        do
        {
            x = 1;
        } while (x == 1);
        throw new Exception();
    }
}
