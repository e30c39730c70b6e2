using System;
using System.Drawing;
using galdaLio;
using galdaLio.Portfolio;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    // The wrappers PortfolioChartControl4's breakdown doughnut calls, read as
    // its twin PortfolioChartControl3.cs (another version) does: cash, the mark-to-market and vega figures, the multiplier;
    // the nine category colours in the breakdown settings' declaration order after CashColor (the keys pick where one name
    // stands for two or three: a reading, check it); decoder keys no file holds. No file holds them.
    internal sealed partial class PortfolioChartControl4
    {
        internal sealed class SeriesPredicates
        {
        }
    }

    internal sealed partial class PortfolioCorrelationPanel
    {
        internal static double GetCashAmount<T0>(T0 portfolio, int key1, char key2) where T0 : PortfolioData => portfolio.CashAmount;
    }

    internal sealed partial class PortfolioHistogramControl
    {
        internal static double GetSecurityPrice<T0>(T0 security, int key1, int key2) where T0 : Security => security.Multiplier;
    }

    internal static partial class ValuePickerForm
    {
        internal static double ReadPortfolioMetric<T0>(T0 portfolio, char key1, int key2) where T0 : PortfolioData => portfolio.MarkToMarket;
    }

    internal sealed partial class BloombergCurrencyForm2
    {
        internal static double SelectPortfolioMetric<T0>(T0 portfolio, int key1, int key2) where T0 : PortfolioData => portfolio.VegaPercent;
    }

    internal static partial class ResourceLookup
    {
        internal static string ႥႠ(char key0, int key1, Type key2, int key3) => string.Empty;

        internal static Color GetUnderlyingsOutcomeColor<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewBreakDownSettings => settings.UnderlyingsOutcomeColor;

        internal sealed class ႠႤႤ
        {
        }
    }

    internal sealed class ႥႨႠ
    {
    }

    internal sealed class ႥႷႼ
    {
    }

    internal sealed partial class ExposureChartControl
    {
        internal sealed class GammaShift
        {
        }
    }

    internal static partial class ChartStripLineStyles
    {
        internal static Color GetBlack(int key1, char key2) => Color.Black;

        internal static PortfolioViewBreakDownSettings GetBreakDownChart<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewSettings => settings.BreakDownChart;

        internal static Color ႠႭ<T0>(T0 settings, char key1, char key2) where T0 : PortfolioViewBreakDownSettings
        {
            switch (key1 ^ key2)
            {
                case 65: return settings.UnderlyingsIncomeColor;
                case 66: return settings.OptionsMarkToMarketColor;
                default: return settings.AvailableColor;
            }
        }
    }

    internal sealed partial class SeriesAccessor
    {
        internal static Color GetCashColor<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewBreakDownSettings => settings.CashColor;

        internal static double GetValue<T0>(T0 input, int key1, int key2) where T0 : NNumericUpDown => (double)input.Value;
    }

    internal static partial class BindingHelper
    {
        internal static Color Ⴀ<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewBreakDownSettings => (key1 ^ key2) == 71 ? settings.OptionsIncomeColor : settings.UnderlyingsMarkToMarketColor;
    }

    internal sealed partial class PortfolioSettingsPanel2
    {
        internal static Color GetBreakDownColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewBreakDownSettings => (key1 ^ key2) == 68 ? settings.NegativeColor : settings.BackgroundBottomColor;
    }
}

namespace IxroLio.Portfolio.Simulation.Views
{
    public partial class ctlSimulationSummary
    {
        internal static Color GetOptionsOutcomeColor<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewBreakDownSettings => settings.OptionsOutcomeColor;
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal sealed partial class ctlCommitmentPieChart
    {
        // The keys pick the comparison (as PortfolioChartControl4's twin skips past expiries): 33 differs, 32 before.
        internal static bool ႭႳ(DateTime a, DateTime b, int key1, char key2) => (key1 ^ key2) == 33 ? a != b : a < b;
    }

    internal static partial class ctlPortfolio
    {
        internal static void SetCashAmount<T0>(T0 portfolio, double cash, int key1, char key2) where T0 : PortfolioData => portfolio.CashAmount = cash;
    }
}
