/*
 * Moves points of a theoretical curve and keeps strip lines on a chart in step with a stored
 * position. ႠႠႥ and ႠႠႰ raise or lower the two curve points nearest the moneyness of ႣႠ. The
 * handlers store positions in r.Ⴃ and Ⴜ, and ႠႳႳ turns them into axis values, snaps ႣႠ to the
 * nearest key of r.ႰႠ and fills r.Ⴓ with the values at that key. ႣႠ is shared state: ႠႳႳ sets it
 * to -1 at the start of each run and ႠႳႠ also sets it to -1. The step methods return without
 * changes while ႣႠ is below double.Epsilon, so a step only takes effect after ႠႳႳ has found a key.
 */
using calneVo;
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeTheoreticalsUI.Controls
{
    public partial class ctlAdjustVolatilityCurve : UserControl
    {
        /// <summary>
        /// Raises the two curve points nearest the moneyness of ႣႠ, splitting r.Ⴀ * step between
        /// them by distance; ႠႠႰ does the same but subtracts the shifts.
        /// </summary>
        private void ႠႠႥ(double step)
        {
            if (r.ႰႼ == null)
                return;

            double underlying = ႠႭ;
            if (underlying < double.Epsilon)
                return;

            double strike = ႣႠ;
            if (strike < double.Epsilon)
                return;

            // Gives moneyness as a percent offset from the underlying: a strike of 105 with an
            // underlying of 100 gives 105 * 100 / 100 - 100 = 5, and a strike of 95 gives -5.
            double moneyness = strike * 100d / underlying - 100d;
            var curve = (TheoreticalCurve)r.ႷႥ;
            if (curve == null)
                return;

            var xValues = curve.XValues as List<double>;
            if (xValues == null || xValues.Count < 1)
                return;

            // The nearest x value is removed from the list before the second search, so that
            // search finds the next closest point rather than the same one.
            double nearest = xValues.FindNearest(moneyness);
            xValues.Remove(nearest);
            double secondNearest = xValues.FindNearest(moneyness);

            double nearestValue = double.NaN;
            double secondValue = double.NaN;
            // If either lookup fails, the step ends before any RemovePoint or AddPoint call.
            if (!frmAcquisitionParams.ႨႨ<TheoreticalCurve>(curve, nearest, ref nearestValue, 860, '\u0315'))
                return;
            if (!frmAcquisitionParams.ႨႨ<TheoreticalCurve>(curve, secondNearest, ref secondValue, 516, '\u024D'))
                return;

            double nearestDistance = frmAdjustVolatilityCurve.ႠႷ(nearest - moneyness, 852, 850);
            double secondDistance = frmAdjustVolatilityCurve.ႠႷ(secondNearest - moneyness, 425, 431);
            double totalDistance = nearestDistance + secondDistance;
            // Each point's weight is the other point's distance over the total, so the closer
            // point moves more. With distances 1 and 3, the nearer point gets 3/4 and the farther
            // point gets 1/4, and the two weights sum to 1.
            double nearestWeight = secondDistance / totalDistance;
            double secondWeight = nearestDistance / totalDistance;

            double nearestShift = r.Ⴀ * step * beeTheoreticalsUI.Properties.Resources.ႭႠ(nearestWeight, 0.3333333333333333, 989, 942);
            double secondShift = r.Ⴀ * step * beeTheoreticalsUI.Properties.Resources.ႭႠ(secondWeight, 0.3333333333333333, 681, 730);

            // ႼႷ is called with the nearest x and the second point is removed, then both are added
            // back at the same x values with their shifted values.
            ႼႷ<TheoreticalCurve>(curve, nearest, 849, 861);
            curve.RemovePoint(secondNearest);
            curve.AddPoint(nearest, nearestValue + nearestShift);
            curve.AddPoint(secondNearest, secondValue + secondShift);
            ႠႷႳ();
        }

        private void ႠႠႰ(double step)
        {
            if (r.ႰႼ == null)
                return;

            double underlying = ႠႭ;
            if (underlying < double.Epsilon)
                return;

            double strike = ႣႠ;
            if (strike < double.Epsilon)
                return;

            double moneyness = strike * 100d / underlying - 100d;
            var curve = r.ႷႥ as TheoreticalCurve;
            if (curve == null)
                return;

            var xValues = curve.XValues as List<double>;
            if (xValues == null || xValues.Count < 1)
                return;

            double nearest = xValues.FindNearest(moneyness);
            xValues.Remove(nearest);
            double secondNearest = xValues.FindNearest(moneyness);

            double nearestValue = double.NaN;
            double secondValue = double.NaN;
            if (!frmAcquisitionParams.ႨႨ<TheoreticalCurve>(curve, nearest, ref nearestValue, 787, '\u035A'))
                return;
            if (!frmAcquisitionParams.ႨႨ<TheoreticalCurve>(curve, secondNearest, ref secondValue, 918, '\u03DF'))
                return;

            double nearestDistance = frmAdjustVolatilityCurve.ႠႷ(nearest - moneyness, 375, 369);
            double secondDistance = frmAdjustVolatilityCurve.ႠႷ(secondNearest - moneyness, 115, 117);
            double totalDistance = nearestDistance + secondDistance;
            double nearestWeight = secondDistance / totalDistance;
            double secondWeight = nearestDistance / totalDistance;

            double nearestShift = r.Ⴀ * step * beeTheoreticalsUI.Properties.Resources.ႭႠ(nearestWeight, 0.3333333333333333, 789, 870);
            double secondShift = r.Ⴀ * step * beeTheoreticalsUI.Properties.Resources.ႭႠ(secondWeight, 0.3333333333333333, 665, 746);

            ႼႷ<TheoreticalCurve>(curve, nearest, 7, 11);
            curve.RemovePoint(secondNearest);
            // Same as in ႠႠႥ, except that both points are lowered by their shares.
            curve.AddPoint(nearest, nearestValue - nearestShift);
            curve.AddPoint(secondNearest, secondValue - secondShift);
            ႠႷႳ();
        }

        private void ႠႠႼ(bool show)
        {
            // ႠႳႳ reads r.Ⴈ before it moves ႣႣ and before it refills r.Ⴓ. When hiding, ႣႣ is also
            // set to negative infinity, and ႥႷ is then invalidated so it repaints.
            r.Ⴈ = show;
            if (!show)
                beeTheoreticalsUI.Properties.Resources.ႳႠ<StripLine>(ႣႣ, double.NegativeInfinity, '\u03E2', '\u03C3');
            ႥႷ.Invalidate();
        }

        private void ႠႳႷ(object sender, MouseEventArgs e)
        {
            // Marks a vertical drag and stores values taken from e in r.Ⴃ and Ⴜ; the next ႠႳႳ run
            // sees both as non-negative and takes the tracking branch.
            ႣႼ = ctlAdjustVolatilityCurve.ႰႤႰႨ.DragVertical;
            r.Ⴃ = frmAdjustVolatilityCurve.ႠႣ<MouseEventArgs>(e, '\u02A5', 649);
            Ⴜ = frmAdjustVolatilityCurve.ႠႣ<MouseEventArgs>(e, '9', 20);
            ႥႷ.Invalidate();
        }

        private void ႠႳႠ(object sender, EventArgs e)
        {
            // Clears all tracking state: the stored positions and ႣႠ go to -1, the two strip lines
            // go to -1 and -100, and ႠႷႼ receives NaN.
            ႣႼ = ctlAdjustVolatilityCurve.ႰႤႰႨ.DragNone;
            r.Ⴃ = -1;
            Ⴜ = -1;
            ႣႠ = -1d;
            beeTheoreticalsUI.Properties.Resources.ႳႠ<StripLine>(ႣႰ, -1d, '\u0232', '\u0213');
            beeTheoreticalsUI.Properties.Resources.ႳႠ<StripLine>(ႣႣ, -100d, '\u03A2', '\u0383');
            ႠႷႼ(double.NaN);
        }

        private void ႠႳႳ(object sender, ChartPaintEventArgs e)
        {
            // The empty catch swallows any exception, so no failure escapes this handler; state
            // already changed before the failure stays as it is.
            try
            {
                if (DesignMode)
                    return;

                // Set first, so that every early return below leaves ႣႠ at -1, which makes ႠႠႥ and
                // ႠႠႰ return without changes.
                ႣႠ = -1d;
                bool tracking = false;

                // If positions are stored, both strip lines are parked at -1 and -100 and are
                // redrawn below from those positions. Otherwise the positions are rebuilt from the
                // current strip line values, and the handler stops if either value fails the ႠႷ
                // check against double.Epsilon.
                if (r.Ⴃ >= 0 && Ⴜ >= 0)
                {
                    tracking = true;
                    beeTheoreticalsUI.Properties.Resources.ႳႠ<StripLine>(ႣႰ, -1d, '\u0117', '\u0136');
                    beeTheoreticalsUI.Properties.Resources.ႳႠ<StripLine>(ႣႣ, -100d, '\u0132', '\u0113');
                }
                else
                {
                    if (!(frmAdjustVolatilityCurve.ႠႷ(frmAdjustVolatilityCurve.ႣႠ<StripLine>(ႣႰ, 137, 224), 212, 210) > double.Epsilon))
                        return;
                    if (!(frmAdjustVolatilityCurve.ႠႷ(frmAdjustVolatilityCurve.ႣႠ<StripLine>(ႣႣ, 46, 71), 64, 70) > double.Epsilon))
                        return;

                    r.Ⴃ = (int)frmAdjustVolatilityCurve.ႠႷ(ႼႭ<Axis>(ႳႳ<ChartArea>(((Collection<ChartArea>)ႳႥ<Chart>(ႥႷ, 4, 36))[0], 753, 692), frmAdjustVolatilityCurve.ႣႠ<StripLine>(ႣႰ, 701, 724), '\u015B', '\u0105'), 681, 686);
                    Ⴜ = (int)frmAdjustVolatilityCurve.ႠႷ(ႼႭ<Axis>(ႳႳ<ChartArea>(((Collection<ChartArea>)ႳႥ<Chart>(ႥႷ, 638, 606))[0], 312, 380), frmAdjustVolatilityCurve.ႣႠ<StripLine>(ႣႣ, 823, 862), '\u0303', '\u035D'), 322, 325);
                }

                if (r.ႰႠ == null || r.ႰႨ == null)
                    return;

                var firstSeries = ((Collection<Series>)beeTheoreticalsUI.Properties.Resources.ႳႷ<Chart>(ႥႷ, '\u0200', '\u0229'))[0];
                if (firstSeries == null)
                    return;

                var secondSeries = ((Collection<Series>)beeTheoreticalsUI.Properties.Resources.ႳႷ<Chart>(ႥႷ, '\u03FD', '\u03D4'))[1];
                if (secondSeries == null)
                    return;

                if (r.Ⴃ < 0 || Ⴜ < 0)
                    return;
                // Positions beyond the limits read from ႥႷ are ignored.
                if (r.Ⴃ > ႼႠ<Control>(ႥႷ, 378, 339) || Ⴜ > ႼႠ<Control>(ႥႷ, 218, 240))
                    return;

                double x = ႼႭ<Axis>(ႳႳ<ChartArea>(((Collection<ChartArea>)ႳႥ<Chart>(ႥႷ, 131, 163))[0], 891, 830), r.Ⴃ, '\u02C1', '\u029E');
                double y = ႼႭ<Axis>(ႳႳ<ChartArea>(((Collection<ChartArea>)ႳႥ<Chart>(ႥႷ, 571, 539))[0], 285, 345), Ⴜ, '\u01AC', '\u01F3');

                // Snaps to the nearest existing key of r.ႰႠ, so the lookup in r.ႰႠ below uses a
                // key it holds, although r.ႰႨ may still lack that key.
                ႣႠ = r.ႰႠ.Keys.ToList().FindNearest(x);

                beeTheoreticalsUI.Properties.Resources.ႳႠ<StripLine>(ႣႰ, ႣႠ, '\u0082', '\u00A3');
                if (r.Ⴈ)
                    beeTheoreticalsUI.Properties.Resources.ႳႠ<StripLine>(ႣႣ, y, '\u01D8', '\u01F9');

                // While tracking, ႣႭ is moved and ႠႳႼ is called only when the drag mode is not
                // DragVertical, but ႠႷႼ receives the snapped key in both cases.
                if (tracking)
                {
                    if (ႣႼ != ctlAdjustVolatilityCurve.ႰႤႰႨ.DragVertical)
                    {
                        beeTheoreticalsUI.Properties.Resources.ႳႠ<StripLine>(ႣႭ, ႣႠ, 'u', 'T');
                        ႠႳႼ();
                    }
                    ႠႷႼ(ႣႠ);
                }

                double firstValue;
                double secondValue;
                if (!r.ႰႠ.TryGetValue(ႣႠ, out firstValue))
                    return;
                if (!r.ႰႨ.TryGetValue(ႣႠ, out secondValue))
                    return;

                // r.Ⴓ is cleared only once both values are found. It is refilled only while r.Ⴈ is
                // set, with the snapped key in white and the two values in the colours of the
                // first two series.
                r.Ⴓ.Clear();
                if (!r.Ⴈ)
                    return;

                r.Ⴓ.AddOrUpdate(frmAcquisitionParams.ႭႣ(1155764330, 4, typeof(ctlAdjustVolatilityCurve)), Color.White, ႣႠ, 2);
                r.Ⴓ.AddOrUpdate(frmAcquisitionParams.ႭႣ(1155764369, 8, typeof(ctlVolatilitySurface)), firstSeries.Color, firstValue, 1);
                r.Ⴓ.AddOrUpdate(frmAcquisitionParams.ႭႣ(1155764368, 3, typeof(frmAcquisitionParams)), secondSeries.Color, secondValue, 1);
            }
            catch
            {
            }
        }
    }
}
