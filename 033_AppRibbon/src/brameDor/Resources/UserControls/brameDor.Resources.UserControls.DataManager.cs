/*
 * Thin static wrappers that each read or set one property, or call one method, on grid, bar,
 * panel, timer, combo-box and file objects, so other classes reach these members through
 * DataManager. Two selector methods compute a case number as the XOR of their two arguments minus
 * a fixed offset. One uses it to pick a colour, the other to run one of several shutdown or
 * startup calls. The nested ControlSet only groups a set of form controls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.UI.WinForm.Controls;

namespace brameDor.Resources.UserControls;

internal sealed partial class DataManager
{
    [SecuritySafeCritical]
    internal static object GetGridElementTag<T>(T element, short key, int check) where T : GridElement
    {
        return element.Tag;
    }

    [SecuritySafeCritical]
    internal static Color ChooseColor(short selector, short key)
    {
        // The case is (key XOR selector) minus 31. For example, selector 32 with key 0 gives 1 and
        // returns Transparent. Any result other than 0, 1 or 2 returns default(Color), which is
        // Color.Empty.
        switch ((key ^ selector) - 31)
        {
            case 0:
                return Color.DarkRed;
            case 1:
                return Color.Transparent;
            case 2:
                return SystemColors.Control;
            default:
                return default;
        }
    }

    [SecuritySafeCritical]
    internal static ElementStyle GetPanelStyle<T>(T panel, short key, short check) where T : PanelControl
    {
        return panel.Style;
    }

    [SecuritySafeCritical]
    internal static void ShutdownApplicationServices(int service, char key)
    {
        // The case is (key XOR service) minus 113. For example, service 115 with key '\0' gives 2
        // and shuts down strategy notifications. Results outside 0 to 4 match no case, so a
        // mismatched pair makes no call at all.
        switch ((key ^ service) - 113)
        {
            case 0:
                beeExpertGenerator.PlanningRunner.Terminate();
                break;
            case 1:
                miraFen.ctlChart.ShutdownCharts();
                break;
            case 2:
                IxroLio.Strategy.Forms.Strategy.FrmStrategiesNotifications.Shutdown();
                break;
            case 3:
                System.Windows.Forms.Application.EnableVisualStyles();
                break;
            case 4:
                IxroLio.Portfolio.Import.CsvImport.ImportExcelBloomberg();
                break;
        }
    }

    [SecuritySafeCritical]
    internal static double GetTotalSeconds(ref TimeSpan span, int key, short check)
    {
        return span.TotalSeconds;
    }

    [SecuritySafeCritical]
    internal static void SetTimerEnabled<T>(T timer, bool enabled, char key, short check)
        where T : System.Windows.Forms.Timer
    {
        timer.Enabled = enabled;
    }

    [SecuritySafeCritical]
    internal static GridCell GetMouseEventCell<T>(T args, int key, char check) where T : GridCellMouseEventArgs
    {
        // The "as" cast yields null when the cell is not a GridCell, so callers must handle a null
        // result.
        return args.GridCell as GridCell;
    }

    [SecuritySafeCritical]
    internal static void SetSelectedComboItem<T0, T1>(T1 comboBox, T0 item, char key, int check)
        where T1 : ComboBoxItem
    {
        comboBox.SelectedItem = item;
    }

    [SecuritySafeCritical]
    internal static GridGroupByRow GetGroupByRow<T>(T panel, short key, short check) where T : GridPanel
    {
        return panel.GroupByRow as GridGroupByRow;
    }

    [SecuritySafeCritical]
    internal static string[] GetDirectoryFiles<T0, T1>(T0 path, T1 searchPattern, short key, short check)
        where T0 : class where T1 : class
    {
        // Both arguments are cast through object to string, so a non-string argument throws
        // InvalidCastException. The search covers only the top level of the given directory.
        return Directory.GetFiles((string)(object)path, (string)(object)searchPattern);
    }

    [SecuritySafeCritical]
    internal static string GetStrategyFile<T>(T context, short key, char check) where T : StrategyContext
    {
        return StrategiesManagement.GetStrategyFileName(context);
    }

    [SecuritySafeCritical]
    internal static void FocusItem<T>(T item, short key, char check) where T : BaseItem
    {
        item.Focus();
    }

    [SecuritySafeCritical]
    internal static void SetBarDockTab<T>(T bar, int tabIndex, char key, int check) where T : Bar
    {
        bar.SelectedDockTab = tabIndex;
    }

    [SecuritySafeCritical]
    internal static NShadowInfo GetShadowInfo<T>(T decorator, short key, int check) where T : NShadowDecorator
    {
        // Yields null when ShadowInfo is not an NShadowInfo.
        return decorator.ShadowInfo as NShadowInfo;
    }

    /// <summary>
    /// Groups a logo picture, three labels and an opt-out check box. Each field stays null until
    /// whoever builds the set assigns it.
    /// </summary>
    internal sealed class ControlSet
    {
        internal System.Windows.Forms.PictureBox LogoPicture;
        internal System.Windows.Forms.Label TitleLabel;
        internal CheckBoxX OptOutCheckBox;
        internal System.Windows.Forms.Label DescriptionLabel;
        internal System.Windows.Forms.Label FooterLabel;

        internal ControlSet()
        {
        }
    }
}
