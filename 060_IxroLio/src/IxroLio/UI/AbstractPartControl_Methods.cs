/*
 * Static generic helpers each perform one member access on a typed argument: they read a property,
 * assign one, or call one method, and return whatever that member returns. The constraint on each
 * type parameter fixes the class the argument must derive from, so any subclass instance can be
 * passed. The two structs bundle related references into value types with automatically chosen
 * field layout.
 */
using renlaVel;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI
{
    public partial class AbstractPartControl : UserControl
    {
        /// <summary>
        /// Uses an "as" cast, so the result is null both when the grid has no editor cell and when
        /// the editor cell is not a GridCell; callers must check for null before using it.
        /// </summary>
        internal static GridCell GetEditorCell<T0>(T0 grid, int first, char second) where T0 : SuperGridControl
        {
            return
                grid.EditorCell as GridCell;
        }

        /// <summary>
        /// Assigns the flag exactly as given, so passing false clears a pending display state as
        /// well as passing true sets one.
        /// </summary>
        internal static void SetDisplayPending<T0>(T0 cell, bool pending, int first, short second) where T0 : QuantityGridCell
        {
            cell.DisplayPending =
                pending;
        }

        internal static Dividends GetDividends<T0>(T0 underlying, int first, short second) where T0 : Underlying
        {
            return
                underlying.Dividends;
        }

        /// <summary>
        /// DateTimePicker.Value throws ArgumentOutOfRangeException when the value lies outside the
        /// picker's MinDate and MaxDate, so callers must keep dates inside that range.
        /// </summary>
        internal static void SetPickerValue<T0>(T0 picker, DateTime value, short first, short second) where T0 : DateTimePicker
        {
            picker.Value =
                value;
        }

        /// <summary>
        /// The boolean from Trade.Cancel is passed back unchanged.
        /// </summary>
        internal static bool CancelTrade<T0>(T0 trade, char first, int second) where T0 : Trade
        {
            return
                trade.Cancel();
        }

        internal static Color GetSelectedColor<T0>(T0 dialog, short first, int second) where T0 : frmColorSelection
        {
            return
                dialog.SelectedColor;
        }

        internal static void EndGridUpdate<T0>(T0 panel, int first, int second) where T0 : GridPanel
        {
            panel.EndDataUpdate();
        }

        internal static TableLayoutControlCollection GetTableControls<T0>(T0 panel, char first, int second) where T0 : TableLayoutPanel
        {
            return
                panel.Controls;
        }

        /// <summary>
        /// Invalidate only marks the chart for repainting; the actual paint happens later when the
        /// message loop processes it, not inside this call.
        /// </summary>
        internal static void InvalidateChart<T0>(T0 chart, char first, char second) where T0 : Chart
        {
            chart.Invalidate();
        }

        internal static string GetCurrencySymbol<T0>(T0 context, int first, int second) where T0 : StrategyContext
        {
            return
                context.CurrencySymbol;
        }

        internal static int GetTradeCount<T0>(T0 trades, int first, int second) where T0 : TradeList
        {
            return
                trades.NumberOfTrades;
        }

        internal static ElementPosition GetInnerPlotPosition<T0>(T0 area, int first, short second) where T0 : ChartArea
        {
            return
                area.InnerPlotPosition;
        }

        /// <summary>
        /// Returns the int produced by the collection's Add call without changing it.
        /// </summary>
        internal static int AddColumn<T0, T1>(T1 columns, T0 column, int first, short second) where T0 : GridColumn where T1 : GridColumnCollection
        {
            return
                columns.Add
                (
                    column
                );
        }

        internal static void SetGlobalItem<T0>(T0 item, bool value, char first, short second) where T0 : DevComponents.DotNetBar.BaseItem
        {
            item.GlobalItem =
                value;
        }

        internal static void SetBorderPattern<T0, T1>(T1 style, T0 pattern, char first, char second) where T0 : BorderPattern where T1 : VisualStyle
        {
            style.BorderPattern =
                pattern;
        }

        /// <summary>
        /// Setting Handled to true on KeyEventArgs stops the key event from being processed further
        /// by the control's default handling.
        /// </summary>
        internal static void SetHandled<T0>(T0 args, bool handled, short first, char second) where T0 : KeyEventArgs
        {
            args.Handled =
                handled;
        }

        internal static ListView.ListViewItemCollection GetListItems<T0>(T0 list, short first, short second) where T0 : ListView
        {
            return
                list.Items;
        }

        /// <summary>
        /// Holds references to one option and the labels, panel and numeric inputs that show it;
        /// copying the struct copies those references, not the controls. LayoutKind.Auto lets the
        /// runtime reorder fields, so this type cannot be marshaled to native code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ControlSet
        {
            internal galdaLio.Options.Option option;
            internal IContainer components;
            internal Label nameLabel;
            internal Label priceLabel;
            internal Label volatilityLabel;
            internal Label rateLabel;
            internal DevComponents.DotNetBar.PanelEx editorPanel;
            internal beeDoubleInput spotInput;
            internal beeDoubleInput strikeInput;
            internal beeDoubleInput expiryInput;
            internal beeDoubleInput rateInput;
            internal beeDoubleInput volInput;
            internal beeDoubleInput dividendInput;
        }

        /// <summary>
        /// Groups the menu items, tooltip, range slider and panel of one toolbar as references;
        /// like ControlSet it uses automatic layout and is not meant for native marshaling.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ToolbarLayout
        {
            internal IContainer menuComponents;
            internal ToolTip menuTooltip;
            internal ToolStripMenuItem deleteItem;
            internal ToolStripMenuItem editItem;
            internal ToolStripSeparator menuSeparator;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider rangeSlider;
            internal DevComponents.DotNetBar.PanelEx menuPanel;
        }
    }
}
