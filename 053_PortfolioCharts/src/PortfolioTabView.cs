/*
 * Builds a user control with three tabs whose panels come from InitializeComponent, each filled
 * with a docked GreeksSettingsPanel made from the portfolio's chart view settings. The tab strip
 * takes its colors from the Metro canvas color. DisposeViews writes each panel's state back to
 * settings. Dispose then releases the panels and clears the portfolio reference, so DisposeViews
 * only has an effect if it runs first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioTabView : UserControl
    {
        protected GreeksSettingsPanel ctlPortfolioTable;
        protected GreeksSettingsPanel ctlPortfolioTradeTable;
        protected GreeksSettingsPanel ctlPortfolioHistoryDataChart;
        /// <summary>
        /// May be null; the constructor accepts a null portfolio and Dispose sets this back to
        /// null.
        /// </summary>
        protected PortfolioData m_portfolio;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get { return this.m_portfolio; }
        }

        public PortfolioTabView(PortfolioData portfolio)
        {
            InitializeComponent();
            m_portfolio = portfolio;
            // Both the portfolio and its ChartsViewSettings must be non-null; otherwise all three
            // panels are built with null settings.
            if (m_portfolio != null && m_portfolio.ChartsViewSettings != null)
            {
                ctlPortfolioTable = new GreeksSettingsPanel(m_portfolio.ChartsViewSettings.GreeksSettings);
                ctlPortfolioTable.Dock = DockStyle.Fill;
                ctlPortfolioHistoryDataChart = new GreeksSettingsPanel(m_portfolio.ChartsViewSettings.GreeksSettings);
                ctlPortfolioHistoryDataChart.Dock = DockStyle.Fill;
                ctlPortfolioTradeTable = new GreeksSettingsPanel(m_portfolio.ChartsViewSettings.GreeksSettings);
                ctlPortfolioTradeTable.Dock = DockStyle.Fill;
            }
            else
            {
                ctlPortfolioTable = new GreeksSettingsPanel(null);
                ctlPortfolioTable.Dock = DockStyle.Fill;
                ctlPortfolioHistoryDataChart = new GreeksSettingsPanel(null);
                ctlPortfolioHistoryDataChart.Dock = DockStyle.Fill;
                ctlPortfolioTradeTable = new GreeksSettingsPanel(null);
                ctlPortfolioTradeTable.Dock = DockStyle.Fill;
            }

            // The tabs are ordered Ⴀ, Ⴍ, superTabItem2, so the first tab shows the table, the
            // second the history chart and the third the trade table.
            tabParts.Ⴐ.Controls.Add(this.ctlPortfolioTable);
            tabParts.Ⴅ.Controls.Add(this.ctlPortfolioHistoryDataChart);
            this.superTabControlPanel2.Controls.Add(this.ctlPortfolioTradeTable);
            this.superTabControl1.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Picks a contrasting control box color, for example a canvas luminance of 200 gives
            // black and 90 gives white.
            this.superTabControl1.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
            this.superTabControl1.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Each field is nulled after disposal, so a second call skips the panels that are already
        /// released.
        /// </summary>
        protected override void Dispose(bool m)
        {
            if (m)
            {
                if (ctlPortfolioTable != null)
                {
                    ctlPortfolioTable.Dispose();
                    ctlPortfolioTable = null;
                }
                if (ctlPortfolioHistoryDataChart != null)
                {
                    ctlPortfolioHistoryDataChart.Dispose();
                    ctlPortfolioHistoryDataChart = null;
                }
                if (ctlPortfolioTradeTable != null)
                {
                    ctlPortfolioTradeTable.Dispose();
                    ctlPortfolioTradeTable = null;
                }
                if (tabParts.Ⴃ != null)
                {
                    tabParts.Ⴃ.Dispose();
                    tabParts.Ⴃ = null;
                }
                m_portfolio = null;
            }

            base.Dispose(m);
        }

        /// <summary>
        /// Only saves panel state and disposes nothing; after Dispose every field is null and this
        /// does nothing.
        /// </summary>
        public void DisposeViews()
        {
            if (ctlPortfolioTable != null)
                this.ctlPortfolioTable.SaveToSettings();
            if (ctlPortfolioHistoryDataChart != null)
                this.ctlPortfolioHistoryDataChart.SaveToSettings();
            if (ctlPortfolioTradeTable != null)
                this.ctlPortfolioTradeTable.SaveToSettings();
        }
    }
}
