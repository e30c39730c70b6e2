// Written: INT_AtNowRedraw, which WndProc (WM_USER + 2) and ProcessTimerEvents (after an UpdateSignal, i.e.
// after CalculateAtNowDrawing) call and no file of this version holds. The other version's body
// (Payoff/ctlSimplePayoff.10.cs) redraws only the at-now curve and the current/future points; here the same part of
// INT_FullRedraw: ChartData.Samples (at-now) and ChartData.Curve (greek) on their series, the market and expected
// points, and the standard-deviation lines CalculateAtNowDrawing sets (Premium/DetailWeight).
using System;
using System.Threading;

using IxroLio.UI;
using Support;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        protected virtual void INT_AtNowRedraw()
        {
            if (IsDisposed || Disposing)
                return;

            if (chartView.IsUpdating.Value)
                return;

            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                ctlXHistoryRiskReward.PostWindowMessage(HWND, 0x0402u, IntPtr.Zero, IntPtr.Zero, 480, 395);
                return;
            }

            if (strategy == null || strategy.PayoffTemplate == null || ChartData == null)
                return;

            bool updatesSuspended = false;
            try
            {
                isRunning.Value = false;

                PriceFilter filter = new PriceFilter();
                filter.LowerBound = anchorX;
                filter.UpperBound = chartView.MaximumX;

                if (!GetXAxisExtent(ref filter.LowerBound, ref filter.UpperBound, false))
                    return;
                if (double.IsNaN(filter.LowerBound) || double.IsNaN(filter.UpperBound))
                    return;
                if (filter.LowerBound < double.Epsilon || filter.UpperBound < double.Epsilon)
                    return;
                if (filter.UpperBound - filter.LowerBound < double.Epsilon)
                    return;

                double minimum = ChartData.GetPayment();
                double maximum = ChartData.GetDetailAmount();
                if (double.IsNaN(minimum) || double.IsNaN(maximum) || double.IsInfinity(minimum) || double.IsInfinity(maximum))
                    return;
                if (minimum >= maximum)
                    return;

                Tuple<double, double> range = ChartData.GetRange();
                Tuple<double, double> detailRange = ChartData.GetDetailRange();

                chartView.Series4.Points.SuspendUpdates();
                chartView.Series1.Points.SuspendUpdates();
                CurrentPriceSeries.Points.SuspendUpdates();
                chartView.Series6.Points.SuspendUpdates();
                updatesSuspended = true;

                chartView.Series4.Points.Clear();
                chartView.Series1.Points.Clear();
                CurrentPriceSeries.Points.Clear();
                chartView.Series6.Points.Clear();

                PlotPayoffCurve(chartView.Series4, ChartData.Curve, minimum, maximum, filter.LowerBound, filter.UpperBound);
                PlotPayoffCurve(chartView.Series1, ChartData.Samples, minimum, maximum, filter.LowerBound, filter.UpperBound);

                if (range != null && range.Item1 >= filter.LowerBound && range.Item1 <= filter.UpperBound)
                    CurrentPriceSeries.Points.AddXY(range.Item1, range.Item2);

                if (detailRange != null && detailRange.Item1 >= filter.LowerBound && detailRange.Item1 <= filter.UpperBound)
                    chartView.Series6.Points.AddXY(detailRange.Item1, detailRange.Item2);

                double premium = ChartData.GetPremium();
                double detailWeight = ChartData.GetDetailWeight();

                if (!double.IsInfinity(premium) && !double.IsNaN(premium) && PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, 'Ȍ', 'ɟ'))
                    lowerStrip.IntervalOffset = premium;
                else
                    lowerStrip.IntervalOffset = double.NegativeInfinity;

                if (!double.IsInfinity(detailWeight) && !double.IsNaN(detailWeight) && PayoffColorSettingsPanel.GetDisplayFlag(strategy.PayoffTemplate, '˿', 'ʬ'))
                    LossStripLine.IntervalOffset = detailWeight;
                else
                    LossStripLine.IntervalOffset = double.NegativeInfinity;

                chartView.Series4.Points.ResumeUpdates();
                chartView.Series1.Points.ResumeUpdates();
                CurrentPriceSeries.Points.ResumeUpdates();
                chartView.Series6.Points.ResumeUpdates();
                updatesSuspended = false;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                if (updatesSuspended)
                {
                    chartView.Series4.Points.ResumeUpdates();
                    chartView.Series1.Points.ResumeUpdates();
                    CurrentPriceSeries.Points.ResumeUpdates();
                    chartView.Series6.Points.ResumeUpdates();
                }
                isRunning.Value = true;
            }
        }
    }
}
