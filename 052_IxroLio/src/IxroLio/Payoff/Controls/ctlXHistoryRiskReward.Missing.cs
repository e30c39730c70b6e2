// Members 053's RiskRewardForm sets on its chart (designer flags and the strategy/template calls) that no piece holds under these names.
using galdaLio.Strategies;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        public StrategyContext Context { get { return Strategy; } set { Strategy = value; } }

        public void LoadPayoffChart(PayoffChartTemplate template)
        {
            ApplyTemplate(template);
        }

        public bool ChartCreationMenuVisible { get; set; }
        public bool DockAllow { get; set; }
        public bool DockHide { get; set; }
        public bool DockSingleWindow { get; set; }
        public bool CanvasEdge { get; set; }
        public bool PriorityOnChart { get; set; }
        public bool ShowInDockTop { get; set; }
        public bool ShowInNavForm { get; set; }
        public bool SupportContextMenu { get; set; }
        public bool UseTctlXRiskAnalysisProGlablSettings { get; set; }
        public bool UseTctlXRiskAnalysisProLocalSettings { get; set; }
    }
}
