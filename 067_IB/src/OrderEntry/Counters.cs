/*
 * Hands out sequential numbers from one shared thread-safe counter, narrowed from long to int on
 * every read.
 */
using calneVo;

using IBApi;
using zalneBex;
namespace OrderEntry
{
    internal static class Counters
    {
        private static readonly ThreadSafeLong counter;

        public static int ReadCounter() => (int)counter.Increment();

        static Counters()
        {
            counter = new ThreadSafeLong(0L);
        }
    }
}
