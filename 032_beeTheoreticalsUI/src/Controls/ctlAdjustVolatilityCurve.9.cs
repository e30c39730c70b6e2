/*
 * Part of a user control that reshapes the curve held in r.ႷႥ and tracks mouse state on a chart.
 * IncreaseSmile and DecreaseSmile rebuild the curve point by point, shifting each y by a signed
 * distance from the x midpoint scaled by r.Ⴀ. ResetCurve hands the curve and ႷႤ to a helper
 * instead. All three then call ႠႷႳ and raise ႥႰ so listeners see the change. The mouse handlers
 * switch ႣႼ between Dragging and None, keeping r.Ⴄ, ႣႤ and the strip lines in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace beeTheoreticalsUI.Controls
{
    public partial class ctlAdjustVolatilityCurve : UserControl
    {
        public void IncreaseSmile()
        {
            // Nothing changes unless a curve exists and the ႼႨ check returns at least 1.
            if (r.ႷႥ != null && !(ႼႨ<TheoreticalCurve>(r.ႷႥ, 'ŷ', 267) < 1))
            {
                var dic3 = new SortedDictionary<double, double>();
                var xvals = r.ႷႥ.XValues;
                if (xvals != null && xvals.Count >= 1)
                {
                    var xvals2 = xvals.Select(s => s).ToList();
                    if (xvals2 != null && xvals2.Count >= 1)
                    {
                        var minXVal = xvals2.Min();
                        var maxXVal = xvals2.Max();
                        // The midpoint comes from the raw x extremes, while each point's offset
                        // below uses the value ႠႷ derives from x.
                        var xValueMiddle = (minXVal + maxXVal) / 2.0;
                        foreach (var xval in xvals)
                        {
                            double yval = double.NaN;
                            // Only points for which this lookup succeeds and supplies a y are
                            // written back, so failed points drop out of the new curve.
                            if (frmAcquisitionParams.ႨႨ<TheoreticalCurve>(r.ႷႥ, xval, ref yval, 150, 'ß'))
                            {
                                // With midpoint 100, a derived x of 80 and r.Ⴀ of 0.01, the
                                // adjustment is −(100−80)·0.01 = −0.2, so points on either side
                                // move in opposite directions.
                                var adjustment = (-1.0 * (xValueMiddle - frmAdjustVolatilityCurve.ႠႷ(xval, 308, 306)) * r.Ⴀ);
                                yval += adjustment;
                                // SortedDictionary.Add throws if the same x appears twice in
                                // XValues.
                                dic3.Add(xval, yval);
                            }
                        }
                        r.ႷႥ.SetCurve(dic3);
                        ႠႷႳ();
                        ႥႰ?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
        public void DecreaseSmile()
        {
            if (r.ႷႥ != null && !(ႼႨ<TheoreticalCurve>(r.ႷႥ, 'ȯ', 595) < 1))
            {
                var dic3 = new SortedDictionary<double, double>();
                var xvals = r.ႷႥ.XValues;
                if (xvals != null && xvals.Count >= 1)
                {
                    var xvals2 = xvals.Select(s => s).ToList();
                    if (xvals2 != null && xvals2.Count >= 1)
                    {
                        var minXVal = xvals2.Min();
                        var maxXVal = xvals2.Max();
                        var xValueMiddle = (minXVal + maxXVal) / 2.0;
                        foreach (var xval in xvals)
                        {
                            double yval = double.NaN;
                            if (frmAcquisitionParams.ႨႨ<TheoreticalCurve>(r.ႷႥ, xval, ref yval, 1010, 'λ'))
                            {
                                // The sign is the reverse of IncreaseSmile, so the same example
                                // gives +0.2.
                                var adjustment = ((xValueMiddle - frmAdjustVolatilityCurve.ႠႷ(xval, 893, 891)) * r.Ⴀ);
                                yval += adjustment;
                                dic3.Add(xval, yval);
                            }
                        }
                        r.ႷႥ.SetCurve(dic3);
                        ႠႷႳ();
                        ႥႰ?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
        public void ResetCurve()
        {
            if (r.ႷႥ != null && ႷႤ != null)
            {
                frmAdjustVolatilityCurve.ႣႳ<TheoreticalCurve, TheoreticalCurve>(r.ႷႥ, ႷႤ, '¤', 171);
                ႠႷႳ();
                ႥႰ?.Invoke(this, EventArgs.Empty);
            }
        }
        private void Chart_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the chart ends any drag and sets the indices to −1, so no point stays
            // selected.
            ႣႼ = ႰႤႰႨ.None;
            r.Ⴄ = -1;
            ႣႤ = -1;
            r.ႰႥ = -1.0;
            Properties.Resources.ႳႠ<StripLine>(ႣႭ, -1.0, 'Ü', 'ý');
            Properties.Resources.ႳႠ<StripLine>(r.Ⴜ, double.NegativeInfinity, 'Ɔ', 'Ƨ');
            ႠႷႼ(double.NaN);
        }
        private void Chart_MouseDown(object sender, MouseEventArgs e)
        {
            ႣႼ = ႰႤႰႨ.Dragging;
            // Both values are read from the event at press time and kept until the mouse leaves.
            r.Ⴄ = frmAdjustVolatilityCurve.ႠႣ<MouseEventArgs>(e, 'ǒ', 510);
            ႣႤ = frmAdjustVolatilityCurve.ႠႣ<MouseEventArgs>(e, 'L', 97);
           ႥႭ.Invalidate();
        }
    }
}
