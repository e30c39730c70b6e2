/*
 * Exposes one shared static int array, null until some code assigns it.
 */
namespace OrderFeed
{
    internal static class IntTable
    {
        internal static int[] Values;
    }
}
