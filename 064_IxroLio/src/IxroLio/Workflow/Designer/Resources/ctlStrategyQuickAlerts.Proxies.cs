namespace IxroLio.Workflow.Designer.Resources {
    // Proxy wrappers called on this class; the trailing key arguments are obfuscation and are ignored.
    internal sealed partial class ctlStrategyQuickAlerts {
        internal static void ConfigureGridPanel<T0>(T0 m, int x, char y, int z) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
            m.DefaultRowHeight = x;
        }

        internal static bool PostWindowMessage(System.Runtime.InteropServices.HandleRef m, int x, System.IntPtr y, System.IntPtr z, char a, char b) {
            return beeUI.UIExtensions.PostMessage(m, (uint)x, y, z);
        }

        internal static bool PostWindowMessage(System.IntPtr m, uint x, System.IntPtr y, System.IntPtr z, char a, char b) {
            return beeUI.UIExtensions.PostMessage(m, x, y, z);
        }

        internal static void SetDesignerDocument<T0, T1>(T1 m, T0 x, int y, int z) where T0 : IxroLio.Workflow.Diagram.Document where T1 : IxroLio.Workflow.Diagram.Designer {
            m.Document = x;
        }

        internal static void DeleteSelected(IxroLio.Workflow.Diagram.Document m, int x, int y) {
            m.DeleteSelectedElements();
        }

        internal static galdaLio.Strategies.StrategyContext GetStrategyContext<T0>(T0 m, int x, int y) where T0 : IxroLio.Workflow.WorkflowItem {
            return m.Strategy;
        }

        internal static int GetColorLuminance(System.Drawing.Color m, char x, int y) {
            return calneVo.Extensions.Luminance(m);
        }

        // The two callers pass false then true for an option the caller does not name; the stand-in NItemsControl holds none.
        internal static void SetItemsControlOptions<T0>(T0 m, bool x, int y, int z) where T0 : Nevron.UI.WinForm.Controls.NItemsControl {
        }

        internal static void UnsubscribeElementDeleted(IxroLio.Workflow.Diagram.Designer m, IxroLio.Workflow.Diagram.ElementDeletedEventHandler x, int y, int z) {
            m.ElementDeleted -= x;
        }

        internal static double ConvertToDoubleValue<T0>(T0 m, char x, int y) where T0 : class {
            return System.Convert.ToDouble(m);
        }

        internal static IxroLio.Workflow.WorkflowItemSource GetOperandSourceType<T0>(T0 m, int x, int y) where T0 : IxroLio.Workflow.WorkflowOperand {
            return m.SourceType;
        }

        internal static galdaLio.Underlyings.UnderlyingFuture GetUnderlyingFuture<T0>(T0 m, char x, int y) where T0 : DataFeed.SymbolSelection {
            return galdaLio.Underlyings.UnderlyingFuture.CreateFuture(m);
        }

        internal static void SetControlEnabled<T0>(T0 m, bool x, int y, int z) where T0 : System.Windows.Forms.Control {
            m.Enabled = x;
        }

        internal static void SetOperandSourceId<T0>(T0 m, System.Guid x, int y, int z) where T0 : IxroLio.Workflow.WorkflowOperand {
            m.SourceSecurityID = x;
        }
}
}
