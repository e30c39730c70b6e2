/*
 * Shows a modal dialog that asks for an expiry date and three volatility numbers, then exposes
 * them through read-only properties once the dialog closes. The constructor builds the controls,
 * sets the title from a flag and fills in default values. The OK click checks the inputs and
 * closes with DialogResult.OK only when every check passes. The Cancel button closes the dialog
 * through its own DialogResult.
 */
namespace StrategyPanels
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using beeUI;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.Editors;
    using DevComponents.Editors.DateTimeAdv;

    internal sealed class VolatilityPromptForm : MetroForm
    {
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.PanelEx panelExGeneral;

        private System.Windows.Forms.Label labelGeneralStyle;

        private beeUI.beeDoubleInput decimalPlacesNumericUpDownControl_upperVolBound;

        private DevComponents.DotNetBar.ButtonX buttonButtonOk;

        private DevComponents.DotNetBar.ButtonX buttonButtonCancel;

        private StrategyPartControl.LayoutControls layoutControls;

        public VolatilityPromptForm(Boolean putHasAction)
        {
            // InitializeComponent assigns controls into this object's members, so it must exist
            // before that call.
            this.layoutControls = new StrategyPartControl.LayoutControls();
            this.InitializeComponent();

            // If the file is absent, the form keeps the icon it already has.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "volatility", "vol from Put");

            if (File.Exists(iconPath))
            {
                this.Icon = new System.Drawing.Icon(iconPath);
            }

            this.Text = putHasAction ? "PutHasAction" : "Straddle";
            // The default date is 30 days ahead, so it already passes the
            // strictly-later-than-today check on OK.
            this.layoutControls.DatePicker.Value = DateTime.Now.Date.AddDays(30);
            this.decimalPlacesNumericUpDownControl_upperVolBound.Value = 0d;
            this.layoutControls.FirstInput.Value = 0d;
            this.layoutControls.SecondInput.Value = 0d;
        }

        public DateTime ExpiryDate
        {
            // Dropping the time part makes the date comparable with today's date.
            get { return this.layoutControls.DatePicker.Value.Date; }
        }

        public Double MinVolatility
        {
            get { return this.decimalPlacesNumericUpDownControl_upperVolBound.Value; }
        }

        public Double MaxVolatility
        {
            get { return this.layoutControls.FirstInput.Value; }
        }

        public Double StepVolatility
        {
            get { return this.layoutControls.SecondInput.Value; }
        }

        private void buttonButtonOk_Click(
            Object sender,
            EventArgs e)
        {
            var dateDueDateOption = this.layoutControls.DatePicker.Value.Date;
            var rightNow = DateTime.Now.Date;

            // Today or any earlier date keeps the dialog open and refocuses the picker.
            if (!(dateDueDateOption > rightNow))
            {
                this.layoutControls.DatePicker.Focus();
                return;
            }

            // Because double.Epsilon is the smallest positive double, zero and negative values
            // fail this check, including the zero default.
            if (this.layoutControls.SecondInput.Value < double.Epsilon)
            {
                this.layoutControls.SecondInput.Focus();
                return;
            }

            // Equal values also fail: 0.2 and 0.2 keep the dialog open.
            if (this.decimalPlacesNumericUpDownControl_upperVolBound.Value >= this.layoutControls.FirstInput.Value)
            {
                this.decimalPlacesNumericUpDownControl_upperVolBound.Focus();
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region IDisposable impl

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable impl

        /// <summary>
        /// Places labels in column 1 and inputs in column 2 of rows 1 to 4, with the two buttons in
        /// row 6.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(VolatilityPromptForm));
            this.panelExGeneral = new DevComponents.DotNetBar.PanelEx();
            this.layoutControls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.layoutControls.TitleLabel = new System.Windows.Forms.Label();
            this.layoutControls.DateLabel = new System.Windows.Forms.Label();
            this.labelGeneralStyle = new System.Windows.Forms.Label();
            this.layoutControls.ValueLabel = new System.Windows.Forms.Label();
            this.layoutControls.DatePicker = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.decimalPlacesNumericUpDownControl_upperVolBound = new beeUI.beeDoubleInput();
            this.layoutControls.FirstInput = new beeUI.beeDoubleInput();
            this.layoutControls.SecondInput = new beeUI.beeDoubleInput();
            this.buttonButtonOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonButtonCancel = new DevComponents.DotNetBar.ButtonX();
            this.panelExGeneral.SuspendLayout();
            this.layoutControls.LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.layoutControls.DatePicker).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.decimalPlacesNumericUpDownControl_upperVolBound).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControls.FirstInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControls.SecondInput).BeginInit();
            this.SuspendLayout();
            // 
            // panelExGeneral
            // 
            this.panelExGeneral.CanvasColor = System.Drawing.Color.Empty;
            this.panelExGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExGeneral.Controls.Add(this.layoutControls.LayoutPanel);
            this.panelExGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            componentResourceManager.ApplyResources(this.panelExGeneral, "panelExGeneral");
            this.panelExGeneral.Name = "panelExGeneral";
            this.panelExGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExGeneral.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            componentResourceManager.ApplyResources(this.layoutControls.LayoutPanel, "tableLayoutPanel");
            this.layoutControls.LayoutPanel.Controls.Add(this.layoutControls.TitleLabel, 1, 1);
            this.layoutControls.LayoutPanel.Controls.Add(this.layoutControls.DateLabel, 1, 2);
            this.layoutControls.LayoutPanel.Controls.Add(this.labelGeneralStyle, 1, 3);
            this.layoutControls.LayoutPanel.Controls.Add(this.layoutControls.ValueLabel, 1, 4);
            this.layoutControls.LayoutPanel.Controls.Add(this.layoutControls.DatePicker, 2, 1);
            this.layoutControls.LayoutPanel.Controls.Add(this.decimalPlacesNumericUpDownControl_upperVolBound, 2, 2);
            this.layoutControls.LayoutPanel.Controls.Add(this.layoutControls.FirstInput, 2, 3);
            this.layoutControls.LayoutPanel.Controls.Add(this.layoutControls.SecondInput, 2, 4);
            this.layoutControls.LayoutPanel.Controls.Add(this.buttonButtonOk, 2, 6);
            this.layoutControls.LayoutPanel.Controls.Add(this.buttonButtonCancel, 3, 6);
            this.layoutControls.LayoutPanel.Name = "tableLayoutPanel";
            // 
            // labelReserve
            // 
            componentResourceManager.ApplyResources(this.layoutControls.TitleLabel, "labelReserve");
            this.layoutControls.TitleLabel.Name = "labelReserve";
            // 
            // labelinvestingOptionStyle
            // 
            componentResourceManager.ApplyResources(this.layoutControls.DateLabel, "labelinvestingOptionStyle");
            this.layoutControls.DateLabel.Name = "labelinvestingOptionStyle";
            // 
            // labelGeneralStyle
            // 
            componentResourceManager.ApplyResources(this.labelGeneralStyle, "labelGeneralStyle");
            this.labelGeneralStyle.Name = "label2";
            // 
            // labelextrinsicValueStock
            // 
            componentResourceManager.ApplyResources(this.layoutControls.ValueLabel, "labelextrinsicValueStock");
            this.layoutControls.ValueLabel.Name = "labelextrinsicValueStock";
            // 
            // dateTimedueDateOption
            // 
            this.layoutControls.DatePicker.BackgroundStyle.Class = "";
            this.layoutControls.DatePicker.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutControls.DatePicker.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.layoutControls.DatePicker.ButtonDropDown.Visible = true;
            this.layoutControls.LayoutPanel.SetColumnSpan(this.layoutControls.DatePicker, 2);
            componentResourceManager.ApplyResources(this.layoutControls.DatePicker, "dateTimedueDateOption");
            this.layoutControls.DatePicker.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.layoutControls.DatePicker.IsPopupCalendarOpen = false;
            this.layoutControls.DatePicker.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutControls.DatePicker.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.layoutControls.DatePicker.MonthCalendar.ClearButtonVisible = true;
            this.layoutControls.DatePicker.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.layoutControls.DatePicker.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.layoutControls.DatePicker.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.layoutControls.DatePicker.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.layoutControls.DatePicker.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.layoutControls.DatePicker.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.layoutControls.DatePicker.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutControls.DatePicker.MonthCalendar.DisplayMonth = new System.DateTime(2018, 6, 1, 0, 0, 0, 0);
            this.layoutControls.DatePicker.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.layoutControls.DatePicker.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.layoutControls.DatePicker.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.layoutControls.DatePicker.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.layoutControls.DatePicker.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutControls.DatePicker.MonthCalendar.TodayButtonVisible = true;
            this.layoutControls.DatePicker.Name = "dateTimedueDateOption";
            this.layoutControls.DatePicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // decimalPlacesNumericUpDownControl_upperVolBound
            // 
            this.decimalPlacesNumericUpDownControl_upperVolBound.AutoSetDisplayFormat = true;
            this.decimalPlacesNumericUpDownControl_upperVolBound.AutoSetIncrement = false;
            this.decimalPlacesNumericUpDownControl_upperVolBound.BackgroundStyle.Class = "";
            this.decimalPlacesNumericUpDownControl_upperVolBound.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.decimalPlacesNumericUpDownControl_upperVolBound.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutControls.LayoutPanel.SetColumnSpan(this.decimalPlacesNumericUpDownControl_upperVolBound, 2);
            this.decimalPlacesNumericUpDownControl_upperVolBound.DisplayFormat = "1.2%";
            componentResourceManager.ApplyResources(this.decimalPlacesNumericUpDownControl_upperVolBound, "decimalPlacesNumericUpDownControl_upperVolBound");
            this.decimalPlacesNumericUpDownControl_upperVolBound.Increment = 1d;
            this.decimalPlacesNumericUpDownControl_upperVolBound.Name = "decimalPlacesNumericUpDownControl_upperVolBound";
            this.decimalPlacesNumericUpDownControl_upperVolBound.ShowUpDown = true;
            this.decimalPlacesNumericUpDownControl_upperVolBound.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // decimalPlacesNumericUpDownControl_desiredVolatility
            // 
            this.layoutControls.FirstInput.AutoSetDisplayFormat = true;
            this.layoutControls.FirstInput.AutoSetIncrement = false;
            this.layoutControls.FirstInput.BackgroundStyle.Class = "";
            this.layoutControls.FirstInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutControls.FirstInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutControls.LayoutPanel.SetColumnSpan(this.layoutControls.FirstInput, 2);
            this.layoutControls.FirstInput.DisplayFormat = "1.2%";
            componentResourceManager.ApplyResources(this.layoutControls.FirstInput, "decimalPlacesNumericUpDownControl_desiredVolatility");
            this.layoutControls.FirstInput.Increment = 1d;
            this.layoutControls.FirstInput.Name = "decimalPlacesNumericUpDownControl_desiredVolatility";
            this.layoutControls.FirstInput.ShowUpDown = true;
            this.layoutControls.FirstInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // decimalPlacesNumericUpDownControl_expectedMove
            // 
            this.layoutControls.SecondInput.AutoSetDisplayFormat = true;
            this.layoutControls.SecondInput.AutoSetIncrement = false;
            this.layoutControls.SecondInput.BackgroundStyle.Class = "";
            this.layoutControls.SecondInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutControls.SecondInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutControls.LayoutPanel.SetColumnSpan(this.layoutControls.SecondInput, 2);
            this.layoutControls.SecondInput.DisplayFormat = "1.2%";
            componentResourceManager.ApplyResources(this.layoutControls.SecondInput, "decimalPlacesNumericUpDownControl_expectedMove");
            this.layoutControls.SecondInput.Increment = 1d;
            this.layoutControls.SecondInput.Name = "decimalPlacesNumericUpDownControl_expectedMove";
            this.layoutControls.SecondInput.ShowUpDown = true;
            this.layoutControls.SecondInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // buttonButtonOk
            // 
            this.buttonButtonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(this.buttonButtonOk, "buttonButtonOk");
            this.buttonButtonOk.Name = "buttonButtonOk";
            this.buttonButtonOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonButtonOk.Click += new System.EventHandler(this.buttonButtonOk_Click);
            // 
            // buttonButtonCancel
            // 
            this.buttonButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            componentResourceManager.ApplyResources(this.buttonButtonCancel, "buttonButtonCancel");
            this.buttonButtonCancel.Name = "buttonButtonCancel";
            this.buttonButtonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // VolatilityPromptForm
            // 
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExGeneral);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnterWhatIfVolatilityMessage";
            this.panelExGeneral.ResumeLayout(false);
            this.layoutControls.LayoutPanel.ResumeLayout(false);
            this.layoutControls.LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.layoutControls.DatePicker).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.decimalPlacesNumericUpDownControl_upperVolBound).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControls.FirstInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControls.SecondInput).EndInit();
            this.ResumeLayout(false);
        }
    }
}
