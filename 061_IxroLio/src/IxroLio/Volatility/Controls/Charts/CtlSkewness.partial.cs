/*
 * Redraws the skewness chart part. It first checks the strategy, its main underlying, that
 * underlying's options chain, the historical series and the skew calculator, returning early if
 * any is missing. It then runs the calculator, reads a status from it and fills the labels, two
 * series points and the strip-line offsets. When the skewnessStatus field holds an earlier
 * snapshot, that snapshot supplies the elapsed time and the change figures. Exceptions are logged,
 * and the finally block runs on every exit, including early returns.
 */
#nullable disable
using zalneBex;
using IxroLio.Tools;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Globalization;

namespace IxroLio.Volatility.Controls.Charts;

public partial class CtlSkewness : AbstractPartControl
{
    protected override void INT_Redraw()
    {
        try
        {
            if (strategy == null)
            {
                return;
            }
            if (IVCompareDataSerializationSupport.GetMainUnderlying(strategy) == null)
            {
                return;
            }
            if (VolatilityCharts.ImpliedVolatilityChart2.GetOptionsChain(IVCompareDataSerializationSupport.GetMainUnderlying(strategy)) == null)
            {
                return;
            }
            if (simplifiedView.HistoricalSeries == null)
            {
                return;
            }
            if (skewCalculator == null)
            {
                return;
            }
            // The calculation runs first so that the status read on the next line comes from it.
            IVCompareDataSerializationSupport.CalculateAndDispose(skewCalculator);
            SkewnessStatus status = IxroLio.Volatility.Properties.Resources.GetSkewStatus(skewCalculator);
            if (status == null)
            {
                return;
            }
            // One timestamp feeds both the value label and the elapsed-time summary, so both refer
            // to the same instant.
            DateTime now = VolatilityCharts.UiPropertyHelpers.GetTimestamp();
            simplifiedView.ValueLabel.Text = now.ToString(IxroLio.Volatility.Properties.Resources.LookupString(2, null, 684263579, typeof(VolatilityCharts.ComparisonRunner.FixedValueProvider)));
            if (skewnessStatus != null)
            {
                // Elapsed time is measured from the earlier snapshot and formatted twice with two
                // different format strings.
                TimeSpan elapsed = now - skewnessStatus.SnapshotDateTime;
                summaryLabel.Text = string.Format(
                    IxroLio.Volatility.Resources.CtlSkewness.GetTextL(),
                    elapsed.ToString(IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263837, typeof(ctlImpliedCompare.ImpliedPoint))),
                    elapsed.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762235, 3, 8)));
            }
            else
            {
                // Without an earlier snapshot the summary is cleared, so it does not keep text
                // from a previous redraw.
                summaryLabel.Text = string.Empty;
            }
            if (callStripLine != null)
            {
                CtlRealTimeImpliedVolatility.SetStripLineInterval(callStripLine, VolatilityCharts.ColorPickerForm.GetLastSkew(skewCalculator));
            }
            // Updates are suspended around the clear and both adds, so the series ends with
            // exactly two points, put first and then call.
            simplifiedView.HistoricalSeries.Points.SuspendUpdates();
            simplifiedView.HistoricalSeries.Points.Clear();
            simplifiedView.HistoricalSeries.Points.AddXY(status.PutStrike, status.PutVolatility);
            simplifiedView.HistoricalSeries.Points.AddXY(status.CallStrike, status.CallVolatility);
            simplifiedView.HistoricalSeries.Points.ResumeUpdates();
            double skewness = IxroLio.Volatility.Resources.CtlSkewness.GetSkewness(status);
            headerLabel.Text = skewness.ToString(StringTable.LookupString(12L, 1, 1668618778, null), VolatilityCharts.SnapshotCache.GetCulture());
            string text = string.Empty;
            Color color = simplifiedView.UpperColor;
            // A missing or NaN earlier skewness leaves the change text empty and the colour at
            // UpperColor.
            if (skewnessStatus != null && !double.IsNaN(IxroLio.Volatility.Resources.CtlSkewness.GetSkewness(skewnessStatus)))
            {
                // The difference is rounded to one decimal. For example, 5.23 now against 4.1
                // before gives 1.13, which rounds to 1.1.
                double change = Math.Round(skewness - IxroLio.Volatility.Resources.CtlSkewness.GetSkewness(skewnessStatus), 1);
                // The percentage has its sign inverted. In the example, -1.1 × 100 / 4.1 ≈ -26.8.
                // It falls back to 0 when the earlier skewness fails the validity check.
                double changePercent = VolatilityCharts.ColorPickerForm.CheckPriceValid(IxroLio.Volatility.Resources.CtlSkewness.GetSkewness(skewnessStatus))
                    ? -change * 100d / IxroLio.Volatility.Resources.CtlSkewness.GetSkewness(skewnessStatus)
                    : 0d;
                text = string.Format(
                    IxroLio.Volatility.Properties.Resources.LookupString(1, null, 684263811, typeof(ctlHistoryProbability)),
                    change.ToString(StringTable.LookupString(15L, 6, 1668618781, null), CultureInfo.InvariantCulture),
                    changePercent.ToString(StringTable.LookupString(7L, 6, 1668618781, null), CultureInfo.InvariantCulture));
                // After rounding, any non-zero change is at least 0.1. A rise uses LowerColor, a
                // fall uses accentColor2, and no change keeps UpperColor.
                if (Math.Abs(change) > double.Epsilon)
                {
                    color = change > double.Epsilon ? simplifiedView.LowerColor : accentColor2;
                }
            }
            simplifiedView.MinLabel.Text = text;
            simplifiedView.MinLabel.ForeColor = color;
            if (simplifiedView.UpperStrip != null)
            {
                // A strike that fails the price check puts the offset at negative infinity instead
                // of at that strike. The put strip below follows the same rule.
                simplifiedView.UpperStrip.IntervalOffset = calneVo.Extensions.IsValidPrice(status.CallStrike) ? status.CallStrike : double.NegativeInfinity;
            }
            if (putStripLine != null)
            {
                putStripLine.IntervalOffset = calneVo.Extensions.IsValidPrice(status.PutStrike) ? status.PutStrike : double.NegativeInfinity;
            }
            if (chartTitle != null)
            {
                chartTitle.Text = GetBlankText();
            }
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);
        }
        finally
        {
            // These two calls run after a normal finish, an early return or a logged exception.
            RefreshSkewCharts();
            ClearAxisLimits();
        }
    }
}
