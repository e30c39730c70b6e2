// Obfuscation proxies that the filter window (CointegrationResultForm.cs) names on other classes and that no file
// holds, with the few that SpreadChartControl3 names; the trailing key arguments are ignored unless a proxy is key-switched (said at the proxy). Their bodies
// follow the window's plain twin, Cointegration/CointegrationFilterForm.cs, where it shows the call.
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix
{
    public partial class CointegrationParams
    {
        internal static int GetManagedThreadId<T0>(T0 thread, char key1, char key2)
        {
            return (thread as Thread).ManagedThreadId;
        }

        internal static void SetColumnName<T0, T1>(T1 column, T0 name, int key1, char key2) where T0 : class where T1 : GridColumn
        {
            column.Name = name as string;
        }
    }

    public partial class TALNOTIXResult
    {
        internal static GridCell GetCell<T0, T1>(T0 cells, T1 column, int key1, char key2) where T0 : GridCellCollection where T1 : GridColumn
        {
            return cells[column];
        }

        internal static void SetRowHeaderWidth<T0>(T0 panel, int width, int key1, int key2) where T0 : GridPanel
        {
            panel.RowHeaderWidth = width;
        }
    }

    public partial class JohansenCointegrationResults
    {
        internal static void AddControlToLayout<T0, T1>(T1 controls, T0 control, int column, int row, int key1, int key2) where T0 : Control where T1 : TableLayoutControlCollection
        {
            controls.Add(control, column, row);
        }

        internal static bool StringsEqual<T0, T1>(T0 first, T1 second, int key1, char key2)
        {
            return string.Equals(first as string, second as string);
        }

        internal static string GetBaseDirectory<T0>(T0 domain, int key1, char key2)
        {
            return (domain as AppDomain).BaseDirectory;
        }
    }

    public partial class frmOverspreadNotification
    {
        internal static int GetProgressMaximum<T0>(T0 progressBar, int key1, int key2) where T0 : ProgressBarX
        {
            return progressBar.Maximum;
        }
    }

    public partial class SpreadSettingsForm
    {
        internal static void AddClickHandler<T0, T1>(T0 control, T1 handler, int key1, char key2) where T0 : Control where T1 : class
        {
            control.Click += handler as EventHandler;
        }
    }

    public partial class ZScoreBacktestResult
    {
        internal static object GetRows<T0>(T0 container, int key1, int key2) where T0 : GridContainer
        {
            return container.Rows;
        }

        internal static void SetColumnSpan<T0, T1>(T1 layout, T0 control, int span, char key1, char key2) where T0 : Control where T1 : TableLayoutPanel
        {
            layout.SetColumnSpan(control, span);
        }

        internal static void SetFormIcon<T0, T1>(T1 form, T0 icon, int key1, char key2) where T1 : Form
        {
            form.Icon = icon as Icon;
        }
    }

    public partial class ctlSpreadViewStategy
    {
        internal static string CombinePath<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, int key2)
        {
            return Path.Combine(first as string, second as string, third as string);
        }
    }

    public partial class TradeOrder
    {
        internal static void SetRowHeight<T0>(T0 header, int height, int key1, int key2) where T0 : GridColumnHeader
        {
            header.RowHeight = height;
        }
    }

    public partial class QQResult
    {
        internal static void SetFont<T0, T1>(T0 control, T1 font, char key1, char key2) where T0 : Control
        {
            control.Font = font as Font;
        }
    }

    internal sealed partial class AssetActionsDialog
    {
        internal static string ReplaceText<T0>(T0 text, char oldChar, char newChar, int key1, char key2) where T0 : class
        {
            return (text as string)?.Replace(oldChar, newChar);
        }
    }
}

namespace lorriTix.Resources.Classes
{
    internal sealed partial class AssetInternalPosition
    {
        internal static Thread GetCurrentThread(char key1, int key2)
        {
            return Thread.CurrentThread;
        }

        internal static GridCell GetGridCell<T0>(T0 e, char key1, int key2) where T0 : GridCellEventArgs
        {
            return e.GridCell;
        }

        internal static string FormatText<T0, T1, T2>(T2 format, T0 arg0, T1 arg1, char key1, int key2) where T2 : class
        {
            return string.Format(format as string, arg0, arg1);
        }
    }

    internal sealed partial class Filters
    {
        internal static void SetTextVisible<T0>(T0 progressBar, bool visible, int key1, int key2) where T0 : ProgressBarX
        {
            progressBar.TextVisible = visible;
        }

        internal static void SetProgressValue<T0>(T0 progressBar, int value, char key1, int key2) where T0 : ProgressBarX
        {
            progressBar.Value = value;
        }
    }
}

namespace lorriTix.Resources.Forms
{
    internal sealed partial class frmInvalidData
    {
        internal static GridCellCollection GetRowCells<T0>(T0 row, int key1, int key2) where T0 : GridRow
        {
            return row.Cells;
        }

        internal static GridRow GetCellRow<T0>(T0 cell, char key1, char key2) where T0 : GridCell
        {
            return cell.GridRow;
        }
    }

    internal static partial class frmSpreadGridView
    {
        internal static int ReadMinimum<T0>(T0 progressBar, int key1, int key2) where T0 : ProgressBarX
        {
            return progressBar.Minimum;
        }
    }

    // The frmSpreadSymbols_it resource class is in no file; only this proxy of it is named (CointegrationResultForm, CointegrationForm).
    internal sealed partial class frmSpreadSymbols_it
    {
        internal static AppDomain GetCurrentAppDomain(char key1, int key2)
        {
            return AppDomain.CurrentDomain;
        }

