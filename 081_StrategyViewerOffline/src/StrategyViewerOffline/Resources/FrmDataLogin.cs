using galdaLio.Strategies;
using IxroLio.UI;

namespace StrategyViewerOffline.Resources
{
    // Not in the source: the viewer's proxy helpers that FrmViewer calls, written from those calls.
    internal static partial class FrmDataLogin
    {
        /// <summary>The resource table this resolver would serve is not in the source, so it registers nothing.</summary>
        internal static void RegisterResourceResolver()
        {
        }

        /// <summary>The text table is not in the source, so it gives no text.</summary>
        internal static string GetErrorCaption()
        {
            return "";
        }

        internal static void SetSuspended<T0>(T0 strategy, bool suspended, int key1, int key2) where T0 : StrategyContext
        {
            strategy.Suspended = suspended;
        }

        internal static void AssignStrategy<T0, T1>(T1 part, T0 strategy, int key1, char key2) where T0 : StrategyContext where T1 : AbstractPartControl
        {
            part.Strategy = strategy;
        }

        /// <summary>Key type the string decoder is called with.</summary>
        internal sealed class StringData
        {
        }
    }

    /// <summary>Key type the string decoder is called with.</summary>
    internal sealed class ႼႷ
    {
    }
}
