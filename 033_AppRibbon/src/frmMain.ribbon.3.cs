/*
 * Keeps a strategy control's what-if settings in step with the ribbon's alert inputs: beginning
 * value as underlying price, end value as percent change, limit input as volatility change, and
 * the analysis date. Each handler returns FIXED when its input is disposed, UNKNOWN when there is
 * no strategy control or its settings are not WhatIfSettings, and ANY otherwise. A change is
 * applied by assigning a fresh WhatIfSettings in which only the changed field is real and the rest
 * hold NaN, int.MinValue or DateTime.MinValue. The price and percent handlers also rewrite each
 * other's input, and a thread-pool timer posts ticks back to the UI thread.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.Security.AccessControl;
using System.Threading;
using IxroLio.Chain.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region ByPassEvents

        /// <summary>
        /// Creates the timer with a 500 ms first delay and period, or restarts the existing one on
        /// the same schedule.
        /// </summary>
        private void StartRefreshTimer(object p, KeyEventArgs @as)
        {
            if (ribbonControl.RefreshTimer == null)
                ribbonControl.RefreshTimer = new System.Threading.Timer(new TimerCallback(RefreshTick), null, 500, 500);
            else
                ribbonControl.RefreshTimer.Change(500, 500);
        }

        private void StopRefreshTimer(object p, KeyEventArgs @as)
        {
            if (ribbonControl.RefreshTimer != null)
            {
                // The timer is stopped before its reference is dropped, so no further ticks arrive
                // from it.
                ribbonControl.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                ribbonControl.RefreshTimer = null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so work is marshalled to the UI thread with BeginInvoke,
        /// which needs a live window handle; hence the two disposal checks first.
        /// </summary>
        private void RefreshTick(object p)
        {
            if (Disposing)
                return;

            if (IsDisposed)
                return;

            BeginInvoke(new MethodInvoker(StartRefreshTimer));
        }

        private ActionResult EvaluateWhatIfSettings()
        {
            if (AlertsTab.BeginningValueInput.IsDisposed)
                return ActionResult.FIXED;

            var r = GetStrategyControl();
            if (r == null)
                return ActionResult.UNKNOWN;

            var s = r.StrategyWhatIfSettings as WhatIfSettings;
            if (s == null)
                return ActionResult.UNKNOWN;

            var price = AlertsTab.BeginningValueInput.Value;
            // This equals 1/price: a price of 100 gives 0.01, a price of 2 gives 0.5. For a zero
            // or negative price the tolerance is infinite or NaN, the comparison fails, and
            // nothing is applied.
            var tolerance = Math.Pow(10d, -Math.Log10(price));
            if (!(Math.Abs(price - s.UnderlyingPrice) > tolerance))
                return ActionResult.ANY;

            var s2 = new WhatIfSettings() { EvaluationDate = DateTime.MinValue, PriceChangePercent = double.NaN, PriceDecimalDigits = int.MinValue, PriceIncrement = double.NaN, UnderlyingPrice = price, VolatilityChange = double.NaN };
            r.StrategyWhatIfSettings = s2;

            // InitialPrice divides the next line, so it must be finite and nonzero before the end
            // value is derived.
            if (double.IsNaN(s.InitialPrice) || double.IsInfinity(s.InitialPrice) || !(Math.Abs(s.InitialPrice) > double.Epsilon))
                return ActionResult.ANY;

            // Worked example: price 110 against an initial price of 100 gives 10 percent.
            var percent = price * 100 / s.InitialPrice - 100;
            // isLoaded is false only while the paired input is written, and the finally block
            // restores it even if the setter throws.
            isLoaded = false;
            try
            {
                AlertsTab.EndValueInput.Value = percent;
            }
            finally
            {
                isLoaded = true;
            }

            return ActionResult.ANY;
        }

        private ActionResult ApplyWhatIfSettings()
        {
            if (AlertsTab.EndValueInput.IsDisposed)
                return ActionResult.FIXED;

            var s = GetStrategyControl();
            if (s == null)
                return ActionResult.UNKNOWN;

            var s1 = s.StrategyWhatIfSettings as WhatIfSettings;
            if (s1 == null)
                return ActionResult.UNKNOWN;

            var percent = AlertsTab.EndValueInput.Value;
            // Only changes larger than 0.01 percentage points are applied.
            if (!(Math.Abs(percent - s1.PriceChangePercent) > 0.01))
                return ActionResult.ANY;

            var s2 = new WhatIfSettings() { EvaluationDate = DateTime.MinValue, PriceChangePercent = percent, PriceDecimalDigits = int.MinValue, PriceIncrement = double.NaN, UnderlyingPrice = double.NaN, VolatilityChange = double.NaN };
            s.StrategyWhatIfSettings = s2;

            if (double.IsNaN(s1.InitialPrice) || double.IsInfinity(s1.InitialPrice) || !(Math.Abs(s1.InitialPrice) > double.Epsilon))
                return ActionResult.ANY;

            // Inverse of the percent formula: 10 percent on an initial price of 100 gives 110.
            var price = (percent + 100) * s1.InitialPrice / 100;
            isLoaded = false;
            try
            {
                AlertsTab.BeginningValueInput.Value = price;
            }
            finally
            {
                isLoaded = true;
            }

            return ActionResult.ANY;
        }

        private ActionResult BuildStrategySettings()
        {
            if (AlertsTab.LimitInput.IsDisposed)
                return ActionResult.FIXED;

            var s = GetStrategyControl();
            if (s == null)
                return ActionResult.UNKNOWN;

            var s1 = s.StrategyWhatIfSettings as WhatIfSettings;
            if (s1 == null)
                return ActionResult.UNKNOWN;

            var v = AlertsTab.LimitInput.Value;
            // Volatility changes of 0.01 or less are ignored.
            if (!(Math.Abs(v - s1.VolatilityChange) > 0.01))
                return ActionResult.ANY;

            var s2 = new WhatIfSettings() { EvaluationDate = DateTime.MinValue, PriceChangePercent = double.NaN, PriceDecimalDigits = int.MinValue, PriceIncrement = double.NaN, UnderlyingPrice = double.NaN, VolatilityChange = v };
            s.StrategyWhatIfSettings = s2;

            return ActionResult.ANY;
        }

        private ActionResult UpdateExpiryCountdown()
        {
            if (AlertsTab.AnalysisDateInput.IsDisposed)
                return ActionResult.FIXED;

            var s = GetStrategyControl();
            if (s == null)
                return ActionResult.UNKNOWN;

            var s1 = s.StrategyWhatIfSettings as WhatIfSettings;
            if (s1 == null)
                return ActionResult.UNKNOWN;

            // If reading the date throws, the error is logged and the MinValue default makes the
            // next check return without applying anything.
            var date = DateTime.MinValue;
            try
            {
                date = AlertsTab.AnalysisDateInput.Value;
            }
            catch (Exception ex)
            {
                Program.ResolveLogger('\u030B', '\u0310').Error(ex);
            }

            if (date == DateTime.MinValue)
                return ActionResult.ANY;

            if (date == DateTime.MaxValue)
                return ActionResult.ANY;

            // The one-minute comparison is made only when the stored date is a real date rather
            // than a sentinel.
            if (s1.EvaluationDate != DateTime.MinValue && s1.EvaluationDate != DateTime.MaxValue)
            {
                var difference = s1.EvaluationDate - date;
                if (Math.Abs(difference.TotalMinutes) < 1)
                    return ActionResult.ANY;
            }

            var s2 = new WhatIfSettings() { EvaluationDate = date, PriceChangePercent = double.NaN, PriceDecimalDigits = int.MinValue, PriceIncrement = double.NaN, UnderlyingPrice = double.NaN, VolatilityChange = double.NaN };
            s.StrategyWhatIfSettings = s2;

            // Current time is cut to whole minutes, dropping seconds, so a date three and a half
            // days ahead gives 3.5 days.
            var now = DateTime.Now;
            var today = now.Date;
            today = today.AddHours(now.Hour);
            now = today.AddMinutes(now.Minute);
            var days = (date - now).TotalDays;
            // Formatted with the invariant culture and followed by a resource suffix.
            AlertsTab.DaysLabel.Text = days.ToString(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45596844, null, 5), CultureInfo.InvariantCulture) +
                                       brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826342203, 2L);
            return ActionResult.ANY;
        }

        #endregion

    }

}
