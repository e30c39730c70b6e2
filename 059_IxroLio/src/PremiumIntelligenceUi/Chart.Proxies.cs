using Nevron.Chart;
using Nevron.Chart.WinForm;

// Proxy wrappers over the Nevron chart model that the payoff chart panel, DpdChartControl and ctlOptionEvaluatorChart3D
// call and no file holds: each reads or sets what its name and arguments say; the trailing int/char arguments are
// obfuscation.
namespace IxroLio.Tools
{
    public partial class ctlVolatilityCalculator
    {
        internal static NChartCollection GetChartCollection<T0>(T0 control, int key1, int key2) where T0 : NChartControl
        {
            return control.Charts;
        }

        internal static NAxis GetChartAxis<T0>(T0 chart, StandardAxis axis, int key1, int key2) where T0 : NChart
        {
            return chart.Axis(axis);
        }
    }

    public partial class DpdCalculator
    {
        internal static void SetInvert<T0>(T0 configurator, bool invert, int key1, int key2) where T0 : NScaleConfigurator
        {
            configurator.Invert = invert;
        }
    }
}

namespace IxroLio.Tools.Forms
{
    public partial class frmVolatilityCalculator
    {
        internal static NSeriesCollection GetSeriesCollection<T0>(T0 chart, int key1, int key2) where T0 : NChart
        {
            return chart.Series;
        }

        internal static NSeriesBase GetSeriesAt<T0>(T0 series, int index, int key1, int key2) where T0 : NSeriesCollection
        {
            return series[index];
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public static partial class SerializationSupport
    {
        internal static NRulerStyle GetRulerStyle<T0>(T0 configurator, int key1, int key2) where T0 : NScaleConfigurator
        {
            return configurator.RulerStyle;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl
    {
        internal static NChart GetChartAt<T0>(T0 charts, int index, int key1, int key2) where T0 : NChartCollection
        {
            return charts[index];
        }
    }

    internal sealed partial class PremiumEntryList
    {
        internal static void SetScaleConfigurator<T0, T1>(T1 axis, T0 configurator, int key1, int key2) where T0 : NScaleConfigurator where T1 : NAxisBase
        {
            axis.ScaleConfigurator = configurator;
        }
    }
}
