/*
 * Two threads loop forever, each taking the same lock, writing its own value to the shared x and
 * checking it, so the other thread cannot change x between one thread's write and its check.
 */
using System.Threading;

class TwoThreadsInTheLocks {
    static int x = 0;
    static object monitor = new object();
    static void Main() {
        Thread t1 = new Thread(new ThreadStart(Activity1));

        Thread t2 = new Thread(new ThreadStart(Activity2));

        t1.Start();
        t2.Start();

        // Main never returns and the two workers keep running.
        Thread.Sleep(Timeout.Infinite);
    }

    static void Activity1() {
        while (true) {
            Monitor.Enter(monitor);
            try {
                x = 0;
                if (x != 0)
                    throw new System.Exception();
            } finally {
                // Exit sits in finally so the lock is released even if the check throws; otherwise
                // Activity2 would block forever.
                Monitor.Exit(monitor);
            }
        }
    }

    static void Activity2() {
        while (true) {
            Monitor.Enter(monitor);
            try {
                x = 1;
                if (x != 1)
                    throw new System.Exception();
            } finally {
                Monitor.Exit(monitor);
            }
        }
    }
}
