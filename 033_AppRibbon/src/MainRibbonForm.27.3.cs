/*
 * Shifts the "what-if" expiry date of the current strategy control and keeps the form's date input
 * and days-remaining label in step with it. The three Shown handlers only queue follow-up methods
 * with BeginInvoke. The three what-if handlers each read the control's current settings and pick a
 * new expiry: the previous weekday, the next weekday, or the current time cut to the minute. They
 * then store a fresh settings object whose other fields are NaN or int.MinValue, and write the
 * result to the label and date input. While the date input is written, ribbonControl.isRunning is
 * false.
 */
namespace App.Ribbon
{
    /// <summary>
    /// The main application form.
    /// </summary>
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void OnSettingsShown(object sender, System.EventArgs e)
        {
            // BeginInvoke on a disposed or disposing form would fail, so the deferred call is
            // skipped instead.
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            // BeginInvoke queues the call on the UI message loop, so it runs after this Shown
            // event has finished rather than inside it.
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.CalculateWhatIfPrice));
        }
        private void OnPagesShown(object sender, System.EventArgs e)
        {
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.InitializeWhatIfSettings));
        }
        private void OnSignalShown(object sender, System.EventArgs e)
        {
            if (this.IsDisposed || this.Disposing)
            {
                return;
            }
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.UpdateDaysRemainingLabel));
        }
        private void RefreshWhatIfSettings(object sender, System.EventArgs e)
        {
            // A direct cast throws if GetStrategy returns some other type; only null leads to the
            // early return.
            IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = (IxroLio.Strategy.Controls.ctlStrategy)this.GetStrategy();
            if (ctlStrategy == null)
            {
                return;
            }
            // Missing settings become MinValue, so they fall into the same early return as an
            // unset date.
            System.DateTime specifiedExpiry = ctlStrategy.StrategyWhatIfSettings?.SpecifiedExpiry ?? System.DateTime.MinValue;
            // Both sentinels return early; stepping a day past MinValue or MaxValue would throw
            // ArgumentOutOfRangeException.
            if (specifiedExpiry == System.DateTime.MinValue)
            {
                return;
            }
            if (specifiedExpiry == System.DateTime.MaxValue)
            {
                return;
            }
            // Steps back one day and then skips the weekend to Friday. Monday gives Sunday, which
            // minus 2 gives Friday. A Sunday expiry gives Saturday, which minus 1 gives Friday,
            // and the Sunday check then no longer matches.
            specifiedExpiry = specifiedExpiry.AddDays(-1.0);
            if (specifiedExpiry.DayOfWeek == System.DayOfWeek.Saturday)
            {
                specifiedExpiry = specifiedExpiry.AddDays(-1.0);
            }
            if (specifiedExpiry.DayOfWeek == System.DayOfWeek.Sunday)
            {
                specifiedExpiry = specifiedExpiry.AddDays(-2.0);
            }
            // Only the expiry carries over; every other what-if field is reset to NaN or
            // int.MinValue.
            IxroLio.Chain.Controls.WhatIfSettings whatIfSettings = new IxroLio.Chain.Controls.WhatIfSettings
            {
                SpecifiedExpiry = specifiedExpiry,
                PriceChange = double.NaN,
                InterestRate = int.MinValue,
                CustomVolatility = double.NaN,
                FixedImpliedVolatility = double.NaN,
                SurfaceSkew = double.NaN,
            };
            ctlStrategy.StrategyWhatIfSettings = whatIfSettings;
            System.DateTime now = System.DateTime.Now;
            // Builds the present time with seconds and smaller units dropped, so the day count
            // changes only by whole minutes.
            System.DateTime currentTime = now.Date.AddHours((double)now.Hour);
            currentTime = currentTime.AddMinutes((double)now.Minute);
            // Fractional days from now to the new expiry, formatted the same way in every culture.
            // For example, an expiry of Friday 00:00 and a time of Thursday 12:30 gives 11.5 / 24
            // ≈ 0.479 days.
            this.Data.DaysRemainingLabel.Text = (specifiedExpiry - currentTime).TotalDays.ToString(PowerSavingsPanel.DecodeString(25442663, 12, 12, 5), System.Globalization.CultureInfo.InvariantCulture) + brameDor.Resources.Forms.frmMain.Ⴍ('&', 869899248, 6);
            // isRunning is cleared only around the programmatic date change; the finally block
            // restores it even if setting Value throws.
            this.ribbonControl.isRunning = false;
            try
            {
                this.Data.DateInput.Value = specifiedExpiry;
            }
            finally
            {
                this.ribbonControl.isRunning = true;
            }
        }
        private void RefreshWhatIfOverview(object sender, System.EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = (IxroLio.Strategy.Controls.ctlStrategy)this.GetStrategy();
            if (ctlStrategy == null)
            {
                return;
            }
            System.DateTime specifiedExpiry = ctlStrategy.StrategyWhatIfSettings?.SpecifiedExpiry ?? System.DateTime.MinValue;
            if (specifiedExpiry == System.DateTime.MinValue)
            {
                return;
            }
            if (specifiedExpiry == System.DateTime.MaxValue)
            {
                return;
            }
            // Mirror of the backward step. Friday plus 1 is Saturday, plus 2 is Monday. Saturday
            // plus 1 is Sunday, plus 1 is Monday. Every result lands on a weekday.
            specifiedExpiry = specifiedExpiry.AddDays(1.0);
            if (specifiedExpiry.DayOfWeek == System.DayOfWeek.Saturday)
            {
                specifiedExpiry = specifiedExpiry.AddDays(2.0);
            }
            if (specifiedExpiry.DayOfWeek == System.DayOfWeek.Sunday)
            {
                specifiedExpiry = specifiedExpiry.AddDays(1.0);
            }
            IxroLio.Chain.Controls.WhatIfSettings whatIfSettings = new IxroLio.Chain.Controls.WhatIfSettings
            {
                SpecifiedExpiry = specifiedExpiry,
                PriceChange = double.NaN,
                InterestRate = int.MinValue,
                CustomVolatility = double.NaN,
                FixedImpliedVolatility = double.NaN,
                SurfaceSkew = double.NaN,
            };
            ctlStrategy.StrategyWhatIfSettings = whatIfSettings;
            System.DateTime now = System.DateTime.Now;
            System.DateTime currentTime = now.Date.AddHours((double)now.Hour);
            currentTime = currentTime.AddMinutes((double)now.Minute);
            this.Data.DaysRemainingLabel.Text = (specifiedExpiry - currentTime).TotalDays.ToString(PowerSavingsPanel.DecodeString(25442659, 14, 15, 1), System.Globalization.CultureInfo.InvariantCulture) + brameDor.Resources.Forms.frmMain.Ⴍ('Ì', 869899251, 5);
            this.ribbonControl.isRunning = false;
            try
            {
                this.Data.DateInput.Value = specifiedExpiry;
            }
            finally
            {
                this.ribbonControl.isRunning = true;
            }
        }
        /// <summary>
        /// Resets the expiry to the current minute, but only when the strategy control already has
        /// what-if settings.
        /// </summary>
        private void ApplyStrategyWhatIf(object sender, System.EventArgs e)
        {
            // Unlike the other two handlers, a control of another type here gives null and a
            // silent return instead of an exception.
            IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = this.GetStrategy() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctlStrategy == null)
            {
                return;
            }
            if (ctlStrategy.StrategyWhatIfSettings == null)
            {
                return;
            }
            System.DateTime now = System.DateTime.Now;
            System.DateTime date = now.Date.AddHours((double)now.Hour);
            date = date.AddMinutes((double)now.Minute);
            IxroLio.Chain.Controls.WhatIfSettings whatIfSettings = new IxroLio.Chain.Controls.WhatIfSettings
            {
                SpecifiedExpiry = date,
                PriceChange = double.NaN,
                InterestRate = int.MinValue,
                CustomVolatility = double.NaN,
                FixedImpliedVolatility = double.NaN,
                SurfaceSkew = double.NaN,
            };
            ctlStrategy.StrategyWhatIfSettings = whatIfSettings;
            // The label gets a fixed resource text here rather than a computed day count.
            this.Data.DaysRemainingLabel.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.StatusPanel.ColumnSet), 2043844794, 4);
            this.ribbonControl.isRunning = false;
            try
            {
                this.Data.DateInput.Value = date;
            }
            finally
            {
                this.ribbonControl.isRunning = true;
            }
        }
    }
}
