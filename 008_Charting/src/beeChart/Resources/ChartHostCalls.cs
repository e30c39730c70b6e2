using System;
using System.Drawing;
using System.Windows.Forms;

// Call wrappers and resource texts the chart host's panels (MainTabsControl, OptimizerPanel,
// StrategyPanel, ProgressPanel, ExpertListControl) call in these holder classes, which the source
// lacks; the trailing key arguments are obfuscation and are ignored. Resource texts and colours of
// the obfuscated tables, which are not in the source, are empty.
namespace beeChart.Properties
{
    internal static partial class Resources
    {
        internal static void ConfigureStockChart<T0>(T0 chart, bool freeze, char key1, char key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.Freeze(freeze);
        }

        internal static string GetStrategyBuyScript<T0>(T0 script, char key1, int key2) where T0 : beeScripts.StrategyScript
        {
            return script.Script0_Buy;
        }

        internal static void PrepareControl<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }
    }
}

namespace beeChart.Resources
{
    internal static partial class frmEditData
    {
        internal static Cursor GetCursor(char key1, int key2)
        {
            return Cursors.Default;
        }

        internal static void RedrawControl<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            control.Invalidate();
        }

        internal static Color PickColor(char key1, int key2)
        {
            return Color.Empty;
        }
    }

    internal static partial class frmSelectChart
    {
        internal static void ResetVisualInput<T0>(T0 input, int key1, int key2) where T0 : DevComponents.Editors.VisualControlBase
        {
            input.RecalcLayout();
        }

        internal static void SetLicenseKey<T0>(T0 gauge, string key, int key1, int key2) where T0 : DevComponents.Instrumentation.GaugeControl
        {
            gauge.LicenseKey = key;
        }

        internal static double GetMultiplierValue<T0>(T0 source, char key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.GetMultiplier();
        }

        internal static string GetChartName<T0>(T0 settings, char key1, char key2) where T0 : beeChart.ChartBacktestSettings
        {
            return settings.Name;
        }
    }

    internal static partial class DataManager
    {
        internal static void SetMinValue<T0>(T0 input, double value, char key1, char key2) where T0 : DevComponents.Editors.DoubleInput
        {
            input.MinValue = value;
        }

        internal static void SetGaugePointerScaleOffset<T0>(T0 pointer, float offset, int key1, int key2) where T0 : DevComponents.Instrumentation.GaugePointer
        {
            pointer.ScaleOffset = offset;
        }

        internal static void SetGaugeFrameStyle<T0>(T0 frame, DevComponents.Instrumentation.GaugeFrameStyle style, char key1, int key2) where T0 : DevComponents.Instrumentation.GaugeFrame
        {
            frame.Style = style;
        }

        internal static int GetQuantityAmountSetting(int key1, int key2)
        {
            return beeSettings.brameDor.AutoOrders.QuantityMode;
        }

        internal static int GetQuantitySetting(int key1, int key2)
        {
            return beeSettings.brameDor.AutoOrders.Quantity;
        }

        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(char key1, int key2)
        {
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }
    }

    internal static partial class ctlSidebarAlerts
    {
        internal static void SetControlText<T0, T1>(T1 control, T0 text, int key1, int key2) where T0 : class where T1 : Control
        {
            control.Text = text as string;
        }
    }

    internal static partial class ctlSidebarBacktest
    {
        internal static string EditParameterText => string.Empty;

        internal static void SetProfitLossPriceType<T0>(T0 book, DataFeed.ProfitLossPrice price, int key1, int key2) where T0 : beeBook.ctlBook2
        {
            book.ProfitLossPriceType = price;
        }

        internal static void ApplyStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, int key1, int key2) where T0 : DevComponents.DotNetBar.BaseItemControl
        {
            control.Style = style;
        }

        internal static Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, int key1, int key2)
        {
            return parameters.CanvasColor;
        }

        internal static string GetControlText<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            return control.Text;
        }
    }

    internal static partial class frmOrderCancelOrder
    {
        internal static double GetThreadSafeValue(calneVo.ThreadSafeDouble value, int key1, int key2)
        {
            return value.Value;
        }
    }
}
