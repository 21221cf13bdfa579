/*
 * Wraps a System.Threading.Thread and converts implicitly in both directions, so the pool can pass
 * the wrapper itself as the start argument its worker reads back.
 */
namespace U3D.Threading
{

    using System.Threading;

    public class Thread
    {

        System.Threading.Thread thread;

        public static implicit operator Thread(System.Threading.Thread thread)
        {
            return new Thread { thread = thread };
        }
        public static implicit operator System.Threading.Thread(Thread thread)
        {
            return thread.thread;
        }

        public void Start(Thread obj)
        {
            thread.Start(obj);
        }

    }
}
