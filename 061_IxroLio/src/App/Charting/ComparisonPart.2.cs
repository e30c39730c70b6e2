/*
 * Refreshes a comparison panel from a current and a reference value. When both are in range, it
 * stores their difference in viewState, shows it in statusLabel, and shows the first theoretical
 * surface's calculation date in timeLabel; otherwise it resets these. It then compares spotPrice
 * with the stored difference and fills footerLabel with an absolute and a percentage change,
 * coloured by sign. INT_AutoSize only clears m_autoSize.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using IxroLio.UI;
using galdaLio;
using galdaLio.Underlyings;
using beeTheoreticals;


namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
        private void UpdateDisplay(Underlying underlying, double current, double reference)
        {
            // If either readiness check returns true, the method exits before touching viewState,
            // lastUpdate or any label.
            if (IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.IsUnavailable<Control>(this, 408, 386))
                return;
            if (IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.IsNotReady<Control>(this, 193, 'ì'))
                return;

            // Both values must lie strictly between 0.2 and 1000, so a value exactly at either
            // bound takes the reset branch.
            if (current > 0.2 && current < 1000.0 && reference > 0.2 && reference < 1000.0)
            {
                double difference = current - reference;
                this.viewState.Value = difference;

                TheoreticalSurfacesCollection surfaces = IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetSurfaces<Underlying>(underlying, '˖', 'ʢ');
                // The null-conditional chain gives null when surfaces or its Surfaces is null, and
                // GetValueOrDefault turns that into 0, so the date lookup is skipped.
                int? count = surfaces == null ? null : surfaces.Surfaces?.Count;
                if (count.GetValueOrDefault() > 0)
                {
                    KeyValuePair<string, Tuple<TheoreticalSurface, TheoreticalSurface>> first =
                        IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetSurfaces<Underlying>(underlying, '̼', '͈').Surfaces.FirstOrDefault();
                    // If the first entry has no first surface, lastUpdate keeps its earlier value.
                    if (first.Value != null && first.Value.Item1 != null)
                        lastUpdate = CalcDates.GetCalculationDate<TheoreticalSurface>(first.Value.Item1, 878, 788);
                }

                IxroLio.Volatility.Resources.ctlStockVolatility2.SetText<string, Control>(this.statusLabel, difference.ToString(FormatStrings.Get(1390265299, 24, 8, 12), (IFormatProvider)ImpliedVolatilityPanel.GetInvariantCulture('Ǘ', 435)), 379, 'ļ');
                // A difference of exactly zero is not positive, so it gets highlightColor.
                SetForeColor<Control>(this.statusLabel, difference > 0.0 ? positiveColor : highlightColor, 964, 'β');
                IxroLio.Volatility.Resources.ctlStockVolatility2.SetText<string, Control>(timeLabel, ChartExtensions.FormatDate<string>(ref lastUpdate, FormatStrings.Get(1390264813, 11, 1, 6), 101, 3), 221, '\u009A');
            }
            else
            {
                this.viewState.Value = double.NaN;
                lastUpdate = DateTime.MinValue;
                IxroLio.Volatility.Resources.ctlStockVolatility2.SetText<string, Control>(this.statusLabel, FormatStrings.Get(1390265302, 0, 6, 14), 624, 'ȷ');
                SetForeColor<Control>(this.statusLabel, neutralColor, 669, '˫');
                IxroLio.Volatility.Resources.ctlStockVolatility2.SetText<string, Control>(timeLabel, string.Empty, 892, '̻');
            }

            // A zero viewState.Value is rejected here because the percentage below divides by it.
            if (IxroLio.Volatility.Controls.ctlVolatility.IsMissing(spotPrice, 207, 208)
                || IxroLio.Volatility.Controls.ctlVolatility.IsMissing(viewState.Value, 585, 598)
                || viewState.Value == 0d)
            {
                footerLabel.Text = FormatStrings.Get(1390265300, 0, 4, 13);
                footerLabel.ForeColor = neutralColor;
                return;
            }

            double diff = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.RoundValue(spotPrice - viewState.Value, 1, 580, 573);
            // The percentage is the negated diff relative to viewState.Value: a diff of 2 with
            // viewState.Value 10 gives -2*100/10 = -20.
            double percent = -diff * 100.0 / viewState.Value;
            footerLabel.Text = string.Format(FormatStrings.Get(1390264406, 5, 2, 2),
                diff.ToString(FormatStrings.Get(1390265308, 10, 7, 0), (IFormatProvider)ImpliedVolatilityPanel.GetInvariantCulture('ϖ', 946)),
                percent.ToString(FormatStrings.Get(1390265304, 25, 3, 11), CultureInfo.InvariantCulture));

            // Differences within 0.05 either way are neutral. Past that band, diff >
            // double.Epsilon simply means a positive diff.
            if (Math.Abs(diff) <= 0.05)
                footerLabel.ForeColor = neutralColor;
            else
                footerLabel.ForeColor = diff > double.Epsilon ? positiveColor : highlightColor;
        }

protected override void INT_AutoSize()
        {
m_autoSize = false;
        }
    }
}
