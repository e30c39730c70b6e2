// The layout holder ctlSpreadViewStatistical_it.PanelLayout that ctlSpreadViewComplete creates
// and fills (ctlSpreadView.Events.cs InitializeLayout) and that no file holds; its members typed by what is stored in them.
namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewStatistical_it
    {
        internal sealed class PanelLayout
        {
            internal App.Charting.SpreadChartControl spreadChart;
            internal App.Charting.SpreadChartControl2 priceChart;
            internal App.Charting.PairChartControl pairChart;
            internal App.Charting.SpreadChartControl3 historyChart;
            internal DevComponents.DotNetBar.PanelEx overviewPanel;
            internal DevComponents.DotNetBar.PanelEx qqPlotPanel;
            internal DevComponents.DotNetBar.PanelEx leftSidePanel;
            internal DevComponents.DotNetBar.PanelEx pricePanel;
            internal DevComponents.DotNetBar.PanelEx centerPanel;
            internal DevComponents.DotNetBar.PanelEx mainChartPanel;
            internal DevComponents.DotNetBar.ExpandableSplitter footerTopSplitter;
            internal DevComponents.DotNetBar.ExpandableSplitter rightSplitter;
            internal DevComponents.DotNetBar.ExpandableSplitter centerBottomSplitter;
            // The cursor move the statistics worker forwards: the chart that raised it and its X/Y (SaveStateAndWait).
            internal object State;
            internal double MinValue;
            internal double MaxValue;
            internal System.Threading.AutoResetEvent ResetEvent;
            internal System.ComponentModel.IContainer Components;
        }
    }
}
