using calneVo;
using DataFeed;

namespace garraTra.Resources
{
    internal static class NewsReader
    {
        internal static long GetLongValue(ThreadSafeLong value, char key1, int key2)
        {
            return value.Value;
        }

        internal static string GetPeriodicityTitle(Periodicity periodicity, int interval, char key1, int key2)
        {
            return PeriodicityPair.GetTitle(periodicity, interval);
        }
    }
}
