// Proxy wrappers that the BarChart feed calls on its resource class; the trailing key arguments are obfuscation
// and are ignored. The string table behind the identification texts is not in the source: they return no text.
using System;
using System.Threading.Tasks;
using DataFeed;

namespace BarChart.Resources
{
    internal partial class BarChart
    {
        internal static string GetIdentificationFormat()
        {
            return string.Empty;
        }

        internal static string GetIdentificationSuffix()
        {
            return string.Empty;
        }

        // A bar built from a group of ticks records how many ticks it holds.
        internal static void ScaleBar<T0>(T0 bar, int count, char key1, int key2) where T0 : BarInterface
        {
            bar.TickCount = count;
        }

        internal static void InvokeOrderComplete<T0, T1>(T0 handler, Guid previousOrderId, bool success, Guid orderId, T1 error, char key1, char key2)
            where T0 : class
            where T1 : class
        {
            (handler as OnModifyOrderCompleteDelegate)(previousOrderId, success, orderId, error as string);
        }

        internal static Task DelayTask(int milliseconds, int key1, int key2)
        {
            return Task.Delay(milliseconds);
        }
    }
}
