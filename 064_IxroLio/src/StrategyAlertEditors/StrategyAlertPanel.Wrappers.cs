/*
 * Three value-changed handlers each hand one input control of the panel, with fixed arguments, to
 * frmEditStrategyAlert.ResetInput. The rest are static generic helpers that each perform a single
 * member access, call or assignment on a grid, workflow, strategy, option or layout object and
 * return its result. In each helper the trailing char, short and int parameters play no part in
 * the result. A static constructor registers a resource resolver before the type is first used.
 */
using System;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Designer.Controls;
using galdaLio.Strategies;

namespace StrategyAlertEditors
{
    internal sealed partial class StrategyAlertPanel : System.Windows.Forms.UserControl
    {
        private void OnFirstLimitValueChanged(object sender, EventArgs e)
        {
            // Resets firstLimitInput through the form's shared helper, so the reset rules live in
            // one place.
            frmEditStrategyAlert.ResetInput<DevComponents.Editors.VisualControlBase>(firstLimitInput, 239, '\u0089');
        }

        private void OnSecondLimitValueChanged(object sender, EventArgs e)
        {
            // Despite the handler's name, the control reset here is quantityInput.
            frmEditStrategyAlert.ResetInput<DevComponents.Editors.VisualControlBase>(quantityInput, 772, '\u0362');
        }

        private void OnThirdLimitValueChanged(object sender, EventArgs e)
        {
            // The control reset here is maxSpreadInput.
            frmEditStrategyAlert.ResetInput<DevComponents.Editors.VisualControlBase>(maxSpreadInput, 561, '\u0257');
        }

        [SecuritySafeCritical]
        static StrategyAlertPanel()
        {
            ctlStrategyQuickAlerts.RegisterResourceResolver();
        }

        [SecuritySafeCritical]
        internal static StrategyExtension FindStrategyExtension<T0, T1>(T0 ctx, T1 extensionType, char w, short z)
            where T0 : StrategyContext
            where T1 : Type
        {
            return ctx.FindExtension(extensionType);
        }

        [SecuritySafeCritical]
        internal static GridCell GetGridCell<T0, T1>(T0 cells, T1 column, short w, int z)
            where T0 : GridCellCollection
            where T1 : GridColumn
        {
            // The direct cast throws InvalidCastException if the indexer returns something other
            // than a GridCell.
            return (GridCell)cells[column];
        }

        [SecuritySafeCritical]
        internal static GridPanel GetGridPanel<T0>(T0 e, char w, char o)
            where T0 : GridEventArgs
        {
            // Uses as, so the caller gets null rather than an exception when the event's panel is
            // not a GridPanel.
            return e.GridPanel as GridPanel;
        }

        [SecuritySafeCritical]
        internal static System.Collections.IEnumerable GetSelectedRows<T0>(T0 rows, int x, short y)
            where T0 : GridPanel
        {
            // Hands back SelectedRows as a plain non-generic sequence, so callers must cast each
            // row themselves.
            return (System.Collections.IEnumerable)rows.SelectedRows;
        }

        [SecuritySafeCritical]
        internal static void ApplyOperandProperty<T0, T1>(T1 shape, T0 item, int left, int top)
            where T0 : WorkflowOperandProperty
            where T1 : WorkflowOperand
        {
            // The shape is the first parameter and the property the second, the reverse of the
            // type-parameter order.
            shape.SetFromProperty(item);
        }

        [SecuritySafeCritical]
        internal static DataFeed.OptionSeries GetOptionSeries<T0>(T0 option, char w, int c)
            where T0 : galdaLio.Options.Option
        {
            return option.Series;
        }

        [SecuritySafeCritical]
        internal static string ReplaceText<T0, T1, T2>(T1 text, T2 oldValue, T0 newValue, short p, int counter)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            // Each argument is cast through object to string, so any non-string throws
            // InvalidCastException. String.Replace throws on a null or empty oldValue, and a null
            // newValue removes every match; for example, "a-b-c" with "-" and null gives "abc".
            return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
        }

        [SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType expand, short m, int x)
            where T0 : SuperGridControl
        {
            grid.ExpandButtonType = expand;
        }

        [SecuritySafeCritical]
        internal static ExpressionColors GetFilterExprColors<T0>(T0 grid, short m, short x)
            where T0 : SuperGridControl
        {
            // Uses as, so the result is null when FilterExprColors is not an ExpressionColors.
            return grid.FilterExprColors as ExpressionColors;
        }

        [SecuritySafeCritical]
        internal static StrategySettings GetStrategySettings<T0>(T0 context, char w, short z)
            where T0 : StrategyContext
        {
            return context.Settings;
        }

        [SecuritySafeCritical]
        internal static void SetItemName<T0, T1>(T0 instance, T1 name, int c, char w)
            where T0 : WorkflowItem
            where T1 : class
        {
            // A null name passes through the cast and sets Name to null, while a non-string
            // throws.
            instance.Name = (string)(object)name;
        }

        [SecuritySafeCritical]
        internal static void SetOrdersPlaceMode<T0>(T0 target, AutoOrdersPlaceMode right, short c, char w)
            where T0 : WorkflowItem
        {
            target.OrdersPlaceMode = right;
        }

        [SecuritySafeCritical]
        internal static void ApplyColumnSpan<T0, T1>(T1 layout, T0 control, int w, int z, char c)
            where T0 : System.Windows.Forms.Control
            where T1 : TableLayoutPanel
        {
            // Only w is used as the span; z and c do not affect the layout.
            layout.SetColumnSpan(control, w);
        }

        [SecuritySafeCritical]
        internal static void SetElementStyleClass<T0, T1>(T0 element, T1 cssClass, char w, short c)
            where T0 : DevComponents.DotNetBar.ElementStyle
            where T1 : class
        {
            // Same cast rule as SetItemName: null clears Class, and a non-string throws.
            element.Class = (string)(object)cssClass;
        }

        [SecuritySafeCritical]
        internal static void SetCheckValue<T0, T1>(T1 checkbox, T0 value, int w, int o)
            where T1 : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            checkbox.CheckValue = value;
        }

        [SecuritySafeCritical]
        internal static void SetHideControlsWhenCollapsed<T0>(T0 panel, bool compact, short w, int u)
            where T0 : DevComponents.DotNetBar.ExpandablePanel
        {
            panel.HideControlsWhenCollapsed = compact;
        }
    }
}
