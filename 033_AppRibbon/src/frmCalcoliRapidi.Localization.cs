/*
 * Keeps the current strategy's what-if settings in step with the ribbon's price,
 * percentage-change, rate and date inputs, and runs a 500 ms polling timer plus a deferred
 * start-up step that pass work to the UI thread. Each input handler returns Skipped when
 * IsInputInactive reports its input inactive, and None when GetStrategy gives no ctlStrategy or
 * that strategy has no WhatIfSettings. Otherwise it returns Applied, whether or not anything
 * changed. The handlers that act build a fresh WhatIfSettings, fill only the field they own, set
 * the rest to NaN or MinValue, and assign it to the strategy. The two price handlers then rewrite
 * their paired input from the InitialPrice of the settings read earlier.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : global::DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Starts the polling timer on first use; later calls reuse the existing timer rather than
        /// creating a second one.
        /// </summary>
        private void StartPollingTimer(object sender, KeyEventArgs e)
        {
            if (this.refreshTimer == null)
            {
                // System.Threading.Timer takes a due time and a period in milliseconds, so the
                // first tick comes after 500 ms and then every 500 ms, on a thread-pool thread
                // rather than the UI thread.
                this.refreshTimer = new global::System.Threading.Timer(new global::System.Threading.TimerCallback(this.OnPollingTick), null, 500, 500);
                return;
            }
            // When the timer already exists, it and the same 500 ms due time and period are handed
            // to ChangeTimer.
            global::brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ChangeTimer<global::System.Threading.Timer>(this.refreshTimer, 500, 500, 708, 749);
        }

        /// <summary>
        /// Does nothing when no timer exists, so calling it twice is harmless.
        /// </summary>
        private void StopPollingTimer(object sender, KeyEventArgs e)
        {
            if (this.refreshTimer != null)
            {
                UiStrings.ReleaseTimer<global::System.Threading.Timer>(this.refreshTimer, 203, 228);
                // Clearing the field lets the next StartPollingTimer call build a new timer
                // instead of passing a released one to ChangeTimer.
                this.refreshTimer = null;
            }
        }

        /// <summary>
        /// Timer callback on a thread-pool thread. It touches no control itself and only queues
        /// StartRefreshTimer on the form's thread.
        /// </summary>
        private void OnPollingTick(object state)
        {
            // If ReadControlFlags reports true for the form, the tick is dropped.
            if (StreamExtensions.ReadControlFlags<Control>(this, 'ϐ', 'Ͼ'))
            {
                return;
            }
            if (!global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ReadControlState<Control>(this, 406, 495))
            {
                // BeginInvoke queues the call and returns at once. Because the timer keeps firing,
                // a later tick can queue another call before this one runs.
                base.BeginInvoke(new MethodInvoker(this.StartRefreshTimer));
            }
        }

        /// <summary>
        /// Turns the absolute price in PriceInput2 into settings, then writes the matching
        /// percentage change into PriceInput.
        /// </summary>
        private ChartMode ApplyWhatIfSettings()
        {
            // An inactive PriceInput2 returns Skipped before the strategy is even looked up.
            if (global::brameDor.MainWindowWorkspace.IsInputInactive<Control>(this.Data.PriceInput2, 624, 'ȡ'))
            {
                return ChartMode.Skipped;
            }
            global::IxroLio.UI.AbstractPartControl strategy = this.GetStrategy();
            if (strategy as ctlStrategy == null)
            {
                return ChartMode.None;
            }
            object currentSettings = CharResourceSource.GetWhatIfSettings<ctlStrategy>(strategy as ctlStrategy, 519, 'ɼ');
            if (currentSettings as WhatIfSettings == null)
            {
                return ChartMode.None;
            }
            double price = global::brameDor.Resources.Forms.frmOldFileFormatNotification.GetInputValue<DoubleInput>(this.Data.PriceInput2, 'ɮ', 558);
            // The tolerance comes from GetPrecision of the entered price; if Power raises 10 to
            // the negated precision, a precision of 2 gives 0.01.
            double tolerance = PowerSavingsPanel.Power(10d, -global::brameDor.MethodExtensions.GetPrecision(price, 858, 877), 551, 579);
            // A price within the tolerance of the current underlying price counts as unchanged, so
            // nothing is assigned and PriceInput keeps its value.
            if (!(global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.AbsoluteValue(price - global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetUnderlyingPrice<WhatIfSettings>(currentSettings as WhatIfSettings, 458, 'ǅ'), 136, 191) > tolerance))
            {
                return ChartMode.Applied;
            }
            // Only the price set through SetSettingsValue is meaningful. Evaluation date, price
            // change, decimal digits and increment all get MinValue or NaN.
            WhatIfSettings whatIfSettings = new WhatIfSettings();
            global::brameDor.Forms.Subviews.CtlSettingsMessages.SetEvaluationDate<WhatIfSettings>(whatIfSettings, DateTime.MinValue, 909, 'ϟ');
            MainTabbedForm.SetPriceChange<WhatIfSettings>(whatIfSettings, double.NaN, 37, '^');
            global::brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.SetPriceDecimalDigits<WhatIfSettings>(whatIfSettings, int.MinValue, 854, 780);
            global::brameDor.Resources.Forms.Ribbon.RibbonStockScanner.SetPriceIncrement<WhatIfSettings>(whatIfSettings, double.NaN, '\u034F', '\u030F');
            global::brameDor.Resources.Forms.frmUIPreview.SetSettingsValue<WhatIfSettings>(whatIfSettings, price, 164, 184);
            global::brameDor.Resources.Forms.frmUIPreview.SetSettingsValue<WhatIfSettings>(whatIfSettings, double.NaN, 61, 32);
            // The new settings are assigned before the checks below, so the strategy is updated
            // even when PriceInput is not rewritten.
            global::brameDor.Resources.Forms.Ribbon.RibbonFile.AssignWhatIfSettings<WhatIfSettings, ctlStrategy>((ctlStrategy)strategy, whatIfSettings, 'Ώ', 'ϗ');
            // These checks read currentSettings, the object fetched before the assignment, not the
            // new one.
            if (double.IsNaN(global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.GetSettingsPrice<WhatIfSettings>((WhatIfSettings)currentSettings, 501, 'ƽ')))
            {
                return ChartMode.Applied;
            }
            if (double.IsInfinity(((WhatIfSettings)currentSettings).InitialPrice))
            {
                return ChartMode.Applied;
            }
            // An InitialPrice that is zero, within double.Epsilon of zero, or infinite stops here,
            // because the division below would give no usable percentage.
            if (!(Math.Abs((currentSettings as WhatIfSettings).InitialPrice) > double.Epsilon))
            {
                return ChartMode.Applied;
            }
            // Example: price 110 with InitialPrice 100 gives 110 * 100 / 100 - 100 = 10, a 10 %
            // change.
            double priceChange = price * 100d / (currentSettings as WhatIfSettings).InitialPrice - 100d;
            // Ribbon events are turned off only while PriceInput is set in code. The finally block
            // turns them back on even if the assignment throws.
            this.ribbonControl.EventsEnabled = false;
            try
            {
                ((DoubleInput)this.Data.PriceInput).Value = priceChange;
            }
            finally
            {
                this.ribbonControl.EventsEnabled = true;
            }
            return ChartMode.Applied;
        }

        /// <summary>
        /// The reverse of ApplyWhatIfSettings: reads a percentage change from PriceInput, stores it
        /// in the settings and writes the resulting absolute price into PriceInput2.
        /// </summary>
        private ChartMode SyncWhatIfSettings()
        {
            if (global::brameDor.MainWindowWorkspace.IsInputInactive<Control>(this.Data.PriceInput, 93, '\u000C'))
            {
                return ChartMode.Skipped;
            }
            global::IxroLio.UI.AbstractPartControl strategy = this.GetStrategy();
            if (!(strategy is ctlStrategy))
            {
                return ChartMode.None;
            }
            object currentSettings = CharResourceSource.GetWhatIfSettings<ctlStrategy>((ctlStrategy)strategy, 1023, '΄');
            if (currentSettings as WhatIfSettings == null)
            {
                return ChartMode.None;
            }
            double priceChange = global::brameDor.Resources.Forms.frmOldFileFormatNotification.GetInputValue<DoubleInput>(this.Data.PriceInput, '˗', 663);
            // Here the tolerance is a fixed 0.01 percentage points, not one derived from
            // precision. A smaller difference returns Applied without assigning anything.
            if (!(global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.AbsoluteValue(priceChange - StreamExtensions.GetPriceChange<WhatIfSettings>(currentSettings as WhatIfSettings, 603, 591), 384, 439) > 0.01))
            {
                return ChartMode.Applied;
            }
            // In contrast to ApplyWhatIfSettings, the price change is the set value, and both
            // SetSettingsValue calls receive NaN.
            WhatIfSettings whatIfSettings = new WhatIfSettings();
            global::brameDor.Forms.Subviews.CtlSettingsMessages.SetEvaluationDate<WhatIfSettings>(whatIfSettings, DateTime.MinValue, 367, 'Ľ');
            MainTabbedForm.SetPriceChange<WhatIfSettings>(whatIfSettings, priceChange, 480, 'ƛ');
            global::brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.SetPriceDecimalDigits<WhatIfSettings>(whatIfSettings, int.MinValue, 409, 451);
            global::brameDor.Resources.Forms.Ribbon.RibbonStockScanner.SetPriceIncrement<WhatIfSettings>(whatIfSettings, double.NaN, 'ƶ', 'Ƕ');
            global::brameDor.Resources.Forms.frmUIPreview.SetSettingsValue<WhatIfSettings>(whatIfSettings, double.NaN, 695, 683);
            global::brameDor.Resources.Forms.frmUIPreview.SetSettingsValue<WhatIfSettings>(whatIfSettings, double.NaN, 9, 20);
            global::brameDor.Resources.Forms.Ribbon.RibbonFile.AssignWhatIfSettings<WhatIfSettings, ctlStrategy>(strategy as ctlStrategy, whatIfSettings, 'Ÿ', 'Ġ');
            // IsMissing is applied to the price read from the existing settings. When it reports
            // true, the new settings stay assigned but PriceInput2 is left untouched.
            if (global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.IsMissing(global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.GetSettingsPrice<WhatIfSettings>(currentSettings as WhatIfSettings, 21, ']'), 602, 619))
            {
                return ChartMode.Applied;
            }
            if (double.IsInfinity(((WhatIfSettings)currentSettings).InitialPrice))
            {
                return ChartMode.Applied;
            }
            if (!(Math.Abs(((WhatIfSettings)currentSettings).InitialPrice) > double.Epsilon))
            {
                return ChartMode.Applied;
            }
            // Example: a change of -5 with InitialPrice 200 gives (-5 + 100) * 200 / 100 = 190.
            double price = (priceChange + 100d) * (currentSettings as WhatIfSettings).InitialPrice / 100d;
            this.ribbonControl.EventsEnabled = false;
            try
            {
                ((DoubleInput)this.Data.PriceInput2).Value = price;
            }
            finally
            {
                this.ribbonControl.EventsEnabled = true;
            }
            return ChartMode.Applied;
        }

        /// <summary>
        /// Puts the rate input's value into the settings as VolatilityChange. No other input is
        /// updated, and no InitialPrice check is needed because nothing is divided.
        /// </summary>
        private ChartMode AssignStrategyWhatIfSettings()
        {
            if (global::brameDor.MainWindowWorkspace.IsInputInactive<Control>(this.Data.RateInput, 1003, 'κ'))
            {
                return ChartMode.Skipped;
            }
            object strategy = this.GetStrategy();
            if (strategy as ctlStrategy == null)
            {
                return ChartMode.None;
            }
            object currentSettings = CharResourceSource.GetWhatIfSettings<ctlStrategy>(strategy as ctlStrategy, 556, 'ɗ');
            if (!(currentSettings is WhatIfSettings))
            {
                return ChartMode.None;
            }
            double volatilityChange = global::brameDor.Resources.Forms.frmOldFileFormatNotification.GetInputValue<DoubleInput>(this.Data.RateInput, 'Ɏ', 526);
            // Changes of 0.01 or less compared with the current VolatilityChange are treated as no
            // change.
            if (!(global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.AbsoluteValue(volatilityChange - global::brameDor.Resources.Forms.frmAbout.GetVolatilityChange<WhatIfSettings>(currentSettings as WhatIfSettings, 935, 'Β'), 277, 290) > 0.01))
            {
                return ChartMode.Applied;
            }
            // Sets most fields directly through properties rather than through helpers, keeping
            // the same markers as the other handlers: NaN for prices and increment, int.MinValue
            // for digits, DateTime.MinValue for the evaluation date.
            WhatIfSettings whatIfSettings = new WhatIfSettings();
            global::brameDor.Forms.Subviews.CtlSettingsMessages.SetEvaluationDate<WhatIfSettings>(whatIfSettings, DateTime.MinValue, 928, 'ϲ');
            MainTabbedForm.SetPriceChange<WhatIfSettings>(whatIfSettings, double.NaN, 791, '\u036C');
            whatIfSettings.PriceDecimalDigits = int.MinValue;
            whatIfSettings.PriceIncrement = double.NaN;
            whatIfSettings.UnderlyingPrice = double.NaN;
            whatIfSettings.VolatilityChange = volatilityChange;
            (strategy as ctlStrategy).StrategyWhatIfSettings = whatIfSettings;
            return ChartMode.Applied;
        }

        /// <summary>
        /// Sets the evaluation date from DateInput and writes the days left from the current minute
        /// to that date into DaysRemainingLabel.
        /// </summary>
        private ChartMode RefreshExpiryLabel()
        {
            if (global::brameDor.MainWindowWorkspace.IsInputInactive<Control>(this.Data.DateInput, 468, 'ƅ'))
            {
                return ChartMode.Skipped;
            }
            global::IxroLio.UI.AbstractPartControl strategy = this.GetStrategy();
            if (!(strategy is ctlStrategy))
            {
                return ChartMode.None;
            }
            object currentSettings = CharResourceSource.GetWhatIfSettings<ctlStrategy>((ctlStrategy)strategy, 533, 'ɮ');
            if (!(currentSettings is WhatIfSettings))
            {
                return ChartMode.None;
            }
            DateTime date = DateTime.MinValue;
            // A failed read is logged and not rethrown. The date stays DateTime.MinValue, which
            // the next check turns into an Applied return with no change.
            try
            {
                date = global::brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.GetDateValue<DateTimeInput>(this.Data.DateInput, 'δ', 1001);
            }
            catch (Exception ex)
            {
                global::brameDor.frmAbout.LogError<global::zalneBex.Logger, Exception>(ControlLookup.DecodeText('ʴ', '˽'), ex, 244, 182);
            }
            // MinValue and MaxValue are both rejected as selections, so neither is ever stored as
            // an evaluation date.
            if (ScanStatusControl.IsSameDate(date, DateTime.MinValue, 661, 'ʌ'))
            {
                return ChartMode.Applied;
            }
            if (ScanStatusControl.IsSameDate(date, DateTime.MaxValue, 449, 'ǘ'))
            {
                return ChartMode.Applied;
            }
            // The one-day comparison applies only when the stored evaluation date is a real value,
            // meaning neither MinValue nor MaxValue.
            if (global::brameDor.Resources.Forms.Ribbon.RibbonWindow.DatesDiffer(global::brameDor.DataManagerExt.GetEvaluationDate<WhatIfSettings>((WhatIfSettings)currentSettings, 455, 486), DateTime.MinValue, 99, 'b')
                && global::brameDor.Resources.Forms.Ribbon.RibbonWindow.DatesDiffer(global::brameDor.DataManagerExt.GetEvaluationDate<WhatIfSettings>((WhatIfSettings)currentSettings, 329, 360), DateTime.MaxValue, 752, '˱'))
            {
                TimeSpan difference = global::brameDor.frmConnectDataFeed.GetDifference(global::brameDor.DataManagerExt.GetEvaluationDate<WhatIfSettings>(currentSettings as WhatIfSettings, 727, 758), date, 'ˑ', 'ʘ');
                // Dates less than one whole day apart in either direction count as the same.
                // Eighteen hours apart gives 0.75 days and returns Applied, so the label is not
                // refreshed either.
                if (global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.AbsoluteValue(global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.GetTotalDays(ref difference, 927, 'Η'), 692, 643) < 1d)
                {
                    return ChartMode.Applied;
                }
            }
            // Only the evaluation date is real here. Price change, digits, increment, underlying
            // price and volatility change are all cleared to NaN or int.MinValue.
            WhatIfSettings whatIfSettings = new WhatIfSettings();
            global::brameDor.Forms.Subviews.CtlSettingsMessages.SetEvaluationDate<WhatIfSettings>(whatIfSettings, date, 867, '\u0331');
            MainTabbedForm.SetPriceChange<WhatIfSettings>(whatIfSettings, double.NaN, 116, '\u000F');
            global::brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.SetPriceDecimalDigits<WhatIfSettings>(whatIfSettings, int.MinValue, 934, 1020);
            global::brameDor.Resources.Forms.Ribbon.RibbonStockScanner.SetPriceIncrement<WhatIfSettings>(whatIfSettings, double.NaN, '\u0303', '\u0313');
            whatIfSettings.UnderlyingPrice = double.NaN;
            whatIfSettings.VolatilityChange = double.NaN;
            ((ctlStrategy)strategy).StrategyWhatIfSettings = whatIfSettings;
            // Rebuilds the current time from its date, hour and minute, dropping seconds and
            // fractions, so 14:37:52 becomes 14:37:00.
            DateTime now = DateTime.Now;
            DateTime today = now.Date;
            today = today.AddHours((double)now.Hour);
            now = today.AddMinutes((double)now.Minute);
            // TotalDays is fractional and turns negative when the chosen date is already past.
            double daysRemaining = (date - now).TotalDays;
            // The number is formatted with the invariant culture, so the decimal separator does
            // not depend on the user's locale; a fixed suffix is then appended.
            this.Data.DaysRemainingLabel.Text = daysRemaining.ToString(PowerSavingsPanel.DecodeString(25442658, 9, 0, 0), CultureInfo.InvariantCulture) + global::brameDor.Resources.Forms.frmMain.DecodeText('¡', 869899254, 0);
            return ChartMode.Applied;
        }

        /// <summary>
        /// Follows the same two checks as OnPollingTick, then queues ProcessWhatIfPricing on the
        /// form's thread.
        /// </summary>
        private void DeferredInitialize(object sender, EventArgs e)
        {
            if (StreamExtensions.ReadControlFlags<Control>(this, 'ι', 'Η'))
            {
                return;
            }
            if (!global::brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ReadControlState<Control>(this, 52, 77))
            {
                // BeginInvoke lets this handler return before ProcessWhatIfPricing runs, so that
                // work happens only after the current message has finished.
                base.BeginInvoke(new MethodInvoker(this.ProcessWhatIfPricing));
            }
        }
    }
}
