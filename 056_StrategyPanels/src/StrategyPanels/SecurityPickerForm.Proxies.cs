// The proxy members its calls name and no file holds, in the
// classes the calls name (ActionDispatcher, ChainLayoutHelper, InputValidator, ControlDecorator, SecurityChecks,
// StrategyInputForm, VarSettingsControl and Resources.ctlTrades no file holds). Each is the plain step its twin line
// gives: SecuritySelectionForm (the other version of this form: icon path, handle, luminance, the panel's style parts,
// the table's cells and spans, the grid's LicenseKey, ExpandButtonType, ColumnAutoSizeMode, ColumnHeader.RowHeight,
// Columns, FilterLevel, the footer's AllowSelection, RowHeight and Visible, the group-by row's Visible, the selection
// granularity, the static constructor's InitializeResources), or a plain line of this form beside the call (Enabled,
// Click, SuspendLayout, a row's Tag, a cell's column, the security's Quantity and IsDisposed, DialogResult). Where one
// proxy serves two twin lines, the key XOR picks the caller's member. The trailing keys are obfuscation otherwise.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using galdaLio;

namespace StrategyPanels
{
    internal static partial class ActionDispatcher
    {
        internal static void SuspendControlLayout<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }

        internal static bool AreEqual<T0, T1>(T0 left, T1 right, int key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            return left == right;
        }

        internal static void SetRowHeight<T0>(T0 row, int height, int key1, int key2) where T0 : GridTextRow
        {
            row.RowHeight = height;
        }
    }

    internal static partial class ChainLayoutHelper
    {
        internal static int GetBrightness(Color color, int key1, int key2)
        {
            return color.Luminance();
        }

        internal static GridItemsCollection GetRows<T0>(T0 panel, int key1, int key2) where T0 : GridPanel
        {
            return panel.Rows;
        }

        internal static void SetCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx
        {
            panel.CanvasColor = color;
        }
    }

    internal static partial class InputValidator
    {
        internal static CellVisualStyle GetCellStyle<T0>(T0 e, int key1, int key2) where T0 : GridGetCellStyleEventArgs
        {
            return e.Style;
        }

        internal static void SetGradientAngle<T0>(T0 style, int angle, int key1, int key2) where T0 : ItemStyle
        {
            style.GradientAngle = angle;
        }
    }

    internal static partial class ControlDecorator
    {
        internal static void SetControlState<T0>(T0 control, bool enabled, int key1, int key2) where T0 : Control
        {
            control.Enabled = enabled;
        }
    }

    internal static partial class SecurityChecks
    {
        internal static bool IsDisposed<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.IsDisposed;
        }

        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, int key2) where T0 : ColorEx
        {
            color.ColorSchemePart = part;
        }

        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType type, int key1, int key2) where T0 : SuperGridControl
        {
            grid.ExpandButtonType = type;
        }
    }

    internal static partial class StrategyInputForm
    {
        internal static void SetDialogResult<T0>(T0 form, DialogResult result, int key1, int key2) where T0 : Form
        {
            form.DialogResult = result;
        }
    }

    internal static partial class VarSettingsControl
    {
        internal static GridCell GetEventCell<T0>(T0 e, int key1, int key2) where T0 : GridCellEventArgs
        {
            return e.GridCell;
        }
    }

    internal sealed partial class PositionImportControl
    {
        internal static void SetIcon<T0>(T0 form, Icon icon, int key1, int key2) where T0 : Form
        {
            form.Icon = icon;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlTrades
    {
        internal static GridColumn GetColumn<T0>(T0 cell, int key1, int key2) where T0 : GridCell
        {
            return cell.GridColumn;
        }

        internal static TableLayoutControlCollection GetTableControls<T0>(T0 layout, int key1, int key2) where T0 : TableLayoutPanel
        {
            return layout.Controls as TableLayoutControlCollection;
        }
    }

    internal static partial class ctlStrategy
    {
        internal static string CombinePaths<T0, T1, T2>(T0 path1, T1 path2, T2 path3, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return Path.Combine(path1 as string, path2 as string, path3 as string);
        }
    }

    internal static partial class ctlStrategyLegs
    {
        internal static AppDomain GetCurrentDomain(int key1, int key2)
        {
            return AppDomain.CurrentDomain;
        }

        internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType type, int key1, int key2) where T0 : GridPanel
        {
            panel.ExpandButtonType = type;
        }
    }

    internal sealed partial class ctlGeneral
    {
        internal static void AddColumn<T0>(GridColumnCollection columns, T0 column, int key1, int key2) where T0 : GridColumn
        {
            columns.Add(column);
        }

        internal static void SetColumnSpan<T0, T1>(T0 layout, T1 control, int span, int key1, int key2) where T0 : TableLayoutPanel where T1 : Control
        {
            layout.SetColumnSpan(control, span);
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static string GetBaseDirectory(AppDomain domain, int key1, int key2)
        {
            return domain.BaseDirectory;
        }

        internal static object GetElementTag<T0>(T0 element, int key1, int key2) where T0 : GridElement
        {
            return element.Tag;
        }
    }

    internal sealed partial class frmLoadFromPortfolio
    {
        internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, int key1, int key2) where T0 : GridPanel
        {
            return panel.ColumnHeader;
        }
    }

    internal sealed partial class frmStrategySettings
    {
        internal static void SetAutoSizeMode<T0>(T0 panel, ColumnAutoSizeMode mode, int key1, int key2) where T0 : GridPanel
        {
            panel.ColumnAutoSizeMode = mode;
        }
    }
}

