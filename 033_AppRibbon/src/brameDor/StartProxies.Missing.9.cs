// Call wrappers that the start's code calls and no file held: SuperGridView.cs (the settings grid the start's
// settings panel holds; no twin), the control box lines of MainTabbedForm.cs's constructor, two of MainForm.Constructor.cs's start
// steps, MainRibbonForm.HistoricalImpliedComparison.cs's comparison panel openers and MainRibbonForm.PremiumClicks.cs's ribbon handlers (the scanner, TPO chart
// and watchlist buttons). Each pinned one does what its name, arguments and the use of its result say, or as its twin (named
// beside it); the trailing arguments are obfuscation and are ignored, except in the key-switched one (only the key a call
// pins). Those marked "Not pinned by any caller" are pinned by nothing (not their name, arguments, result, a twin nor a
// field): they do nothing or return the empty value of their type.
using System.Security;

namespace brameDor.Resources.Forms
{
    internal static partial class Aphorisms
    {
        // The font's family (its result and 8.25pt make the value column's italic font).
        [SecuritySafeCritical]
        internal static global::System.Drawing.FontFamily Ⴐ(global::System.Drawing.Font font, int key, int salt)
        {
            return font.FontFamily;
        }
    }
}

namespace brameDor
{
    public static partial class MethodExtensions
    {
        // The family's name (the Font constructor that takes a name, a size and a style).
        [SecuritySafeCritical]
        internal static string Ⴐ(global::System.Drawing.FontFamily family, char key, int salt)
        {
            return family.Name;
        }

        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void Ⴅ(global::DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, int key, char salt)
        {
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ScanStatusControl
    {
        // The grid's font: the control's bold font is handed to the grid.
        [SecuritySafeCritical]
        internal static void Ⴀ<T0>(T0 control, global::System.Drawing.Font font, char key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            control.Font = font;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonOverSpreadWatchlist
    {
        // Starts the grid's data update that LoadSettingsGrid's finally ends (EndDataUpdate).
        [SecuritySafeCritical]
        internal static void Ⴗ(global::DevComponents.DotNetBar.SuperGrid.GridPanel panel, int key, int salt)
        {
            panel.BeginDataUpdate();
        }

        // The scanner's selected symbol entries removed (as its name says: ctlScanner.RemoveSelectedSymbol).
        [SecuritySafeCritical]
        internal static void RemoveSymbolEntries(global::garraTra.ctlScanner scanner, int key, int salt)
        {
            scanner.RemoveSelectedSymbol();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonTPOImages
    {
        // The panel's row height (GetTotalGridHeight: row height times row count).
        [SecuritySafeCritical]
        internal static int Ⴗ(global::DevComponents.DotNetBar.SuperGrid.GridPanel panel, int key, char salt)
        {
            return panel.DefaultRowHeight;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class ctlSidebarAlerts
    {
        // The panel's selected rows (the Enter handler acts on the first selected row; the grid selects one row).
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.SelectedElementCollection Ⴅ(global::DevComponents.DotNetBar.SuperGrid.GridPanel panel, char key, char salt)
        {
            return panel.GetSelectedRows();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyVolatilitySmile
    {
        // The style the cell-style handler sets its font on (checked for null before e.Style.Font is set).
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle ႥႳ(global::DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs e, int key, int salt)
        {
            return e.Style;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonWindow
    {
        // A text decoder keyed by a type: its table is not in the source, so it returns no text.
        [SecuritySafeCritical]
        internal static string Ⴍ(global::System.Type keyType, int key, int salt)
        {
            return string.Empty;
        }
    }
}

namespace App.Ribbon
{
    internal partial class PowerSavingsPanel
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void ApplyGridPanelHeaders(global::DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, int key, int salt)
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyHedgingCharts
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void Ⴐ(global::DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, char key, int salt)
        {
        }
    }
}

namespace brameDor
{
    public partial class GlobalWorkspace
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void Ⴈ(global::DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, int key, int salt)
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyWhatIf
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void Ⴐ(global::DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, int key, int salt)
        {
        }
    }
}

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsMessages
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void Ⴓ<T0>(T0 grid, global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType value, int key, int salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class frmMainImages
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static object ႰႭ<T0>(T0 grid, char key, char salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            return null;
        }
    }
}

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void Ⴀ(object target, global::System.Drawing.Color color, int key, int salt)
        {
        }
    }
}

namespace App.Ribbon
{
    internal partial class ThemeSettingsControl
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static global::System.Drawing.Color GetAccentColor(char key, char salt)
        {
            return global::System.Drawing.Color.Empty;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonNew
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void Ⴃ<T0>(T0 grid, string text, char key, int salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
        }
    }
}

namespace App.Ribbon
{
    // The proxy host SuperGridView.cs and MainTabbedForm.cs name (in no file; MainRibbonForm.25.3.cs and 80.3.cs, other builds' pieces, call it too).
    internal static partial class AlertSettingsPanel
    {
        // The item's command parameter (as its name says; BaseItem.CommandParameter), read from the form's resources (MainTabbedForm.cs).
        [SecuritySafeCritical]
        internal static void SetItemCommandParameter<T0>(T0 item, object value, int key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            item.CommandParameter = value;
        }

        // The key event marked handled (as its name says; SuperGridView's Enter handler sets it only when a row acts).
        [SecuritySafeCritical]
        internal static void SetKeyEventHandled(global::System.Windows.Forms.KeyEventArgs e, bool handled, int key, char salt)
        {
            e.Handled = handled;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyMontecarlo
    {
        // Key-switched by key XOR salt (MainTabbedForm.cs's control box items, 110 before the item's Name, 111 after it). 111: the item's
        // text, as its twin RibbonIcebergPortfolio.SetItemText (BaseItem.Text); 110 is pinned by no caller and does nothing.
        [SecuritySafeCritical]
        internal static void SetItemText<T0, T1>(T1 item, T0 text, int key, int salt) where T0 : class where T1 : global::DevComponents.DotNetBar.BaseItem
        {
            switch (key ^ salt)
            {
                case 111:
                    item.Text = text as string;
                    break;
            }
        }
    }
}

namespace brameDor
{
    internal partial class frmAbout
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void SetItemText<T0>(T0 item, string text, int key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonChart
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void SetItemText<T0, T1>(T1 item, T0 text, int key, int salt) where T0 : class where T1 : global::DevComponents.DotNetBar.BaseItem
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyGeneral
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void SetItemValue<T0>(T0 item, object value, int key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyPlanning
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void SetControlColor<T0>(T0 control, global::System.Drawing.Color color, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
        }
    }
}

namespace brameDor
{
    public partial class frmConnectDataFeed
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void SetControlColor<T0>(T0 control, global::System.Drawing.Color color, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
        }
    }
}

namespace brameDor
{
    public partial class FormGlobalLayout
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void SetTabOption<T0>(T0 tabControl, bool value, char key, int salt) where T0 : global::DevComponents.DotNetBar.SuperTabControl
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonChartImages
    {
        // The configured Metro theme applied (MainForm.Constructor.cs, once the predefined theme of that name is found), as its twin
        // FrmViewer.ApplyMetroColorParameters (081: StyleManager.MetroColorGeneratorParameters).
        [SecuritySafeCritical]
        internal static void ApplyMetroTheme(global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key, int salt)
        {
            global::DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters = parameters;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyTrades
    {
        // A resource text (the bundled folder's name, MainForm.Constructor.cs): its table is not in the source, so it returns no text.
        [SecuritySafeCritical]
        internal static string GetAlertButtonTag(int key, int salt)
        {
            return string.Empty;
        }
    }
}

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsSpeech
    {
        // The scanner's symbol list loaded (as its name says: ctlScanner.LoadSymbolList).
        [SecuritySafeCritical]
        internal static void LoadSymbolListFromScanner(global::garraTra.ctlScanner scanner, int key, int salt)
        {
            scanner.LoadSymbolList();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTools
    {
        // The scanner saved (as its name says: ctlScanner.SaveStockScanner).
        [SecuritySafeCritical]
        internal static void SaveScannerSettings(global::garraTra.ctlScanner scanner, char key, int salt)
        {
            scanner.SaveStockScanner();
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartBacktest
    {
        // The scanner's condition removed (as its name says: ctlScanner.RemoveCondition).
        [SecuritySafeCritical]
        internal static void ClearScannerCondition(global::garraTra.ctlScanner scanner, int key, int salt)
        {
            scanner.RemoveCondition();
        }

        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void AdvanceTpoStep(global::velroLio.TPOChart chart, int key, char salt)
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonHelp
    {
        // The TPO chart's template saved into the folder, as its twin RibbonChart.LoadChartTemplate (TPOChart.LoadTemplate) the open handler calls.
        [SecuritySafeCritical]
        internal static void SaveChartTemplate<T0, T1>(T0 chart, T1 folder, char key, int salt) where T0 : global::velroLio.TPOChart where T1 : class
        {
            chart.SaveTemplate(folder as string);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        // The TPO chart's zoom reset (as its name says: TPOChart.ResetZoom).
        [SecuritySafeCritical]
        internal static void ResetChartZoom(global::velroLio.TPOChart chart, int key, int salt)
        {
            chart.ResetZoom();
        }
    }
}

namespace App.Ribbon
{
    internal partial class OrderConfirmationControl
    {
        // The TPO chart printed (as its name says: TPOChart.PrintChart).
        [SecuritySafeCritical]
        internal static void PrintTpoChart(global::velroLio.TPOChart chart, int key, int salt)
        {
            chart.PrintChart();
        }
    }
}

namespace brameDor
{
    internal static partial class frmCalcoliRapidiCommissioni
    {
        // The watchlist's indicators saved (as its name says: ctlWatchlist.SaveIndicatorsList).
        [SecuritySafeCritical]
        internal static void SaveIndicators(global::dalmeRel.ctlWatchlist watchlist, char key, char salt)
        {
            watchlist.SaveIndicatorsList();
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ComboBoxHelper
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void DeleteWatchlistRows(global::dalmeRel.ctlWatchlist watchlist, int key, char salt)
        {
        }
    }
}

namespace brameDor
{
    internal partial class SplashScreen
    {
        // The comparison panel's title (its tab text), as its twin RibbonWatchlist.GetTitle in 05.Volatility.cs's lines (CtlHistoricalImpliedComparison.Title).
        [SecuritySafeCritical]
        internal static string GetComparisonTitle<T0>(T0 comparison, int key, int salt) where T0 : global::IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison
        {
            return comparison.Title;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergPortfolio
    {
        // The comparison saved to the file named in its save dialog (CtlHistoricalImpliedComparison.SaveToFile), before its title is
        // copied to its tab, as the twin SaveHistoricalImpliedComparison (05.Volatility.cs: SaveComparison, then the tab's text).
        [SecuritySafeCritical]
        internal static void RefreshComparison<T0>(T0 comparison, int key, char salt) where T0 : global::IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison
        {
            comparison.SaveToFile();
        }
    }
}
