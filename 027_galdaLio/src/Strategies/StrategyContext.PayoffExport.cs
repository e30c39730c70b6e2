using System;
using calneVo;

namespace galdaLio.Strategies
{
    // Members 052's ctlSimplePayoff.MenuHandlers.cs (ExportPayoffData, the payoff CSV export) reads and no file here holds;
    // nothing in the tree sets them, so the export takes its fall-back paths.
    public partial class StrategyContext
    {
        // Read for its XPoints and a value at each price: typed as calneVo.Spline, the tree's only class with XPoints.
        public Spline ImpliedVolatilitySearchStrategy { get; set; }

        // The analysis date the export falls back to when the chart's expiry is unset.
        public DateTime TimeOfCalculation { get; set; }
    }

    // Flags PayoffSettingsPanel2 (052) loads into and saves from its check boxes; no file here holds them.
    public partial class PayoffChartTemplate
    {
        public bool ShowAnalytics { get; set; }
        public bool ShowCalendarSpeards { get; set; }
        public bool ShowRiskRewardInformation { get; set; }
        public bool DisplayToolTipInfo { get; set; }
    }

    // The flag 052's ctlComparisonPayoff (.5) reads to put the payoff at the spot and forward markers; no file here holds it
    // and nothing sets it, so the markers sit at zero.
    public partial class PayoffChartTemplate
    {
        public bool DisplayFlag { get; set; }
    }
}
