namespace IxroLio.Workflow.Designer.Resources {
    // Resource and proxy class of frmEditStrategyAlert. The string table its decoder reads is not in
    // the source: DecodeString gives no text.
    internal sealed partial class frmEditStrategyAlert {
        internal static string DecodeString(object m, int x, int y) {
            return string.Empty;
        }
    }
}
