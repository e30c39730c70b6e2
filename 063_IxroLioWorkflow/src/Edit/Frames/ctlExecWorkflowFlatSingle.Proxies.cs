using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Workflow.Edit.Frames
{
    // Proxy wrappers the workflow files call on this class.
    public partial class ctlExecWorkflowFlatSingle
    {
        internal static void SetValue<C, V>(C cell, V value, char a, int b) where C : GridCell
        {
            cell.Value = value;
        }

        internal static GridItemsCollection GetRows<T>(T container, int a, int b) where T : GridContainer
        {
            return container.Rows;
        }

        internal static void SetTabIndex<C>(C control, int index, int a, char b) where C : Control
        {
            control.TabIndex = index;
        }

        internal static GridRow GetGridRow<C>(C cell, char a, int b) where C : GridCell
        {
            return cell.GridRow;
        }

        internal static AppDomain GetCurrentDomain(int a, int b)
        {
            return AppDomain.CurrentDomain;
        }

        internal static GridCell GetGridCell<T>(T e, int a, int b) where T : GridCellEventArgs
        {
            return e.GridCell;
        }

        internal static double Round(double value, int digits, int a, int b)
        {
            return Math.Round(value, digits);
        }

        internal static Control.ControlCollection GetControls<C>(C control, char a, int b) where C : Control
        {
            return control.Controls;
        }

        internal static void ႣႥ<C>(C control, int a, int b) where C : Control
        {
            control.SuspendLayout();
        }
    }
}
