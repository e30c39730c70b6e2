/*
 * This partial form class keeps the active view's analysis-date input, its days label and the
 * strategy control's what-if settings in step. DetermineStartupPage reads the typed date and
 * compares it with the date stored in the strategy's settings. When they differ, or the stored
 * date is unset, it installs fresh settings carrying only the new date. Three timer-style handlers
 * each run two checks on the form and, if neither succeeds, queue a sync method with BeginInvoke.
 * OnStrategyUpdate and OnStrategyRefresh2 move the stored date back or forward to a weekday, then
 * push it to the settings, label and input, with the shared isRefreshing flag cleared only while
 * the input is written.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using zalneBex;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private MainRibbonForm.ResolveResult DetermineStartupPage()
        {
            // When the helper check on the date input succeeds, nothing is compared or replaced
            // and Editing is returned straight away.
            if (LanguageSettingsPanel.IsFocused<Control>(ActiveView.AnalysisDateInput, 304, 349))
            {
                return ResolveResult.Editing;
            }

            AbstractPartControl abstractPartControl = GetStrategy();
            // A null result or any part control other than ctlStrategy gives NotApplicable,
            // because the what-if settings can only be read from a ctlStrategy.
            if (!(abstractPartControl is ctlStrategy))
            {
                return ResolveResult.NotApplicable;
            }

            WhatIfSettings settings = (WhatIfSettings)RibbonIcebergOptionsEvaluator2D.GetStrategyWhatIfSettings<ctlStrategy>((ctlStrategy)abstractPartControl, '×', 227);
            if (settings == null)
            {
                return ResolveResult.NotApplicable;
            }

            // Starting at MinValue means a failed read is logged and then caught by the MinValue
            // test below, so the method returns Resolved and leaves the settings untouched.
            DateTime dateTime = DateTime.MinValue;
            try
            {
                dateTime = FrmSettings.GetDateTimeValue<DateTimeInput>(ActiveView.AnalysisDateInput, 237, 'Å');
            }
            catch (Exception value)
            {
                ChartSizeHelper.LogError<Logger, Exception>(frmOldFileFormatNotification.GetLogger(190, '°'), value, 706, 655);
            }

            // A date equal to either extreme is treated as no usable input, and the method reports
            // Resolved without writing anything.
            if (brameDor.Properties.Resources.AreDateTimesEqual(dateTime, DateTime.MinValue, '#', 62))
            {
                return ResolveResult.Resolved;
            }
            if (brameDor.Properties.Resources.AreDateTimesEqual(dateTime, DateTime.MaxValue, 'ˠ', 765))
            {
                return ResolveResult.Resolved;
            }

            // The stored date is compared only when it is a real date. If it is unset (MinValue or
            // MaxValue), this block is skipped and the settings are always replaced.
            if (RibbonTPO.DatesDiffer(frmDataLogin.GetAnalysisDate<WhatIfSettings>(settings, 'Ř', 'Đ'), DateTime.MinValue, 795, '͚')
                && RibbonTPO.DatesDiffer(frmDataLogin.GetAnalysisDate<WhatIfSettings>(settings, 'Ŭ', 'Ĥ'), DateTime.MaxValue, 22, 'W'))
            {
                TimeSpan difference = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(frmDataLogin.GetAnalysisDate<WhatIfSettings>(settings, 'Ť', 'Ĭ'), dateTime, 'ā', 'Ġ');
                // If the span between stored and typed date, as reduced by the two helpers, is
                // under 1, both dates count as the same and the existing settings are kept.
                if (RibbonIcebergStrategyGeneral.RoundOrAbsValue(RibbonIcebergStrategyGridAnalysis.ConvertTimeSpanValue(ref difference, 275, 371), 805, 827) < 1d)
                {
                    return ResolveResult.Resolved;
                }
            }

            // The replacement object gets the typed date. Every numeric field is set to NaN or
            // int.MinValue, so no price, increment, digit or volatility value is carried over from
            // the old settings.
            WhatIfSettings newSettings = new WhatIfSettings();
            MainForm2.SetAnalysisDate<WhatIfSettings>(newSettings, dateTime, 867, 887);
            ThemeSelectorControl.SetPriceChange<WhatIfSettings>(newSettings, double.NaN, 584, 513);
            StrategyForm.SetPriceDecimalDigits<WhatIfSettings>(newSettings, int.MinValue, 773, 'ͫ');
            brameDor.DataManagerExt.SetPriceIncrement<WhatIfSettings>(newSettings, double.NaN, 761, 'ʫ');
            newSettings.UnderlyingPrice = double.NaN;
            newSettings.VolatilityChange = double.NaN;
            (abstractPartControl as ctlStrategy).StrategyWhatIfSettings = newSettings;

            // The current time is cut to whole minutes, so seconds do not show in the day count.
            // For example, 14:37:52 becomes 14:37:00.
            DateTime now = DateTime.Now;
            DateTime today = now.Date;
            today = today.AddHours((double)now.Hour);
            now = today.AddMinutes((double)now.Minute);
            // The label shows the fractional days from now to the analysis date, formatted with
            // the invariant culture and followed by a decoded suffix. For example, a date at
            // midnight two days ahead, seen at 12:00 today, gives 1.5.
            ActiveView.DaysLabel.Text = (dateTime - now).TotalDays.ToString(ctlWelcome.DecodeString(604961021, null, 'Ë', 5), CultureInfo.InvariantCulture) + RibbonOverSpreadWatchlist.DecodeString(96012492, 7, null);
            return ResolveResult.Resolved;
        }

        /// <summary>
        /// If either form check succeeds, the tick does nothing. Otherwise the sync is queued on
        /// the form's thread with BeginInvoke, so it runs after this handler returns rather than
        /// inside it.
        /// </summary>
        private void OnDataRefreshTick(object p, EventArgs e)
        {
            if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, 'Ò', 251))
            {
                return;
            }
            if (TradingSettingsPanel.IsControlReady<Control>(this, 852, 846))
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(this.SyncWhatIfSettings));
        }

        /// <summary>
        /// This handler follows the same guard-then-queue pattern as OnDataRefreshTick, but queues
        /// SyncWhatIfSettingsFromPrice.
        /// </summary>
        private void OnOptimizerRefresh(object p, EventArgs e)
        {
            if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, 'ω', 992))
            {
                return;
            }
            if (TradingSettingsPanel.IsControlReady<Control>(this, 313, 291))
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(this.SyncWhatIfSettingsFromPrice));
        }

        /// <summary>
        /// This handler follows the same guard-then-queue pattern, but queues
        /// ApplyWhatIfSettingsPrice.
        /// </summary>
        private void OnSidebarRefresh(object p, EventArgs e)
        {
            if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, 'w', 94))
            {
                return;
            }
            if (TradingSettingsPanel.IsControlReady<Control>(this, 460, 470))
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(this.ApplyWhatIfSettingsPrice));
        }

        /// <summary>
        /// This handler moves the stored analysis date back to the previous weekday and applies it.
        /// It does nothing if there is no ctlStrategy, no settings, or a date of MinValue or
        /// MaxValue.
        /// </summary>
        private void OnStrategyUpdate(object p, EventArgs e)
        {
            AbstractPartControl abstractPartControl = GetStrategy();
            if (!(abstractPartControl is ctlStrategy))
            {
                return;
            }

            WhatIfSettings settings = (WhatIfSettings)RibbonIcebergOptionsEvaluator2D.GetStrategyWhatIfSettings<ctlStrategy>(abstractPartControl as ctlStrategy, 'ŝ', 361);
            if (settings == null)
            {
                return;
            }

            DateTime dateTime = frmDataLogin.GetAnalysisDate<WhatIfSettings>(settings, 'ͷ', '̿');
            if (brameDor.Properties.Resources.AreDateTimesEqual(dateTime, DateTime.MinValue, 'Ē', 271))
            {
                return;
            }
            if (brameDor.Properties.Resources.AreDateTimesEqual(dateTime, DateTime.MaxValue, 'Ϛ', 967))
            {
                return;
            }

            // The do-while always takes at least one step, then keeps stepping while the date
            // falls on a weekend. With a step of one day back, a Monday goes to Sunday, then
            // Saturday, and ends on Friday.
            do
            {
                dateTime = MainForm2.AddDaysToDate(ref dateTime, -1d, 1014, 927);
            }
            while (RibbonIcebergStrategySimpleGridAnalysis.GetDayOfWeek(ref dateTime, 284, 322) == DayOfWeek.Saturday
                || RibbonIcebergStrategySimpleGridAnalysis.GetDayOfWeek(ref dateTime, 807, 889) == DayOfWeek.Sunday);

            // The new settings hold only the shifted date. All other values are set to NaN or
            // int.MinValue before being applied to the strategy control.
            WhatIfSettings newSettings = new WhatIfSettings();
            MainForm2.SetAnalysisDate<WhatIfSettings>(newSettings, dateTime, 304, 292);
            ThemeSelectorControl.SetPriceChange<WhatIfSettings>(newSettings, double.NaN, 984, 913);
            StrategyForm.SetPriceDecimalDigits<WhatIfSettings>(newSettings, int.MinValue, 655, 'ˡ');
            brameDor.DataManagerExt.SetPriceIncrement<WhatIfSettings>(newSettings, double.NaN, 523, 'ə');
            LanguageSettingsPanel.SetUnderlyingPrice<WhatIfSettings>(newSettings, double.NaN, 981, 973);
            brameDor.frmCalcoliRapidiCommissioni.SetVolatilityChange<WhatIfSettings>(newSettings, double.NaN, 976, 1017);
            global::ViewControlHelpers.ApplyWhatIfSettings<WhatIfSettings, ctlStrategy>((ctlStrategy)abstractPartControl, newSettings, 'Ǔ', 'Ɖ');

            // Before the difference is taken, the current time is rebuilt from its date part, hour
            // and minute, which drops the seconds.
            DateTime now = RibbonNewsReader.GetCurrentTime(376, 346);
            DateTime today = BinaryStreamExtensions.GetDatePart(ref now, '\r', 70);
            today = today.AddHours((double)TradingSettingsPanel.GetHourValue(ref now, 794, 782));
            now = today.AddMinutes((double)now.Minute);
            ActiveView.DaysLabel.Text = (dateTime - now).TotalDays.ToString(ctlWelcome.DecodeString(604961016, null, '\u0094', 0), CultureInfo.InvariantCulture) + RibbonOverSpreadWatchlist.DecodeString(96012489, 2, null);

            // The flag is false only while the input value is assigned. The finally block sets it
            // to true afterwards, even if the assignment throws, whatever its value was before.
            isRefreshing = false;
            try
            {
                ActiveView.AnalysisDateInput.Value = dateTime;
            }
            finally
            {
                isRefreshing = true;
            }
        }

        /// <summary>
        /// This handler mirrors OnStrategyUpdate but steps forward. With a one-day step, a Friday
        /// goes to Saturday, then Sunday, and ends on Monday.
        /// </summary>
        private void OnStrategyRefresh2(object p, EventArgs e)
        {
            AbstractPartControl abstractPartControl = GetStrategy();
            if (!(abstractPartControl is ctlStrategy))
            {
                return;
            }

            WhatIfSettings settings = (WhatIfSettings)RibbonIcebergOptionsEvaluator2D.GetStrategyWhatIfSettings<ctlStrategy>((ctlStrategy)abstractPartControl, 'ϛ', 1007);
            if (settings == null)
            {
                return;
            }

            DateTime dateTime = frmDataLogin.GetAnalysisDate<WhatIfSettings>(settings, 'ϣ', 'Ϋ');
            if (brameDor.Properties.Resources.AreDateTimesEqual(dateTime, DateTime.MinValue, 'Z', 71))
            {
                return;
            }
            if (brameDor.Properties.Resources.AreDateTimesEqual(dateTime, DateTime.MaxValue, '}', 96))
            {
                return;
            }

            // The step is taken at least once, so a date that is already a weekday still moves to
            // the next weekday.
            do
            {
                dateTime = MainForm2.AddDaysToDate(ref dateTime, 1d, 365, 260);
            }
            while (RibbonIcebergStrategySimpleGridAnalysis.GetDayOfWeek(ref dateTime, 661, 715) == DayOfWeek.Saturday
                || RibbonIcebergStrategySimpleGridAnalysis.GetDayOfWeek(ref dateTime, 804, 890) == DayOfWeek.Sunday);

            WhatIfSettings newSettings = new WhatIfSettings();
            MainForm2.SetAnalysisDate<WhatIfSettings>(newSettings, dateTime, 546, 566);
            ThemeSelectorControl.SetPriceChange<WhatIfSettings>(newSettings, double.NaN, 973, 900);
            StrategyForm.SetPriceDecimalDigits<WhatIfSettings>(newSettings, int.MinValue, 485, 'Ƌ');
            brameDor.DataManagerExt.SetPriceIncrement<WhatIfSettings>(newSettings, double.NaN, 913, 'σ');
            LanguageSettingsPanel.SetUnderlyingPrice<WhatIfSettings>(newSettings, double.NaN, 3, 27);
            brameDor.frmCalcoliRapidiCommissioni.SetVolatilityChange<WhatIfSettings>(newSettings, double.NaN, 15, 38);
            global::ViewControlHelpers.ApplyWhatIfSettings<WhatIfSettings, ctlStrategy>(abstractPartControl as ctlStrategy, newSettings, '΅', 'ϟ');

            // The rounding of the current time to the minute and the day-count label follow the
            // same steps as in OnStrategyUpdate.
            DateTime now = RibbonNewsReader.GetCurrentTime(5, 39);
            DateTime today = BinaryStreamExtensions.GetDatePart(ref now, 'ˤ', 687);
            today = today.AddHours((double)TradingSettingsPanel.GetHourValue(ref now, 331, 351));
            now = today.AddMinutes((double)now.Minute);
            ActiveView.DaysLabel.Text = (dateTime - now).TotalDays.ToString(ctlWelcome.DecodeString(604961021, null, '\u0087', 5), CultureInfo.InvariantCulture) + RibbonOverSpreadWatchlist.DecodeString(96012488, 3, null);

            // As in OnStrategyUpdate, isRefreshing is false only during the input assignment and
            // is set to true afterwards.
            isRefreshing = false;
            try
            {
                ActiveView.AnalysisDateInput.Value = dateTime;
            }
            finally
            {
                isRefreshing = true;
            }
        }
    }
}
