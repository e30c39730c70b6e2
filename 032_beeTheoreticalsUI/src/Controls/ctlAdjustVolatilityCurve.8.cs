/*
 * Draws an overlay on the chart, keeps one cursor in step with the curve, and reshapes the
 * volatility curve held in r.ႷႥ. The paint handler turns the chart area's percentage layout into a
 * pixel rectangle and hands it to r.Ⴓ. ႠႳႭ looks up the point under cursor ႣႰ and copies its Y
 * value to cursor ႣႣ. The four public methods rebuild every strike's value with r.Ⴀ, replace the
 * curve through SetCurve, call ႠႷႳ and then raise ႥႰ.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
using beeTheoreticals;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeTheoreticalsUI.Controls
{
    public partial class ctlAdjustVolatilityCurve : UserControl
    {
        private void ႠႳႨ(object sender, PaintEventArgs e)
        {
            try
            {
                // Painting is skipped in the designer, or while r.Ⴃ or Ⴜ is negative; ႠႳႭ sets
                // both to -1, which hides the overlay until they are set again.
                if (!(DesignMode || r.Ⴃ < 0 || Ⴜ < 0))
                {
                    var chartArea = ႥႷ.ChartAreas[0];
                    // Position is a percentage of the chart size, so an area width of 50 on an 800
                    // px chart gives 400 px.
                    int areaWidth = (int)Math.Round(chartArea.Position.Width * ႥႷ.Size.Width / 100d, 0);
                    int areaHeight = (int)Math.Round(chartArea.Position.Height * ႥႷ.Size.Height / 100d, 0);
                    var InnerPlotPosition = chartArea.InnerPlotPosition;
                    // InnerPlotPosition is a percentage of the chart area, not of the chart, so
                    // each pixel value adds the area's offset to the inner fraction of the area's
                    // size: area X 10% of 800 = 80, plus inner X 5% of 400 = 20, gives a left edge
                    // of 100.
                    Rectangle inner = new Rectangle(
                        (int)Math.Round(
                            chartArea.Position.X * ႥႷ.Size.Width / 100d
                            + InnerPlotPosition.X
                            * areaWidth / 100d, 0),
                        (int)Math.Round(
                            chartArea.Position.Y * ႥႷ.Size.Height / 100d
                            + InnerPlotPosition.Y
                            * areaHeight / 100d, 0),
                        (int)Math.Round(
                            InnerPlotPosition.Width
                            * areaWidth / 100d, 0),
                        (int)Math.Round(
                            InnerPlotPosition.Height
                            * areaHeight / 100d, 0));
                    if (r.Ⴈ)
                    {
                        r.Ⴓ.Paint(
                            e.Graphics, e.ClipRectangle, this.Font, this.ForeColor, r.Ⴃ, Ⴜ, inner);
                    }
                }
            }
            catch (Exception exCurveCanvas)
            {
                // The error is logged and not rethrown, so a failed overlay does not break the
                // paint cycle.
                zalneBex.Logger.Iceberg.Error(exCurveCanvas);
            }
        }

        private void ႠႳႭ()
        {
            // Nothing happens unless the mode is ႣႼႲႣႰႠႷႥႷႥႷႤႰႲ and r.Ⴈ is set.
            if (ႣႼ != ႰႤႰႨ.ႣႼႲႣႰႠႷႥႷႥႷႤႰႲ || !r.Ⴈ)
            {
                return;
            }
            double selection = ႣႰ.IntervalOffset;
            bool found = false;
            Series series = ႥႷ.Series[1];
            if (series == null)
            {
                return;
            }
            foreach (DataPoint dataPoint in series.Points)
            {
                // A gap smaller than double.Epsilon means the point's X must equal the cursor
                // offset exactly.
                if (Math.Abs(dataPoint.XValue - selection) < double.Epsilon)
                {
                    ႣႣ.IntervalOffset = dataPoint.YValues[0];
                    found = true;
                    break;
                }
            }
            if (found)
            {
                // Resetting both indices and invalidating repaints the chart without the overlay.
                r.Ⴃ = -1;
                Ⴜ = -1;
                ႥႷ.Invalidate();
            }
        }

        public void IncrementCurve()
        {
            TheoreticalCurve curve = r.ႷႥ;
            if (curve == null || curve.Count < 1)
            {
                return;
            }
            // The SortedDictionary keeps the rebuilt points in ascending strike order.
            var vol = new SortedDictionary<double, double>();
            List<double> strikes = curve.XValues;
            if (strikes == null || strikes.Count < 1)
            {
                return;
            }
            double selection;
            foreach (var strike in strikes)
            {
                selection = double.NaN;
                // A strike with no value is left out, so it drops out of the new curve.
                if (curve.TryGetValue(strike, out selection))
                {
                    // Each value is scaled by 1 + r.Ⴀ: with r.Ⴀ = 0.05, a value of 0.20 becomes
                    // 0.21.
                    vol.Add(strike, selection * (1d + r.Ⴀ));
                }
            }
            // SetCurve replaces the whole curve; ႠႷႳ runs before ႥႰ, so subscribers see the
            // updated curve.
            curve.SetCurve(vol);
            ႠႷႳ();
            ႥႰ?.Invoke(this, EventArgs.Empty);
        }


        public void DecrementCurve()
        {
            TheoreticalCurve curve = r.ႷႥ;
            if (curve == null || curve.Count < 1)
            {
                return;
            }
            var vol = new SortedDictionary<double, double>();
            List<double> strikes = curve.XValues;
            if (strikes == null || strikes.Count < 1)
            {
                return;
            }
            double selection;
            foreach (var strike in strikes)
            {
                selection = double.NaN;
                if (curve.TryGetValue(strike, out selection))
                {
                    // Each value is scaled by 1 - r.Ⴀ: with r.Ⴀ = 0.05, 0.20 becomes 0.19, and an
                    // r.Ⴀ of 1 or more gives zero or negative values.
                    vol.Add(strike, selection * (1d - r.Ⴀ));
                }
            }
            curve.SetCurve(vol);
            ႠႷႳ();
            // The handler is copied before the null check, so a subscriber removed in between does
            // not cause a null call.
            var handler = ႥႰ;
            if (handler != null) handler(this, EventArgs.Empty);
        }


        public void InclineLeft()
        {
            TheoreticalCurve curve = r.ႷႥ;
            if (curve == null || curve.Count < 1)
            {
                return;
            }
            var vol = new SortedDictionary<double, double>();
            List<double> strikes = curve.XValues;
            if (strikes == null || strikes.Count < 1)
            {
                return;
            }
            double selection;
            foreach (var strike in strikes)
            {
                selection = double.NaN;
                if (curve.TryGetValue(strike, out selection))
                {
                    // The shift grows with the strike: with r.Ⴀ = 0.001, strike 100 gains 0.1 and
                    // strike 50 gains 0.05, so the right side rises more.
                    selection += strike * r.Ⴀ;
                    vol.Add(strike, selection);
                }
            }
            curve.SetCurve(vol);
            ႠႷႳ();
            ႥႰ?.Invoke(this, EventArgs.Empty);
        }


        public void InclineRight()
        {
            TheoreticalCurve curve = r.ႷႥ;
            if (curve == null || curve.Count < 1)
            {
                return;
            }
            var VolatilityPoints = new SortedDictionary<double, double>();
            List<double> strikes = curve.XValues;
            if (strikes == null || strikes.Count < 1)
            {
                return;
            }
            foreach (var strike in strikes)
            {
                double selection = double.NaN;
                if (curve.TryGetValue(strike, out selection))
                {
                    // The shift has the opposite sign to InclineLeft, so higher strikes drop more
                    // and the curve tilts down to the right.
                    selection = selection + (-1.0 * strike * r.Ⴀ);
                    VolatilityPoints.Add(strike, selection);
                }
            }

            curve.SetCurve(VolatilityPoints);
            ႠႷႳ();
            ႥႰ?.Invoke(this, EventArgs.Empty);
        }
    }
}
