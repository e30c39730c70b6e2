using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsPanel
    {
        /// <summary>
        /// PortfolioChartControl's portfolio, colours, first series and the controls its designer creates. No file
        /// held the class; its fields are typed by what PortfolioChartControl assigns to them.
        /// </summary>
        internal sealed class PanelControls
        {
            public galdaLio.Portfolio.PortfolioData Portfolio;
            public Color FirstColor;
            public Color SecondColor;
            public Color ThirdColor;
            public Series ChartSeries;
            public Label NameLabel;
            public Label DescriptionLabel;
            public Label TitleLabel;
            public Label ValueLabel;
            public ToolTip HintTooltip;
            public PanelEx BackgroundPanel;
        }
    }
}
