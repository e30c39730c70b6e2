using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace StrategyHelpers
{
    partial class WhatIfVolatilityDialog
    {
        private beeUI.beeTableLayoutPanel mrmTable;
        private System.Windows.Forms.Label lblInfo;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private StrategySettingsPanel.InputControls inputControls;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.inputControls.Components != null))
            {
                this.inputControls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeObject()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhatIfVolatilityDialog));
            this.inputControls.Panel = new DevComponents.DotNetBar.PanelEx();
            this.mrmTable = new beeUI.beeTableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.inputControls.TitleLabel = new System.Windows.Forms.Label();
            this.inputControls.ValueLabel = new System.Windows.Forms.Label();
            this.inputControls.UnitLabel = new System.Windows.Forms.Label();
            this.inputControls.DateInput = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.inputControls.FirstInput = new beeUI.beeDoubleInput();
            this.inputControls.SecondInput = new beeUI.beeDoubleInput();
            this.inputControls.ThirdInput = new beeUI.beeDoubleInput();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.inputControls.Panel.SuspendLayout();
            this.mrmTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputControls.DateInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputControls.FirstInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputControls.SecondInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputControls.ThirdInput)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.inputControls.Panel.CanvasColor = System.Drawing.Color.Empty;
            this.inputControls.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.inputControls.Panel.Controls.Add(this.mrmTable);
            this.inputControls.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.inputControls.Panel, "panel1");
            this.inputControls.Panel.Name = "panel1";
            this.inputControls.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.inputControls.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.inputControls.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.inputControls.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.inputControls.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.inputControls.Panel.Style.GradientAngle = 90;
            // 
            // mrmTable
            // 
            resources.ApplyResources(this.mrmTable, "mrmTable");
            this.mrmTable.Controls.Add(this.lblInfo, 1, 1);
            this.mrmTable.Controls.Add(this.inputControls.TitleLabel, 1, 2);
            this.mrmTable.Controls.Add(this.inputControls.ValueLabel, 1, 3);
            this.mrmTable.Controls.Add(this.inputControls.UnitLabel, 1, 4);
            this.mrmTable.Controls.Add(this.inputControls.DateInput, 2, 1);
            this.mrmTable.Controls.Add(this.inputControls.FirstInput, 2, 2);
            this.mrmTable.Controls.Add(this.inputControls.SecondInput, 2, 3);
            this.mrmTable.Controls.Add(this.inputControls.ThirdInput, 2, 4);
            this.mrmTable.Controls.Add(this.btnOK, 2, 6);
            this.mrmTable.Controls.Add(this.btnCancel, 3, 6);
            this.mrmTable.Name = "mrmTable";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            //
            // lblIndexName
            // 
            resources.ApplyResources(this.inputControls.TitleLabel, "lblIndexName");
            this.inputControls.TitleLabel.Name = "lblIndexName";
            //
            // lblFuturesPrice
            // 
            resources.ApplyResources(this.inputControls.ValueLabel, "lblFuturesPrice");
            this.inputControls.ValueLabel.Name = "lblFuturesPrice";
            //
            // lblOptionPriceLegend
            // 
            resources.ApplyResources(this.inputControls.UnitLabel, "lblOptionPriceLegend");
            this.inputControls.UnitLabel.Name = "lblOptionPriceLegend";
            //
            // dateMrm
            // 
            this.inputControls.DateInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputControls.DateInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputControls.DateInput.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.inputControls.DateInput.ButtonDropDown.Visible = true;
            this.mrmTable.SetColumnSpan(this.inputControls.DateInput, 2);
            resources.ApplyResources(this.inputControls.DateInput, "dateMrm");
            this.inputControls.DateInput.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.inputControls.DateInput.IsPopupCalendarOpen = false;
            this.inputControls.DateInput.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputControls.DateInput.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.inputControls.DateInput.MonthCalendar.ClearButtonVisible = true;
            this.inputControls.DateInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.inputControls.DateInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.inputControls.DateInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.inputControls.DateInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.inputControls.DateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.inputControls.DateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.inputControls.DateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputControls.DateInput.MonthCalendar.DisplayMonth = new System.DateTime(2018, 6, 1, 0, 0, 0, 0);
            this.inputControls.DateInput.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.inputControls.DateInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.inputControls.DateInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.inputControls.DateInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.inputControls.DateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputControls.DateInput.MonthCalendar.TodayButtonVisible = true;
            this.inputControls.DateInput.Name = "dateMrm";
            this.inputControls.DateInput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // optionPriceDoubleInput
            // 
            this.inputControls.FirstInput.AutoSetDisplayFormat = true;
            this.inputControls.FirstInput.AutoSetIncrement = false;
            this.inputControls.FirstInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputControls.FirstInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputControls.FirstInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.mrmTable.SetColumnSpan(this.inputControls.FirstInput, 2);
            resources.ApplyResources(this.inputControls.FirstInput, "strikePriceDoubleInput");
            this.inputControls.FirstInput.Increment = 1D;
            this.inputControls.FirstInput.Name = "strikePriceDoubleInput";
            this.inputControls.FirstInput.ShowUpDown = true;
            this.inputControls.FirstInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            //
            // futuresPriceDoubleInput
            // 
            this.inputControls.SecondInput.AutoSetDisplayFormat = true;
            this.inputControls.SecondInput.AutoSetIncrement = false;
            this.inputControls.SecondInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputControls.SecondInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputControls.SecondInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.mrmTable.SetColumnSpan(this.inputControls.SecondInput, 2);
            resources.ApplyResources(this.inputControls.SecondInput, "futuresPriceDoubleInput");
            this.inputControls.SecondInput.Increment = 1D;
            this.inputControls.SecondInput.Name = "futuresPriceDoubleInput";
            this.inputControls.SecondInput.ShowUpDown = true;
            this.inputControls.SecondInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            //
            // indexValueDoubleInput
            // 
            this.inputControls.ThirdInput.AutoSetDisplayFormat = true;
            this.inputControls.ThirdInput.AutoSetIncrement = false;
            this.inputControls.ThirdInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputControls.ThirdInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputControls.ThirdInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.mrmTable.SetColumnSpan(this.inputControls.ThirdInput, 2);
            resources.ApplyResources(this.inputControls.ThirdInput, "indexValueDoubleInput");
            this.inputControls.ThirdInput.Increment = 1D;
            this.inputControls.ThirdInput.Name = "indexValueDoubleInput";
            this.inputControls.ThirdInput.ShowUpDown = true;
            this.inputControls.ThirdInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.inputControls.Panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureAReplaceDateName";
            this.inputControls.Panel.ResumeLayout(false);
            this.mrmTable.ResumeLayout(false);
            this.mrmTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputControls.DateInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputControls.FirstInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputControls.SecondInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputControls.ThirdInput)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
