// Members of ctlChartsCompound that its callers use and no piece holds: ApplyTemplate (its own OpenTemplateEditor, 050's
// HedgeFrequencyPanel2.RenderAndPrint) and ResetPayoffZoomPan (056's StrategyPartControl, StrategyPanel and
// PositionImportControl, 050's StrategyHedgePanel.ApplyChartActions), written from those callers.
namespace IxroLio.Payoff.Controls
{
    public partial class ctlChartsCompound
    {
        // Pushes the strategy's payoff template onto the charts of this group that take one: the payoff chart and the
        // history risk/reward chart (InitRiskRewardChart applies it to that chart the same way once it is built).
        public void ApplyTemplate()
        {
            payoff?.ApplyTemplate();
            ChartControls.HistoryRiskReward?.ApplyTemplate();
        }

        // As its twin, 047's ctlComparison.ResetPayoffZoomPan, which resets the zoom of its payoff chart: the payoff
        // chart's X zoom.
        public void ResetPayoffZoomPan()
        {
            payoff?.ResetXZoom();
        }
    }
}
