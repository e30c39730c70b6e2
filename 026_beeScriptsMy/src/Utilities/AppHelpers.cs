namespace Utilities
{
    /// <summary>Call wrappers the My-namespace classes name; the trailing numbers are ignored.</summary>
    internal static class AppHelpers
    {
        internal static object BoxValue<T>(T value, int salt, int key)
        {
            return value;
        }
    }
}
