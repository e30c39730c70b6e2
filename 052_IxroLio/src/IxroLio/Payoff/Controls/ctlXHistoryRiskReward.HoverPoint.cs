/*
 * Tracks the mouse over the chart and, when the cursor moves, stores the new position and sets the
 * redraw signal. If any of the DPD, OI, GEX or GEX history modes is on, it hit-tests for a data
 * point and passes that point's first Y value to the caption labels of each enabled mode. The
 * value is used only when the hovered series belongs to one of that mode's series collections.
 */
using calneVo;
using DataFeed;
using IxroLio.UI;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        #region hoverPoint
        private void HandleChartMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // Setting the signal only when the position actually changes avoids extra redraws for
            // repeated events at the same pixel.
            if (chartContext.Location.X != mouseEventArgs.X || chartContext.Location.Y != mouseEventArgs.Y)
            {
                chartContext.Location = new Point(mouseEventArgs.X, mouseEventArgs.Y);
                redrawSignal.Set();
            }

            // The position is still recorded above when every mode is off; only the hit test and
            // label updates are skipped.
            if (!DpdEnabled && !OIEnabled && !GexEnabled && !GexHistoryEnabled)
                return;

            HitTestResult hitTestResult = chart.HitTest(chartContext.Location.X, chartContext.Location.Y, ChartElementType.DataPoint);
            Series series = hitTestResult?.Series;
            // The hit test can return no series or a negative index when the cursor is off any
            // point, so this check guards the Points indexer below.
            if (series == null || hitTestResult.PointIndex < 0 || hitTestResult.PointIndex >= series.Points.Count)
                return;

            if (DpdEnabled)
            {
                // Each enabled mode blanks its labels first, so values from an earlier point do
                // not stay visible when the cursor moves onto an unrelated series.
                captionLabelThree.Text = string.Empty;
                captionLabelFour.Text = string.Empty;
                if (seriesState.PendingSeries.Contains(series) || seriesState.HiddenSeries.Contains(series))
                {
                    double dpdValue = series.Points[hitTestResult.PointIndex].YValues[0];
                    UpdateLabelText(captionLabelThree, seriesState.PendingSeries, dpdValue);
                    UpdateLabelText(captionLabelFour, seriesState.HiddenSeries, dpdValue);
                }
            }

            if (OIEnabled)
            {
                chartContext.FourthCaption.Text = string.Empty;
                priceLabel.Text = string.Empty;
                if (seriesState.AreaSeries.Contains(series) || seriesState.PointSeries.Contains(series))
                {
                    double oiValue = series.Points[hitTestResult.PointIndex].YValues[0];
                    UpdateLabelText(chartContext.FourthCaption, seriesState.AreaSeries, oiValue);
                    UpdateLabelText(priceLabel, seriesState.PointSeries, oiValue);
                }
            }

            if (GexEnabled)
            {
                chartContext.SecondCaption.Text = string.Empty;
                chartContext.ThirdCaption.Text = string.Empty;
                captionLabelOne.Text = string.Empty;
                if (seriesState.ClearedSeries.Contains(series) || seriesState.LineSeries.Contains(series) || seriesState.ActiveSeries.Contains(series))
                {
                    double gexValue = series.Points[hitTestResult.PointIndex].YValues[0];
                    // The GEX calls pass CALL, PUT and NONE along with the cleared, line and
                    // active collections.
                    UpdateLabelText(chartContext.SecondCaption, seriesState.ClearedSeries, gexValue, OptionSeries.CALL);
                    UpdateLabelText(chartContext.ThirdCaption, seriesState.LineSeries, gexValue, OptionSeries.PUT);
                    UpdateLabelText(captionLabelOne, seriesState.ActiveSeries, gexValue, OptionSeries.NONE);
                }
            }

            if (GexHistoryEnabled)
            {
                chartContext.ExtraLabelThree.Text = string.Empty;
                // The static Equals also copes with profitSeries being null.
                if (Equals(seriesState.profitSeries, series))
                {
                    double historyValue = series.Points[hitTestResult.PointIndex].YValues[0];
                    chartContext.ExtraLabelThree.Text = historyValue.ToScaledString(2);
                }
            }
        }
        #endregion hoverPoint
    }
}
