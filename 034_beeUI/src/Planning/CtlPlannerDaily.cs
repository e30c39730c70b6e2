/*
 * Edits the time of day in a PlanningDailySettings object with one time picker: assigning Settings
 * loads its Time into the picker, and SetData writes the picker's time back, so callers call
 * SetData before reading the settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using calneVo;

namespace beeUI.Planning
{
	public class CtlPlannerDaily : UserControl
	{
		private PlanningDailySettings settings;
		private DateTimeInput timeInput;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PlanningDailySettings Settings
		{
			get
			{
				return settings;
			}
			set
			{
				settings = value;
				LoadData();
			}
		}

		private IContainer components;
		private beeTableLayoutPanel tbPlanner;
		private Label labelTime;

		public CtlPlannerDaily()
		{
			InitializeComponent();
		}

		private void LoadData()
		{
			if (settings == null)
			{
				return;
			}
			// Today's date only carries the stored TimeSpan so the picker can show it; SetData
			// keeps just TimeOfDay.
			timeInput.Value = DateTime.Now.Date.Add(settings.Time);
		}

		public void SetData()
		{
			if (settings == null)
			{
				return;
			}
			settings.Time = timeInput.Value.TimeOfDay;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tbPlanner = new beeTableLayoutPanel();
			labelTime = new Label();
			timeInput = new DateTimeInput();
			tbPlanner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)timeInput).BeginInit();
			SuspendLayout();
			tbPlanner.ColumnCount = 2;
			tbPlanner.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			tbPlanner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tbPlanner.Controls.Add(labelTime, 0, 0);
			tbPlanner.Controls.Add(timeInput, 1, 0);
			tbPlanner.Dock = DockStyle.Fill;
			tbPlanner.Location = new Point(0, 0);
			tbPlanner.Name = "tbPlanner";
			tbPlanner.RowCount = 2;
			tbPlanner.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tbPlanner.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tbPlanner.Size = new Size(510, 164);
			tbPlanner.TabIndex = 0;
			labelTime.AutoSize = true;
			labelTime.Dock = DockStyle.Fill;
			labelTime.Location = new Point(3, 0);
			labelTime.Name = "ctlPlannerMothlyLabelInterval";
			labelTime.Size = new Size(74, 28);
			labelTime.TabIndex = 0;
			labelTime.Text = "Time for daily/weekly execution";
			labelTime.TextAlign = ContentAlignment.MiddleRight;
			// 
			// 
			// 
			timeInput.BackgroundStyle.Class = "DateTimeInputBackground";
			timeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			timeInput.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
			timeInput.ButtonDropDown.Visible = true;
			timeInput.CustomFormat = "HH:mm";
			timeInput.Dock = DockStyle.Fill;
			timeInput.Format = eDateTimePickerFormat.Custom;
			timeInput.IsPopupCalendarOpen = false;
			timeInput.Location = new Point(83, 3);
			// 
			// 
			// 
			timeInput.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			timeInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
			timeInput.MonthCalendar.ClearButtonVisible = true;
			// 
			// 
			// 
			timeInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			timeInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			timeInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			timeInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			timeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			timeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			timeInput.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			timeInput.MonthCalendar.DisplayMonth = new DateTime(2018, 10, 1, 0, 0, 0, 0);
			timeInput.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			// 
			// 
			// 
			timeInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			timeInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			timeInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			timeInput.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			timeInput.MonthCalendar.TodayButtonVisible = true;
			timeInput.Name = "DateTimeInput1";
			timeInput.Size = new Size(424, 22);
			timeInput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			timeInput.TabIndex = 1;
			AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Transparent;
			Controls.Add(tbPlanner);
			DoubleBuffered = true;
			Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = "CtlPlannerWeekly";
			Size = new Size(510, 164);
			tbPlanner.ResumeLayout(false);
			tbPlanner.PerformLayout();
			((System.ComponentModel.ISupportInitialize)timeInput).EndInit();
			ResumeLayout(false);
		}
	}
}
