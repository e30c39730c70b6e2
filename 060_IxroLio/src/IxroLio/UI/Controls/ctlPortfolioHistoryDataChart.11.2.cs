/*
 * Prints the chart, drives its context menu and settings, clears stored history, toggles
 * profit/loss alerts and saves or restores the chart's view. Most handlers first read
 * colorScheme.IsPortfolio to decide whether to act on portfolioData or on strategy, since both
 * hold their own HistoryData and HistoricalDataProfitLossAlerts. colorScheme.IsUpdating is shared
 * between UpdateMenuState and OnAlertToggled, so refreshing the menu does not change the alerts.
 * GetCurrentStatus and RestoreStatus pair up: the first captures the time frame and enabled
 * series, and the second applies them back.
 */
using galdaLio;
using IxroLio.UI.Forms.Portfolio;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        #region UTILS
        /// <summary>
        /// Draws a centered title and a date-time line at the top of the margin area, then has the
        /// chart paint itself into the space left below them.
        /// </summary>
        protected void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            int headerHeight = 0;

            using (Font titleFont = new Font(FontFamily.GenericMonospace, 12f, FontStyle.Bold))
            {
                string title = "Portfolio history " + DateTime.Now.ToString("yyyy-MMM-dd");

                // A strategy with a non-empty name replaces the default dated title.
                if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
                    title = strategy.Name;

                SizeF size = e.Graphics.MeasureString(title, titleFont);
                e.Graphics.DrawString(title, titleFont, Brushes.Black,
                    e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2f,
                    e.MarginBounds.Y);
                // Each header line adds one and a half times its text height, which leaves a gap
                // before the next line.
                headerHeight += (int)(size.Height * 1.5);

                using (Font f = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Regular))
                {
                    string now = DateTime.Now.ToString("yyyy-MMM-dd HH:mm");

                    size = e.Graphics.MeasureString(now, f);
                    e.Graphics.DrawString(now, f, Brushes.Black,
                        e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2f,
                        e.MarginBounds.Y + headerHeight);
                    headerHeight += (int)(size.Height * 1.5);
                }
            }

            // The chart area is the margin bounds with the header height taken off the top, so the
            // chart never overlaps the title.
            Rectangle margins = e.MarginBounds;
            margins.Y = margins.Y + headerHeight;
            margins.Height = margins.Height - headerHeight;

            // Margin bounds are in hundredths of an inch, so switching to pixels scales each value
            // by DPI/100. For example, at 600 DPI an X of 100 becomes 600 pixels.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                margins.X = (int)(margins.X * (e.Graphics.DpiX / 100f));
                margins.Y = (int)(margins.Y * (e.Graphics.DpiY / 100f));
                margins.Width = (int)(margins.Width * (e.Graphics.DpiX / 100f));
                margins.Height = (int)(margins.Height * (e.Graphics.DpiY / 100f));
            }

            chart.Printing.PrintPaint(e.Graphics, margins);
        }

        private void UpdateMenuState(object sender, CancelEventArgs e)
        {
            // OnAlertToggled returns early while this flag is set, so setting Checked below does
            // not add or remove an alert; the finally block always resets the flag.
            colorScheme.IsUpdating = true;
            try
            {
                // Remove is offered only when something has subscribed to DataChanged.
                removeMenuItem.Visible = (DataChanged != null);
                menuSeparator.Visible = !colorScheme.IsPortfolio;
                optionsMenuItem.Visible = !colorScheme.IsPortfolio;
                clearMenuItem.Visible = !colorScheme.IsPortfolio;

                if (colorScheme.IsPortfolio)
                {
                    // A missing alert collection counts as unchecked instead of throwing.
                    contextMenuItem.Checked = portfolioData?.HistoricalDataProfitLossAlerts?.Contains(periodicity) ?? false;
                }
                else
                {
                    contextMenuItem.Checked = strategy?.HistoricalDataProfitLossAlerts?.Contains(periodicity) ?? false;
                }
            }
            finally
            {
                colorScheme.IsUpdating = false;
            }
        }

        /// <summary>
        /// The default chart type edits its settings in a local dialog. Values are copied back only
        /// when the user presses OK. Other chart types pass the request to any SettingsRequested
        /// subscriber and do nothing if there is none.
        /// </summary>
        private void OpenSettings(object sender, EventArgs e)
        {
            if (chartType == default(ChartType))
            {
                using (FrmPortfolioHistorySettings form = new FrmPortfolioHistorySettings(colorScheme.StdDevPeriods, numStdDev, volatilityPeriods))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        colorScheme.StdDevPeriods = form.StdDevPeriods;
                        numStdDev = form.NumStdDev;
                        volatilityPeriods = form.VolatilityPeriods;
                    }
                }
            }
            else
            {
                // The handler is copied to a local first, so the null check and the call use the
                // same delegate.
                EventHandler handler = colorScheme.SettingsRequested;
                if (handler == null) return;

                handler(this, EventArgs.Empty);
            }
        }

        private void RaiseDataChanged(object sender, EventArgs e)
        {
            EventHandler handler = DataChanged;
            if (handler == null) return;

            handler(this, EventArgs.Empty);
        }

        private void OnSaveAsImageClick(object sender, EventArgs e)
        {
            SaveAsImage();
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            PrintChart();
        }

        private void ClearHistory(object sender, EventArgs e)
        {
            // Returns before prompting when the chosen owner or its history is null, so the dialog
            // appears only if something can be cleared.
            if (colorScheme.IsPortfolio)
            {
                if (portfolioData == null || portfolioData.HistoryData == null)
                    return;
            }
            else
            {
                if (strategy == null || strategy.HistoryData == null)
                    return;
            }

            int choice = MessageDialog.ShowOptions(
                IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ClearHistoryCaption,
                IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ClearHistoryText,
                new string[]
                {
                    IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ClearCurrentTimeFrame,
                    IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ClearAllHistory,
                    IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.CancelClear
                },
                null);

            switch (choice)
            {
                // Result 100 empties only the dictionary returned by GetHistoryData, which is
                // cleared as a ConcurrentDictionary of PortfolioHistoryData keyed by DateTime, and
                // then redraws the chart.
                case 100:
                    object historyData = GetHistoryData();
                    if (historyData == null) return;

                    (historyData as ConcurrentDictionary<DateTime, PortfolioHistoryData>).Clear();
                    INT_FullRedraw();
                    return;

                // Result 101 empties the owner's entire HistoryData. Any other result, including
                // cancel, leaves the data untouched.
                case 101:
                    if (colorScheme.IsPortfolio)
                        portfolioData.HistoryData.Clear();
                    else
                        strategy.HistoryData.Clear();

                    INT_FullRedraw();
                    return;

                default:
                    return;
            }
        }

        /// <summary>
        /// Adds the current periodicity to the owner's alert set when the item is checked and
        /// removes it when unchecked. It does nothing during a menu refresh, when periodicity is
        /// null, or when the owner or its alert set is missing.
        /// </summary>
        private void OnAlertToggled(object sender, EventArgs e)
        {
            if (colorScheme.IsUpdating) return;
            if (periodicity == null) return;

            if (colorScheme.IsPortfolio)
            {
                if (portfolioData == null || portfolioData.HistoricalDataProfitLossAlerts == null)
                    return;

                if (contextMenuItem.Checked)
                    portfolioData.HistoricalDataProfitLossAlerts.Add(periodicity);
                else
                    portfolioData.HistoricalDataProfitLossAlerts.Remove(periodicity);
            }
            else
            {
                if (strategy == null || strategy.HistoricalDataProfitLossAlerts == null)
                    return;

                if (contextMenuItem.Checked)
                    strategy.HistoricalDataProfitLossAlerts.Add(periodicity);
                else
                    strategy.HistoricalDataProfitLossAlerts.Remove(periodicity);
            }
        }
        #endregion UTILS

        #region FUNCTIONS
        /// <summary>
        /// The time frame is copied into a new PeriodicityPair rather than shared.
        /// BuildHistorySeries supplies the enabled series.
        /// </summary>
        public ChartStatus GetCurrentStatus()
        {
            ChartStatus status = new ChartStatus();

            status.TimeFrame = new DataFeed.PeriodicityPair(TimeFrame.Periodicity, TimeFrame.Interval);
            status.EnabledSeries = BuildHistorySeries();
            return status;
        }

        /// <summary>
        /// A null status is ignored. The time frame is replaced only when the status holds one, but
        /// series visibility is always reapplied.
        /// </summary>
        public void RestoreStatus(ChartStatus status)
        {
            if (status == null) return;

            if (status.TimeFrame != null)
                TimeFrame = status.TimeFrame;

            UpdateSeriesVisibility(status.EnabledSeries);
        }
        #endregion FUNCTIONS
    }
}
