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
    }
}
