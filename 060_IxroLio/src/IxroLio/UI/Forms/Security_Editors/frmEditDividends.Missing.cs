// Used by the dividends editor frmEditDividends (its column ids, its grid's begin-edit handler and the proxy wrappers
// it and its designer call, which no file holds), each in the class the call names; only the members called. The
// trailing key arguments of the wrappers are obfuscation and are ignored, except where one wrapper stands for two
// settings: there the call's key pair picks the setting (the designer sets a control's properties in the order of their
// names: a tab control's CloseButtonOnTabsAlwaysDisplayed after BackColor and HorizontalText after ForeColor, as in
// 056's frmStrategySettings.Designer.cs, which sets both false as here).
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using renlaVel;

namespace IxroLio.UI.Forms.Security_Editors
{
    public partial class frmEditDividends
    {
        // The grid's columns, as setGroupStyle lists them.
        internal enum ColumnID
        {
            Date,
            Dividend,
            Taxation
        }

        // The grid's BeginEdit handler: not pinned by any caller (the double-click handler already unlocks the cell).
        void OnEditPersent1(object sender, GridEditEventArgs e)
        {
        }
    }

    public partial class frmEditOption
    {
        // Set after GroupByRow and before ReadOnly (the underlying list's designer sets MultiSelect false there).
        internal static void ConfigureGridPanel(GridPanel panel, bool value, char key1, char key2) => panel.MultiSelect = value;
    }
}

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmUnderlyingInfo
    {
        // Moved from frmUnderlyingInfo.cs (left out), which the dividends editor calls.
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetColumn<T0>(T0 columnTag, char key1, char key2) where T0 : beeUI.GenericColumnTag
        {
            // Because of the as cast, this returns null when GetColum yields anything that is not
            // a GridColumn, so callers must allow for null.
            return (object)columnTag.GetColum() as DevComponents.DotNetBar.SuperGrid.GridColumn;
        }
    }
}

namespace IxroLio.UI.Resources
{
    internal sealed partial class ctlStrategyHistoricalGreeksComposition
    {
        // Not pinned by any caller (a grid panel flag set between AllowEdit and ColumnAutoSizeMode): nothing is set.
        internal static void ApplyGridPanelSettings(GridPanel panel, bool value, char key1, int key2)
        {
        }
    }
}

namespace App.OptionStrategyEditors
{
    internal sealed partial class DividendsEditor
    {
        internal static void ApplyTabOptions(SuperTabControl tabControl, bool value, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 30:
                    tabControl.CloseButtonOnTabsAlwaysDisplayed = value;
                    break;
                case 31:
                    tabControl.HorizontalText = value;
                    break;
            }
        }

        // A new row is opened for editing as the double-click handler opens one: AllowEdit, then ReadOnly off.
        internal static void ApplyRowOptions(GridRow row, bool value, int key1, int key2) => row.AllowEdit = value;
    }

    internal partial class UnderlyingEditorControl
    {
        // Set after ColumnHeader.RowHeight and before ExpandButtonType: the panel's DefaultRowHeight.
        internal static void SetGridRowHeight(GridPanel panel, int height, int key1, int key2) => panel.DefaultRowHeight = height;
    }

    internal sealed partial class UnderlyingSettingsPanel
    {
        internal static double RoundValue(double value, int key1, int key2) => Math.Round(value);
    }

    internal partial class DividendsForm
    {
        // Not pinned by any caller (the realized dividends view holds no list of its own in any file): shows nothing.
        internal void SetDividends(Dividends dividends, string currencySymbol)
        {
        }
    }
}
