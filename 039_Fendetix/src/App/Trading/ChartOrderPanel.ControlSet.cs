/*
 * Supplies the chart order panel with static helpers, most of which forward to one property read,
 * property write or call on a WinForms, DotNetBar, SuperGrid or data-feed object, and return fixed
 * colours otherwise. The two nested classes only hold references, grouping an order entry's
 * controls and colours, and a picture box with its component container.
 */
namespace App.Trading;

using System;
using System.Drawing;
using System.Windows.Forms;

using DataFeed;

using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;

internal sealed partial class ChartOrderPanel : ChartOrderParameters {
    internal System.Windows.Forms.Label ChartLabel;

    [System.Security.SecuritySafeCritical]
    static internal void SetControlText<T0, T1>(T0 control, T1 text, short key1, char key2) where T0 : System.Windows.Forms.Control where T1 : class {
        // The cast through object lets any reference type compile, but a non-string argument
        // throws InvalidCastException at run time, while null passes through and clears the text.
        control.Text = (string)(object)text;
    }

    [System.Security.SecuritySafeCritical]
    static internal System.Drawing.Color GetTransparentColor(char key1, short key2) {
        return System.Drawing.Color.Transparent;
    }

    [System.Security.SecuritySafeCritical]
    static internal DevComponents.DotNetBar.SuperTabControlPanel GetSelectedPanel<T0>(T0 tabControl, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControl {
        // The as cast yields null when nothing is selected or the selected panel is not a
        // SuperTabControlPanel, so callers must check for null.
        return tabControl.SelectedPanel as DevComponents.DotNetBar.SuperTabControlPanel;
    }

    [System.Security.SecuritySafeCritical]
    static internal System.Array GetEnumValues<T0>(T0 enumType, int key1, short key2) where T0 : System.Type {
        // Enum.GetValues throws ArgumentException when the given type is not an enum, and the
        // returned array is ordered by underlying value.
        return System.Enum.GetValues(enumType);
    }

    [System.Security.SecuritySafeCritical]
    static internal int GetGridMetric<T0>(T0 panel, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
        // The two key characters choose the metric, for example key1 'a' (97) with key2 3 gives 97
        // ^ 3 = 98, minus 98 is 0, so the row height is returned, and key2 2 gives 99, so the
        // virtual row count is returned.
        switch ((key2 ^ key1) - 98) {
        case 0:
            return panel.DefaultRowHeight;
        case 1:
            return panel.VirtualRowCount;
        default:
            // Any other key pair falls back to a constant instead of throwing.
            return 15;
        }
    }

    [System.Security.SecuritySafeCritical]
    static internal bool IsBookConnected<T0>(T0 book, char key1, char key2) where T0 : DataFeed.CtlBaseBook {
        return book.Connected;
    }

    [System.Security.SecuritySafeCritical]
    static internal bool IsControlDisposed<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control {
        return control.IsDisposed;
    }

    [System.Security.SecuritySafeCritical]
    static internal void RefreshControl<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control {
        // Update repaints already invalidated regions at once, without invalidating anything new,
        // so unchanged areas are not redrawn.
        control.Update();
    }

    [System.Security.SecuritySafeCritical]
    static internal int AddGridColumn<T0, T1>(T0 columns, T1 column, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn {
        return columns.Add(column);
    }

    [System.Security.SecuritySafeCritical]
    static internal bool IsButtonChecked<T0>(T0 button, char key1, int key2) where T0 : DevComponents.DotNetBar.ButtonX {
        return button.Checked;
    }

    [System.Security.SecuritySafeCritical]
    static internal void SetCheckBoxChecked<T0>(T0 checkBox, bool value, short key1, int key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX {
        checkBox.Checked = value;
    }

    [System.Security.SecuritySafeCritical]
    static internal System.Drawing.Color GetHighlightColor(char key1, char key2) {
        return System.Drawing.Color.Yellow;
    }

    [System.Security.SecuritySafeCritical]
    static internal void SetControlEnabled<T0>(T0 control, bool value, int key1, short key2) where T0 : System.Windows.Forms.Control {
        control.Enabled = value;
    }

    [System.Security.SecuritySafeCritical]
    static internal void SetExpandedBounds<T0>(T0 panel, System.Drawing.Rectangle bounds, char key1, short key2) where T0 : DevComponents.DotNetBar.ExpandablePanel {
        panel.ExpandedBounds = bounds;
    }

    [System.Security.SecuritySafeCritical]
    static internal string ConcatStrings<T0, T1>(T1 first, T0 second, short key1, short key2) where T0 : class where T1 : class {
        // The parameters are concatenated in declared order, T1 before T0, and string.Concat
        // treats a null string as empty.
        return string.Concat((string)(object)first, (string)(object)second);
    }

    [System.Security.SecuritySafeCritical]
    static internal System.AppDomain GetCurrentAppDomain(short key1, int key2) {
        return System.AppDomain.CurrentDomain;
    }

    /// <summary>
    /// Bundles the colours, side, panels, inputs, labels and submit button that belong to one order
    /// entry, so code can pass them around as one object.
    /// </summary>
    internal sealed class ControlSet
    {
        internal System.Drawing.Color HeaderColor;
        internal System.Drawing.Color AccentColor;
        internal Side OrderSide;
        internal PanelEx HeaderPanel;
        internal beeDoubleInput PriceInput;
        internal ExpandablePanel DetailsPanel;
        internal beeTableLayoutPanel LayoutPanel;
        internal System.Windows.Forms.Label TitleLabel;
        internal ButtonX SubmitButton;
        internal beeDoubleInput QuantityInput;
        internal System.Windows.Forms.Label StatusLabel;
    }

    /// <summary>
    /// Keeps the picture box together with the component container.
    /// </summary>
    internal sealed class PictureHolder
    {
        internal System.ComponentModel.IContainer Components;
        internal System.Windows.Forms.PictureBox LogoBox;
    }
}
