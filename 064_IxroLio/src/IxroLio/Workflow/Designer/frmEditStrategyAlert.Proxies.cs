namespace IxroLio.Workflow.Designer
{
    // Proxy wrappers called on this class; the trailing key arguments are obfuscation and are ignored.
    public partial class frmEditStrategyAlert : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal static void SetDesignerChartInfo<T0, T1>(T0 m, T1 x, char y, char z) where T0 : IxroLio.Workflow.Diagram.Designer where T1 : class {
            m.ChartName = x as string;
        }

        internal static bool CheckAdminAccess(int m, char x) {
            return CheckAdminAccess();
        }

        internal static bool SaveWorkflowItem<T, U>(U item, T properties, int m, int x) where T : class where U : WorkflowItem {
            return SaveWorkflowItem<T, U>(item, properties);
        }

        internal static void SetItemEditing<T0>(T0 m, bool x, char y, char z) where T0 : WorkflowItem {
            m.Editing = x;
        }

        internal static void ClickAtPosition(System.Drawing.Point m, int x, char y) {
            beeUI.UIExtensions.MouseClickAtPosition(m);
        }

        internal static void AssignOperandProperty<T0, T1>(T0 m, T1 x, int y, int z) where T0 : WorkflowOperand where T1 : class {
            m.Property = x;
        }

        internal static galdaLio.Security GetMainUnderlying<T0>(T0 m, char x, int y) where T0 : galdaLio.Strategies.StrategyContext {
            return m.MainUnderlying;
        }

        internal static int GetMessageValue(ref System.Windows.Forms.Message m, char x, int y) {
            return m.Msg;
        }

        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 m, int x, int y) where T0 : galdaLio.Security {
            return m.Symbol;
        }
}
}
