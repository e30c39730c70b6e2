/*
 * Lets the user view and edit the strategy's hedge frequency, in minutes, through a time-of-day
 * picker. INT_FullRedraw copies the stored minute count into the picker as a time after midnight.
 * ApplyFrequency reads the picker back, turns its time of day into minutes, writes that to the
 * strategy settings and raises the completed event only when the value changed. Both act only when
 * a strategy with settings is present and its frequency mode is Minutes. The constructor runs
 * InitializeComponents, which creates the picker that both methods use.
 */
namespace Hedging.Controls
{
    using galdaLio.Strategies;
    using DevComponents.DotNetBar;
    using DevComponents.Editors;
    using DevComponents.Editors.DateTimeAdv;
    using IxroLio.Hedging.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    internal sealed partial class HedgeFrequencyControl : ControlHelpers
    {
        private beeUI.beeTableLayoutPanel layoutPanel;
        private Label frequencyLabel;
        private DateTimeInput frequencyInput;
        /// <summary>
        /// Holds the child components; the field is readonly, so Dispose clears the inner
        /// Components reference rather than the scope itself.
        /// </summary>
        private readonly Resources.ComponentScope components = new Resources.ComponentScope();

        public HedgeFrequencyControl()
        {
            this.InitializeComponents();
        }

        /// <summary>
        /// On a managed dispose, frees the held components once and then nulls the reference, so a
        /// second Dispose call skips the inner dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components.Components != null)
                {
                    this.components.Components.Dispose();
                }
                this.components.Components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing without a strategy, without settings, or when the mode is not Minutes, so
        /// the picker keeps whatever it showed before.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (base.strategy != null)
            {
                if (base.strategy.Settings == null)
                {
                    return;
                }
                if (base.strategy.Settings.HedgeFrequency != HedgeFrequency.Minutes)
                {
                    return;
                }
                DateTime now = DateTime.Now;
                // Today's midnight is the base, so the picker's time of day carries the whole
                // minute count; for example, 90 minutes becomes 01:30.
                DateTime time = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                time = time.AddMinutes(base.strategy.Settings.HedgeFrequencyValue);
                this.frequencyInput.Value = time;
            }
        }

        /// <summary>
        /// Writes the picker's minutes back to the settings; with no strategy, no settings, a
        /// non-Minutes mode or an unparsable entry it changes nothing and raises no event.
        /// </summary>
        public void ApplyFrequency()
        {
            if (base.strategy != null)
            {
                if (base.strategy.Settings == null)
                {
                    return;
                }
                if (base.strategy.Settings.HedgeFrequency != HedgeFrequency.Minutes)
                {
                    return;
                }
                // While the picker has focus, the typed text is parsed with the picker's own
                // CustomFormat and the invariant culture instead of reading Value, so the text on
                // screen is what gets applied.
                if (this.frequencyInput.ContainsFocus)
                {
                    DateTime minValue = DateTime.MinValue;
                    // If parsing fails, the method ends without touching the settings.
                    if (DateTime.TryParseExact(this.frequencyInput.Text, this.frequencyInput.CustomFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out minValue))
                    {
                        double minutes = minValue.TimeOfDay.TotalMinutes;
                        // The stored value is replaced, and Completed raised, only when the two
                        // differ by more than double.Epsilon, so re-applying the same time fires
                        // no event.
                        if (Math.Abs((double)(minutes - base.strategy.Settings.HedgeFrequencyValue)) > double.Epsilon)
                        {
                            base.strategy.Settings.HedgeFrequencyValue = minutes;
                            RaiseCompleted(this, EventArgs.Empty);
                        }
                    }
                }
                else
                {
                    // Without focus the committed Value is used; a Value of 01:30 gives 90
                    // minutes, which is compared with the stored value in the same way as the
                    // parsed text.
                    double minutes = this.frequencyInput.Value.TimeOfDay.TotalMinutes;
                    if (Math.Abs((double)(minutes - base.strategy.Settings.HedgeFrequencyValue)) > double.Epsilon)
                    {
                        base.strategy.Settings.HedgeFrequencyValue = minutes;
                        RaiseCompleted(this, EventArgs.Empty);
                    }
                }
            }
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        /// <summary>
        /// Builds the layout: the label goes in column 1 and the picker in column 2 of row 1 of the
        /// table panel, which is then added to this control.
        /// </summary>
        private void InitializeComponents()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(HedgeFrequencyControl));
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.frequencyLabel = new Label();
            this.frequencyInput = new DateTimeInput();
            // Layout is suspended and the picker's initialization begun before any property is
            // set, so the resource values are applied as one batch.
            this.layoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.frequencyInput)).BeginInit();
            base.SuspendLayout();
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            // Resource keys and control names are looked up at run time and passed to
            // ApplyResources, which sets the localized layout properties of each control.
            manager.ApplyResources(this.layoutPanel, HedgeSettingsPanel3.LookupResourceText(6, 543690262, null, null));
            this.layoutPanel.Controls.Add(this.frequencyLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.frequencyInput, 2, 1);
            this.layoutPanel.Name = HedgeSettingsPanel3.LookupResourceText(5, 543690261, null, null);
            manager.ApplyResources(this.frequencyLabel, Resources.LookupString(1417208161, 15, 5, typeof(HedgeSettingsPanel3)));
            this.frequencyLabel.Name = Resources.LookupString(1417208162, 0, 6, typeof(SecurityChartView.HistoryLoader));
            this.frequencyInput.BackgroundStyle.Class = HedgeSettingsPanel3.LookupResourceText(1, 543690269, null, null);
            this.frequencyInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.frequencyInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
            this.frequencyInput.ButtonDropDown.Visible = true;
            manager.ApplyResources(this.frequencyInput, HedgeSettingsPanel3.LookupResourceText(3, 543690460, null, null));
            // The Custom format makes the picker display its CustomFormat pattern, the same
            // pattern ApplyFrequency uses to parse typed text.
            this.frequencyInput.Format = eDateTimePickerFormat.Custom;
            this.frequencyInput.IsPopupCalendarOpen = false;
            this.frequencyInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            this.frequencyInput.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.frequencyInput.MonthCalendar.ClearButtonVisible = true;
            this.frequencyInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.frequencyInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.frequencyInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.frequencyInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.frequencyInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.frequencyInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.frequencyInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            this.frequencyInput.MonthCalendar.DisplayMonth = new DateTime(2018, 3, 1, 0, 0, 0, 0);
            this.frequencyInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.frequencyInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.frequencyInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.frequencyInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.frequencyInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            this.frequencyInput.MonthCalendar.TodayButtonVisible = true;
            this.frequencyInput.Name = HedgeSettingsPanel3.LookupResourceText(5, 543690458, null, null);
            this.frequencyInput.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this, Resources.LookupString(1417208509, 6, 0, typeof(SecurityChartControl.ViewportState)));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            base.Controls.Add(this.layoutPanel);
            base.Name = HedgeSettingsPanel3.LookupResourceText(5, 543689075, null, null);
            // Layout is resumed without an immediate pass and then forced once on the panel, after
            // which the picker's initialization is ended and this control's layout resumed.
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((ISupportInitialize)(this.frequencyInput)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
