using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;

namespace PortfolioCharts
{
    // The handlers and series steps SimulationChartPanel.cs wires and calls and
    // no file holds, as its twin ChartDashboardPart (.2) has them, wired in the same order: the wheel zooms the price range by
    // 1/50 of its span per notch; entering the chart takes focus (keeping the control that had it), leaving drops the selection
    // and hands focus back; the mouse-up ends the pan OnChartMouseDown starts (as the twin's second MouseDown resets its drag);
    // one line series per active security (kept while its security stays, new ones first, the rest removed; the redraw colours
    // them); points cleared with updates suspended, then resumed. Series names carry no text.
    internal sealed partial class SimulationChartPanel
    {
        private void HandleChartMouseWheel(object sender, MouseEventArgs e)
        {
            double step = (maximumValue - currentPrice) * (e.Delta / 120d) / 50d;
            if (!(currentPrice + step >= maximumValue - step))
            {
                currentPrice += step;
                maximumValue -= step;
            }
        }

        private void OnShownRestoreFocus(object sender, EventArgs e)
        {
            simulation.OwnerControl = null;
            if (Form.ActiveForm != FindForm())
                return;
            IntPtr handle = GetFocus();
            if (handle != IntPtr.Zero)
                simulation.OwnerControl = Control.FromHandle(handle);
            chart.Focus();
        }

        private void ResetSelection(object sender, EventArgs e)
        {
            simulation.SelectedIndex = -1;
            if (simulation.OwnerControl != null)
                simulation.OwnerControl.Focus();
        }

        private void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            hasPendingUpdate = false;
            simulation.DragStartX = -1;
            lastCursorX = double.NaN;
            simulation.DragStartMaximum = double.NaN;
        }

        private void RebuildSeries()
        {
            galdaLio.Portfolio.PortfolioData portfolio = simulation.PortfolioData;
            if (portfolio == null)
                return;
            List<Security> securities = SelectActiveSecurities(portfolio.Strategies.Values.ToList());
            foreach (Series series in chart.Series.ToList())
            {
                if (!(series.Tag is Security security && securities.Remove(security)))
                    chart.Series.Remove(series);
            }
            foreach (Security security in securities)
            {
                if (security == null || security.Strategy == null)
                    continue;
                chart.Series.Insert(0, new Series { ChartType = SeriesChartType.Line, Name = Guid.NewGuid().ToString(), LegendText = security.Name,
                    YAxisType = AxisType.Secondary, Enabled = !portfolio.IsStrategyDisabled(security.Strategy), Tag = security });
            }
        }

        private void ClearSeriesData()
        {
            foreach (Series series in chart.Series)
            {
                series.Points.SuspendUpdates();
                series.Points.Clear();
            }
        }

        private void RefreshChartSeries()
        {
            foreach (Series series in chart.Series)
                series.Points.ResumeUpdates();
        }
    }
}
