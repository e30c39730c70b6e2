using System;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolGrid
{
    // Proxy wrappers of OrderEntryPanel that its callers use and no file holds, written from those calls
    // (the trailing arguments are obfuscation and are ignored).
    internal sealed partial class OrderEntryPanel
    {
        internal static void SetGridEditable<T>(T panel, bool editable, int key1, int key2) where T : GridPanel => panel.ReadOnly = !editable;

        internal static void SetControlState<T>(T control, bool enabled, int key1, int key2) where T : Control => control.Enabled = enabled;

        internal static GridCell GetGridCell<T>(T grid, GridRow row, object column, int key1, char key2) where T : SuperGridControl
            => row?.Cells[Convert.ToInt32(column)];

        internal static bool IsNullOrBlank<T>(T text, int key1, int key2) where T : class => string.IsNullOrEmpty(text as string);

        internal static void SetComboItems<T>(T combo, int value, char key1, int key2) where T : ComboBoxEx => ComboItem.SetComboItem(combo, value);

        internal static void ApplyDisplayFormat<T>(T input, int key1, int key2) where T : beeDoubleInput => input.SetDisplayFormat();
    }
}
