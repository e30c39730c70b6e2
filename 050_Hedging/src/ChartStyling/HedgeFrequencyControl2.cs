/*
 * Shows a strategy's time-of-day hedge setting as a clock time in a date-time input, and writes
 * edits back to the settings. The setting holds minutes after midnight. INT_FullRedraw turns those
 * minutes into a time today for the input, and SyncFrequency turns the input's time back into
 * minutes. Both return at once unless the strategy's hedge frequency is TimeOfDay.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace ChartStyling
{
    internal sealed class HedgeFrequencyControl2 : ViewBase
    {
        private IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private ProfitChartPanel.DateFilterControls dateFilter = new ProfitChartPanel.DateFilterControls();

        #region Constructor

        public HedgeFrequencyControl2()
        {
            InitializeComponent();
        }

        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }
            
            base.Dispose(disposing);
        }

        #endregion

        protected override void INT_FullRedraw()
        {
            if (strategy == null || strategy.Settings == null || strategy.Settings.HedgeFrequency != HedgeFrequency.TimeOfDay) { return; }

            DateTime now = DateTime.Now;
            // Only the time of day matters, so the date is today's midnight. For example, a value
            // of 570 becomes 09:30.
            DateTime baseTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, 0);

            baseTime = baseTime.AddMinutes(strategy.Settings.HedgeFrequencyValue);
            dateFilter.DateInput.Value = baseTime;
        }

        public void SyncFrequency()
        {
            if (strategy == null || strategy.Settings == null || strategy.Settings.HedgeFrequency != HedgeFrequency.TimeOfDay) { return; }

            DateTime time = DateTime.MinValue;
            double minutes = 0;
            // While the input has focus, its Text may hold typed characters that are not yet
            // committed to Value. These are parsed with the control's custom format, and text that
            // fails to parse leaves the settings unchanged.
            if (dateFilter.DateInput.Focused)
            {
                if (!DateTime.TryParseExact(dateFilter.DateInput.Text, dateFilter.DateInput.CustomFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out time))
                { return; }
                minutes = time.TimeOfDay.TotalMinutes;
            }
            else
            {
                time = dateFilter.DateInput.Value;
                minutes = time.TimeOfDay.TotalMinutes;
            }

            // Settings are written and listeners notified only when the minutes really differ, so
            // an unchanged time raises no event.
            if (Math.Abs(minutes - strategy.Settings.HedgeFrequencyValue) > double.Epsilon)
            {
                strategy.Settings.HedgeFrequencyValue = minutes;
                OnSettingsChanged(this, EventArgs.Empty);
            }
        }

        public override void OnStyleChanged()
        {
        }
        public override void OnDisposeResources()
        {
        }

        /// <summary>
        /// Layout is suspended and the date input kept in BeginInit until all of its properties and
        /// resources are applied.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HedgeFrequencyControl2));
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            dateFilter.Caption = new Label();
            dateFilter.DateInput = new DateTimeInput();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)dateFilter.DateInput).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(dateFilter.Caption, 1, 1);
            tableLayoutPanel.Controls.Add(dateFilter.DateInput, 2, 1);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // labelTime
            // 
            resources.ApplyResources(dateFilter.Caption, "labelTime");
            dateFilter.Caption.Name = "labelTime";
            // 
            // dateTimeInput
            // 
            dateFilter.DateInput.BackgroundStyle.Class = "DateTimeInputBackground";
            dateFilter.DateInput.BackgroundStyle.CornerType = eCornerType.Square;
            dateFilter.DateInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
            dateFilter.DateInput.ButtonDropDown.Visible = true;
            resources.ApplyResources(dateFilter.DateInput, "dateTimeInput");
            dateFilter.DateInput.Format = eDateTimePickerFormat.Custom;
            dateFilter.DateInput.IsPopupCalendarOpen = false;
            dateFilter.DateInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            dateFilter.DateInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
            dateFilter.DateInput.MonthCalendar.ClearButtonVisible = true;
            dateFilter.DateInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            dateFilter.DateInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            dateFilter.DateInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            dateFilter.DateInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Etched;
            dateFilter.DateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            dateFilter.DateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            dateFilter.DateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            dateFilter.DateInput.MonthCalendar.DisplayMonth = new DateTime(2018, 3, 1, 0, 0, 0, 0);
            dateFilter.DateInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            dateFilter.DateInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            dateFilter.DateInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            dateFilter.DateInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            dateFilter.DateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            dateFilter.DateInput.MonthCalendar.TodayButtonVisible = true;
            dateFilter.DateInput.Name = "dateTimeInput";
            dateFilter.DateInput.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // HedgeFrequencyControl2
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(tableLayoutPanel);
            Name = "HedgeFrequencyControl2";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)dateFilter.DateInput).EndInit();
            ResumeLayout(false);
        }
    }
}
