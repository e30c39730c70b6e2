/*
 * Shows and edits a minutes-based hedge frequency as a time of day in a date picker.
 * INT_FullRedraw turns the stored minute count into today's midnight plus that many minutes.
 * ApplyHedgeFrequency reads the picker back as minutes since midnight and stores them in the
 * strategy settings. Other frequency kinds are ignored by both.
 */
using System;
using System.Windows.Forms;
using galdaLio;
using zalneBex;
using DevComponents.Editors.DateTimeAdv;
using System.Globalization;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using beeHistoricalData;
using System.Windows.Forms.DataVisualization.Charting;

namespace Charting
{
    internal sealed partial class HedgeFrequencyEditor : ChartFactory
    {
        public HedgeFrequencyEditor()
        {
            this.InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                this.components = null;
            }

            base.Dispose(disposing);
        }

        protected override void INT_FullRedraw()
        {
            if (strategy == null) return;

            if (this.strategy.Settings == null) return;

            switch (strategy.Settings.HedgeFrequency)
            {
                case HedgeFrequency.Minutes:
                    var dtDaily = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0, 0);
                    // Example: a value of 90 shows today at 01:30. A value of 1440 or more rolls
                    // into a later date, and ApplyHedgeFrequency reads back only the time of day.
                    dtDaily = dtDaily.AddMinutes(strategy.Settings.HedgeFrequencyValue);
                    this.dtHedging.Value = dtDaily;

                    break;
            }
        }

        public void ApplyHedgeFrequency()
        {
            if (this.strategy == null)
                return;

            if (this.strategy.Settings == null)
                return;

            switch (strategy.Settings.HedgeFrequency)
            {
                case HedgeFrequency.Minutes:
                    double minutes;
                    // While the picker has focus, its typed text is parsed with CustomFormat
                    // instead of reading Value. If the text does not parse, the settings stay
                    // unchanged.
                    if (this.dtHedging.Focused)
                    {
                        DateTime dt = DateTime.MinValue;
                        if (!DateTime.TryParseExact(this.dtHedging.Text, this.dtHedging.CustomFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
                            break;

                        TimeSpan tp = dt.TimeOfDay;
                        minutes = tp.TotalMinutes;
                    }
                    else
                    {
                        DateTime value = this.dtHedging.Value;
                        TimeSpan tp = value.TimeOfDay;
                        minutes = tp.TotalMinutes;
                    }

                    // Only a real change is stored and reported, so repeated calls with the same
                    // time raise no settings-changed notification.
                    if (Math.Abs(minutes - strategy.Settings.HedgeFrequencyValue) > double.Epsilon)
                    {
                        strategy.Settings.HedgeFrequencyValue = minutes;
                        this.OnStrategySettingsChanged(this, EventArgs.Empty);
                    }

                    break;
            }
        }

        public override void OnBeforeShow()
        {
        }

        public override void OnAfterHide()
        {
        }
    }
}
