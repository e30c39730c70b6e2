using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using elbeRen;

// Proxy wrappers that the 2D option evaluator chart (ctlOptionEvaluatorChart2D) calls and no file holds, in
// the classes the calls name, each doing what its name and arguments say. The trailing arguments are obfuscation.
namespace IxroLio.Tools
{
    internal static partial class PropertyAccessors
    {
        internal static void SetLegend<T0, T1>(T0 series, T1 legend, int key1, char key2) where T0 : Series where T1 : class
        {
            series.Legend = (string)(object)legend;
        }

        internal static object CalculatePayoff(OptionCalc calc, double minimum, double maximum, int steps, DateTime expiryDate, DateTime atNowDate, DateTime montecarloDate, char key1, int key2)
        {
            return calc.GetPayoffData(minimum, maximum, steps, expiryDate, atNowDate, montecarloDate);
        }
    }

    public static partial class SerializationSupport
    {
        internal static void SetBackGradientStyle<T0>(T0 chart, GradientStyle style, char key1, int key2) where T0 : Chart
        {
            chart.BackGradientStyle = style;
        }

        internal static void SetBackSecondaryColor<T0>(T0 area, Color color, char key1, char key2) where T0 : ChartArea
        {
            area.BackSecondaryColor = color;
        }
    }

    public partial class SkewCalculator
    {
        internal static void SetLabelFont<T0, T1>(T0 labelStyle, T1 font, int key1, int key2) where T0 : LabelStyle where T1 : class
        {
            labelStyle.Font = (Font)(object)font;
        }
    }

    public partial class FrmExportSettings
    {
        internal static void SetStripLineBorderWidth<T0>(T0 stripLine, int width, char key1, int key2) where T0 : StripLine
        {
            stripLine.BorderWidth = width;
        }

        internal static void SetLegendTextAutoFit<T0>(T0 legend, bool value, char key1, char key2) where T0 : Legend
        {
            legend.IsTextAutoFit = value;
        }
    }

    public partial class DpdChartControl
    {
        internal static void SetStripLineFont<T0, T1>(T0 stripLine, T1 font, int key1, int key2) where T0 : StripLine where T1 : class
        {
            stripLine.Font = (Font)(object)font;
        }
    }

    public partial class ctlOptionEvaluator
    {
        internal static Axis ReadAxisY<T0>(T0 area, char key1, char key2) where T0 : ChartArea
        {
            return area.AxisY;
        }
    }

    public partial class ctlVolatilityCalculator
    {
        internal static void SetChartAreaColors<T0>(T0 area, Color color, int key1, char key2) where T0 : ChartArea
        {
            area.BackColor = color;
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMarketStrategy
    {
        internal static void SetSeriesEnabled<T0>(T0 series, bool enabled, char key1, int key2) where T0 : Series
        {
            series.Enabled = enabled;
        }

        internal static void SetDataPointColors<T0>(T0 properties, Color color, char key1, int key2) where T0 : DataPointCustomProperties
        {
            properties.BorderColor = color;
        }
    }

    internal sealed partial class ctlMontecarlo
    {
        internal static void ApplyIsReversed<T0>(T0 axis, bool reversed, char key1, int key2) where T0 : Axis
        {
            axis.IsReversed = reversed;
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class AddOptionToStrategyEventArgs
    {
        internal static void ApplyDataPointProperties<T0>(T0 properties, int borderWidth, int key1, int key2) where T0 : DataPointCustomProperties
        {
            properties.BorderWidth = borderWidth;
        }

        internal static void SetTitleFont<T0, T1>(T1 axis, T0 font, int key1, int key2) where T0 : class where T1 : Axis
        {
            axis.TitleFont = (Font)(object)font;
        }

        internal static void SetStripLineOffset<T0>(T0 stripLine, double offset, int key1, char key2) where T0 : StripLine
        {
            stripLine.IntervalOffset = offset;
        }
    }

    public partial class SymbolDefinitionList
    {
        internal static void SetChartType<T0>(T0 series, SeriesChartType chartType, int key1, char key2) where T0 : Series
        {
            series.ChartType = chartType;
        }

        internal static DateTime GetAnalysisDate<T0>(T0 calc, int key1, char key2) where T0 : OptionCalc
        {
            return calc.AnalysisDate;
        }
    }

    public static partial class SerializationSupport
    {
        internal static void SetBackGradientStyle<T0>(T0 area, GradientStyle style, char key1, char key2) where T0 : ChartArea
        {
            area.BackGradientStyle = style;
        }

        internal static void SetAxisTitle<T0, T1>(T0 axis, T1 title, char key1, char key2) where T0 : Axis where T1 : class
        {
            axis.Title = (string)(object)title;
        }

        internal static void SetGridEnabled<T0>(T0 grid, bool enabled, int key1, char key2) where T0 : Grid
        {
            grid.Enabled = enabled;
        }
    }
}

namespace IxroLio.Tools.Forms
{
    public partial class frmVolatilityCalculator
    {
        internal static AxisScaleView GetScaleView<T0>(T0 axis, char key1, int key2) where T0 : Axis
        {
            return axis.ScaleView;
        }

        internal static void SetSizeType<T0>(T0 view, DateTimeIntervalType sizeType, int key1, int key2) where T0 : AxisScaleView
        {
            view.SizeType = sizeType;
        }

        internal static void SetLegendFont<T0, T1>(T0 legend, T1 font, int key1, int key2) where T0 : Legend where T1 : class
        {
            legend.Font = (Font)(object)font;
        }
    }

    public partial class frmAnalysisChartSettings
    {
        internal static void SetLabelFormat<T0, T1>(T1 labelStyle, T0 format, int key1, int key2) where T0 : class where T1 : LabelStyle
        {
            labelStyle.Format = (string)(object)format;
        }

        internal static void SetLegendDocking<T0>(T0 legend, Docking docking, int key1, int key2) where T0 : Legend
        {
            legend.Docking = docking;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisGridPanel
    {
        internal static void SetControlBackColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control
        {
            control.BackColor = color;
        }
    }

    internal sealed partial class PremiumEntryList
    {
        internal static void SetLineDashStyle<T0>(T0 grid, ChartDashStyle style, int key1, int key2) where T0 : Grid
        {
            grid.LineDashStyle = style;
        }
    }
}
