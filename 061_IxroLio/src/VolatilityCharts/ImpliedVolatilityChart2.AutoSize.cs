/*
 * Refreshes a chart's spot and volatility labels from a current and a reference price. When both
 * prices lie strictly between 0.2 and 1000, their difference is stored in viewState.MaxValue and
 * shown in the spot label, coloured by its sign, and the status label shows the expiry date taken
 * from the first volatility surface if one exists. Otherwise MaxValue becomes NaN and the labels
 * are reset. The volatility label then compares viewState.MinValue, which this method only reads,
 * against MaxValue. INT_AutoSize turns the auto-size flag off.
 */
using IxroLio.UI;
using galdaLio.Underlyings;
using System;
using System.Linq;
using System.Windows.Forms;
using beeTheoreticals;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
    {
        void UpdateDisplay(Underlying underlying, double currentPrice, double referencePrice)
        {
            // Returns at once if the control is disposed, before any label is touched.
            if (IsControlDisposed<Control>(this, 'ɢ', 617))
                return;

            // Also returns without updating anything when this call reports true.
            if (IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(this, 'ű', 373))
                return;

            // Both bounds are exclusive, so a price of exactly 0.2 or 1000 takes the reset branch;
            // for example, current 101.5 and reference 100 give a priceChange of 1.5.
            if (currentPrice > 0.2 && currentPrice < 1000.0 && referencePrice > 0.2 && referencePrice < 1000.0)
            {
                double priceChange = currentPrice - referencePrice;
                // The price change kept here later becomes the divisor of the percentage.
                this.viewState.MaxValue = priceChange;

                // The null-conditional chain makes a missing surface collection count as zero, so
                // the branch is skipped instead of throwing.
                int? surfaceCount = IxroLio.Volatility.Forms.FrmTriggerLevels.GetVolatilitySurfaces<Underlying>(underlying, '\u0088', 242)?.Surfaces?.Count;
                if (surfaceCount.GetValueOrDefault() > 0)
                {
                    // The surfaces are fetched a second time. If the first entry or its Item1 is
                    // null, ExpiryDate keeps its previous value.
                    var firstSurface = IxroLio.Volatility.Forms.FrmTriggerLevels.GetVolatilitySurfaces<Underlying>(underlying, 'ǽ', 391).Surfaces.FirstOrDefault();
                    if (firstSurface.Value != null && firstSurface.Value.Item1 != null)
                    {
                        this.viewState.ExpiryDate = IxroLio.Volatility.Properties.Resources.GetAcquiredDateTime<TheoreticalSurface>(firstSurface.Value.Item1, 709, 707);
                    }
                }

                IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, Control>(this.viewState.SpotLabel, priceChange.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762111, 3, 11), SnapshotCache.GetCulture('ʐ', 640)), 277, 312);
                // A change of exactly zero is shown in downColor.
                IxroLio.Volatility.Properties.Resources.SetControlForeColor<Control>(this.viewState.SpotLabel, priceChange > 0d ? this.upColor : this.downColor, 661, 658);
                // ExpiryDate is passed by ref, so FormatDate can change the stored value.
                IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, Control>(this.statusLabel, ChartPartControl.FormatDate<string>(ref this.viewState.ExpiryDate, IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263581, typeof(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility)), 315, 383), 732, 753);
            }
            else
            {
                // Setting NaN here forces the neutral volatility text further down.
                this.viewState.MaxValue = double.NaN;
                this.viewState.ExpiryDate = DateTime.MinValue;
                IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, Control>(this.viewState.SpotLabel, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762097, 2, 3), 316, 273);
                IxroLio.Volatility.Properties.Resources.SetControlForeColor<Control>(this.viewState.SpotLabel, this.viewState.LineColor, 677, 674);
                IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, Control>(this.statusLabel, string.Empty, 266, 295);
            }

            // If either value is NaN or MaxValue is zero, the change cannot be computed, so
            // neutral text is shown instead.
            if (IxroLio.Volatility.Resources.ctlImpliedRealTime.IsNaNValue(this.viewState.MinValue, 323, 'ė') || IxroLio.Volatility.Resources.ctlImpliedRealTime.IsNaNValue(this.viewState.MaxValue, 72, '\u001C') || this.viewState.MaxValue == 0d)
            {
                this.viewState.VolatilityLabel.Text = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762100, 7, 8);
                this.viewState.VolatilityLabel.ForeColor = this.viewState.LineColor;
                return;
            }

            // The difference is rounded before the threshold test below uses it.
            double volatilityChange = ChartPartControl.RoundValue(this.viewState.MinValue - this.viewState.MaxValue, 1, '̲', '̙');
            // The percentage negates the difference relative to MaxValue; for example, MinValue
            // 2.0 and MaxValue 1.5 give a change of 0.5 and a percentage of -33.33.
            double volatilityChangePercent = -volatilityChange * 100.0 / this.viewState.MaxValue;

            this.viewState.VolatilityLabel.Text = string.Format(
                IxroLio.Volatility.Properties.Resources.LookupString(7, null, 684263813, typeof(IxroLio.Volatility.Controls.Comparison.RunStatus)),
                volatilityChange.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762106, 6, 11), SnapshotCache.GetCulture('í', 253)),
                volatilityChangePercent.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762108, 0, 3), SnapshotCache.GetCulture('ϻ', 1003)));

            // Differences of at most 0.05 in magnitude keep the neutral LineColor instead of the
            // up or down colour.
            if (Math.Abs(volatilityChange) <= 0.05)
            {
                this.viewState.VolatilityLabel.ForeColor = this.viewState.LineColor;
                return;
            }

            // Comparing with double.Epsilon means any positive change uses upColor and every
            // negative one uses downColor.
            this.viewState.VolatilityLabel.ForeColor = volatilityChange > double.Epsilon ? this.upColor : this.downColor;
        }

        protected override void INT_AutoSize()
        {
            // Each call sets the flag to false, whatever its previous state.
            m_autoSize = false;
        }
    }
}
