using System;

namespace beeChart.Resources
{
    /// <summary>
    /// String decoders, resource texts and call wrappers the chart code calls (the class was not in
    /// the source); the string table and resources are not in the source, so the texts are empty.
    /// </summary>
    internal static partial class ctlSidebarBacktest
    {
        internal static zalneBex.Logger ResolveLogger(int key1, char key2)
        {
            return zalneBex.Logger.Main;
        }

        internal static bool IsControlDisposed<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            return control.IsDisposed;
        }

        internal static bool TextMatches<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }

        internal static string GetOptimizeText()
        {
            return string.Empty;
        }

        internal static string GetBacktestText()
        {
            return string.Empty;
        }

        internal static string BacktestText => string.Empty;

        internal static string OptimizeText => string.Empty;
    }
}
