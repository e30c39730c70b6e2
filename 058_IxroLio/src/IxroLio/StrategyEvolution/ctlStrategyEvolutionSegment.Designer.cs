using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.StrategyEvolution
{
    public partial class ctlStrategyEvolutionSegment : AbstractPartControl
    {
        internal sealed class ChartState
        {
            internal StripLine MarkerStripLine;
            internal double LastValue;
            internal StrategyContextSnapshot ContextSnapshot;
            internal bool IsCollapsed;
            internal Chart PriceChart;
            internal CtlStrategyPropertiesHorizontalSnapshot PropertiesPanel;
            internal beeTableLayoutPanel LayoutPanel;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label StatusLabel;
            internal Label CaptionLabel;
            internal PanelEx TopPanel;
            internal PanelEx MiddlePanel;
            internal PanelEx BottomPanel;
            internal ExpandableSplitter Splitter;
            internal ctlStrategyTradesSnapshot TradesSnapshot;

            internal ChartState()
            {
            }
        }
    }
}
