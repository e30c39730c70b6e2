using System;
using galdaLio;
using galdaLio.Strategies;

namespace PayoffSettingsUI
{
    internal sealed class PayoffTemplateSettingsPanel : System.Windows.Forms.UserControl, IPayoffSettingsView
    {
        internal DevComponents.DotNetBar.Controls.CheckBoxX CalendarVolatilityCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX RiskRewardCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX ComboEnableCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX ProbabilityMapCheckBox;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx InfoBarComboBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX GreekCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX RiskRewardSecondaryCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX OpenInterestCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkOpenExposure;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboInfoBarData;
        private System.ComponentModel.IContainer components = null;
        StrategyContext.Properties PropertyInverse
        {
            get
            {
                switch (InfoBarComboBox.SelectedIndex)
                {
                    case 0:
                        return StrategyContext.Properties.Value;
                    case 1:
                        return StrategyContext.Properties.IV;
                    case 2:
                        return StrategyContext.Properties.Delta;
                    case 3:
                        return StrategyContext.Properties.Gamma;
                    case 4:
                        return StrategyContext.Properties.Theta;
                }
                return StrategyContext.Properties.Value; // Default to value
            }
        }
        void DisplayProperty(StrategyContext.Properties p)
        {
            switch (p)
            {
                case StrategyContext.Properties.IV:
                    InfoBarComboBox.SelectedIndex = 1;
                    break;
                case StrategyContext.Properties.Delta:
                    InfoBarComboBox.SelectedIndex = 2;
                    break;
                case StrategyContext.Properties.Gamma:
                    InfoBarComboBox.SelectedIndex = 3;
                    break;
                case StrategyContext.Properties.Theta:
                    InfoBarComboBox.SelectedIndex = 4;
                    break;
                case StrategyContext.Properties.Value:
                default:
                    InfoBarComboBox.SelectedIndex = 0;
                    break;
            }
        }
        public PayoffTemplateSettingsPanel()
        {
            InitializeComponent();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffTemplateSettingsPanel));
            //
            cboInfoBarData.BeginUpdate();
            cboInfoBarData.Items.Clear();
            cboInfoBarData.Items.Add(new beeUI.ComboItem(resources.GetString("Portfolio"), PayoffChartTemplate.InfoBarData.Portfolio));

            string Underlying = resources.GetString("Underlying");

            cboInfoBarData.Items.Add(new beeUI.ComboItem(Underlying, PayoffChartTemplate.InfoBarData.Underlying));

