/*
 * Collects a date, a minimum and maximum value and a volatility shift in a modal dialog, and
 * exposes them through read-only properties. The caller shows it, checks for DialogResult.OK, then
 * reads the properties, which read straight from the input controls.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;

namespace StrategyHelpers
{
    internal sealed partial class WhatIfVolatilityDialog : MetroForm
    {
        public WhatIfVolatilityDialog(bool future)
        {
            // Must come before InitializeObject, which assigns every control into this holder's
            // members.
            this.inputControls = new StrategySettingsPanel.InputControls();
            InitializeObject();
            {
                string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "strategy_Icon.ico");

                if (File.Exists(iconPath))
                { this.Icon = new Icon(iconPath); }
            }
            this.Text = future ? "What-if volatility (futures)" : "What-if volatility";
            // With these defaults OK is refused until the third input is positive and the first is
            // below the second (0 >= 0 fails).
            this.inputControls.DateInput.Value = DateTime.Today.AddDays(30);
            this.inputControls.FirstInput.Value = 0;
            this.inputControls.SecondInput.Value = 0;
            this.inputControls.ThirdInput.Value = 0;
        }
        public DateTime SelectedDate
        {
            get { return this.inputControls.DateInput.Value.Date; }
        }
        public double MinimumValue
        {
            get { return this.inputControls.FirstInput.Value; }
        }
        public double MaximumValue
        {
            get { return this.inputControls.SecondInput.Value; }
        }
        public double VolatilityShift
        {
            get { return this.inputControls.ThirdInput.Value; }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (inputControls.DateInput.Value.Date < DateTime.Now.Date)
            {
                inputControls.DateInput.Focus();
                return;
            }
            // Rejects zero and negatives; each failed check focuses its field and leaves the
            // dialog open.
            if (inputControls.ThirdInput.Value < double.Epsilon)
            {
                inputControls.ThirdInput.Focus();
                return;
            }
            if (inputControls.FirstInput.Value >= inputControls.SecondInput.Value)
            {
                inputControls.FirstInput.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
