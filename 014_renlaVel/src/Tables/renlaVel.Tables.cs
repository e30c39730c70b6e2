/*
 * Holds one shared, mutable character array that other code both reads and overwrites.
 */
namespace Tables
{
    internal sealed class LookupTables
    {
        internal static char[] Chars;
    }
}
