/*
 * Fits the chart's secondary Y axis to the underlying's last price and the price points inside the
 * optional axis index limits. It takes the lowest and highest finite values, widens the span,
 * moves both ends outward onto multiples of the underlying's tick, and sets the label decimals
 * from that tick. If no finite range is found, the axis goes back to automatic scaling.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlFuturesTermStructure : AbstractPartControl
    {
        #region Methods

        private void RefreshAxisScale()
        {
            if (priceSeries == null)
                return;

            int linIndexStart;
            int linIndexEnd;
            object lobjDataPoint;
            double ldblDistance;
            double ldblMaximum;
            double ldblMinimum;
            double ldblValue;
            double ldblUpper;
            double ldblLower;
            double ldblCurrentValue;
            double ldblStep;
            int ldigits;

            if (strategy == null || strategy.MainUnderlying == null)
                return;

            // Starting from the infinities lets the first finite value replace them. The last
            // price, when it is not NaN, seeds both ends so the axis always includes it.
            ldblMaximum = double.NegativeInfinity;
            ldblMinimum = double.PositiveInfinity;
            ldblCurrentValue = strategy.MainUnderlying.Last;
            if (!double.IsNaN(ldblCurrentValue))
            {
                ldblMaximum = ldblMinimum = ldblCurrentValue;
            }

            // A null limit means the whole series. Clamping to 0..Count-1 keeps indexing in range,
            // and an empty series gives an end of -1, which skips the loop.
            linIndexStart = axisMinimum ?? int.MinValue;
            linIndexEnd = axisMaximum ?? int.MaxValue;
            linIndexStart = Math.Max(linIndexStart, 0);
            linIndexEnd = Math.Min(linIndexEnd, priceSeries.Points.Count - 1);
            while (linIndexStart <= linIndexEnd)
            {
                lobjDataPoint = priceSeries.Points[linIndexStart];
                if ((lobjDataPoint as DataPoint).IsEmpty)
                {
                    linIndexStart++;
                    continue;
                }

                ldblValue = (lobjDataPoint as DataPoint).YValues[0];
                if (!double.IsNaN(ldblValue))
                {
                    ldblMaximum = Math.Max(ldblMaximum, ldblValue);
                    ldblMinimum = Math.Min(ldblMinimum, ldblValue);
                }

                linIndexStart++;
            }

            // This happens when there is no last price and no non-NaN point. Setting Minimum and
            // Maximum to NaN makes the chart pick the scale itself.
            if (double.IsInfinity(ldblMaximum) || double.IsNaN(ldblMaximum)
                || double.IsInfinity(ldblMinimum) || double.IsNaN(ldblMinimum)
                || ldblMaximum < ldblMinimum)
            {
                chartHost.Chart.ChartAreas[0].AxisY2.LabelStyle.Format = string.Empty;
                chartHost.Chart.ChartAreas[0].AxisY2.Minimum = double.NaN;
                chartHost.Chart.ChartAreas[0].AxisY2.Maximum = double.NaN;
                return;
            }

            ldblDistance = ldblMaximum - ldblMinimum;
            // With min 98 and max 102, the span of 4 is padded by 0.4 on each side, giving
            // 97.6..102.4. A flat value of 100 is padded by 0.5 instead.
            if (Math.Abs(ldblDistance) < double.Epsilon)
            {
                ldblDistance = ldblMaximum * 0.005;
            }
            else
            {
                ldblDistance *= 0.1;
            }
            
            ldblMaximum += ldblDistance;
            ldblMinimum -= ldblDistance;
            // (strategy.Security, in no version: the underlying; its price step, whose decimals the labels take, is its tick)
            ldblStep = strategy.MainUnderlying.MinTick;
            ldblUpper = ldblMaximum.RoundToStep(ldblStep);
            ldblLower = ldblMinimum.RoundToStep(ldblStep);
            // Stepping outward after rounding keeps the bounds at or beyond the padded range,
            // whichever way RoundToStep rounds.
            while (ldblUpper < ldblMaximum)
            {
                ldblUpper += ldblStep;
            }

            while (ldblLower > ldblMinimum)
            {
                ldblLower -= ldblStep;
            }

            chartHost.Chart.ChartAreas[0].AxisY2.Minimum = ldblLower;
            chartHost.Chart.ChartAreas[0].AxisY2.Maximum = ldblUpper;
            // If the tick has 2 decimal digits, the format becomes "###,###,##0.00". Zero digits
            // keep the default format.
            ldigits = Extensions.GetDecimalDigits(ldblStep);
            if (ldigits > 0)
            {
                chartHost.Chart.ChartAreas[0].AxisY2.LabelStyle.Format = "###,###,##0." + new string('0', ldigits);
            }
            else
            {
                chartHost.Chart.ChartAreas[0].AxisY2.LabelStyle.Format = string.Empty;
            }
        }
        #endregion
    }
}
