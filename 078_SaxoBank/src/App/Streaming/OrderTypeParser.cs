/*
 * Declares an internal static class that has no members, so it holds no code.
 */
namespace App.Streaming
{
    internal static class OrderTypeParser
    {
    }
}
