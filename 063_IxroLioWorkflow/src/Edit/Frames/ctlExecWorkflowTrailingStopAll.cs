// Stand-in: the editor frame of ExecWorkflowTrailingStopAll is not in the source. It is the plain base frame,
// plus the proxy wrappers the workflow files call on it.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.Workflow.Edit.Frames
{
    public partial class ctlExecWorkflowTrailingStopAll : ctlWorkflowItemBaseEditor
    {
        public ctlExecWorkflowTrailingStopAll(WorkflowExecutor executor)
            : base(executor)
        {
        }

        internal static CellVisualStyles GetCellStyles<C>(C cell, int a, int b) where C : GridCell
        {
            return cell.CellStyles;
        }

        internal static TableLayoutRowStyleCollection GetRowStyles<T>(T panel, int a, int b) where T : TableLayoutPanel
        {
            return panel.RowStyles;
        }

        internal static string GetBaseDirectory<D>(D domain, int a, int b)
        {
            return (domain as AppDomain).BaseDirectory;
        }

        internal static GridColumn GetGridColumn<C>(C cell, char a, int b) where C : GridCell
        {
            return cell.GridColumn;
        }

        internal static void ႷႠ<C>(C control, int a, int b) where C : Control
        {
            control.SuspendLayout();
        }

        internal static void SetCheckBox<T>(T checkBox, bool value, char a, char b) where T : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            checkBox.Checked = value;
        }

        internal static Thread GetCurrentThread(int a, int b)
        {
            return Thread.CurrentThread;
        }

        internal static void Write<W>(W bw, byte[] data, int a, char b) where W : BinaryWriter
        {
            bw.Write(data);
        }
    }
}
