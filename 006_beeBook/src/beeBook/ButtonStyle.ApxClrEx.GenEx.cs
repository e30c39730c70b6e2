/*
 * Wraps single WinForms, DotNetBar SuperGrid, Nevron and DataFeed member accesses behind a gate:
 * each method XORs its key and check arguments and performs its one get, set or call only when the
 * result equals a constant fixed for that method. When the gate fails, setters and void calls do
 * nothing and getters return a fallback, null or the type's default in all but one case. The
 * methods share no state and need no call order.
 */
#nullable enable annotations
#pragma warning disable warnings
using global::System;
using global::DataFeed;
using global::DevComponents.DotNetBar.SuperGrid.Style;
using global::Nevron.UI.WinForm.Controls;
using global::DevComponents.DotNetBar.SuperGrid;
using global::System.Linq;
using global::System.Drawing;
using global::System.Threading;
using global::System.ComponentModel;
using global::System.Collections.Generic;

namespace beeBook;

public partial class ButtonStyle
{
    /// <summary>
    /// Reads the control's cell only when key XOR check is 118; otherwise it returns a zeroed
    /// position (column 0, row 0), which is the same value a control in the top-left cell would
    /// give.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static System.Windows.Forms.TableLayoutPanelCellPosition GetControlCellPosition<T0, T1>(T0 panel, T1 control, char key, char check) where T0 : System.Windows.Forms.TableLayoutPanel where T1 : System.Windows.Forms.Control
    {
        System.Windows.Forms.TableLayoutPanelCellPosition position = default;
        if ((key ^ check) == 118)
        {
            position = panel.GetCellPosition(control);
        }
        return position;
    }

    /// <summary>
    /// Returns null when key XOR check is not 120. The name is cast through object to string, so a
    /// null name passes through and any non-string T0 throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static DataFeed.IDataFeed FindDataFeedByName<T0>(T0 name, short key, char check) where T0 : class
    {
        DataFeed.IDataFeed feed = null;
        if ((key ^ check) == 120)
        {
            feed = DataFeed.AvailableDataFeeds.GetByName((string)(object)name);
        }
        return feed;
    }

    [System.Security.SecuritySafeCritical]
    internal static DataFeed.MultiLegOrderRequest GetMultiLegRequest<T0>(T0 order, char key, char check) where T0 : DataFeed.ComboRealMarketOrder
    {
        // The request is held as the base OrderRequest and cast to MultiLegOrderRequest only on
        // return. A null, whether from a failed gate (key XOR check not 14) or from the order,
        // passes the cast. Any other OrderRequest subtype throws InvalidCastException.
        DataFeed.OrderRequest request = null;
        if ((key ^ check) == 14)
        {
            request = order.GetMultiLegOrderRequest();
        }
        return (DataFeed.MultiLegOrderRequest)(object)request;
    }

    [System.Security.SecuritySafeCritical]
    internal static double ComputeTickPrice<T0>(T0 source, double price, short key, short check) where T0 : DataFeed.IChartSource
    {
        double result = default;
        // Picks one of two operations from a single XOR. For example, key XOR check of 83 gives
        // selector 0 and rounds the price with RoundTick, and 84 gives selector 1 and calls
        // GetPrevTick. Any other value leaves the result at 0.0.
        int selector = (key ^ check) - 83;
        if (selector == 0)
        {
            result = source.RoundTick(price);
        }
        else if (selector == 1)
        {
            result = source.GetPrevTick(price);
        }
        return result;
    }

