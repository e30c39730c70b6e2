namespace IxroLio.Strategy.Forms.Securities
{
    partial class FrmAddOTCVanilla
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddOTCVanilla));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutBase = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ddlCallPut = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ddlExpiry = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.txtStrike = new beeUI.beeDoubleInput();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNotional = new beeUI.beeDoubleInput();
            this.panelEx1.SuspendLayout();
            this.tableLayoutBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlExpiry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStrike)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotional)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutBase);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tableLayoutBase
            // 
            resources.ApplyResources(this.tableLayoutBase, "tableLayoutBase");
            this.tableLayoutBase.Controls.Add(this.label1, 1, 1);
            this.tableLayoutBase.Controls.Add(this.label2, 1, 2);
            this.tableLayoutBase.Controls.Add(this.label3, 1, 3);
            this.tableLayoutBase.Controls.Add(this.ddlCallPut, 2, 1);
            this.tableLayoutBase.Controls.Add(this.ddlExpiry, 2, 2);
            this.tableLayoutBase.Controls.Add(this.txtStrike, 2, 3);
            this.tableLayoutBase.Controls.Add(this.btnOK, 2, 6);
            this.tableLayoutBase.Controls.Add(this.btnCancel, 3, 6);
            this.tableLayoutBase.Controls.Add(this.label4, 1, 4);
            this.tableLayoutBase.Controls.Add(this.txtNotional, 2, 4);
            this.tableLayoutBase.Name = "tableLayoutBase";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ddlCallPut
            // 
            this.tableLayoutBase.SetColumnSpan(this.ddlCallPut, 2);
            this.ddlCallPut.DisplayMember = "Text";
            resources.ApplyResources(this.ddlCallPut, "ddlCallPut");
            this.ddlCallPut.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ddlCallPut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCallPut.FormattingEnabled = true;
            this.ddlCallPut.Name = "ddlCallPut";
            this.ddlCallPut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ddlExpiry
            // 
            this.ddlExpiry.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ddlExpiry.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ddlExpiry.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.ddlExpiry.ButtonDropDown.Visible = true;
            this.tableLayoutBase.SetColumnSpan(this.ddlExpiry, 2);
            resources.ApplyResources(this.ddlExpiry, "ddlExpiry");
            this.ddlExpiry.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.ddlExpiry.IsPopupCalendarOpen = false;
            this.ddlExpiry.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ddlExpiry.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.ddlExpiry.MonthCalendar.ClearButtonVisible = true;
            this.ddlExpiry.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.ddlExpiry.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.ddlExpiry.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.ddlExpiry.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ddlExpiry.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.ddlExpiry.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.ddlExpiry.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ddlExpiry.MonthCalendar.DisplayMonth = new System.DateTime(2018, 6, 1, 0, 0, 0, 0);
            this.ddlExpiry.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.ddlExpiry.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ddlExpiry.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.ddlExpiry.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ddlExpiry.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ddlExpiry.MonthCalendar.TodayButtonVisible = true;
            this.ddlExpiry.Name = "ddlExpiry";
            this.ddlExpiry.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // txtStrike
            // 
            this.txtStrike.AutoSetDisplayFormat = true;
            this.txtStrike.AutoSetIncrement = false;
            this.txtStrike.BackgroundStyle.Class = "TextBoxBorder";
            this.txtStrike.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtStrike.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutBase.SetColumnSpan(this.txtStrike, 2);
            this.txtStrike.DisplayFormat = "0.########";
            resources.ApplyResources(this.txtStrike, "txtStrike");
            this.txtStrike.Increment = 1D;
            this.txtStrike.Name = "txtStrike";
            this.txtStrike.ShowUpDown = true;
            this.txtStrike.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtNotional
            // 
            this.txtNotional.AutoSetDisplayFormat = true;
            this.txtNotional.AutoSetIncrement = false;
            this.txtNotional.BackgroundStyle.Class = "TextBoxBorder";
            this.txtNotional.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtNotional.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutBase.SetColumnSpan(this.txtNotional, 2);
            this.txtNotional.DisplayFormat = "#,##0";
            resources.ApplyResources(this.txtNotional, "txtNotional");
            this.txtNotional.Increment = 1D;
            this.txtNotional.MinValue = 0D;
            this.txtNotional.Name = "txtNotional";
            this.txtNotional.ShowUpDown = true;
            this.txtNotional.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // FrmAddOTCVanilla
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddOTCVanilla";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutBase.ResumeLayout(false);
            this.tableLayoutBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlExpiry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStrike)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotional)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tableLayoutBase;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx ddlCallPut;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput ddlExpiry;
        private beeUI.beeDoubleInput txtStrike;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private System.Windows.Forms.Label label4;
        private beeUI.beeDoubleInput txtNotional;
    }
}
