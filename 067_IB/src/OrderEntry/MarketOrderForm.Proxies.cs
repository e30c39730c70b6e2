using zalneBex;

namespace OrderEntry
{
    // Obfuscator proxy that the request dispatcher calls on MarketOrderForm.
    partial class MarketOrderForm
    {
        /// <summary>Writes a debug line with three arguments to the given logger.</summary>
        internal static void LogDebugFormat<T0, T1, T2, T3, T4>(T3 logger, T4 format, T0 arg0, T1 arg1, T2 arg2, int key1, int key2)
        {
            (logger as Logger)?.DebugFormat(format as string, arg0, arg1, arg2);
        }
    }
}
