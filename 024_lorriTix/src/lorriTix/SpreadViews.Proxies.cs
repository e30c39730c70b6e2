// Proxies, text getters and decoder key types that the spread views, their charts and the
// settings dialog (RealMarketSettingsView, CointegrationForm, CointegrationMonitorView2) name on other classes and that no file holds;
// the trailing key arguments are ignored. Text getters: their tables are not in the source, so each returns "". Key types (typeof in a
// decoder call) are empty. (The Views text getters are Views.cs's own.)
// (The spread view opens the pair's actions editor SpreadGridViews.PairSettingsForm.)
// (ShowProperties opens the settings dialog SpreadGridViews.SpreadViewForm.)
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix
{
    public partial class ZScoreBacktestResult
    {
        internal static void SetIcon<T0, T1>(T1 form, Icon icon, int key1, char key2) where T1 : Form
        {
            form.Icon = icon;
        }

        internal static TitleCollection GetTitles(Chart chart, int key1, int key2)
        {
            return chart.Titles;
        }

        // Key-switched colour proxies of the spread charts' designers (SpreadChartControl, SpreadChartControl2): these bodies are not
        // pinned by any caller (no key's colour is in the source), so each returns the empty colour.
        internal static Color GetColor(char key1, int key2)
        {
            return Color.Empty;
        }

        internal static Color SelectColor(char key1, int key2)
        {
            return Color.Empty;
        }
    }

    public partial class ctlSpreadViewAssetsZScore
    {
        internal sealed class RedrawClosure
        {
        }

        internal static bool FileExists<T0>(T0 path, char key1, char key2) where T0 : class
        {
            return System.IO.File.Exists(path as string);
        }
    }

    public partial class ctlSpreadViewTechnical
    {
        // Called with true on the monitor grid's primary panel (CointegrationMonitorView2's designer); which panel flag it sets is not
        // in the source (as ctlCointegrationResult.Proxies' ႷႳ), so it sets none.
        internal static void ApplyPanelFlag(GridPanel panel, bool value, int key1, int key2)
        {
        }
    }

    public partial class TALNOTIXResult
    {
        internal static void ApplyPanelHeight(GridPanel panel, int height, int key1, int key2)
        {
            panel.DefaultRowHeight = height;
        }
    }

    internal sealed partial class AssetActionsDialog
    {
        internal static void SetPointColor(Series series, Color color, char key1, int key2)
        {
            series.Color = color;
        }
    }

    public partial class AssetInternalPosition
    {
        internal static Color ColorFromArgbWithAlpha(int alpha, Color color, char key1, int key2)
        {
            return Color.FromArgb(alpha, color);
        }
    }

    internal sealed partial class ControlPanelForm
    {
        internal static void StartThread(System.Threading.Thread thread, char key1, char key2)
        {
            thread.Start();
        }
    }

    public partial class CointegrationPair
    {
        internal sealed class SecondSymbolListAdder
        {
        }
    }

    public partial class ctlCointegrationMonitor
    {
        internal sealed class PairCapture
        {
        }
    }

    public partial class ctlCointegrationResult
    {
        internal sealed class RedrawContext
        {
        }
    }

    // The statistical view the view factory (ctlSpreadViewControl.CreateView) creates for VIEW_STATISTICAL is in no file: the least its
    // caller needs, a view with the base layout.
    public class ctlSpreadViewStatistical : ctlSpreadViewControl
    {
        internal static void SetMarkerBorderColor(Series series, Color color, char key1, char key2)
        {
            series.MarkerBorderColor = color;
        }
    }
}

namespace lorriTix.Resources.Forms.MainForm
{
    internal sealed partial class Common
    {
        internal static void SetCanvasColor<T0>(T0 panel, Color color, int key1, char key2) where T0 : PanelEx
        {
            panel.CanvasColor = color;
        }

        internal static string GetCaptionText() { return string.Empty; }
    }

    internal sealed partial class Scanner_it
    {
        internal static void SetPopupStyle<T0>(T0 item, eDotNetBarStyle style, char key1, int key2) where T0 : PopupItemControl
        {
            item.Style = style;
        }
    }
}

namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlCointegrationResult
    {
        internal static void SetColorScheme<T0>(T0 panel, eDotNetBarStyle style, int key1, int key2) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }
    }

    internal partial class Columns
    {
        internal static SeriesCollection GetChartSeries(Chart chart, int key1, int key2)
        {
            return chart.Series;
        }
    }

    internal sealed partial class ctlSpreadViewComplete
    {
        internal static string GetStringOne() { return string.Empty; }
        internal static string GetStringTwo() { return string.Empty; }
        internal static string GetStringThree() { return string.Empty; }
        internal static string GetStringFour() { return string.Empty; }
        internal static string GetStringFive() { return string.Empty; }
    }

}

namespace lorriTix.Resources.Classes
{
    internal sealed partial class AssetInternalPosition
    {
        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx
        {
            panel.DisabledBackColor = color;
        }
    }
}

namespace lorriTix.Resources.Forms
{
    internal sealed partial class FrmRealMarketSettingsHeaders
    {
        internal static ColorEx GetBackColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            return style.BackColor1;
        }

        internal static void SetGradientAngle<T0>(T0 style, int angle, char key1, char key2) where T0 : ItemStyle
        {
            style.GradientAngle = angle;
        }
    }

    internal sealed partial class frmSpreadSymbols_it
    {
        internal static void ApplyColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, int key2) where T0 : ColorEx
        {
            color.ColorSchemePart = part;
        }
    }
}

namespace App.Charting
{
    internal sealed partial class CointegrationGridPanel
    {
        internal static Color MakeColor(int red, int green, int blue, int key1, int key2)
        {
            return Color.FromArgb(red, green, blue);
        }
    }

    internal partial class MarketOrderGrid
    {
        internal enum ColumnId
        {
        }

        internal static void ApplyGridFont<T0, T1>(T1 panel, Font font, char key1, int key2) where T1 : GridPanel
        {
            panel.SetFont(font);
        }
    }

    internal sealed partial class CointegrationMonitorView
    {
        internal static void SetStripLineBorderColor(StripLine stripLine, Color color, int key1, char key2)
        {
            stripLine.BorderColor = color;
        }
    }

    internal sealed partial class CointegrationMonitorView2
    {
        internal sealed class RefreshState
        {
        }

        internal static void StartProcess<T0>(T0 fileName, int key1, char key2) where T0 : class
        {
            System.Diagnostics.Process.Start(fileName as string);
        }
    }

    internal sealed partial class MainRibbonForm
    {
        internal static void StopThread(System.Threading.Thread thread, char key1, int key2)
        {
            thread.Abort();
        }
    }

    internal sealed class StringKeyTable
    {
    }

    internal sealed class AssetSlot
    {
    }
}

namespace App.Charting
{
    internal sealed partial class RealMarketSettingsView
    {
        // The settings grid's column ids (CreateColumns' order); its twin in App/Grids/RealMarketSettingsView.Designer.cs numbers the
        // same six columns SymbolColumns 0..5.
        internal enum ColumnId
        {
            PairName,
            AutoSelectOrders,
            PriceType,
            SmartMove,
            SmarMoveTicks,
            SmarMoveInterval
        }
    }
}

namespace lorriTix
{
    internal sealed partial class ControlPanelForm
    {
        internal static string FormatCurrency(double value, string format, int key1, int key2)
        {
            return value.ToString(format);
        }
    }
}

namespace App.Charting
{
    sealed partial class CointegrationMonitorForm
    {
        // The order-symbol cell of the pair settings grid opens a picker when clicked (RealMarketSettingsView's cell click): shown as a button.
        internal static void DisplayGridCellAsButton(GridCell cell, char key1, int key2)
        {
            cell.EditorType = typeof(GridButtonXEditControl);
        }
    }

    internal sealed partial class CointegrationMonitorView2
    {
        internal static object SelectDataFeed(DataFeed.SymbolSelection symbol, char key1, int key2)
        {
            return DataFeed.AvailableDataFeeds.GetBySymbolSelection(symbol);
        }
    }
}
