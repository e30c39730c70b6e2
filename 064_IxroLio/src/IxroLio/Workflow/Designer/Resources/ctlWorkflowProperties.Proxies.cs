namespace IxroLio.Workflow.Designer.Resources {
    // Proxy wrappers called on this class; the trailing key arguments are obfuscation and are ignored.
    internal sealed partial class ctlWorkflowProperties {
        internal static void ApplyGridPanelSettings<T0>(T0 m, bool x, char y, int z) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
            m.ShowRowHeaders = x;
        }

        internal static void ActivateContainer<T0>(T0 m, bool x, char y, int z) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer {
            m.IsSelected = x;
        }

        internal static string GetPreview<T0>(T0 m, int x, char y) where T0 : IxroLio.Workflow.Edit.Frames.ctlWorkflowItemBaseEditor {
            return m.Preview;
        }

        internal static IxroLio.Workflow.Diagram.Document GetDocument<T0>(T0 m, int x, int y) where T0 : IxroLio.Workflow.Diagram.Designer {
            return m.Document;
        }

        internal static void RemoveMouseUpHandler<T0>(T0 m, System.Windows.Forms.MouseEventHandler x, char y, int z) where T0 : System.Windows.Forms.Control {
            m.MouseUp -= x;
        }

        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(int m, char x) {
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }

        internal static void ApplyColors<T0>(T0 m, System.Drawing.Color x, int y, char z) where T0 : System.Windows.Forms.Control {
            m.ForeColor = x;
        }

        internal static System.Drawing.Point ToScreenPoint<T0>(T0 m, System.Drawing.Point x, int y, char z) where T0 : System.Windows.Forms.Control {
            return m.PointToScreen(x);
        }

        internal static void SetShowRowHeader<T0>(T0 m, bool x, int y, int z) where T0 : Nevron.UI.WinForm.Controls.NTreeList {
            m.ShowRowHeader = x;
        }

        internal static Nevron.UI.WinForm.Controls.NTreeListHeaderItem GetHeaderItem<T0>(T0 m, char x, int y) where T0 : Nevron.UI.WinForm.Controls.NTreeListColumn {
            return m.Header;
        }

        internal static double GetDoubleValue<T0>(T0 m, char x, int y) where T0 : DevComponents.Editors.DoubleInput {
            return m.Value;
        }

        internal static void SetConditionOperator<T0>(T0 m, IxroLio.Workflow.WorkflowOperator x, char y, char z) where T0 : IxroLio.Workflow.WorkflowCondition {
            m.Operator = x;
        }

        internal static string ToText<T0>(T0 m, int x, int y) where T0 : class {
            return m.ToString();
        }

        internal static bool GetSendEmail<T0>(T0 m, int x, int y) where T0 : IxroLio.Workflow.Executors.ExecWorkflowTextAndSound {
            return m.SendEmail;
        }

        // The key pair picks the path: the sound browser first sets the folder it opens in, then clears the file name.
        internal static void SetFileDialogPaths<T0, T1>(T1 m, T0 x, char y, char z) where T0 : class where T1 : System.Windows.Forms.FileDialog {
            if ((y ^ z) == 31)
                m.InitialDirectory = (string)(object)x;
            else
                m.FileName = (string)(object)x;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetEditorCell<T0>(T0 m, int x, int y) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl {
            return m.EditorCell as DevComponents.DotNetBar.SuperGrid.GridCell;
        }

        internal static void DisposeItem<T0>(T0 m, int x, int y) where T0 : IxroLio.Workflow.WorkflowItem {
            m.Dispose();
        }
}
}
