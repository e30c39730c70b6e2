/*
 * Event handlers of the main ribbon form either queue a what-if update on the form's message loop,
 * or rebuild the what-if settings of the current strategy control and show the result in the
 * alerts tab. The four refresh handlers share one shape: two guard calls, then BeginInvoke. The
 * strategy, what-if and portfolio handlers get the control through GetStrategyControl and read its
 * current settings object. They then build and attach a fresh WhatIfSettings and write dates or
 * prices into AlertsTab inputs. Every assignment to an AlertsTab input control happens while the
 * shared isLoaded flag is cleared, and the flag is restored in a finally block.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// If either guard call returns true, the handler does nothing. Otherwise UpdateWhatIfPrice
        /// is posted with BeginInvoke, so it runs later on the thread that owns the form's handle
        /// and this handler returns first. The other three refresh handlers follow the same pattern
        /// with a different target method.
        /// </summary>
        private void OnChartsRefresh(object sender, EventArgs e)
        {
            if (RibbonIcebergStrategyGeneral.Ⴃ<Control>(this, 11, 119))
            {
                return;
            }
            if (RibbonTPO.Ⴐ<Control>(this, 591, 587))
            {
                return;
            }
            base.BeginInvoke(new MethodInvoker(this.UpdateWhatIfPrice));
        }

        private void OnBacktestRefresh(object sender, EventArgs e)
        {
            if (RibbonIcebergStrategyGeneral.Ⴃ<Control>(this, 474, 422))
            {
                return;
            }
            if (RibbonTPO.Ⴐ<Control>(this, 371, 375))
            {
                return;
            }
            // The percent-based update is posted rather than called, so it runs only after this
            // event handler has returned.
            base.BeginInvoke(new MethodInvoker(this.UpdateWhatIfPriceFromPercent));
        }

        private void OnOptionsRefresh(object sender, EventArgs e)
        {
            if (RibbonIcebergStrategyGeneral.Ⴃ<Control>(this, 961, 957))
            {
                return;
            }
            if (RibbonTPO.Ⴐ<Control>(this, 437, 433))
            {
                return;
            }
            // ApplyWhatIfSettings2 is queued the same way, and only when neither guard call
            // returned true.
            base.BeginInvoke(new MethodInvoker(this.ApplyWhatIfSettings2));
        }

        private void OnPlanningRefresh(object sender, EventArgs e)
        {
            if (RibbonIcebergStrategyGeneral.Ⴃ<Control>(this, 881, 781))
            {
                return;
            }
            if (RibbonTPO.Ⴐ<Control>(this, 316, 312))
            {
                return;
            }
            base.BeginInvoke(new MethodInvoker(this.UpdateWhatIfSettings));
        }

        /// <summary>
        /// Steps the date read from the current what-if settings, using an argument of -1.0, until
        /// ႠႣ no longer reports a weekend day. It then attaches new settings built on that date and
        /// shows the day gap in the alerts tab.
        /// </summary>
        private void OnStrategyUpdate(object sender, EventArgs e)
        {
            object obj = this.GetStrategyControl();
            // Returns when there is no strategy control or it is not a ctlStrategy; the later
            // casts rely on this check.
            if (!(obj is ctlStrategy))
            {
                return;
            }
            object obj2 = ctlWelcome.ႣႳ<ctlStrategy>((ctlStrategy)obj, 1011, 975);
            // The settings object must be a WhatIfSettings; null also fails this test and ends the
            // handler.
            if (!(obj2 is WhatIfSettings))
            {
                return;
            }
            DateTime date = FrmSettings.ႤႨ<WhatIfSettings>((WhatIfSettings)obj2, '˻', 'ʓ');
            // The date is rejected when either check against DateTime.MinValue or
            // DateTime.MaxValue returns true, before the stepping loop touches it.
            if (FrmNotifyFeatureTriggerLevels.Ⴍ(date, DateTime.MinValue, 282, 273))
            {
                return;
            }
            if (FrmNotifyFeatureTriggerLevels.Ⴍ(date, DateTime.MaxValue, 381, 374))
            {
                return;
            }
            // The body always runs once, so the date changes even when it starts on a weekday, and
            // it repeats while ႠႣ gives Saturday or Sunday. If each step moved one day, a Monday
            // start would land on Friday after three passes.
            do
            {
                date = RibbonIcebergStrategyFinder.Ⴀ(ref date, -1.0, 919, 'Ϙ');
            }
            while (frmMain.ႠႣ(ref date, 618, 630) == DayOfWeek.Saturday || frmMain.ႠႣ(ref date, 598, 586) == DayOfWeek.Sunday);
            // The new WhatIfSettings gets the stepped date and NaN or int.MinValue arguments, and
            // is then handed with the control to RibbonChart.ႰႳ.
            WhatIfSettings whatIfSettings = new WhatIfSettings();
            ColorHelper.ႨႨ<WhatIfSettings>(whatIfSettings, date, 457, 417);
            RibbonWindow.ႨႷ<WhatIfSettings>(whatIfSettings, double.NaN, 582, 627);
            chartBacktest.ႳႭ<WhatIfSettings>(whatIfSettings, int.MinValue, 147, 251);
            RibbonOrderManager.ႨႳ<WhatIfSettings>(whatIfSettings, double.NaN, 639, 530);
            brameDor.FormGlobalLayout.Ⴄ<WhatIfSettings>(whatIfSettings, double.NaN, 930, 'Ύ');
            brameDor.FormGlobalLayout.Ⴄ<WhatIfSettings>(whatIfSettings, double.NaN, 285, 'İ');
            RibbonChart.ႰႳ<WhatIfSettings, ctlStrategy>(obj as ctlStrategy, whatIfSettings, 482, 439);
            DateTime now = RibbonBroker.Ⴈ(623, 600);
            DateTime current = SoundSettingsControl.ႥႤ(ref now, 'Ù', 204);
            // AddHours takes ႳႷ of the original now, and the next line reads now.Minute before now
            // is reassigned. If ႥႤ gave midnight of a day, ႳႷ gave 14 and now was at minute 37,
            // now becomes 14:37 of that day.
            current = current.AddHours(RibbonIcebergStrategyVolatilitySkew.ႳႷ(ref now, 417, 450));
            now = current.AddMinutes(now.Minute);
            // The span is negative when the stepped date lies before that time. For a date 2.5
            // days later, the label starts from 2.5 formatted with the invariant culture, so the
            // decimal separator does not follow the user's locale, followed by the text from
            // frmOptimizeParameter.Ⴃ.
            TimeSpan timeSpan = date - now;
            this.AlertsTab.DaysLabel.Text = timeSpan.TotalDays.ToString(RibbonIcebergPortfolio.Ⴐ(45596841, null, 0), CultureInfo.InvariantCulture) + frmOptimizeParameter.Ⴃ(4, null, 826342205, 0L);
            // isLoaded is cleared only around the date input and set back in finally, so it is
            // true again even if the assignment throws. Any code that reads isLoaded during the
            // assignment sees false.
            this.isLoaded = false;
            try
            {
                this.AlertsTab.AnalysisDateInput.Value = date;
            }
            finally
            {
                this.isLoaded = true;
            }
        }

        /// <summary>
        /// Works like OnStrategyUpdate except that the stepping argument is 1.0. With one-day
        /// steps, a Friday start would reach Monday after three passes.
        /// </summary>
        private void OnStrategyRefresh(object sender, EventArgs e)
        {
            object obj = this.GetStrategyControl();
            if (!(obj is ctlStrategy))
            {
                return;
            }
            object obj2 = ctlWelcome.ႣႳ<ctlStrategy>(obj as ctlStrategy, 108, 80);
            if (!(obj2 is WhatIfSettings))
            {
                return;
            }
            DateTime date = FrmSettings.ႤႨ<WhatIfSettings>((WhatIfSettings)obj2, '̟', 'ͷ');
            if (FrmNotifyFeatureTriggerLevels.Ⴍ(date, DateTime.MinValue, 94, 85))
            {
                return;
            }
            if (FrmNotifyFeatureTriggerLevels.Ⴍ(date, DateTime.MaxValue, 353, 362))
            {
                return;
            }
            do
            {
                date = RibbonIcebergStrategyFinder.Ⴀ(ref date, 1.0, 934, 'ϩ');
            }
            while (frmMain.ႠႣ(ref date, 317, 289) == DayOfWeek.Saturday || frmMain.ႠႣ(ref date, 816, 812) == DayOfWeek.Sunday);
            WhatIfSettings whatIfSettings = new WhatIfSettings();
            ColorHelper.ႨႨ<WhatIfSettings>(whatIfSettings, date, 218, 178);
            RibbonWindow.ႨႷ<WhatIfSettings>(whatIfSettings, double.NaN, 391, 434);
            chartBacktest.ႳႭ<WhatIfSettings>(whatIfSettings, int.MinValue, 240, 152);
            RibbonOrderManager.ႨႳ<WhatIfSettings>(whatIfSettings, double.NaN, 797, 880);
            brameDor.FormGlobalLayout.Ⴄ<WhatIfSettings>(whatIfSettings, double.NaN, 816, '̜');
            brameDor.FormGlobalLayout.Ⴄ<WhatIfSettings>(whatIfSettings, double.NaN, 474, 'Ƿ');
            RibbonChart.ႰႳ<WhatIfSettings, ctlStrategy>(obj as ctlStrategy, whatIfSettings, 834, 791);
            DateTime now = RibbonBroker.Ⴈ(745, 734);
            DateTime current = SoundSettingsControl.ႥႤ(ref now, '̿', 810);
            current = current.AddHours(RibbonIcebergStrategyVolatilitySkew.ႳႷ(ref now, 64, 35));
            now = current.AddMinutes(now.Minute);
            TimeSpan timeSpan = date - now;
            this.AlertsTab.DaysLabel.Text = timeSpan.TotalDays.ToString(RibbonIcebergPortfolio.Ⴐ(45596845, null, 4), CultureInfo.InvariantCulture) + frmOptimizeParameter.Ⴃ(2, null, 826342203, 15L);
            this.isLoaded = false;
            try
            {
                this.AlertsTab.AnalysisDateInput.Value = date;
            }
            finally
            {
                this.isLoaded = true;
            }
        }

        /// <summary>
        /// Builds settings from the time derived from RibbonBroker.Ⴈ rather than from a stored
        /// date. It assigns them straight to StrategyWhatIfSettings instead of going through
        /// RibbonChart.ႰႳ.
        /// </summary>
        private void OnWhatIfUpdate(object sender, EventArgs e)
        {
            object obj = this.GetStrategyControl();
            if (!(obj is ctlStrategy))
            {
                return;
            }
            // Only a null check here: any non-null settings object lets the handler continue, and
            // its value is not used afterwards.
            if (ctlWelcome.ႣႳ<ctlStrategy>((ctlStrategy)obj, 503, 459) == null)
            {
                return;
            }
            DateTime now = RibbonBroker.Ⴈ(793, 814);
            DateTime date = SoundSettingsControl.ႥႤ(ref now, '̋', 798);
            date = RibbonIcebergVolatilityFinder_it.AddHoursToDate(ref date, RibbonIcebergStrategyVolatilitySkew.ႳႷ(ref now, 780, 879), 356, 'ŝ');
            // The hours come from ႳႷ and the minutes from SplashScreen.ႨႠ, both evaluated on the
            // original now before now is overwritten with the combined result.
            now = SuperGridPanel.AddMinutesTo(ref date, brameDor.SplashScreen.ႨႠ(ref now, '²', 165), 186, 222);
            WhatIfSettings whatIfSettings = new WhatIfSettings();
            ColorHelper.ႨႨ<WhatIfSettings>(whatIfSettings, now, 373, 285);
            RibbonWindow.ႨႷ<WhatIfSettings>(whatIfSettings, double.NaN, 687, 666);
            chartBacktest.ႳႭ<WhatIfSettings>(whatIfSettings, int.MinValue, 637, 533);
            RibbonOrderManager.ႨႳ<WhatIfSettings>(whatIfSettings, double.NaN, 761, 660);
            // UnderlyingPrice and VolatilityChange are set to NaN directly on the new object
            // before it is attached.
            whatIfSettings.UnderlyingPrice = double.NaN;
            whatIfSettings.VolatilityChange = double.NaN;
            (obj as ctlStrategy).StrategyWhatIfSettings = whatIfSettings;
            // The days label is set before isLoaded is cleared; only the date input assignment is
            // guarded.
            this.AlertsTab.DaysLabel.Text = frmMain_it.DecodeString(1083112834, 0, 2);
            this.isLoaded = false;
            try
            {
                this.AlertsTab.AnalysisDateInput.Value = now;
            }
            finally
            {
                this.isLoaded = true;
            }
        }

        /// <summary>
        /// Builds new settings from the derived current time, passing 0.0 for two values that the
        /// other handlers pass as NaN, and attaches them. It then copies the previous settings'
        /// InitialPrice into the alerts inputs when that price is usable.
        /// </summary>
        private void OnPortfolioUpdate(object sender, EventArgs e)
        {
            object obj = this.GetStrategyControl();
            if (!(obj is ctlStrategy))
            {
                return;
            }
            object obj2 = ctlWelcome.ႣႳ<ctlStrategy>(obj as ctlStrategy, 738, 734);
            if (!(obj2 is WhatIfSettings))
            {
                return;
            }
            DateTime now = RibbonBroker.Ⴈ(127, 72);
            DateTime date = SoundSettingsControl.ႥႤ(ref now, 'ʙ', 652);
            date = RibbonIcebergVolatilityFinder_it.AddHoursToDate(ref date, RibbonIcebergStrategyVolatilitySkew.ႳႷ(ref now, 872, 779), 874, '͓');
            now = SuperGridPanel.AddMinutesTo(ref date, brameDor.SplashScreen.ႨႠ(ref now, 'ρ', 982), 954, 990);
            WhatIfSettings whatIfSettings = new WhatIfSettings();
            ColorHelper.ႨႨ<WhatIfSettings>(whatIfSettings, now, 530, 634);
            RibbonWindow.ႨႷ<WhatIfSettings>(whatIfSettings, 0.0, 96, 85);
            chartBacktest.ႳႭ<WhatIfSettings>(whatIfSettings, int.MinValue, 722, 698);
            RibbonOrderManager.ႨႳ<WhatIfSettings>(whatIfSettings, double.NaN, 675, 718);
            brameDor.FormGlobalLayout.Ⴄ<WhatIfSettings>(whatIfSettings, double.NaN, 589, 'ɡ');
            brameDor.FormGlobalLayout.Ⴄ<WhatIfSettings>(whatIfSettings, 0.0, 482, 'Ǐ');
            RibbonChart.ႰႳ<WhatIfSettings, ctlStrategy>((ctlStrategy)obj, whatIfSettings, 287, 330);
            // The new settings are already attached at this point, so each early return below
            // skips only the AlertsTab update.
            WhatIfSettings previous = (WhatIfSettings)obj2;
            if (brameDor.Properties.Resources.Ⴜ(brameDor.MainWindowWorkspace.ႭႳ<WhatIfSettings>(previous, 312, 'ŭ'), 'ț', 541))
            {
                return;
            }
            if (double.IsInfinity(previous.InitialPrice))
            {
                return;
            }
            // Values within double.Epsilon of zero end the handler, and so does NaN, because
            // Math.Abs(NaN) > double.Epsilon is false. An InitialPrice of 0.0 stops here, while
            // 125.5 passes.
            if (!(Math.Abs(previous.InitialPrice) > double.Epsilon))
            {
                return;
            }
            this.isLoaded = false;
            try
            {
                // BeginningValueInput gets the previous InitialPrice, while EndValueInput and
                // LimitInput are reset to 0.0, all with isLoaded false.
                this.AlertsTab.BeginningValueInput.Value = previous.InitialPrice;
                this.AlertsTab.EndValueInput.Value = 0.0;
                this.AlertsTab.LimitInput.Value = 0.0;
                this.AlertsTab.AnalysisDateInput.Value = now;
                this.AlertsTab.DaysLabel.Text = frmMain_it.DecodeString(1083112835, 14, 3);
            }
            finally
            {
                this.isLoaded = true;
            }
        }
    }
}