namespace IxroLio.Strategy.Forms.Strategy
{
    public partial class frmEnterWhatIfVolatilityMessage
    {
        internal static object GetRowTag<T0>(T0 row, int key1, int key2) where T0 : GridElement
        {
            return row.Tag;
        }

        internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, int key1, int key2) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }
    }
}

namespace IxroLio.Strategy.Forms.Basket
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, int key1, int key2) where T0 : GridPanel
        {
            return panel.GroupByRow;
        }
    }
}

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static bool FileExists(string path, int key1, int key2)
        {
            return File.Exists(path);
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsCurrencySimple
    {
        internal static GridColumnCollection GetColumns<T0>(T0 panel, int key1, int key2) where T0 : GridPanel
        {
            return panel.Columns;
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static bool HasHandle<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.IsHandleCreated;
        }

        internal static ColorEx GetBackColor1<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            return style.BackColor1;
        }
    }
}

namespace IxroLio.Strategy.Resources.Controls
{
    internal partial class ctlStrategySettingsAdditionalPayoff
    {
        internal static Font GetFont<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Font;
        }
    }
}

namespace IxroLio.Strategy.Controls.Equity
{
    internal static partial class ctlEquityChart
    {
        internal static void AddClickHandler<T0>(T0 control, EventHandler handler, int key1, int key2) where T0 : Control
        {
            control.Click += handler;
        }

        internal static void SuspendFormLayout<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }

        internal static void SetSelectionGranularity<T0>(T0 panel, SelectionGranularity granularity, int key1, int key2) where T0 : GridPanel
        {
            panel.SelectionGranularity = granularity;
        }

        internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, int key1, int key2) where T0 : GridPanel
        {
            panel.FilterLevel = level;
        }

        internal static StyleType GetStyleType<T0>(T0 e, int key1, int key2) where T0 : GridGetCellStyleEventArgs
        {
            return e.StyleType;
        }
    }
}

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlTrades
    {
        // The twin's footer lines, in the same order: AllowSelection = false, RowHeight = 40, Visible = false; the
        // group-by row's flag is its Visible (twin: GroupByRow.Visible = false).
        internal static void SetElementFlag<T0>(T0 element, bool value, int key1, int key2) where T0 : GridElement
        {
            switch (key1 ^ key2)
            {
                case 2:
                    element.Visible = value;
                    break;
                case 3:
                    element.AllowSelection = value;
                    break;
            }
        }

        internal static GridFooter GetTitleRow<T0>(T0 panel, int key1, int key2) where T0 : GridPanel
        {
            return panel.Footer;
        }

        internal static ColorEx GetForeColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            return style.ForeColor;
        }
    }
}

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        internal static void SetHeaderSize<T0>(T0 header, int height, int key1, int key2) where T0 : GridColumnHeader
        {
            header.RowHeight = height;
        }

        internal static void Initialize()
        {
            IxroLio.Strategy.Properties.Resources.InitializeResources();
        }
    }
}

namespace IxroLio.Strategy.Properties
{
    internal partial class Resources
    {
        internal static void AddToCell(TableLayoutControlCollection controls, Control control, int column, int row, int key1, int key2)
        {
            controls.Add(control, column, row);
        }

        internal static void SetText<T0>(T0 grid, string licenseKey, int key1, int key2) where T0 : SuperGridControl
        {
            grid.LicenseKey = licenseKey;
        }

        internal static double GetSecurityQuantity<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.Quantity;
        }
    }
}
