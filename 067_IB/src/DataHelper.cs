/*
 * Thin static adapters that each perform one property read, property write or method call on a
 * strongly typed target and return its result. Generic constraints fix the target's type, and
 * parameters typed only as class are narrowed with `as`, which yields null instead of throwing
 * when the argument is of another type. Every method also takes two trailing key parameters, and
 * only SetExchangeAndRight lets them choose what happens. The methods share no state and can be
 * called in any order. Two nested types at the end only group control references.
 */
using System;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

internal sealed class DataHelper
{
    /// <summary>
    /// Narrows the connection to a MySqlConnection and the three arguments to strings before
    /// forwarding. A connection from another provider reaches the callee as null. The arguments are
    /// passed in name order, first, second, third, even though their generic letters run T0, T2,
    /// T1.
    /// </summary>
    internal static void PreloadSecurities<T0, T1, T2, T3>(T3 connection, T0 firstArgument, T2 secondArgument, T1 thirdArgument, char key1, short key2)
        where T0 : class
        where T1 : class
        where T2 : class
        where T3 : System.Data.Common.DbConnection
    {
        SymbolManagerConnector.UnderlyingGrid.PreloadSecurities(connection as MySql.Data.MySqlClient.MySqlConnection, firstArgument as string, secondArgument as string, thirdArgument as string);
    }

    /// <summary>
    /// A DBNull column makes GetString throw rather than return null, so callers must check for
    /// null first.
    /// </summary>
    internal static string ReadString<T0>(T0 reader, int column, char key1, short key2) where T0 : System.Data.Common.DbDataReader
    {
        return reader.GetString(column);
    }

    internal static void SetFilterPopupCancel<T0>(T0 args, bool cancel, int key1, short key2) where T0 : GridFilterPopupLoadEventArgs
    {
        args.Cancel = cancel;
    }

    internal static void SetControlVisible<T0>(T0 control, bool visible, int key1, char key2) where T0 : System.Windows.Forms.Control
    {
        control.Visible = visible;
    }

    /// <summary>
    /// Keeps the Kind and zeroes the time of day, so 14:30 on a given day becomes 00:00 of that
    /// same day. The ref argument is only read.
    /// </summary>
    internal static DateTime GetDate(ref DateTime value, short key1, short key2)
    {
        return value.Date;
    }

