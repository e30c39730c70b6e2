/*
 * Collects one option leg in a modal dialog: call or put, knock-out or knock-in, three positive
 * numbers and an expiry date. The constructor fills both combo boxes and sets defaults. ButtonX3
 * runs validation that focuses the first bad control and keeps the dialog open, or returns OK.
 * ButtonX2 closes with Cancel through its DialogResult. Callers read the getters after ShowDialog
 * returns OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using DataFeed;
using elbeRen;

namespace StrategyPanels
{
    internal sealed partial class StrategyLegDialog : MetroForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label PDV;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private DevComponents.DotNetBar.Controls.ComboBoxEx ComboBoxEx1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbStopFilter;
        /// <summary>
        /// Read by GetStrikeValue, and the CALL/PUT rule in button1_Click compares it against
        /// txtGivenVolatility.
        /// </summary>
        private beeUI.beeDoubleInput txtStrikeGreaterThan;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dtiExpirationGreaterThan;
        /// <summary>
        /// Read by GetBarrierValue. It must be above txtStrikeGreaterThan for CALL and below it for
        /// PUT.
        /// </summary>
        private beeUI.beeDoubleInput txtGivenVolatility;
        private DevComponents.DotNetBar.ButtonX ButtonX3;
        private DevComponents.DotNetBar.ButtonX ButtonX2;
        /// <summary>
        /// Read by GetThresholdValue. Its display format shows no decimals, but the value is still
        /// a double.
        /// </summary>
        private beeUI.beeDoubleInput txtStrike;

        public StrategyLegDialog()
        {
            this.InitializeComponent();

            // If the icon file is missing, the form keeps its default icon instead of throwing.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "app.ico");
            if (File.Exists(iconPath))
            {
                this.Icon = new System.Drawing.Icon(iconPath);
            }

            // Items are added as enum values so the casts in the getters unbox them directly.
            // Index 0 preselects CALL and KnockOut.
            ComboBoxEx1.Items.Clear();
            ComboBoxEx1.Items.Add(OptionSeries.CALL);
            ComboBoxEx1.Items.Add(OptionSeries.PUT);
            ComboBoxEx1.SelectedIndex = 0;
            cbStopFilter.Items.Clear();
            cbStopFilter.Items.Add(BarrierKnockInOutEnum.KnockOut);
            cbStopFilter.Items.Add(BarrierKnockInOutEnum.KnockIn);
            cbStopFilter.SelectedIndex = 0;
            // These zero defaults fail the positive-value checks, so the user must type all three
            // numbers. The expiry default of 30 days ahead already passes.
            txtStrikeGreaterThan.Value = 0D;
            txtGivenVolatility.Value = 0D;
            dtiExpirationGreaterThan.Value = DateTime.Now.Date.AddDays(30);
            txtStrike.Value = 0D;
        }

        public OptionSeries GetSelectedSeries()
        {
            // Unboxing a null SelectedItem throws, so call this only when an item is selected, as
            // after an OK result.
            return (OptionSeries)this.ComboBoxEx1.SelectedItem;
        }

        public BarrierKnockInOutEnum GetKnockInOutType()
        {
            return (BarrierKnockInOutEnum)this.cbStopFilter.SelectedItem;
        }

        public double GetStrikeValue()
        {
            return this.txtStrikeGreaterThan.Value;
        }

        public double GetBarrierValue()
        {
            return this.txtGivenVolatility.Value;
        }

        public DateTime GetExpiryDate()
        {
            // Date drops the time part, so callers get a calendar day, matching the check in
            // button1_Click.
            return this.dtiExpirationGreaterThan.Value.Date;
        }

        public double GetThresholdValue()
        {
            return this.txtStrike.Value;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            if (ComboBoxEx1.SelectedIndex < 0)
            {
                ComboBoxEx1.Focus();
                return;
            }

            // Anything below double.Epsilon is rejected, which in practice means zero, since
            // MinValue 0 already blocks negatives. For example, 0 fails and 0.01 passes.
            if (txtStrikeGreaterThan.Value < double.Epsilon)
            {
                txtStrikeGreaterThan.Focus();
                return;
            }

            // Today is accepted; yesterday or earlier is rejected.
            if (dtiExpirationGreaterThan.Value.Date < DateTime.Now.Date)
            {
                dtiExpirationGreaterThan.Focus();
                return;
            }

            if (txtStrike.Value < double.Epsilon)
            {
                txtStrike.Focus();
                return;
            }

            if (cbStopFilter.SelectedIndex < 0)
            {
                cbStopFilter.Focus();
                return;
            }

            if (txtGivenVolatility.Value < double.Epsilon)
            {
                txtGivenVolatility.Focus();
                return;
            }

            var series = (OptionSeries)ComboBoxEx1.SelectedItem;

            if (series == OptionSeries.NONE)
            {
                ComboBoxEx1.Focus();
                return;
            }

            // For example, with a strike of 100, a CALL needs a barrier above 100 (120 passes, 100
            // fails). A PUT needs one below it (80 passes).
            if (series == OptionSeries.CALL)
            {
                if (txtGivenVolatility.Value <= txtStrikeGreaterThan.Value)
                {
                    txtGivenVolatility.Focus();
                    return;
                }
            }
            if (series == OptionSeries.PUT)
            {
                if (txtGivenVolatility.Value >= txtStrikeGreaterThan.Value)
                {
                    txtGivenVolatility.Focus();
                    return;
                }
            }

            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyLegDialog));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.PDV = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ComboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtStrikeGreaterThan = new beeUI.beeDoubleInput();
            this.dtiExpirationGreaterThan = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.cbStopFilter = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtGivenVolatility = new beeUI.beeDoubleInput();
            this.ButtonX3 = new DevComponents.DotNetBar.ButtonX();
            this.ButtonX2 = new DevComponents.DotNetBar.ButtonX();
            this.txtStrike = new beeUI.beeDoubleInput();
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStrikeGreaterThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiExpirationGreaterThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGivenVolatility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStrike)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PDV, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label12, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label17, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label10, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label5, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label7, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.ComboBoxEx1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtStrikeGreaterThan, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.dtiExpirationGreaterThan, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbStopFilter, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtGivenVolatility, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.ButtonX3, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.ButtonX2, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtStrike, 2, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PDV
            // 
            resources.ApplyResources(this.PDV, "PDV");
            this.PDV.Name = "PDV";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ComboBoxEx1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.ComboBoxEx1, 2);
            this.ComboBoxEx1.DisplayMember = "Text";
            resources.ApplyResources(this.ComboBoxEx1, "ComboBoxEx1");
            this.ComboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxEx1.FormattingEnabled = true;
            this.ComboBoxEx1.Name = "ComboBoxEx1";
            this.ComboBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // txtStrikeGreaterThan
            // 
            this.txtStrikeGreaterThan.AutoSetDisplayFormat = true;
            this.txtStrikeGreaterThan.AutoSetIncrement = false;
            // 
            // 
            // 
            this.txtStrikeGreaterThan.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txtStrikeGreaterThan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtStrikeGreaterThan.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.txtStrikeGreaterThan, 2);
            this.txtStrikeGreaterThan.DisplayFormat = "#,##0.00";
            resources.ApplyResources(this.txtStrikeGreaterThan, "txtStrikeGreaterThan");
            this.txtStrikeGreaterThan.Increment = 1D;
            this.txtStrikeGreaterThan.MinValue = 0D;
            this.txtStrikeGreaterThan.Name = "txtStrikeGreaterThan";
            this.txtStrikeGreaterThan.ShowUpDown = true;
            this.txtStrikeGreaterThan.ValueChangedTrigger = DevComponents.Editors.eTriggerType.MouseUp;
            // 
            // dtiExpirationGreaterThan
            // 
            // 
            // 
            // 
            this.dtiExpirationGreaterThan.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiExpirationGreaterThan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiExpirationGreaterThan.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiExpirationGreaterThan.ButtonDropDown.Visible = true;
            this.tableLayoutPanel1.SetColumnSpan(this.dtiExpirationGreaterThan, 2);
            resources.ApplyResources(this.dtiExpirationGreaterThan, "dtiExpirationGreaterThan");
            this.dtiExpirationGreaterThan.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
            this.dtiExpirationGreaterThan.IsPopupCalendarOpen = false;
            // 
            // 
            // 
            this.dtiExpirationGreaterThan.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiExpirationGreaterThan.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiExpirationGreaterThan.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiExpirationGreaterThan.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiExpirationGreaterThan.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiExpirationGreaterThan.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiExpirationGreaterThan.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiExpirationGreaterThan.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiExpirationGreaterThan.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiExpirationGreaterThan.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiExpirationGreaterThan.MonthCalendar.DisplayMonth = new System.DateTime(2018, 6, 1, 0, 0, 0, 0);
            this.dtiExpirationGreaterThan.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiExpirationGreaterThan.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiExpirationGreaterThan.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiExpirationGreaterThan.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiExpirationGreaterThan.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiExpirationGreaterThan.MonthCalendar.TodayButtonVisible = true;
            this.dtiExpirationGreaterThan.Name = "dtiExpirationGreaterThan";
            this.dtiExpirationGreaterThan.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbStopFilter
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbStopFilter, 2);
            this.cbStopFilter.DisplayMember = "Text";
            resources.ApplyResources(this.cbStopFilter, "cbStopFilter");
            this.cbStopFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbStopFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStopFilter.FormattingEnabled = true;
            this.cbStopFilter.Name = "cbStopFilter";
            this.cbStopFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // txtGivenVolatility
            // 
            this.txtGivenVolatility.AutoSetDisplayFormat = true;
            this.txtGivenVolatility.AutoSetIncrement = false;
            // 
            // 
            // 
            this.txtGivenVolatility.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txtGivenVolatility.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtGivenVolatility.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.txtGivenVolatility, 2);
            this.txtGivenVolatility.DisplayFormat = "#,##0.00";
            resources.ApplyResources(this.txtGivenVolatility, "txtGivenVolatility");
            this.txtGivenVolatility.Increment = 1D;
            this.txtGivenVolatility.MinValue = 0D;
            this.txtGivenVolatility.Name = "txtGivenVolatility";
            this.txtGivenVolatility.ShowUpDown = true;
            this.txtGivenVolatility.ValueChangedTrigger = DevComponents.Editors.eTriggerType.MouseUp;
            // 
            // ButtonX3
            // 
            this.ButtonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ButtonX3, "ButtonX3");
            this.ButtonX3.Name = "ButtonX3";
            this.ButtonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonX3.Click += new System.EventHandler(this.button1_Click);
            // 
            // ButtonX2
            // 
            this.ButtonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonX2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.ButtonX2, "ButtonX2");
            this.ButtonX2.Name = "ButtonX2";
            this.ButtonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // txtStrike
            // 
            this.txtStrike.AutoSetDisplayFormat = true;
            this.txtStrike.AutoSetIncrement = false;
            // 
            // 
            // 
            this.txtStrike.BackgroundStyle.Class = "DateTimeInputBackground";
            this.txtStrike.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtStrike.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.txtStrike, 2);
            this.txtStrike.DisplayFormat = "#,###,##0";
            resources.ApplyResources(this.txtStrike, "txtStrike");
            this.txtStrike.Increment = 1D;
            this.txtStrike.MinValue = 0D;
            this.txtStrike.Name = "txtStrike";
            this.txtStrike.ShowUpDown = true;
            this.txtStrike.ValueChangedTrigger = DevComponents.Editors.eTriggerType.MouseUp;
            // 
            // StrategyLegDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnterWhatIfVolatilityMessage";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStrikeGreaterThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiExpirationGreaterThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGivenVolatility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStrike)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
