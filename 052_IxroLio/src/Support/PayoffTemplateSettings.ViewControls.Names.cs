// The names other versions' pieces of ctlChartsCompound give to the holder's charts and panels (ctlChartsCompound.MessageLoop, .ViewSetup, .Commands
// and .cs): the same tab slot in the designer (.InitializeComponent) and in the create, release, save and print switches.
namespace Support
{
    internal sealed partial class PayoffTemplateSettings
    {
        internal sealed partial class ViewControls
        {
            // the at-now greeks chart (greeks tab, inner tab 0)
            internal IxroLio.UI.Controls.CtlStrategyGreeksChart GreeksChart { get => GreeksAtNowChart; set => GreeksAtNowChart = value; }
            internal IxroLio.UI.Controls.CtlStrategyGreeksChart StrategyGreeksChart { get => GreeksAtNowChart; set => GreeksAtNowChart = value; }
            internal IxroLio.UI.Controls.CtlStrategyGreeksChart GreeksView { get => GreeksAtNowChart; set => GreeksAtNowChart = value; }
            // the totals greeks chart (greeks tab, inner tab 2, greeksPanel2)
            internal IxroLio.UI.Controls.CtlStrategyGreeksChart GreeksTotalsChart { get => TrackedGreeksChart; set => TrackedGreeksChart = value; }
            internal IxroLio.UI.Controls.CtlStrategyGreeksChart HistoryGreeksChart { get => TrackedGreeksChart; set => TrackedGreeksChart = value; }
            // the history risk/reward chart (pager tab 1, the "Vertical" view)
            internal IxroLio.Payoff.Controls.ctlXHistoryRiskReward VerticalView { get => HistoryRiskReward; set => HistoryRiskReward = value; }
            // the panels the designer puts under the history tabs (MainTabs 0 and 1) and the at-now greeks tab
            internal DevComponents.DotNetBar.PanelEx HistoryStrategyPanel => FirstPanel;
            internal DevComponents.DotNetBar.PanelEx HistoryGreeksPanel => SecondPanel;
            internal DevComponents.DotNetBar.PanelEx GreeksAtNowPanel => ThirdPanel;
        }
    }
}