    internal static bool GetChecked<T0>(T0 checkBox, int key1, short key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
    {
        return checkBox.Checked;
    }

    /// <summary>
    /// Each null-conditional step returns null early, so a missing cell and a cell with a null
    /// Value both give null, not an empty string.
    /// </summary>
    internal static string GetCellText<T0, T1, T2>(T0 grid, T2 row, T1 column, int key1, int key2)
        where T0 : beeUI.beeSuperGrid
        where T2 : GridRow
    {
        return grid.GetCell(row, column)?.Value?.ToString();
    }

    internal static void SetAlignment<T0>(T0 style, System.Drawing.StringAlignment alignment, short key1, int key2) where T0 : ItemStyle
    {
        style.Alignment = alignment;
    }

    internal static void SetExchangeAndRight<T0, T1>(T0 contract, T1 value, char key1, short key2)
        where T0 : IBApi.Contract
        where T1 : class
    {
        // The keys choose the field. For example, key1 = 0 with key2 = 76 gives 0 and sets
        // Exchange, and key2 = 77 gives 1 and sets Right. Any other result leaves the contract
        // untouched. A non-string value stores null in the chosen field.
        switch ((key2 ^ key1) - 76)
        {
            case 0:
                contract.Exchange = value as string;
                break;
            case 1:
                contract.Right = value as string;
                break;
        }
    }

    internal static void LogError<T0, T1>(T0 logger, T1 exception, short key1, short key2)
        where T0 : zalneBex.Logger
        where T1 : Exception
    {
        logger.Error(exception);
    }

    internal static System.Drawing.Size GetRectangleSize(ref System.Drawing.Rectangle bounds, char key1, char key2)
    {
        return bounds.Size;
    }

    internal static DataFeed.RealMarketOrder FindMarketOrder(Guid orderId, char key1, char key2)
    {
        return DataFeed.RealMarketOrder.GetByID(orderId);
    }

    /// <summary>
    /// Ticks count 100-nanosecond units and ignore Kind, so a UTC value and a local value with the
    /// same clock reading return equal numbers.
    /// </summary>
    internal static long GetTicks(ref DateTime value, short key1, short key2)
    {
        return value.Ticks;
    }

    internal static void LogErrorFormat<T0, T1, T2>(T2 logger, T1 format, T0 argument, short key1, int key2)
        where T1 : class
        where T2 : zalneBex.Logger
    {
        // A format that is not a string is passed on as null.
        logger.ErrorFormat(format as string, argument);
    }

    /// <summary>
    /// Once disposed, the handle can no longer be waited on or signalled.
    /// </summary>
    internal static void DisposeHandle<T0>(T0 handle, short key1, int key2) where T0 : System.Threading.WaitHandle
    {
        handle.Dispose();
    }

    internal static string GetOrderAction<T0>(T0 order, short key1, short key2) where T0 : IBApi.Order
    {
        return order.Action;
    }

    internal static int GetOrderId<T0>(T0 execution, int key1, char key2) where T0 : IBApi.Execution
    {
        return execution.OrderId;
    }

    internal static char GetCharAt<T0>(T0 text, int index, char key1, int key2) where T0 : class
    {
        // Throws IndexOutOfRangeException when index is outside 0 to Length-1. Throws
        // NullReferenceException when text is not a string.
        return (text as string)[index];
    }

    internal static void InvokePortfolioChanged<T0, T1>(T1 handler, T0 selection, short key1, char key2)
        where T0 : DataFeed.SymbolSelection
        where T1 : Delegate
    {
        // A handler of any other delegate type casts to null, and the call on the next line then
        // throws NullReferenceException.
        var callback = handler as DataFeed.PortfolioChangedDelegate;
        callback(selection);
    }

    internal static string TrimText<T0>(T0 text, short key1, short key2) where T0 : class
    {
        // Strips leading and trailing white space only, so "  AAPL " becomes "AAPL". Throws
        // NullReferenceException when text is not a string.
        return (text as string).Trim();
    }

    internal static DateTime ToLocalDateTime(ref DateTime value, int key1, short key2)
    {
        // A value whose Kind is Local comes back unchanged. Unspecified values are treated as UTC
        // and shifted by the machine's offset.
        return value.ToLocalTime();
    }

    /// <summary>
    /// The size is a decimal, unlike the double prices read from bid/ask ticks below.
    /// </summary>
    internal static decimal GetTickSize<T0>(T0 tick, char key1, short key2) where T0 : IBApi.HistoricalTick
    {
        return tick.Size;
    }

    internal static double GetBidPrice<T0>(T0 tick, int key1, short key2) where T0 : IBApi.HistoricalTickBidAsk
    {
        return tick.PriceBid;
    }

    internal static double GetAskPrice<T0>(T0 tick, int key1, char key2) where T0 : IBApi.HistoricalTickBidAsk
    {
        return tick.PriceAsk;
    }

    internal static void PrepareCommand<T0>(T0 command, int key1, short key2) where T0 : System.Data.Common.DbCommand
    {
        command.Prepare();
    }

    internal static void WriteSymbolSelection<T0, T1>(T0 writer, T1 selection, short key1, char key2)
        where T0 : System.IO.BinaryWriter
        where T1 : DataFeed.SymbolSelection
    {
        OrderEntry.Utils.WriteSymbolSelection(writer, selection);
    }

    internal static void SetTextLineAlignment<T0>(T0 style, eStyleTextAlignment alignment, char key1, char key2) where T0 : ElementStyle
    {
        style.TextLineAlignment = alignment;
    }

    internal static void SetActiveLinkColor<T0>(T0 link, System.Drawing.Color color, char key1, int key2) where T0 : System.Windows.Forms.LinkLabel
    {
        link.ActiveLinkColor = color;
    }

    internal static void BeginGridUpdate<T0>(T0 panel, char key1, char key2) where T0 : GridPanel
    {
        panel.BeginDataUpdate();
    }

    internal static void SetButtonChecked<T0>(T0 button, bool isChecked, short key1, short key2) where T0 : ButtonX
    {
        button.Checked = isChecked;
    }

    internal static int GetIntegerValue<T0>(T0 input, char key1, char key2) where T0 : DevComponents.Editors.IntegerInput
    {
        return input.Value;
    }

    internal static void SetIntegerValue<T0>(T0 input, int value, char key1, char key2) where T0 : DevComponents.Editors.IntegerInput
    {
        input.Value = value;
    }

    /// <summary>
    /// Holds references to the parts of a labelled value display and its copy context menu. It has
    /// no behavior of its own.
    /// </summary>
    internal sealed class DialogControls
    {
        internal string Title;

        internal System.ComponentModel.IContainer Components;

        internal PanelEx Panel;

        internal beeUI.beeTableLayoutPanel TableLayout;

        internal System.Windows.Forms.Label TitleLabel;

        internal System.Windows.Forms.Label ValueLabel;

        internal System.Windows.Forms.ContextMenuStrip ContextMenu;

        internal System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
    }

    /// <summary>
    /// Auto layout lets the runtime order the fields. Copying the struct copies the control
    /// references, not the controls, so every copy points at the same controls.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ControlGroup
    {
        internal beeUI.beeTableLayoutPanel Layout;

        internal System.Windows.Forms.Label HeaderLabel;

        internal ButtonX ActionButton;

        internal System.Windows.Forms.Label FooterLabel;
    }
}
