namespace IxroLio.Workflow.Designer.Resources {
    // The string table this decoder reads is not in the source: DecodeString gives no text.
    internal sealed partial class ctlStrategyQuickAlerts {
        internal static string DecodeString(object m, int x, int y) {
            return string.Empty;
        }
    }
}
