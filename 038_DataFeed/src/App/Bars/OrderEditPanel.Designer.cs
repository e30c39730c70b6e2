using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace App.Bars
{
	internal sealed partial class OrderEditPanel
	{
		private IContainer components;

		private beeTableLayoutPanel tableLayoutPanel;

		private GroupPanel gpSymbol;

		private beeTableLayoutPanel tlpSymbol;

		private Label lblSymbol0;

		private ButtonX btnSymbol;

		private Label lblSymbol1;

		private Label lblSymbol;

		private GroupPanel gpSecondarySymbol;

		private beeTableLayoutPanel tlpSecondarySymbol;

		private Label lblSecondary0;

		private Label lblSecondary1;

		private Label lblSecondary2;

		private Label lblSecondarySymbol;

		private CheckBoxX chkSecondary;

		private ButtonX btnSecondarySymbol;

		private GroupPanel gpTimeRange;

		private beeTableLayoutPanel tlpTimeRange;

		private Label lblTimeRange;

		private CheckBoxX chkTimeRange;

		private Label lblStartTime;

		private DateTimeInput dtStartTime;

		private Label lblEndTime;

		private DateTimeInput dtEndTime;

		private GroupPanel gpTradingHours;

		private beeTableLayoutPanel tlpTradingHours;

		private Label lblStatus;

		private Label lblCurrentTime0;

		private Label lblCurrentTime;

		private Label lblTradingHours0;

		private Label lblTradingHours;

		private StyleManagerAmbient styleManagerAmbient1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OrderEditPanel));
			this.tableLayoutPanel = new beeTableLayoutPanel();
			this.gpTradingHours = new GroupPanel();
			this.tlpTradingHours = new beeTableLayoutPanel();
			this.lblTradingHours = new Label();
			this.lblTradingHours0 = new Label();
			this.lblCurrentTime = new Label();
			this.lblCurrentTime0 = new Label();
			this.lblStatus = new Label();
			this.gpTimeRange = new GroupPanel();
			this.tlpTimeRange = new beeTableLayoutPanel();
			this.dtEndTime = new DateTimeInput();
			this.lblEndTime = new Label();
			this.lblStartTime = new Label();
			this.lblTimeRange = new Label();
			this.chkTimeRange = new CheckBoxX();
			this.dtStartTime = new DateTimeInput();
			this.gpSecondarySymbol = new GroupPanel();
			this.tlpSecondarySymbol = new beeTableLayoutPanel();
			this.lblSecondary0 = new Label();
			this.lblSecondary1 = new Label();
			this.lblSecondary2 = new Label();
			this.lblSecondarySymbol = new Label();
			this.chkSecondary = new CheckBoxX();
			this.btnSecondarySymbol = new ButtonX();
			this.gpSymbol = new GroupPanel();
			this.tlpSymbol = new beeTableLayoutPanel();
			this.lblSymbol0 = new Label();
			this.btnSymbol = new ButtonX();
			this.lblSymbol1 = new Label();
			this.lblSymbol = new Label();
			this.styleManagerAmbient1 = new StyleManagerAmbient(this.components);
			this.tableLayoutPanel.SuspendLayout();
			this.gpTradingHours.SuspendLayout();
			this.tlpTradingHours.SuspendLayout();
			this.gpTimeRange.SuspendLayout();
			this.tlpTimeRange.SuspendLayout();
			((ISupportInitialize)(this.dtEndTime)).BeginInit();
			((ISupportInitialize)(this.dtStartTime)).BeginInit();
			this.gpSecondarySymbol.SuspendLayout();
			this.tlpSecondarySymbol.SuspendLayout();
			this.gpSymbol.SuspendLayout();
			this.tlpSymbol.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.gpTradingHours, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.gpTimeRange, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.gpSecondarySymbol, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.gpSymbol, 0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// gpTradingHours
			// 
			this.gpTradingHours.CanvasColor = Color.Empty;
			this.gpTradingHours.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.gpTradingHours.Controls.Add(this.tlpTradingHours);
			this.gpTradingHours.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.gpTradingHours, "gpTradingHours");
			this.gpTradingHours.Name = "gpTradingHours";
			this.gpTradingHours.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpTradingHours.Style.BackColorGradientAngle = 90;
			this.gpTradingHours.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpTradingHours.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpTradingHours.Style.BorderBottomWidth = 1;
			this.gpTradingHours.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpTradingHours.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpTradingHours.Style.BorderLeftWidth = 1;
			this.gpTradingHours.Style.BorderRight = eStyleBorderType.Solid;
			this.gpTradingHours.Style.BorderRightWidth = 1;
			this.gpTradingHours.Style.BorderTop = eStyleBorderType.Solid;
			this.gpTradingHours.Style.BorderTopWidth = 1;
			this.gpTradingHours.Style.CornerDiameter = 4;
			this.gpTradingHours.Style.CornerType = eCornerType.Rounded;
			this.gpTradingHours.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpTradingHours.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpTradingHours.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpTradingHours.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpTradingHours.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// tlpTradingHours
			// 
			this.tlpTradingHours.BackColor = Color.Transparent;
			resources.ApplyResources(this.tlpTradingHours, "tlpTradingHours");
			this.tlpTradingHours.Controls.Add(this.lblTradingHours, 1, 2);
			this.tlpTradingHours.Controls.Add(this.lblTradingHours0, 0, 2);
			this.tlpTradingHours.Controls.Add(this.lblCurrentTime, 1, 1);
			this.tlpTradingHours.Controls.Add(this.lblCurrentTime0, 0, 1);
			this.tlpTradingHours.Controls.Add(this.lblStatus, 0, 0);
			this.tlpTradingHours.Name = "tlpTradingHours";
			// 
			// lblTradingHours
			// 
			resources.ApplyResources(this.lblTradingHours, "lblTradingHours");
			this.lblTradingHours.Name = "lblTradingHours";
			// 
			// lblTradingHours0
			// 
			resources.ApplyResources(this.lblTradingHours0, "lblTradingHours0");
			this.lblTradingHours0.Name = "lblTradingHours0";
			// 
			// lblCurrentTime
			// 
			resources.ApplyResources(this.lblCurrentTime, "lblCurrentTime");
			this.lblCurrentTime.Name = "lblCurrentTime";
			// 
			// lblCurrentTime0
			// 
			resources.ApplyResources(this.lblCurrentTime0, "lblCurrentTime0");
			this.lblCurrentTime0.Name = "lblCurrentTime0";
			// 
			// lblStatus
			// 
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.tlpTradingHours.SetColumnSpan(this.lblStatus, 2);
			this.styleManagerAmbient1.SetEnableAmbientSettings(this.lblStatus, eAmbientSettings.All);
			this.lblStatus.ForeColor = Color.LimeGreen;
			this.lblStatus.Name = "lblStatus";
			// 
			// gpTimeRange
			// 
			this.gpTimeRange.CanvasColor = Color.Empty;
			this.gpTimeRange.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.gpTimeRange.Controls.Add(this.tlpTimeRange);
			this.gpTimeRange.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.gpTimeRange, "gpTimeRange");
			this.gpTimeRange.Name = "gpTimeRange";
			this.gpTimeRange.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpTimeRange.Style.BackColorGradientAngle = 90;
			this.gpTimeRange.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpTimeRange.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpTimeRange.Style.BorderBottomWidth = 1;
			this.gpTimeRange.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpTimeRange.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpTimeRange.Style.BorderLeftWidth = 1;
			this.gpTimeRange.Style.BorderRight = eStyleBorderType.Solid;
			this.gpTimeRange.Style.BorderRightWidth = 1;
			this.gpTimeRange.Style.BorderTop = eStyleBorderType.Solid;
			this.gpTimeRange.Style.BorderTopWidth = 1;
			this.gpTimeRange.Style.CornerDiameter = 4;
			this.gpTimeRange.Style.CornerType = eCornerType.Rounded;
			this.gpTimeRange.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpTimeRange.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpTimeRange.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpTimeRange.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpTimeRange.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// tlpTimeRange
			// 
			this.tlpTimeRange.BackColor = Color.Transparent;
			resources.ApplyResources(this.tlpTimeRange, "tlpTimeRange");
			this.tlpTimeRange.Controls.Add(this.dtEndTime, 1, 2);
			this.tlpTimeRange.Controls.Add(this.lblEndTime, 0, 2);
			this.tlpTimeRange.Controls.Add(this.lblStartTime, 0, 1);
			this.tlpTimeRange.Controls.Add(this.lblTimeRange, 0, 0);
			this.tlpTimeRange.Controls.Add(this.chkTimeRange, 1, 0);
			this.tlpTimeRange.Controls.Add(this.dtStartTime, 1, 1);
			this.tlpTimeRange.Name = "tlpTimeRange";
			// 
			// dtEndTime
			// 
			this.dtEndTime.BackgroundStyle.Class = "DateTimeInputBackground";
			this.dtEndTime.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtEndTime.ButtonDropDown.Shortcut = eShortcut.AltDown;
			resources.ApplyResources(this.dtEndTime, "dtEndTime");
			this.dtEndTime.Format = eDateTimePickerFormat.ShortTime;
			this.dtEndTime.IsPopupCalendarOpen = false;
			this.dtEndTime.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtEndTime.MonthCalendar.CalendarDimensions = new Size(1, 1);
			this.dtEndTime.MonthCalendar.ClearButtonVisible = true;
			this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.dtEndTime.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			this.dtEndTime.MonthCalendar.DisplayMonth = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.dtEndTime.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			this.dtEndTime.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.dtEndTime.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.dtEndTime.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.dtEndTime.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			this.dtEndTime.MonthCalendar.TodayButtonVisible = true;
			this.dtEndTime.MonthCalendar.Visible = false;
			this.dtEndTime.Name = "dtEndTime";
			this.dtEndTime.ShowUpDown = true;
			this.dtEndTime.Style = eDotNetBarStyle.StyleManagerControlled;
			this.dtEndTime.Value = new System.DateTime(2018, 1, 23, 17, 30, 8, 0);
			// 
			// lblEndTime
			// 
			resources.ApplyResources(this.lblEndTime, "lblEndTime");
			this.lblEndTime.Name = "lblEndTime";
			// 
			// lblStartTime
			// 
			resources.ApplyResources(this.lblStartTime, "lblStartTime");
			this.lblStartTime.Name = "lblStartTime";
			// 
			// lblTimeRange
			// 
			resources.ApplyResources(this.lblTimeRange, "lblTimeRange");
			this.lblTimeRange.Name = "lblTimeRange";
			// 
			// chkTimeRange
			// 
			this.chkTimeRange.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.chkTimeRange, "chkTimeRange");
			this.chkTimeRange.Name = "chkTimeRange";
			this.chkTimeRange.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// dtStartTime
			// 
			this.dtStartTime.BackgroundStyle.Class = "DateTimeInputBackground";
			this.dtStartTime.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtStartTime.ButtonDropDown.Shortcut = eShortcut.AltDown;
			resources.ApplyResources(this.dtStartTime, "dtStartTime");
			this.dtStartTime.Format = eDateTimePickerFormat.ShortTime;
			this.dtStartTime.IsPopupCalendarOpen = false;
			this.dtStartTime.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			this.dtStartTime.MonthCalendar.CalendarDimensions = new Size(1, 1);
			this.dtStartTime.MonthCalendar.ClearButtonVisible = true;
			this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.dtStartTime.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			this.dtStartTime.MonthCalendar.DisplayMonth = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.dtStartTime.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			this.dtStartTime.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.dtStartTime.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.dtStartTime.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.dtStartTime.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			this.dtStartTime.MonthCalendar.TodayButtonVisible = true;
			this.dtStartTime.MonthCalendar.Visible = false;
			this.dtStartTime.Name = "dtStartTime";
			this.dtStartTime.ShowUpDown = true;
			this.dtStartTime.Style = eDotNetBarStyle.StyleManagerControlled;
			this.dtStartTime.Value = new System.DateTime(2018, 1, 23, 17, 30, 8, 0);
			// 
			// gpSecondarySymbol
			// 
			this.gpSecondarySymbol.CanvasColor = Color.Empty;
			this.gpSecondarySymbol.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.gpSecondarySymbol.Controls.Add(this.tlpSecondarySymbol);
			this.gpSecondarySymbol.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.gpSecondarySymbol, "gpSecondarySymbol");
			this.gpSecondarySymbol.Name = "gpSecondarySymbol";
			this.gpSecondarySymbol.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpSecondarySymbol.Style.BackColorGradientAngle = 90;
			this.gpSecondarySymbol.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpSecondarySymbol.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpSecondarySymbol.Style.BorderBottomWidth = 1;
			this.gpSecondarySymbol.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpSecondarySymbol.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpSecondarySymbol.Style.BorderLeftWidth = 1;
			this.gpSecondarySymbol.Style.BorderRight = eStyleBorderType.Solid;
			this.gpSecondarySymbol.Style.BorderRightWidth = 1;
			this.gpSecondarySymbol.Style.BorderTop = eStyleBorderType.Solid;
			this.gpSecondarySymbol.Style.BorderTopWidth = 1;
			this.gpSecondarySymbol.Style.CornerDiameter = 4;
			this.gpSecondarySymbol.Style.CornerType = eCornerType.Rounded;
			this.gpSecondarySymbol.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpSecondarySymbol.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpSecondarySymbol.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpSecondarySymbol.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpSecondarySymbol.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// tlpSecondarySymbol
			// 
			this.tlpSecondarySymbol.BackColor = Color.Transparent;
			resources.ApplyResources(this.tlpSecondarySymbol, "tlpSecondarySymbol");
			this.tlpSecondarySymbol.Controls.Add(this.lblSecondary0, 0, 0);
			this.tlpSecondarySymbol.Controls.Add(this.lblSecondary1, 0, 1);
			this.tlpSecondarySymbol.Controls.Add(this.lblSecondary2, 0, 2);
			this.tlpSecondarySymbol.Controls.Add(this.lblSecondarySymbol, 1, 2);
			this.tlpSecondarySymbol.Controls.Add(this.chkSecondary, 1, 0);
			this.tlpSecondarySymbol.Controls.Add(this.btnSecondarySymbol, 1, 1);
			this.tlpSecondarySymbol.Name = "tlpSecondarySymbol";
			// 
			// lblSecondary0
			// 
			resources.ApplyResources(this.lblSecondary0, "lblSecondary0");
			this.lblSecondary0.Name = "lblSecondary0";
			// 
			// lblSecondary1
			// 
			resources.ApplyResources(this.lblSecondary1, "lblSecondary1");
			this.lblSecondary1.Name = "lblSecondary1";
			// 
			// lblSecondary2
			// 
			resources.ApplyResources(this.lblSecondary2, "lblSecondary2");
			this.lblSecondary2.Name = "lblSecondary2";
			// 
			// lblSecondarySymbol
			// 
			resources.ApplyResources(this.lblSecondarySymbol, "lblSecondarySymbol");
			this.styleManagerAmbient1.SetEnableAmbientSettings(this.lblSecondarySymbol, eAmbientSettings.All);
			this.lblSecondarySymbol.Name = "lblSecondarySymbol";
			// 
			// chkSecondary
			// 
			this.chkSecondary.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.chkSecondary, "chkSecondary");
			this.chkSecondary.Name = "chkSecondary";
			this.chkSecondary.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnSecondarySymbol
			// 
			this.btnSecondarySymbol.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnSecondarySymbol, "btnSecondarySymbol");
			this.btnSecondarySymbol.Name = "btnSecondarySymbol";
			this.btnSecondarySymbol.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// gpSymbol
			// 
			this.gpSymbol.CanvasColor = Color.Empty;
			this.gpSymbol.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.gpSymbol.Controls.Add(this.tlpSymbol);
			this.gpSymbol.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.gpSymbol, "gpSymbol");
			this.gpSymbol.Name = "gpSymbol";
			this.gpSymbol.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpSymbol.Style.BackColorGradientAngle = 90;
			this.gpSymbol.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpSymbol.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpSymbol.Style.BorderBottomWidth = 1;
			this.gpSymbol.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpSymbol.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpSymbol.Style.BorderLeftWidth = 1;
			this.gpSymbol.Style.BorderRight = eStyleBorderType.Solid;
			this.gpSymbol.Style.BorderRightWidth = 1;
			this.gpSymbol.Style.BorderTop = eStyleBorderType.Solid;
			this.gpSymbol.Style.BorderTopWidth = 1;
			this.gpSymbol.Style.CornerDiameter = 4;
			this.gpSymbol.Style.CornerType = eCornerType.Rounded;
			this.gpSymbol.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpSymbol.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpSymbol.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpSymbol.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpSymbol.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// tlpSymbol
			// 
			resources.ApplyResources(this.tlpSymbol, "tlpSymbol");
			this.tlpSymbol.Controls.Add(this.lblSymbol0, 1, 0);
			this.tlpSymbol.Controls.Add(this.btnSymbol, 2, 0);
			this.tlpSymbol.Controls.Add(this.lblSymbol1, 1, 1);
			this.tlpSymbol.Controls.Add(this.lblSymbol, 2, 1);
			this.tlpSymbol.Name = "tlpSymbol";
			// 
			// lblSymbol0
			// 
			resources.ApplyResources(this.lblSymbol0, "lblSymbol0");
			this.lblSymbol0.Name = "lblSymbol0";
			// 
			// btnSymbol
			// 
			this.btnSymbol.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnSymbol, "btnSymbol");
			this.btnSymbol.Name = "btnSymbol";
			this.btnSymbol.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// lblSymbol1
			// 
			resources.ApplyResources(this.lblSymbol1, "lblSymbol1");
			this.lblSymbol1.Name = "lblSymbol1";
			// 
			// lblSymbol
			// 
			resources.ApplyResources(this.lblSymbol, "lblSymbol");
			this.styleManagerAmbient1.SetEnableAmbientSettings(this.lblSymbol, eAmbientSettings.All);
			this.lblSymbol.Name = "lblSymbol";
			// 
			// OrderEditPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.DoubleBuffered = true;
			this.Name = "OrderEditPanel";
			this.tableLayoutPanel.ResumeLayout(false);
			this.gpTradingHours.ResumeLayout(false);
			this.tlpTradingHours.ResumeLayout(false);
			this.tlpTradingHours.PerformLayout();
			this.gpTimeRange.ResumeLayout(false);
			this.tlpTimeRange.ResumeLayout(false);
			this.tlpTimeRange.PerformLayout();
			((ISupportInitialize)(this.dtEndTime)).EndInit();
			((ISupportInitialize)(this.dtStartTime)).EndInit();
			this.gpSecondarySymbol.ResumeLayout(false);
			this.tlpSecondarySymbol.ResumeLayout(false);
			this.tlpSecondarySymbol.PerformLayout();
			this.gpSymbol.ResumeLayout(false);
			this.tlpSymbol.ResumeLayout(false);
			this.tlpSymbol.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
