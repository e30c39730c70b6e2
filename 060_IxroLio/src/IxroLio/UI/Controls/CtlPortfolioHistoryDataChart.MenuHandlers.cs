/*
 * Handles the chart's context-menu commands and its printing, for either a portfolio or a single
 * strategy as chosen by isPortfolio. When the menu opens, item visibility and the alert check mark
 * are set from the current periodicity, with hasPortfolio raised meanwhile so that
 * OnAlertToggleClick ignores those changes. The clear, settings and alert handlers change the
 * portfolioData or strategy state and then redraw or raise change handlers. DrawPrintPage lays out
 * a header and a date line, then prints the chart into the rest of the margin area, and
 * GetCurrentStatus and RestoreStatus save and reapply the time frame and series visibility.
 */
using galdaLio;
using galdaLio.Portfolio;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using DataFeed;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Portfolio;
using App.OptionStrategyEditors;

#nullable enable
#pragma warning disable CS8618, CS8625

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
    {
        #region Private methods
        /// <summary>
        /// Draws a centred header and a centred date line, each advancing top by 1.5 times its
        /// measured height, then prints the chart below them; for a header 20 units high, top
        /// becomes 30 before the second line is drawn.
        /// </summary>
        private void DrawPrintPage(object d, PrintPageEventArgs e)
        {
            Rectangle rect;
            int top = 0;
            using var headerFont = new Font(DecodeString(14, 28, 1119915468, 2), 12f, FontStyle.Bold);
            // The default header is a fixed prefix followed by the current time; a non-blank
            // strategy name replaces it.
            string text = CtlDailyRealizedGeneric.DecodeString(1, null, null, 823595936) + DateTime.Now.ToString(CtlDailyRealizedGeneric.DecodeString(0, null, null, 823595951));

            if (strategy != null && !string.IsNullOrWhiteSpace(strategy.Name))
            {
                text = strategy.Name;
            }

            SizeF headerSize = e.Graphics.MeasureString(text, headerFont);

            e.Graphics.DrawString(text, headerFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width - headerSize.Width) / 2f, e.MarginBounds.Y);
            top += (int)(headerSize.Height * 1.5);

            using var disclaimerFont = new Font(DecodeString(19, 27, 1119915470, 0), 9f, FontStyle.Regular);
            string disclaimer = DateTime.Now.ToString(UnderlyingEditor.LookupText(null, 351886389, 2, null));
            SizeF disclaimerSize = e.Graphics.MeasureString(disclaimer, disclaimerFont);

            e.Graphics.DrawString(disclaimer, disclaimerFont, Brushes.Black, e.MarginBounds.Left + (e.MarginBounds.Width - disclaimerSize.Width) / 2f, e.MarginBounds.Y + top);
            top += (int)(disclaimerSize.Height * 1.5);

            // The chart area is the margin rectangle shrunk from the top by the space the two text
            // lines used.
            rect = e.MarginBounds;
            rect.Y += top;
            rect.Height -= top;
            // Margin bounds are in hundredths of an inch, so switching to pixels scales each
            // coordinate by DPI/100; at 600 DPI an X of 100 becomes 600.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                rect.X = (int)(rect.X * (e.Graphics.DpiX / 100f));
                rect.Y = (int)(rect.Y * (e.Graphics.DpiY / 100f));
                rect.Width = (int)(rect.Width * (e.Graphics.DpiX / 100f));
                rect.Height = (int)(rect.Height * (e.Graphics.DpiY / 100f));
            }
            chart.Printing.PrintPaint(e.Graphics, rect);
        }

        private void OnMenuOpening(object d, CancelEventArgs e)
        {
            // While this flag is true, OnAlertToggleClick returns at once, so setting Checked
            // below is not taken as a user toggle; finally clears the flag even if something here
            // throws.
            hasPortfolio = true;
            try
            {
                exportMenuItem.Visible = !isPortfolio;
                infoPanelMenuItem.Visible = !isPortfolio;
                exportMenuItem2.Visible = settings.changedHandler != null;
                menuSeparator.Visible = !isPortfolio;
                if (isPortfolio)
                {
                    // The item is checked only when the alert set exists and holds the current
                    // periodicity; a null anywhere along the chain gives false.
                    settings.ShowInfoPanelMenuItem.Checked = portfolioData?.HistoricalDataProfitLossAlerts?.Contains(settings.periodicity) ?? false;
                }
                else
                {
                    settings.ShowInfoPanelMenuItem.Checked = strategy?.HistoricalDataProfitLossAlerts?.Contains(settings.periodicity) ?? false;
                }
            }
            finally
            {
                hasPortfolio = false;
            }
        }

        private void OnSettingsClick(object d, EventArgs e)
        {
            if (chartType == ChartType.Portfolio)
            {
                // The dialog starts from the current values, which are copied back only when it
                // closes with OK; the form is disposed in every case.
                FrmPortfolioHistorySettings form = new FrmPortfolioHistorySettings(rollingWindow, numStdDev, settings.lineWidth);

                try
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        rollingWindow = form.StdDevPeriods;
                        numStdDev = form.NumStdDev;
                        settings.lineWidth = form.VolatilityPeriods;
                    }
                }
                finally
                {
                    ((System.IDisposable)form)?.Dispose();
                }
            }
            else
            {
                changeHandler?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnChartChanged(object d, EventArgs e)
        {
            settings.changedHandler?.Invoke(this, EventArgs.Empty);
        }

        private void OnSaveImageClick(object d, EventArgs e)
        {
            SaveAsImage();
        }

        private void OnPrintClick(object d, EventArgs e)
        {
            PrintChart();
        }

        private void OnClearHistoryClick(object d, EventArgs e)
        {
            // The target's history must exist before the dialog is shown, so the later Clear calls
            // on it do not run against a null history.
            if (isPortfolio)
            {
                if (portfolioData == null) return;
                if (portfolioData.HistoryData == null) return;
            }
            else if (strategy == null || strategy.HistoryData == null)
            {
                return;
            }

            int str = beeDialogs.ShowTaskDialog(IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ClearHistoryCaption, IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ClearHistoryQuestion,
                new[] { IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ClearHistoryButtonSelected, IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ClearHistoryButtonAll, IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ClearHistoryButtonCancel },
                null, DecodeString(23, 7, 1119915174, 0), DecodeString(17, 3, 1119915173, 3), false, DecodeString(9, 28, 1119915171, 5));

            // Result 100 empties only the dictionary SelectHistoryData returns and redraws there,
            // redrawing nothing if it returns another type; 101 empties the whole history of the
            // portfolio or strategy and goes on to the redraw below; any other result leaves the
            // data unchanged.
            switch (str)
            {
                case 100:
                    if (SelectHistoryData() is ConcurrentDictionary<DateTime, PortfolioHistoryData> hstg)
                    {
                        hstg.Clear();
                        INT_FullRedraw();
                    }

                    return;
                case 101:
                    if (isPortfolio)
                    {
                        portfolioData.HistoryData.Clear();
                    }
                    else
                    {
                        strategy.HistoryData.Clear();
                    }
                    break;
                default:
                    return;
            }

            INT_FullRedraw();
        }

        private void OnAlertToggleClick(object d, EventArgs e)
        {
            // Ignored while OnMenuOpening runs, and when there is no periodicity to add or remove.
            if (hasPortfolio) return;
            if (settings.periodicity == null) return;

            if (isPortfolio)
            {
                if (portfolioData?.HistoricalDataProfitLossAlerts == null) return;

                // Checked is read as the wanted state: checked adds the current periodicity to the
                // alert set, unchecked removes it.
                if (settings.ShowInfoPanelMenuItem.Checked)
                {
                    portfolioData.HistoricalDataProfitLossAlerts.Add(settings.periodicity);
                }
                else
                {
                    portfolioData.HistoricalDataProfitLossAlerts.Remove(settings.periodicity);
                }
            }
            else
            {
                if (strategy?.HistoricalDataProfitLossAlerts == null) return;

                if (settings.ShowInfoPanelMenuItem.Checked)
                {
                    strategy.HistoricalDataProfitLossAlerts.Add(settings.periodicity);
                }
                else
                {
                    strategy.HistoricalDataProfitLossAlerts.Remove(settings.periodicity);
                }
            }
        }
        #endregion

        /// <summary>
        /// Snapshots the time frame as a new PeriodicityPair of its periodicity and interval,
        /// together with the series flags from BuildSeriesFlags, for a later RestoreStatus.
        /// </summary>
        public ChartStatus GetCurrentStatus()
        {
            return new ChartStatus()
            {
                TimeFrame = new PeriodicityPair(TimeFrame!.Periodicity, TimeFrame!.Interval),
                EnabledSeries = BuildSeriesFlags()
            };
        }
        
        /// <summary>
        /// A null status changes nothing and a null time frame keeps the current one, but series
        /// visibility is applied whenever a status is given.
        /// </summary>
        public void RestoreStatus(ChartStatus status)
        {
            if (status == null) { return; }
            if (status.TimeFrame != null) TimeFrame = status.TimeFrame;
            ApplySeriesVisibility(status.EnabledSeries);
        }
    }
}
