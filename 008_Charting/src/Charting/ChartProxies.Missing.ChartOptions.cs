using System;
using System.Drawing;
using AxSTOCKCHARTXLib;

// Proxies ctlChart2 and its options form call that no class held, written from their calls. Key-switched ones hold
// only the keys a load/save pair pins (ChartOptionsForm loads a button from a chart property and saves it back through
// the proxy; ctlChart2 applies the template's colour of the same name); an unpinned key does nothing.
namespace Charting
{
    internal static partial class ChartExtensions
    {
        // The chart trading menu's permission check (as 009's chart control asks it): the user's licence decides.
        internal static bool HasUserPermission(calneVo.UserPermissions permission, int key1, int key2)
        {
            return calneVo.UserInfo.HasPermission(permission);
        }

        // Key 87: HighlightColorButton, loaded from CandleUpOutlineColor; the template's CandleUpOutline.
        internal static void ApplyStockChartColors<T0>(T0 chart, Color color, int key1, int key2) where T0 : AxStockChartX
        {
            if (((key1 ^ key2) - 87) == 0)
                chart.CandleUpOutlineColor = color;
        }
    }

    internal sealed partial class IndexRangeEventArgs
    {
        // Key 89: PressedColorButton, loaded from the chart's grid colour; the template's GridColor.
        internal static void ApplyChartColors<T0>(T0 chart, Color color, char key1, int key2) where T0 : AxStockChartX
        {
            if (((key1 ^ key2) - 89) == 0)
                chart.GridColor = color;
        }
    }

    // The chart's plain events wired in ctlChart2's constructor (ctlChart.Backtest.cs); a key is pinned where the handler
    // names its event (OnChartZoom: Zoom), the others do nothing.
    internal sealed partial class ControllerSelectionForm
    {
        internal static void AttachEventHandler(AxStockChartX chart, System.EventHandler handler, int key1, int key2)
        {
            if (((key1 ^ key2) - 4) == 0)
                chart.Zoom += handler;
        }
    }

    internal sealed partial class TextWrapper
    {
        // Key-switched; its one call (ctlChart.Backtest.cs, OnChartShown) does not pin which of the chart's plain
        // events it hooks (AttachEventHandler's Zoom is another key), so it hooks none.
        internal static void AttachHandler(AxStockChartX chart, System.EventHandler handler, char key1, int key2)
        {
        }
    }

    internal sealed partial class OptimizationEstimateControl
    {
        // The chart's info item shows its text (as 009's chart control shows its message).
        internal static void ShowMessage(string text, char key1, char key2)
        {
            System.Windows.Forms.MessageBox.Show(text);
        }
    }

    // The quantity an order line's text shows: its size without sign (the text's side is told apart beside it), as
    // ctlChart2 writes a trade's quantity (Math.Abs(t.Quantity)) in the same text; ConvertQuantity and ႠႥ are the
    // same proxy (both calls pin key 49).
    internal sealed partial class ChartOptionsForm
    {
        internal static double ConvertQuantity(double quantity, char key1, int key2)
        {
            return Math.Abs(quantity);
        }

        internal static double Abs(double quantity, char key1, int key2)
        {
            return Math.Abs(quantity);
        }
    }

    internal sealed partial class StrategySettingsForm
    {
        // Key-switched (MainTabsControl's two calls: keys 124 and 125); no call pins what a key sets on the tab strip,
        // so it does nothing.
        internal static void ConfigureTabs(DevComponents.DotNetBar.SuperTabControl tabStrip, bool value, int key1, char key2)
        {
        }
    }

    internal sealed partial class ParameterInputForm
    {
        // The chart's indicator code calls it without keys.
        internal static void SetSeriesStyle(AxStockChartX chart, string seriesName, int style)
        {
            chart.set_SeriesStyle(seriesName, style);
        }
    }

    internal sealed partial class CodeEventArgs
    {
        // ParameterInputForm calls it with the cursor's type named.
        internal static void ApplyCursor<T0, T1>(T1 control, T0 cursor, int tag1, char tag2) where T0 : class where T1 : System.Windows.Forms.Control
        {
            control.Cursor = (System.Windows.Forms.Cursor)(object)cursor;
        }
    }

    internal sealed partial class SignalColorEditor
    {
        internal static string GetOutputNameOf<T0>(T0 indicator, int index, bool isFull, bool withGroup, char key1, char key2) where T0 : brameDor.ScriptedIndicator
        {
            return indicator.GetOutputName(index, isFull, withGroup);
        }

        internal static string GetOutputNameOf(brameDor.ScriptedIndicator indicator, int index, bool isFull, bool withGroup)
        {
            return indicator.GetOutputName(index, isFull, withGroup);
        }
    }
}

namespace beeChart.Resources
{
    internal static partial class ctlSidebarAlerts
    {
        // Key 57: the options form's value box, loaded from RightDrawingSpacePixels.
        internal static void ApplyChartView<T0>(T0 chart, int value, int key1, char key2) where T0 : AxStockChartX
        {
            if (((key1 ^ key2) - 57) == 0)
                chart.RightDrawingSpacePixels = value;
        }
    }

    internal sealed partial class beeOptimizationDialogManager
    {
        // Not pinned (see ControllerSelectionForm.AttachEventHandler): does nothing.
        internal static void AttachChartEvent(AxStockChartX chart, System.EventHandler handler, int key1, int key2)
        {
        }
    }

    internal static partial class ctlSidebarBacktest
    {
        internal static System.Guid GetSourceId<T0>(T0 source, int key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.GetID();
        }
    }

    internal sealed partial class frmOptimizeParameter
    {
        // The indicator output's line style, set on its series (its width is set beside it).
        internal static int GetLineStyle(beeScripts.TIndicatorOutput output)
        {
            return output.LineStyle;
        }
    }

    internal static partial class DataManager
    {
        // Read beside the object's font name and size (the bold flag of a selected object's font).
        internal static bool ReadItemFlag(AxStockChartX chart, string key, char key1, int key2)
        {
            return chart.get_SelectedObjectFontBold(key);
        }
    }

    // The five period names and five line style names the chart's settings lists show: their resource strings are not in
    // the source (no resource table holds them), so each is empty; the lists keep their five places, whose index is what is stored.
    internal sealed partial class frmObjectProperties
    {
        internal static string Period1 => string.Empty;
        internal static string Period2 => string.Empty;
        internal static string Period3 => string.Empty;
        internal static string Period4 => string.Empty;
        internal static string Period5 => string.Empty;

        internal static string StyleItem1() => string.Empty;
        internal static string StyleItem2() => string.Empty;
        internal static string StyleItem3() => string.Empty;
        internal static string StyleItem4() => string.Empty;
        internal static string StyleItem5() => string.Empty;
    }

    internal static partial class frmSelectChart
    {
        internal static string GetSelectedKey(AxStockChartX chart, char key1, char key2)
        {
            return ((key1 ^ key2) - 1) == 0 ? chart.SelectedKey : null;
        }
    }
}

namespace beeChart
{
    internal sealed partial class frmSelectChartGroup
    {
        // Key-switched (StrategyPanel's grid: keys 65, 66, 67); no call pins which flag of the grid panel a key sets,
        // so it does nothing.
        internal static void ApplyGridPanelFlags(DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, int key1, int key2)
        {
        }
    }
}