        internal static void ApplyAccessibleRole<T0>(T0 control, AccessibleRole role, int key1, int key2) where T0 : Control
        {
            control.AccessibleRole = role;
        }
    }
}

namespace lorriTix.Resources.Forms.MainForm
{
    internal sealed partial class Common
    {
        internal static object GetElementTag<T0>(T0 element, char key1, int key2) where T0 : GridElement
        {
            return element.Tag;
        }

        internal static void SetItemStyle<T0>(T0 item, eDotNetBarStyle style, int key1, int key2) where T0 : BaseItemControl
        {
            item.Style = style;
        }
    }
}

namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlCointegrationResult
    {
        internal static object GetCellValue<T0>(T0 cell, char key1, char key2) where T0 : GridCell
        {
            return cell.Value;
        }
    }

    internal partial class ctlSpreadViewStatistical
    {
        internal static void SetEnabledState<T0>(T0 control, bool enabled, int key1, int key2) where T0 : Control
        {
            control.Enabled = enabled;
        }
    }

    internal sealed partial class ctlSpreadViewStatistical_it
    {
        internal static void SetProgressMaximum<T0>(T0 progressBar, int maximum, int key1, char key2) where T0 : ProgressBarX
        {
            progressBar.Maximum = maximum;
        }
    }

    internal partial class Columns
    {
        internal static void SetColumnAutoSizeMode<T0>(T0 panel, ColumnAutoSizeMode mode, int key1, int key2) where T0 : GridPanel
        {
            panel.ColumnAutoSizeMode = mode;
        }
    }
}

namespace App.Charting
{
    internal sealed partial class SpreadChartControl4
    {
        internal static TableLayoutControlCollection GetLayoutControls<T0>(T0 layout, char key1, int key2) where T0 : TableLayoutPanel
        {
            return layout.Controls;
        }

        internal static void SetReadOnly<T0>(T0 column, bool value, int key1, int key2) where T0 : GridColumn
        {
            column.ReadOnly = value;
        }
    }

    internal sealed partial class CointegrationMonitorView2
    {
        internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 comboBox, int key1, char key2) where T0 : ComboBoxEx
        {
            return comboBox.Items;
        }
    }

    internal sealed partial class SpreadChartControl2
    {
        // Key-switched: key1 ^ key2 = 69 suspends the control's layout (the designer's SuspendLayout calls, resumed at
        // its end), 70 hides it (the close button; the twin form's close handler calls Hide). Other keys do nothing.
        internal static void SuspendLayoutAndHide<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 69:
                    control.SuspendLayout();
                    break;
                case 70:
                    control.Hide();
                    break;
            }
        }

        // Key-switched: key1 ^ key2 = 43 sets ReadOnly (the twin form sets PrimaryGrid.ReadOnly = false in its constructor
        // and true in its designer at the same places). Other keys are not pinned by any caller and do nothing.
        internal static void ConfigureGrid<T0>(T0 container, bool value, int key1, int key2) where T0 : GridContainer
        {
            if ((key1 ^ key2) == 43)
                container.ReadOnly = value;
        }

        internal static void SetColumnAutoSize<T0>(T0 column, ColumnAutoSizeMode mode, int key1, int key2) where T0 : GridColumn
        {
            column.AutoSizeMode = mode;
        }
    }

    internal sealed partial class CointegrationMonitorView
    {
        internal static void SuspendLayoutOf<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            control.SuspendLayout();
        }
    }

    internal sealed partial class CointegrationMonitorForm
    {
        internal static Font GetControlFont<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            return control.Font;
        }

        // The spread chart's cross hair box takes the template's crosshair area colour (SpreadChartControl3's designer).
        internal static void SetBackgroundColor(beeUI.CrossHairHelper crossHair, Color color, int key1, int key2)
        {
            crossHair.BackgroundColor = color;
        }
    }

    // Types that the window's decoder calls name only as keys (typeof) and that no file holds.
    internal sealed class SpreadHost
    {
    }

    internal sealed class SymbolHost
    {
    }

    internal partial class MarketOrderGrid
    {
        internal static calneVo.LanguageSettings.Language GetCurrentLanguage(int key1, char key2)
        {
            return calneVo.LanguageSettings.CurrentLanguageID;
        }
    }

    internal sealed partial class CointegrationGridPanel
    {
        internal static object GetHeaderText<T0>(T0 column, int key1, char key2) where T0 : GridColumn
        {
            return column.HeaderText;
        }
    }
}

// These bodies are not pinned by any caller (a grid panel or container flag set from a bool; the twin form's matching
// calls are obfuscated too): they do nothing.
namespace lorriTix
{
    public partial class frmOverspreadNotification
    {
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, char key1, int key2) where T0 : GridPanel
        {
        }
    }

    public partial class ctlSpreadViewTechnical
    {
        internal static void SetGridPanelOption<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
        {
        }
    }
}

namespace lorriTix.Resources.Forms
{
    internal sealed partial class FrmRealMarketSettingsHeaders
    {
        // The grid's expand button type, as the same proxy of the other parts sets it (016's NativeRichTextBox, 086's
        // MarginSummary).
        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType type, char key1, int key2) where T0 : SuperGridControl
        {
            grid.ExpandButtonType = type;
        }
    }
}

namespace App.Charting
{
    internal sealed partial class CointegrationGridPanel
    {
        internal static void ConfigureContainer<T0>(T0 container, bool value, int key1, int key2) where T0 : GridContainer
        {
        }
    }
}
