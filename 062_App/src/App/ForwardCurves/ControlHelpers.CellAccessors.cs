/*
 * Thin static accessors that each read or assign one member of a SuperGrid cell, panel or style, a
 * WinForms control, a flowchart designer or a chart strip line, or take a Monitor lock, so callers
 * reach each member through its own generic method. The generic constraints decide which type each
 * accessor accepts. No state is shared between the methods, and they can be called in any order.
 */
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Workflow.Designer;

namespace App.ForwardCurves
{
    internal sealed partial class ControlHelpers : UserControl
    {
        [System.Security.SecuritySafeCritical]
        internal static CellVisualStyles GetCellStyles<T0>(T0 cell, int keyA, char keyB) where T0 : GridCell
        {
            return cell.CellStyles;
        }

        [System.Security.SecuritySafeCritical]
        internal static GridCell GetEventCell<T0>(T0 args, int keyA, char keyB) where T0 : GridCellEventArgs
        {
            return args.GridCell;
        }

        [System.Security.SecuritySafeCritical]
        internal static GridRow GetCellRow<T0>(T0 cell, int keyA, int keyB) where T0 : GridCell
        {
            return cell.GridRow;
        }

        /// <summary>
        /// This returns null when the designer's Workflow is not an IxroLio.Workflow.WorkflowItem,
        /// so callers must check the result.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static IxroLio.Workflow.WorkflowItem GetWorkflow<T0>(T0 designer, short keyA, short keyB) where T0 : ctlFlowChartDesigner
        {
            return designer.Workflow;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool CheckControlState<T0>(T0 control, int keyA, int keyB) where T0 : Control
        {
            // Returns true when the control has been disposed, not when it is usable, so a caller
            // that wants a live control must negate the result.
            return control.IsDisposed;
        }

        [System.Security.SecuritySafeCritical]
        internal static IxroLio.Workflow.Diagram.Document GetDocument<T0>(T0 designer, short keyA, char keyB) where T0 : ctlFlowChartDesigner
        {
            return designer.Document;
        }

        [System.Security.SecuritySafeCritical]
        internal static IEnumerator GetItemEnumerator<T0>(T0 collection, int keyA, short keyB) where T0 : ReadOnlyCollectionBase
        {
            // The enumerator walks the collection's inner ArrayList, so changing the collection
            // during enumeration makes the next MoveNext throw InvalidOperationException.
            return collection.GetEnumerator();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLocation<T0>(T0 control, Point location, int keyA, int keyB) where T0 : Control
        {
            control.Location = location;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlLabel<T0, T1>(T0 control, T1 text, short keyA, int keyB) where T0 : Control where T1 : class
        {
            // The double cast compiles for any reference type T1 but succeeds at run time only
            // when text is a string or null; any other object throws InvalidCastException.
            control.Text = (string)(object)text;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSize<T0>(T0 control, Size size, char keyA, short keyB) where T0 : Control
        {
            control.Size = size;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderType<T0>(T0 style, eBorderType borderType, int keyA, short keyB) where T0 : ItemStyle
        {
            style.Border = borderType;
        }

        [System.Security.SecuritySafeCritical]
        internal static ColorEx GetBorderColor<T0>(T0 style, char keyA, short keyB) where T0 : ItemStyle
        {
            // The colour comes back as DotNetBar's ColorEx, not System.Drawing.Color.
            return style.BorderColor;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, char keyA, int keyB) where T0 : GridPanel
        {
            panel.FilterLevel = level;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetWatermarkText<T0, T1>(T1 row, T0 text, char keyA, int keyB) where T0 : class where T1 : GridGroupByRow
        {
            // The same cast rule as SetControlLabel applies: text must be a string or null,
            // otherwise InvalidCastException is thrown.
            row.WatermarkText = (string)(object)text;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRowHeights<T0>(T0 panel, int height, int keyA, int keyB) where T0 : GridPanel
        {
            // Only the panel's single VirtualRowHeight property is assigned; no individual row
            // height is changed here.
            panel.VirtualRowHeight = height;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LockObject<T0>(T0 target, ref bool lockTaken, char keyA, int keyB)
        {
            // lockTaken must be false on entry or Monitor.Enter throws ArgumentException; it
            // becomes true once the lock is held, so the caller should call Monitor.Exit on the
            // same target only when lockTaken is true, typically in a finally block.
            Monitor.Enter(target, ref lockTaken);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetIntervalOffset<T0>(T0 stripLine, int keyA, int keyB) where T0 : StripLine
        {
            // IntervalOffset shifts where the strips start relative to the axis and is measured in
            // the same units as the strip line's Interval.
            return stripLine.IntervalOffset;
        }
    }
}
