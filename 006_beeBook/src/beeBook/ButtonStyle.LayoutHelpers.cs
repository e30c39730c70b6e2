/*
 * Thin static forwarders that each read or set one property, or call one method, on a WinForms or
 * DotNetBar control, table layout, grid panel, row, column or integer input. Three of them compute
 * a selector from two arguments and use it to choose which of two properties to set. For any other
 * selector value they leave the object unchanged. None of them keeps state between calls.
 */
#nullable enable
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace beeBook;

public partial class ButtonStyle
{
    internal static int ReadColorArgb(ref Color color, short first, short second)
    {
        return color.ToArgb();
    }

    internal static Point GetCursorPosition(short first, char second)
    {
        return Cursor.Position;
    }

    internal static string ConcatPair<T0, T1>(T0 text, T1 right, short width, char height)
        where T0 : class
        where T1 : class
    {
        // The double cast requires both arguments to be strings or null at run time, and any other
        // type throws InvalidCastException; string.Concat treats a null argument as empty.
        return string.Concat((string)(object)text, (string)(object)right);
    }

    internal static TableLayoutControlCollection GetPanelControls<T0>(T0 layout, int right, short height)
        where T0 : TableLayoutPanel
    {
        return layout.Controls;
    }

    internal static void AddControlToCollection<T0, T1>(T0 controls, T1 control, int column, int row, char width, short status)
        where T0 : TableLayoutControlCollection
        where T1 : Control
    {
        // The control is placed in the cell at the given column and row of the table layout.
        controls.Add(control, column, row);
    }

    internal static void SetRowHeight<T0>(T0 row, int height, char width, int baseComparer)
        where T0 : GridTextRow
    {
        row.RowHeight = height;
    }

    internal static GridGroupByRow? GetGroupByRow<T0>(T0 panel, char right, int height)
        where T0 : GridPanel
    {
        return panel.GroupByRow;
    }

    internal static void SetWatermarkText<T0, T1>(T1 row, T0 value, int height, char byteComparer)
        where T0 : class
        where T1 : GridGroupByRow
    {
        // The value must be a string or null at run time, otherwise the cast throws before the
        // watermark is set.
        row.WatermarkText = (string)(object)value;
    }

    internal static void ConfigureGridPanelRows<T0>(T0 panel, int value, short status, int selector)
        where T0 : GridPanel
    {
        // The case is chosen from selector XOR status minus 90: selector 90 with status 0 gives 0
        // and sets RowHeaderIndexOffset, selector 91 with status 0 gives 1 and sets
        // VirtualRowCount, and any other result sets nothing.
        switch ((selector ^ status) - 90)
        {
            case 0:
                panel.RowHeaderIndexOffset = value;
                break;
            case 1:
                panel.VirtualRowCount = value;
                break;
        }
    }

    internal static void ConfigureGridPanelSizes<T0>(T0 panel, int value, char status, short selector)
        where T0 : GridPanel
    {
        // The same scheme with offset 103: status 103 with selector 0 sets RowHeaderWidth, status
        // 104 with selector 0 sets VirtualRowHeight, and anything else is a no-op.
        switch ((status ^ selector) - 103)
        {
            case 0:
                panel.RowHeaderWidth = value;
                break;
            case 1:
                panel.VirtualRowHeight = value;
                break;
        }
    }

    internal static void SetColumnAutoSizeMode<T0>(T0 column, ColumnAutoSizeMode mode, int version, int status)
        where T0 : GridColumn
    {
        column.AutoSizeMode = mode;
    }

    internal static void SetColumnName<T0, T1>(T0 column, T1 name, short width, char height)
        where T0 : GridColumn
        where T1 : class
    {
        // As with the other casts, a name that is not a string throws InvalidCastException, while
        // null is passed through.
        column.Name = (string)(object)name;
    }

    internal static void SetControlColumnSpan<T0, T1>(T0 layout, T1 control, int span, int byteComparer, char height)
        where T0 : TableLayoutPanel
        where T1 : Control
    {
        layout.SetColumnSpan(control, span);
    }

    internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, int right, short sizeInBytes)
        where T0 : Control
    {
        control.AccessibleRole = role;
    }

    internal static void SetPopupStyle<T0>(T0 item, eDotNetBarStyle style, int right, char version)
        where T0 : PopupItemControl
    {
        item.Style = style;
    }

    internal static void ConfigureIntegerInput<T0>(T0 input, int value, int selector, short status)
        where T0 : IntegerInput
    {
        // Offset 36 here: an XOR result of 36 sets MinValue, 37 sets Value, and any other result
        // leaves the input untouched.
        switch ((selector ^ status) - 36)
        {
            case 0:
                input.MinValue = value;
                break;
            case 1:
                input.Value = value;
                break;
        }
    }

    internal static object? GetControlTag<T0>(T0 client, short code, int right)
        where T0 : Control
    {
        return client.Tag;
    }

    internal static bool IsFiniteValue(double value, int right, short height)
    {
        // The result comes entirely from calneVo.Extensions.IsFinite applied to the value.
        return calneVo.Extensions.IsFinite(value);
    }
}
