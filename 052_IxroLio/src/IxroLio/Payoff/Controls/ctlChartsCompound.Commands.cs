/*
 * Sends the save-image, print and editor-opening commands of the compound chart control to
 * whichever child chart or form applies. SaveAsImage and PrintChart read the selected main tab
 * index. For tabs 2 and 3 they also read a second tab control to choose one chart, then forward
 * the call to it. OpenTemplateEditor shows a modal settings dialog and reapplies the template only
 * after OK. OpenHistoryEditor keeps at most one modeless history editor open at a time, using the
 * historyDataEditor field as its open marker.
 */
using System;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using galdaLio.Strategies;
using zalneBex;
using IxroLio.UI.Controls;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI;
using IxroLio.OpenInterest.Views;
using IxroLio.GammaExposure.Views;


namespace IxroLio.Payoff.Controls
{
    public partial class ctlChartsCompound : AbstractPartControl
    {
        #region Methods

        /// <summary>
        /// Maps main tabs 0 to 6 to one chart each. Tabs 2 and 3 go one level deeper. For example,
        /// main tab 2 with inner tab 1 saves greeksChart. An index outside the listed cases, or a
        /// null chart reference, does nothing.
        /// </summary>
        public void SaveAsImage()
        {
            switch (ChartControls.MainTabControl.SelectedTabIndex)
            {
                case 0:
                    payoff?.SaveAsImage();
                    break;

                case 1:
                    ChartControls.HistoryRiskReward?.SaveAsImage();
                    break;

                case 2:
                    // Inside the Greeks tab, the inner tab picks among the strategy chart,
                    // greeksChart and the history Greeks chart.
                    switch (ChartControls.InnerTabControl.SelectedTabIndex)
                    {
                        case 0:
                            ChartControls.StrategyGreeksChart?.SaveAsImage();
                            break;

                        case 1:
                            greeksChart?.SaveAsImage();
                            break;

                        case 2:
                            ChartControls.HistoryGreeksChart?.SaveAsImage();
                            break;

                        default:
                            break;
                    }
                    break;

                case 3:
                    // Unlike the Greeks tab, this nested choice reads MainTabs rather than a tab
                    // control on ChartControls. Index 0 is the portfolio history chart and 1 is
                    // the secondary portfolio chart.
                    switch (MainTabs.SelectedTabIndex)
                    {
                        case 0:
                            portfolioHistoryChart?.SaveAsImage();
                            break;

                        case 1:
                            PortfolioChartSecondary?.SaveAsImage();
                            break;

                        default:
                            break;
                    }
                    break;

                case 4:
                    ChartControls.OpenInterestView?.SaveAsImage();
                    break;

                case 5:
                    ChartControls.GammaExposureView?.SaveAsImage();
                    break;

                case 6:
                    ChartControls.FuturesTermStructure?.SaveAsImage();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Uses the same tab-to-chart mapping as SaveAsImage, so a change to the tab layout must be
        /// made in both methods. Tab 0 calls PrintPayoff rather than PrintChart.
        /// </summary>
        public void PrintChart()
        {
            switch (ChartControls.MainTabControl.SelectedTabIndex)
            {
                case 0:
                    payoff?.PrintPayoff();
                    break;

                case 1:
                    ChartControls.HistoryRiskReward?.PrintChart();
                    break;

                case 2:
                    // This inner switch has no default, so an unmatched inner index prints
                    // nothing.
                    switch (ChartControls.InnerTabControl.SelectedTabIndex)
                    {
                        case 0:
                            ChartControls.StrategyGreeksChart?.PrintChart();
                            break;

                        case 1:
                            greeksChart?.PrintChart();
                            break;

                        case 2:
                            ChartControls.HistoryGreeksChart?.PrintChart();
                            break;
                    }
                    break;

                case 3:
                    switch (MainTabs.SelectedTabIndex)
                    {
                        case 0:
                            portfolioHistoryChart?.PrintChart();
                            break;

                        case 1:
                            PortfolioChartSecondary?.PrintChart();
                            break;
                    }
                    break;

                case 4:
                    {
                        ChartControls.OpenInterestView?.PrintChart();
                        break;
                    }
                case 5:
                    {
                        ChartControls.GammaExposureView?.PrintChart();
                        break;
                    }
                case 6:
                    {
                        ChartControls.FuturesTermStructure?.PrintChart();
                        break;
                    }
                default:
                    break;
            }
        }

        private void OpenTemplateEditor(object sender, EventArgs e)
        {
            // Both guards return before the dialog is built, so there is no template editor
            // without a strategy and its context.
            if (strategy == null) return;

            if (strategy.ToStrategyContext() == null) return;

            using (var form = new frmPayoffTemplateSettings(strategy))
            {
                // Any result other than OK leaves m_fullRedrawRequired unchanged and applies
                // nothing.
                if (form.ShowDialog() != DialogResult.OK) return;

                // The flag is set before ApplyTemplate so that the reapplied template gets a full
                // redraw rather than an incremental one.
                m_fullRedrawRequired = true;
                ApplyTemplate();
            }
        }

        private void OpenHistoryEditor(object sender, EventArgs e)
        {
            if (strategy == null) return;

            // A non-null field means an editor is already open. It is raised instead of opening a
            // second one.
            if (historyDataEditor != null)
            {
                historyDataEditor.BringToFront();
                return;
            }

            // Passes the history chart's time frame, or null when portfolioHistoryChart is null.
            // The last argument is false.
            historyDataEditor = new frmPortfolioHistoryDataEditor(strategy.HistoryData, portfolioHistoryChart?.TimeFrame, false);

            // HistoryDataEditor_FormClosing is subscribed before Show so a close is always observed. The
            // open-check above depends on historyDataEditor being reset once the form goes away.
            historyDataEditor.FormClosing += HistoryDataEditor_FormClosing;
            // Show is modeless, so this method returns at once while the editor stays open.
            historyDataEditor.Show();
        }

        #endregion
    }
}
