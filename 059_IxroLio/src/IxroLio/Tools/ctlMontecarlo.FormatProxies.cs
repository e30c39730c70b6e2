/*
 * Static helpers on the Monte Carlo control that each do one member access or call on their first
 * argument, then return the result or assign a value. They share no state and need no call order.
 * Each one dereferences its first argument directly, so passing null raises
 * NullReferenceException. Between them they cover currency and measure text, chart legend, grid,
 * strip-line and tool settings, input and timer setup, and grid row lookup.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Analysis;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart;
using Nevron.Chart.Windows;

namespace IxroLio.Tools
{

public partial class ctlMontecarlo : UserControl
{
    [System.Security.SecuritySafeCritical]
    internal static string GetCurrencySymbol(StrategyMonetaryExchangeInfo info, int guard1, short guard2)
    {
        return info.CurrencySymbol;
    }
    [System.Security.SecuritySafeCritical]
    internal static string GetMeasureLabel(AnalysisMeasureType measure, short guard1, short guard2)
    {
        return AnalysisPointData.GetAnalysisMeasureString(measure);
    }
    [System.Security.SecuritySafeCritical]
    internal static string FormatCurrency(double value, object currency, int guard1, short guard2)
    {
        // The currency argument is cast to string, so any other object type throws
        // InvalidCastException, while null passes the cast and reaches ToCurrencyString as null.
        return calneVo.Extensions.ToCurrencyString(value, (string)currency);
    }
    [System.Security.SecuritySafeCritical]
    internal static void SetLegendVisibility(DataPointCustomProperties properties, bool visible, char guard1, short guard2)
    {
        // Only the legend entry is affected; the point or series is still drawn on the chart.
        properties.IsVisibleInLegend = visible;
    }
    [System.Security.SecuritySafeCritical]
    internal static int GetXSize(Montecarlo.Montecarlo montecarlo, short guard1, short guard2)
    {
        return montecarlo.XSize();
    }
    [System.Security.SecuritySafeCritical]
    internal static NScaleGridStyle GetMajorGridStyle<T0>(T0 configurator, short guard1, short guard2) where T0 : NScaleConfigurator
    {
        // The generic constraint accepts any NScaleConfigurator subtype while reading the style
        // through the base property.
        return configurator.MajorGridStyle;
    }
    [System.Security.SecuritySafeCritical]
    internal static void SetAutoDisplayFormat(beeDoubleInput input, bool value, short guard1, int guard2)
    {
        input.AutoSetDisplayFormat = value;
    }
    [System.Security.SecuritySafeCritical]
    internal static void AttachKeyUpHandler(Control control, KeyEventHandler handler, char guard1, int guard2)
    {
        // Uses += so each call adds another subscription; attaching the same handler twice makes
        // it run twice per KeyUp.
        control.KeyUp += handler;
    }
    [System.Security.SecuritySafeCritical]
    internal static int GetRowIndex(GridContainer container, char guard1, int guard2)
    {
        return container.RowIndex;
    }
    [System.Security.SecuritySafeCritical]
    internal static void SetTimerInterval(System.Windows.Forms.Timer timer, int interval, short guard1, int guard2)
    {
        // The Windows Forms Timer rejects intervals below one millisecond with
        // ArgumentOutOfRangeException.
        timer.Interval = interval;
    }
    [System.Security.SecuritySafeCritical]
    internal static PayoffChartTemplate GetPayoffTemplate(StrategyContext context, short guard1, int guard2)
    {
        return context.PayoffTemplate;
    }
    [System.Security.SecuritySafeCritical]
    internal static Control GetParentControl(Control control, short guard1, char guard2)
    {
        // Returns null when the control has not been added to a container.
        return control.Parent;
    }
    [System.Security.SecuritySafeCritical]
    internal static Font ResolveFont(FontData fontData, int guard1, int guard2)
    {
        return fontData.GetFont();
    }
    [System.Security.SecuritySafeCritical]
    internal static void SetStripLineText(StripLine stripLine, object text, char guard1, char guard2)
    {
        // The same cast rule as FormatCurrency applies: a non-string object throws
        // InvalidCastException, and null is assigned as is.
        stripLine.Text = (string)text;
    }
    [System.Security.SecuritySafeCritical]
    internal static NToolCollection GetToolCollection(NController controller, int guard1, short guard2)
    {
        return controller.Tools;
    }
    [System.Security.SecuritySafeCritical]
    internal static bool AreOptionInputsEqual(OptionEvaluatorInput first, OptionEvaluatorInput second, char guard1, char guard2)
    {
        // The result is whatever first.IsEqual decides; first must be non-null, while second is
        // passed on unchecked.
        return first.IsEqual(second);
    }
    [System.Security.SecuritySafeCritical]
    internal static void SetBorderColorScheme(ElementStyle style, eColorSchemePart part, short guard1, short guard2)
    {
        style.BorderColorSchemePart = part;
    }
}

}
