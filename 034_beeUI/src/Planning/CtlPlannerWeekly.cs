/*
 * A Windows Forms control for editing a weekly schedule, with seven day check boxes and a time
 * picker bound to a PlanningWeeklySettings object. Assigning Settings copies its days and time
 * into the controls. The caller must call SetData to write the edits back, because nothing in the
 * control triggers it. The settings object is held by reference, so SetData changes the caller's
 * instance in place.
 */
namespace beeUI.Planning
{
    using calneVo;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors.DateTimeAdv;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CtlPlannerWeekly : UserControl
    {
        private PlanningWeeklySettings settings;
        private beeTableLayoutPanel tlpMain;
        private CheckBoxX chkMonday;
        private CheckBoxX chkSunday;
        private IContainer components = null;
        private Label lblDays;
        private Label lblTime;
        private CheckBoxX chkTuesday;
        private CheckBoxX chkWednesday;
        private CheckBoxX chkThursday;
        private CheckBoxX chkFriday;
        private CheckBoxX chkSaturday;
        /// <summary>
        /// Shows only hours and minutes, because the custom format is "HH:mm".
        /// </summary>
        private DateTimeInput dtiTime;

        public CtlPlannerWeekly()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A null Settings leaves the controls unchanged. For the time, the stored TimeSpan is
        /// added to today's date, so 07:30 becomes today at 07:30.
        /// </summary>
        private void LoadData()
        {
            if (this.Settings != null)
            {
                DateTimeInput input = this.dtiTime;
                DateTime today = DateTime.Now.Date;
                input.Value = today.Add(this.Settings.Time);
                this.chkMonday.Checked = this.Settings.Days.Contains(DayOfWeek.Monday);
                this.chkTuesday.Checked = this.Settings.Days.Contains(DayOfWeek.Tuesday);
                this.chkWednesday.Checked = this.Settings.Days.Contains(DayOfWeek.Wednesday);
                this.chkThursday.Checked = this.Settings.Days.Contains(DayOfWeek.Thursday);
                this.chkFriday.Checked = this.Settings.Days.Contains(DayOfWeek.Friday);
                this.chkSaturday.Checked = this.Settings.Days.Contains(DayOfWeek.Saturday);
                this.chkSunday.Checked = this.Settings.Days.Contains(DayOfWeek.Sunday);
            }
        }

        /// <summary>
        /// Does nothing when Settings is null. Otherwise SetData reads back only TimeOfDay and
        /// rebuilds Days in Monday-to-Sunday order.
        /// </summary>
        public void SetData()
        {
            if (this.Settings != null)
            {
                this.Settings.Time = this.dtiTime.Value.TimeOfDay;
                // Clearing first drops days that were unchecked and keeps rechecked days from
                // being added twice. If no box is checked, Days is left empty.
                this.Settings.Days.Clear();
                if (this.chkMonday.Checked)
                {
                    this.Settings.Days.Add(DayOfWeek.Monday);
                }
                if (this.chkTuesday.Checked)
                {
                    this.Settings.Days.Add(DayOfWeek.Tuesday);
                }
                if (this.chkWednesday.Checked)
                {
                    this.Settings.Days.Add(DayOfWeek.Wednesday);
                }
                if (this.chkThursday.Checked)
                {
                    this.Settings.Days.Add(DayOfWeek.Thursday);
                }
                if (this.chkFriday.Checked)
                {
                    this.Settings.Days.Add(DayOfWeek.Friday);
                }
                if (this.chkSaturday.Checked)
                {
                    this.Settings.Days.Add(DayOfWeek.Saturday);
                }
                if (this.chkSunday.Checked)
                {
                    this.Settings.Days.Add(DayOfWeek.Sunday);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has eight equal columns of 12.5% each. The labels sit in column 0, the day
        /// boxes in columns 1 to 7 of row 0, and the time picker spans those seven columns in row
        /// 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new beeTableLayoutPanel();
            this.lblDays = new Label();
            this.lblTime = new Label();
            this.chkMonday = new CheckBoxX();
            this.chkTuesday = new CheckBoxX();
            this.chkWednesday = new CheckBoxX();
            this.chkThursday = new CheckBoxX();
            this.chkFriday = new CheckBoxX();
            this.chkSaturday = new CheckBoxX();
            this.chkSunday = new CheckBoxX();
            this.dtiTime = new DateTimeInput();
            this.tlpMain.SuspendLayout();
            ((ISupportInitialize) this.dtiTime).BeginInit();
            base.SuspendLayout();
            this.tlpMain.ColumnCount = 8;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
            this.tlpMain.Controls.Add(this.lblDays, 0, 0);
            this.tlpMain.Controls.Add(this.lblTime, 0, 1);
            this.tlpMain.Controls.Add(this.chkMonday, 1, 0);
            this.tlpMain.Controls.Add(this.chkTuesday, 2, 0);
            this.tlpMain.Controls.Add(this.chkWednesday, 3, 0);
            this.tlpMain.Controls.Add(this.chkThursday, 4, 0);
            this.tlpMain.Controls.Add(this.chkFriday, 5, 0);
            this.tlpMain.Controls.Add(this.chkSaturday, 6, 0);
            this.tlpMain.Controls.Add(this.chkSunday, 7, 0);
            this.tlpMain.Controls.Add(this.dtiTime, 1, 1);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tlpMain.Size = new Size(571, 203);
            this.tlpMain.TabIndex = 0;
            this.lblDays.AutoSize = true;
            this.lblDays.Dock = DockStyle.Fill;
            this.lblDays.Location = new Point(3, 0);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new Size(65, 28);
            this.lblDays.TabIndex = 0;
            this.lblDays.Text = "Days:";
            this.lblDays.TextAlign = ContentAlignment.MiddleRight;
            this.lblTime.AutoSize = true;
            this.lblTime.Dock = DockStyle.Fill;
            this.lblTime.Location = new Point(3, 28);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(65, 28);
            this.lblTime.TabIndex = 1;
            this.lblTime.Text = "Time:";
            this.lblTime.TextAlign = ContentAlignment.MiddleRight;
            this.chkMonday.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkMonday.Dock = DockStyle.Fill;
            this.chkMonday.Location = new Point(74, 3);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new Size(65, 22);
            this.chkMonday.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkMonday.TabIndex = 10;
            this.chkMonday.Text = "Mon";
            this.chkTuesday.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkTuesday.Dock = DockStyle.Fill;
            this.chkTuesday.Location = new Point(145, 3);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new Size(65, 22);
            this.chkTuesday.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkTuesday.TabIndex = 11;
            this.chkTuesday.Text = "Tue";
            this.chkWednesday.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkWednesday.Dock = DockStyle.Fill;
            this.chkWednesday.Location = new Point(216, 3);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new Size(65, 22);
            this.chkWednesday.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkWednesday.TabIndex = 12;
            this.chkWednesday.Text = "Wed";
            this.chkThursday.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkThursday.Dock = DockStyle.Fill;
            this.chkThursday.Location = new Point(287, 3);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new Size(65, 22);
            this.chkThursday.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkThursday.TabIndex = 13;
            this.chkThursday.Text = "Thu";
            this.chkFriday.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkFriday.Dock = DockStyle.Fill;
            this.chkFriday.Location = new Point(358, 3);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new Size(65, 22);
            this.chkFriday.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkFriday.TabIndex = 14;
            this.chkFriday.Text = "Fri";
            this.chkSaturday.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkSaturday.Dock = DockStyle.Fill;
            this.chkSaturday.Location = new Point(429, 3);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new Size(65, 22);
            this.chkSaturday.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkSaturday.TabIndex = 15;
            this.chkSaturday.Text = "Sat";
            this.chkSunday.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkSunday.Dock = DockStyle.Fill;
            this.chkSunday.Location = new Point(500, 3);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new Size(68, 22);
            this.chkSunday.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkSunday.TabIndex = 16;
            this.chkSunday.Text = "Sun";
            this.dtiTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiTime.BackgroundStyle.CornerType = eCornerType.Square;
            this.dtiTime.ButtonDropDown.Shortcut = eShortcut.AltDown;
            this.dtiTime.ButtonDropDown.Visible = true;
            this.tlpMain.SetColumnSpan(this.dtiTime, 7);
            this.dtiTime.CustomFormat = "HH:mm";
            this.dtiTime.Dock = DockStyle.Fill;
            this.dtiTime.Format = 0;
            this.dtiTime.IsPopupCalendarOpen = false;
            this.dtiTime.Location = new Point(74, 31);
            this.dtiTime.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            this.dtiTime.MonthCalendar.CalendarDimensions = new Size(1, 1);
            this.dtiTime.MonthCalendar.ClearButtonVisible = true;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiTime.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            this.dtiTime.MonthCalendar.DisplayMonth = new DateTime(2018, 10, 1, 0, 0, 0, 0);
            this.dtiTime.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.dtiTime.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.dtiTime.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiTime.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.dtiTime.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            this.dtiTime.MonthCalendar.TodayButtonVisible = true;
            this.dtiTime.Name = "dtiTime";
            this.dtiTime.Size = new Size(494, 22);
            this.dtiTime.Style = eDotNetBarStyle.StyleManagerControlled;
            this.dtiTime.TabIndex = 17;
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.tlpMain);
            this.DoubleBuffered = true;
            this.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "CtlPlannerWeekly";
            base.Size = new Size(571, 203);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((ISupportInitialize)this.dtiTime).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// This property is hidden from the designer so it is not serialized into the form's
        /// generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PlanningWeeklySettings Settings
        {
            get => 
                this.settings;
            set
            {
                // The field must be stored before LoadData runs, because LoadData reads through
                // Settings.
                this.settings = value;
                this.LoadData();
            }
        }
    }
}
