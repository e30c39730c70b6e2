namespace Charting
{
    sealed partial class HedgeFrequencyEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeFrequencyEditor));
            this.tblLayout = new beeUI.beeTableLayoutPanel();
            this.lblDtHedging = new System.Windows.Forms.Label();
            this.dtHedging = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.tblLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtHedging)).BeginInit();
            this.SuspendLayout();
            // 
            // tblLayout
            // 
            this.tblLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tblLayout, "tblLayout");
            this.tblLayout.Controls.Add(this.lblDtHedging, 1, 1);
            this.tblLayout.Controls.Add(this.dtHedging, 2, 1);
            this.tblLayout.Name = "tblLayout";
            resources.ApplyResources(this.lblDtHedging, "lblDtHedging");
            this.lblDtHedging.Name = "lblDtHedging";
            // 
            // dtHedging
            // 
            // 
            // 
            // 
            this.dtHedging.BackgroundStyle.Class = "";
            this.dtHedging.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtHedging.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtHedging.ButtonDropDown.Visible = true;
            resources.ApplyResources(this.dtHedging, "dtHedging");
            this.dtHedging.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtHedging.IsPopupCalendarOpen = false;
            // 
            // 
            // 
            // 
            // 
            // 
            this.dtHedging.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtHedging.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtHedging.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtHedging.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtHedging.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtHedging.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtHedging.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtHedging.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtHedging.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtHedging.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtHedging.MonthCalendar.DisplayMonth = new System.DateTime(2018, 3, 1, 0, 0, 0, 0);
            this.dtHedging.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtHedging.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtHedging.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtHedging.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtHedging.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtHedging.MonthCalendar.TodayButtonVisible = true;
            this.dtHedging.Name = "dtHedging";
            this.dtHedging.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // HedgeFrequencyEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tblLayout);
            this.Name = "ctlSubviewSettings";
            this.tblLayout.ResumeLayout(false);
            this.tblLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtHedging)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private beeUI.beeTableLayoutPanel tblLayout;
        private System.Windows.Forms.Label lblDtHedging;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dtHedging;
    }
}
