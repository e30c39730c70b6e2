namespace IxroLio.Workflow.Designer.Resources {
    // Resource and proxy class of frmEditStrategyAlert. The string table its decoder reads is not in
    // the source: DecodeString gives no text.
    internal sealed partial class frmEditStrategyAlert {
        internal static string DecodeString(object m, int x, int y) {
            return string.Empty;
        }

        // Proxy wrapper; the trailing key arguments are obfuscation and are ignored.
        internal static bool SetNodeText<T0, T1>(T1 m, T0 x, int y, int z) where T0 : class where T1 : IxroLio.Workflow.Diagram.TextNodeElement {
            return m.setText((string)(object)x);
        }

        internal static void SetLinkType(IxroLio.Workflow.Diagram.Document m, IxroLio.Workflow.Diagram.LinkType x, int y, int z) {
            m.LinkType = x;
        }

        internal static void SetDesignerReadOnly<T0>(T0 m, bool x, int y, char z) where T0 : IxroLio.Workflow.Diagram.Designer {
            m.ReadOnly = x;
        }

        internal static System.Drawing.Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters m, int x, char y) {
            return m.CanvasColor;
        }

        internal static bool IsControlActive<T0>(T0 m, int x, char y) where T0 : System.Windows.Forms.Control {
            return m.Visible;
        }

        internal static string ConditionToString<T0>(T0 m, bool x, bool y, int z, char a) where T0 : IxroLio.Workflow.WorkflowCondition {
            return m.ToString(x, y);
        }

        internal static System.Guid GetItemId<T0>(T0 m, char x, int y) where T0 : IxroLio.Workflow.WorkflowItem {
            return m.ID;
        }

        internal static bool IsInvalidNumber(double m, char x, char y) {
            return double.IsNaN(m) || double.IsInfinity(m);
        }

        internal static void LogError<T0, T1>(T1 m, T0 x, int y, int z) where T0 : System.Exception where T1 : zalneBex.Logger {
            m.Error(x);
        }

        internal static void SetSourceType<T0>(T0 m, IxroLio.Workflow.WorkflowItemSource x, int y, char z) where T0 : IxroLio.Workflow.WorkflowOperand {
            m.SourceType = x;
        }

        internal static System.Windows.Forms.DialogResult ShowFormDialog<T0>(T0 m, char x, char y) where T0 : System.Windows.Forms.Form {
            return m.ShowDialog();
        }

        internal static string GetExecText<T0>(T0 m, char x, int y) where T0 : IxroLio.Workflow.Executors.ExecWorkflowTextAndSound {
            return m.Text;
        }

        internal static string GetDocumentsFolder(char m, char x) {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        }

        // The dialog's resource texts (same table as DecodeString): no text.
        internal static string AlertHint() {
            return string.Empty;
        }

        internal static string AlertNoteText() {
            return string.Empty;
        }

        internal static string AlertMessage() {
            return string.Empty;
        }

        internal static string AlertButtonText() {
            return string.Empty;
        }

        internal static string AlertTitle() {
            return string.Empty;
        }

        internal static galdaLio.Strategies.AutoOrdersPlaceMode GetOrdersPlaceMode<T0>(T0 m, char x, char y) where T0 : IxroLio.Workflow.WorkflowItem {
            return m.OrdersPlaceMode;
        }

        // The level an option alert compares the underlying's price with: its strike (the same job's other
        // version, ctlStrategyQuickAlerts.CreateSingleOptionAlerts, reads Strike there).
        internal static double GetOptionLevel<T0>(T0 m, int x, char y) where T0 : galdaLio.Options.Option {
            return m.Strike;
        }
}
}