            cboInfoBarData.SelectedIndex = 0;
            cboInfoBarData.EndUpdate();
            chkOpenExposure.Visible = calneVo.UserInfo.HasPermission(calneVo.UserPermissions.RiskRewardXHistory);
            ComboEnableCheckBox.CheckedChanged += new EventHandler(chkSmile_CheckedChanged);
        }
        public void DisplaySettings(StrategyContext sc, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings Settings)
        {
            RiskRewardCheckBox.Checked = template.ShowProfitLossBetweenPayoffLines;
            ComboEnableCheckBox.Checked = template.ShowTradingDayCountForPeriods;
            OpenInterestCheckBox.Checked = template.ShowOpenInterest;
            RiskRewardSecondaryCheckBox.Checked = template.ShowOpenProfitStopLoss;
            GreekCheckBox.Checked = template.ShowGreek;
            ProbabilityMapCheckBox.Checked = template.ShowProbabilityMap;
            CalendarVolatilityCheckBox.Checked = template.ShowCalendarEntryVolatility;
            chkOpenExposure.Checked = template.ShowInitialExposure;

            beeUI.ComboItem.SetComboItem(cboInfoBarData, (int)template.InfoBarDataSelection);
            chkShowGreek_CheckedChanged(null, null);
            DisplayProperty(template.SelectedGreek);
        }
        /// <summary>
        /// Returns whether changes are valid.
        /// </summary>
        public bool ApplySettings(StrategyContext sc, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings Settings)
        {
            if (sc == null || template == null)
                return false;

            template.ShowProfitLossBetweenPayoffLines = RiskRewardCheckBox.Checked;
            template.ShowTradingDayCountForPeriods = ComboEnableCheckBox.Checked;
            template.ShowOpenInterest = OpenInterestCheckBox.Checked;
            template.ShowOpenProfitStopLoss = RiskRewardSecondaryCheckBox.Checked;
            template.ShowGreek = GreekCheckBox.Checked;
            template.ShowProbabilityMap = ProbabilityMapCheckBox.Checked;
            template.ShowCalendarEntryVolatility = CalendarVolatilityCheckBox.Checked;
            template.ShowInitialExposure = chkOpenExposure.Checked;

            template.SelectedGreek = PropertyInverse;
            template.InfoBarDataSelection = (PayoffChartTemplate.InfoBarData)(beeUI.ComboItem.GetComboValue(cboInfoBarData, 0));
            return true;
        }
        void chkShowGreek_CheckedChanged(object sender, EventArgs e)
        {
            InfoBarComboBox.Enabled = GreekCheckBox.Checked;
            if (GreekCheckBox.Checked)
                ProbabilityMapCheckBox.Checked = false;
        }
        void chkShowProbabilityMap_CheckedChanged(object sender, EventArgs e)
        {
            if (ProbabilityMapCheckBox.Checked)
                GreekCheckBox.Checked = false;
        }
        void chkSmile_CheckedChanged(object sender, EventArgs e)
        {
            cboInfoBarData.Enabled = ComboEnableCheckBox.Checked;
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffTemplateSettingsPanel));
            beeUI.beeTableLayoutPanel tableLayoutPanel1;
            tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.CalendarVolatilityCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.RiskRewardCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ComboEnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ProbabilityMapCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.InfoBarComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.GreekCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.RiskRewardSecondaryCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.OpenInterestCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkOpenExposure = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboInfoBarData = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(this.CalendarVolatilityCheckBox, 1, 3);
            tableLayoutPanel1.Controls.Add(this.RiskRewardCheckBox, 1, 1);
            tableLayoutPanel1.Controls.Add(this.ComboEnableCheckBox, 1, 6);
            tableLayoutPanel1.Controls.Add(this.ProbabilityMapCheckBox, 1, 5);
            tableLayoutPanel1.Controls.Add(this.InfoBarComboBox, 2, 4);
            tableLayoutPanel1.Controls.Add(this.GreekCheckBox, 1, 4);
            tableLayoutPanel1.Controls.Add(this.RiskRewardSecondaryCheckBox, 2, 2);
            tableLayoutPanel1.Controls.Add(this.OpenInterestCheckBox, 1, 2);
            tableLayoutPanel1.Controls.Add(this.chkOpenExposure, 2, 3);
            tableLayoutPanel1.Controls.Add(this.cboInfoBarData, 2, 6);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // CalendarVolatilityCheckBox
            //
            this.CalendarVolatilityCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.CalendarVolatilityCheckBox, "CalendarVolatilityCheckBox");
            this.CalendarVolatilityCheckBox.Name = "CalendarVolatilityCheckBox";
            this.CalendarVolatilityCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RiskRewardCheckBox
            //
            this.RiskRewardCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.RiskRewardCheckBox, "RiskRewardCheckBox");
            this.RiskRewardCheckBox.Name = "RiskRewardCheckBox";
            this.RiskRewardCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ComboEnableCheckBox
            //
            this.ComboEnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ComboEnableCheckBox, "ComboEnableCheckBox");
            this.ComboEnableCheckBox.Name = "ComboEnableCheckBox";
            this.ComboEnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ProbabilityMapCheckBox
            //
            this.ProbabilityMapCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ProbabilityMapCheckBox, "ProbabilityMapCheckBox");
            this.ProbabilityMapCheckBox.Name = "ProbabilityMapCheckBox";
            this.ProbabilityMapCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ProbabilityMapCheckBox.CheckedChanged += new System.EventHandler(this.chkShowProbabilityMap_CheckedChanged);
            // 
            // InfoBarComboBox
            //
            this.InfoBarComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.InfoBarComboBox, "InfoBarComboBox");
            this.InfoBarComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.InfoBarComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InfoBarComboBox.FormattingEnabled = true;
            this.InfoBarComboBox.Items.AddRange(new object[] { resources.GetString("Value"), resources.GetString("IV"), resources.GetString("Delta"), resources.GetString("Gamma"), resources.GetString("Theta") });
            this.InfoBarComboBox.Name = "InfoBarComboBox";
            this.InfoBarComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // GreekCheckBox
            //
            this.GreekCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.GreekCheckBox, "GreekCheckBox");
            this.GreekCheckBox.Name = "GreekCheckBox";
            this.GreekCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.GreekCheckBox.CheckedChanged += new System.EventHandler(this.chkShowGreek_CheckedChanged);
            // 
            // RiskRewardSecondaryCheckBox
            //
            this.RiskRewardSecondaryCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.RiskRewardSecondaryCheckBox, "RiskRewardSecondaryCheckBox");
            this.RiskRewardSecondaryCheckBox.Name = "RiskRewardSecondaryCheckBox";
            this.RiskRewardSecondaryCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OpenInterestCheckBox
            //
            this.OpenInterestCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.OpenInterestCheckBox, "OpenInterestCheckBox");
            this.OpenInterestCheckBox.Name = "OpenInterestCheckBox";
            this.OpenInterestCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkOpenExposure
            //
            this.chkOpenExposure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkOpenExposure, "chkOpenExposure");
            this.chkOpenExposure.Name = "chkOpenExposure";
            this.chkOpenExposure.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // cboInfoBarData
            //
            this.cboInfoBarData.DisplayMember = "Text";
            resources.ApplyResources(this.cboInfoBarData, "cboInfoBarData");
            this.cboInfoBarData.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboInfoBarData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInfoBarData.FormattingEnabled = true;
            this.cboInfoBarData.Name = "cboInfoBarData";
            this.cboInfoBarData.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // PayoffTemplateSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "PayoffTemplateSettingsPanel";
            //
            tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        internal sealed class ColorControlSet
        {
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label Label1;
            internal System.Windows.Forms.Label Label2;
            internal System.Windows.Forms.Label Label3;
            internal System.Windows.Forms.Label Label4;
            internal System.Windows.Forms.Label Label5;
            internal System.Windows.Forms.Label Label6;
            internal System.Windows.Forms.Label Label7;
            internal System.Windows.Forms.Label Label8;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker1;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker2;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker3;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker4;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker5;
            internal System.Windows.Forms.Label Label9;
            internal System.Windows.Forms.Label Label10;
            internal ColorControlSet()
            {
            }
        }

        internal sealed class ChartLabelSet
        {
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label Label1;
            internal System.Windows.Forms.Label Label2;
            internal System.Windows.Forms.Label Label3;
            internal System.Windows.Forms.Label Label4;
            internal System.Windows.Forms.Label Label5;
            internal System.Windows.Forms.Label Label6;
            internal DevComponents.DotNetBar.ColorPickerButton ColorPicker;
            internal ChartLabelSet()
            {
            }
        }
    }
}
