// Proxy wrappers that the strategy evaluator's pieces (AnalysisGridPanel, DpdChartControl) calls and no file
// holds: each does what its name and arguments say, as its twin of the same name in 052 does; the trailing
// char/int arguments are obfuscation and are ignored.
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;

namespace IxroLio.Tools
{
    public partial class ctlVolatilityCalculator
    {
        // As 052's ctlXHistoryRiskReward: a strip line's colour is its border colour.
        internal static Color GetStripLineColor(StripLine stripLine, char key1, int key2)
        {
            return stripLine.BorderColor;
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMontecarlo
    {
        // As 052's PayoffSettingsControl: the strategy's preferred analysis date.
        internal static DateTime GetAnalysisDate(StrategyContext strategy, int key1, int key2)
        {
            return strategy.GetPreferredAnalysisDate();
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class PremiumIntelligenceData
    {
        // The payoff template's analysis date: the date it fixes.
        internal static DateTime GetAnalysisDate(PayoffChartTemplate template, int key1, int key2)
        {
            return template.FixedAnalysisDate;
        }
    }
}
