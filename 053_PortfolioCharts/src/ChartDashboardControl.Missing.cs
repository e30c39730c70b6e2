using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The chart handlers and series helpers ChartDashboardControl.cs wires
    // and calls, which none of its pieces holds; read as the twin ChartDashboardPart.SeriesRebuild/.ChartEvents (its axisMaximum, Loaded, Scale,
    // lastAxisMaximum and SelectedIndex are this control's holdings.BarWidth, holdings.IsVisible, lastValue, holdings.Opacity
    // and lastFocusedIndex, as ChartDashboardControl.ChartEvents uses them). The series' colours and widths are set by ApplyState.
    internal sealed partial class ChartDashboardControl
    {
        private void RefreshSeries()
        {
            if (portfolioData == null)
                return;
            List<Security> securities = CollectSecurities(portfolioData.Strategies.Values.ToList());
            foreach (Series series in chart.Series.ToList())
            {
                if (series != null && series.Tag is Security security && securities.Remove(security))
                    continue;
                chart.Series.Remove(series);
            }
            foreach (Security security in securities)
            {
                if (security == null || security.Strategy == null)
                    continue;
                Series series = new Series();
                series.ChartType = SeriesChartType.Line;
                series.BorderDashStyle = ChartDashStyle.Solid;
                series.Name = string.Concat(security.Strategy.Name, security.Name, Guid.NewGuid().ToString());
                series.LegendText = security.Name;
                series.YAxisType = AxisType.Secondary;
                series.Enabled = !portfolioData.IsStrategyDisabled(security.Strategy);
                series.Tag = security;
                chart.Series.Insert(0, series);
            }
        }

        private void ClearSeriesPoints()
        {
            if (chart == null)
                return;
            foreach (Series series in chart.Series)
            {
                if (series != null)
                {
                    series.Points.SuspendUpdates();
                    series.Points.Clear();
                }
            }
        }

        private void ResumeSeriesUpdates()
        {
            try
            {
                if (chart == null)
                    return;
                foreach (Series series in chart.Series)
                    if (series != null)
                        series.Points.ResumeUpdates();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void OnChartMouseWheel(object sender, MouseEventArgs e)
        {
            double step = (holdings.BarWidth - axisMinimum) * (e.Delta / 120d) / 50d;
            if (!(axisMinimum + step >= holdings.BarWidth - step))
            {
                axisMinimum += step;
                holdings.BarWidth -= step;
            }
        }

        private void ResetActiveControl(object sender, EventArgs e)
        {
            lastFocusedIndex = -1;
            if (activeControl != null)
                activeControl.Focus();
        }

        private void OnFormActivated(object sender, EventArgs e)
        {
            activeControl = null;
            if (Form.ActiveForm != FindForm())
                return;
            IntPtr handle = GetFocus();
            if (handle != IntPtr.Zero)
                activeControl = Control.FromHandle(handle);
            chart.Focus();
        }

        private void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            holdings.IsVisible = false;
            dragStartX = -1;
            holdings.Opacity = double.NaN;
            lastValue = double.NaN;
        }
    }
}