    [System.Security.SecuritySafeCritical]
    internal static void RequestQuote<T0>(T0 source, int key, int check) where T0 : DataFeed.IChartSource
    {
        if ((key ^ check) == 2)
        {
            source.QuoteRequest();
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static DevComponents.DotNetBar.SuperTabCloseBox GetCloseBox<T0>(T0 controlBox, short key, int check) where T0 : DevComponents.DotNetBar.SuperTabControlBox
    {
        // The close box is read as a BaseItem and cast on return. A failed gate (check XOR key not
        // 73) yields null, which the cast lets through.
        DevComponents.DotNetBar.BaseItem closeBox = null;
        if ((check ^ key) == 73)
        {
            closeBox = controlBox.CloseBox;
        }
        return (DevComponents.DotNetBar.SuperTabCloseBox)closeBox;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetCellAlignment<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.Alignment alignment, int key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
    {
        if ((key ^ check) == 73)
        {
            style.Alignment = alignment;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetColumnSortMode<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.ColumnSortMode sortMode, short key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
    {
        if ((check ^ key) == 87)
        {
            column.ColumnSortMode = sortMode;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetColumnResizeMode<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.ColumnResizeMode resizeMode, int key, char check) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
    {
        if ((key ^ check) == 55)
        {
            column.ResizeMode = resizeMode;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle GetLineChartStyle<T0>(T0 chart, int key, int check) where T0 : DevComponents.DotNetBar.MicroChart
    {
        DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle style = null;
        if ((check ^ key) == 101)
        {
            style = chart.LineChartStyle;
        }
        return style;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetProgressText<T0, T1>(T1 progressBar, T0 text, short key, int check) where T0 : class where T1 : Nevron.UI.WinForm.Controls.NProgressBarProperties
    {
        if ((check ^ key) == 127)
        {
            // Like FindDataFeedByName, the text goes through object to string, so a non-string T0
            // throws InvalidCastException instead of being converted.
            progressBar.Text = (string)(object)text;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static System.Windows.Forms.DockStyle GetDock<T0>(T0 control, short key, short check) where T0 : System.Windows.Forms.Control
    {
        // DockStyle.None is the fallback when check XOR key is not 40, which is also a real Dock
        // value a control can have.
        System.Windows.Forms.DockStyle dock = System.Windows.Forms.DockStyle.None;
        if ((check ^ key) == 40)
        {
            dock = control.Dock;
        }
        return dock;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetLevels<T0>(T0 book, int levels, short key, char check) where T0 : DataFeed.CtlBaseBook
    {
        if ((check ^ key) == 80)
        {
            book.Levels = levels;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyDisplayFormat<T0>(T0 input, int key, short check) where T0 : beeUI.beeDoubleInput
    {
        if ((key ^ check) == 80)
        {
            input.SetDisplayFormat();
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetCellValue<T0, T1>(T1 args, T0 value, int key, char check) where T1 : DevComponents.DotNetBar.SuperGrid.GridGetCellValueEventArgs
    {
        if ((check ^ key) == 97)
        {
            // Value has type object, so a value-type T0 is boxed when stored; nothing is written
            // unless check XOR key is 97.
            args.Value = value;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static System.Drawing.Color GetInverseColor(System.Drawing.Color color, int key, short check)
    {
        // default(Color) is Color.Empty, which the method returns when key XOR check is not 65.
        System.Drawing.Color result = default(System.Drawing.Color);
        if ((key ^ check) == 65)
        {
            result = calneVo.Extensions.InverseBW(color);
        }
        return result;
    }

    [System.Security.SecuritySafeCritical]
    internal static int GetMaxRowIndex<T0>(T0 rows, char key, char check) where T0 : DevComponents.DotNetBar.SuperGrid.GridVirtualRows
    {
        // This method alone does not fall back to the type's default: it returns 3 unless key XOR
        // check is 13, when it returns the grid's MaxRowIndex.
        int maxRowIndex = 3;
        if ((key ^ check) == 13)
        {
            maxRowIndex = rows.MaxRowIndex;
        }
        return maxRowIndex;
    }

    [System.Security.SecuritySafeCritical]
    internal static void InvalidateCellStyle<T0>(T0 cell, short key, int check) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
    {
        if ((key ^ check) == 83)
        {
            // InvalidateStyle runs only when key XOR check is 83; otherwise the call does nothing
            // to the cell.
            cell.InvalidateStyle();
        }
    }
}
