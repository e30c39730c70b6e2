/*
 * Provides a settings panel for a portfolio's Montecarlo analysis: a day count with a checkbox
 * that overrides it, a standard-deviation value and an ETF standard-deviation value. The
 * constructor fills the editors with built-in defaults and then with any positive values from the
 * global Montecarlo settings. SetPortfolioData loads a portfolio's values into the editors and
 * keeps a reference to it. ApplySettings copies the editors back into that portfolio, its
 * qualifying strategies and, optionally, the global settings. A day count of -1 is written
 * whenever the checkbox is ticked, and any value below 1 ticks it on load.
 */
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioForm : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by SetPortfolio. While it is null, ApplySettings does nothing.
        /// </summary>
        private PortfolioData Portfolio = null;

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel LayoutPanel;
        private System.Windows.Forms.Label labelSliding;
        private System.Windows.Forms.Label LabelCaption;
        private System.Windows.Forms.Label labelStdDevs;
        private DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
        private DevComponents.Editors.IntegerInput IntegerInput;
        private beeUI.beeDoubleInput doubleInput_HistorialVolatilitySTDs;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX4;
        private System.Windows.Forms.Label labelEtfStdDevs;
        private beeUI.beeDoubleInput ValueInput;
        private System.Windows.Forms.Label labelTitle;

        public PortfolioForm()
        {
            InitializeComponent();

            // The handler is attached before the Checked assignments below, so those assignments
            // also set the enabled state of the day editor.
            EnableCheckBox.CheckedChanged += new EventHandler(EnableCheckBox_CheckedChanged);

            EnableCheckBox.Checked = true;
            IntegerInput.Value = 21;
            doubleInput_HistorialVolatilitySTDs.Value = 2d;
            ValueInput.Value = 3d;

            // Load Montecarlo defaults
            int days = beeSettings.Iceberg.Strategy.Montecarlo.Days;
            double devs = beeSettings.Iceberg.Strategy.Montecarlo.StdDevs;
            double etfDevs = beeSettings.Iceberg.Strategy.Montecarlo.ETFStdDevs;

            // Global values of zero or less are treated as unset, so the hard-coded defaults above
            // stay in place.
            if (days > 0) {
                IntegerInput.Value = days;
            }
            if (devs > 0) {
                doubleInput_HistorialVolatilitySTDs.Value = devs;
            }
            if (etfDevs > 0) {
                ValueInput.Value = etfDevs;
            }

            // Any stored day count below 1, such as the -1 that ApplySettings writes, ticks the
            // checkbox. For example, 30 days unticks it and leaves 30 in the editor.
            EnableCheckBox.Checked = (days < 1);

            // The ETF row is collapsed to zero height, but ValueInput is still loaded and saved.
            TableLayoutPanelCellPosition pos = LayoutPanel.GetCellPosition(this.ValueInput);
            if (pos.Row >= 0 && pos.Row < this.LayoutPanel.RowCount) {
                this.ValueInput.Visible = false;
                this.LayoutPanel.RowStyles[pos.Row].Height = 0;
            }
        }

        public void SetPortfolioData(PortfolioData m)
        {
            SetPortfolio(m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                Portfolio = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Ticking the checkbox disables the day editor and its caption, since its value is then
        /// ignored.
        /// </summary>
        void EnableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            LabelCaption.Enabled = !EnableCheckBox.Checked;
            IntegerInput.Enabled = !EnableCheckBox.Checked;
        }

        private void SetPortfolio(PortfolioData m) {
            Portfolio = m;
            if (Portfolio == null)
                return;

            // When the portfolio's day count is not positive, the day editor keeps its previous
            // value.
            EnableCheckBox.Checked = (m.MontecarloAnalysisDays < 1);

            if (m.MontecarloAnalysisDays > 0) {
                IntegerInput.Value = m.MontecarloAnalysisDays;
            }

            doubleInput_HistorialVolatilitySTDs.Value = m.MontecarloAnalysisStdDevs;
            ValueInput.Value = m.MontecarloAnalysisETFStdDevs;
        }

        public void ApplySettings() {
            if (Portfolio == null)
                return;

            // A ticked checkbox writes -1 instead of the editor value.
            Portfolio.MontecarloAnalysisDays = (EnableCheckBox.Checked ? -1 : IntegerInput.Value);
            Portfolio.MontecarloAnalysisStdDevs = doubleInput_HistorialVolatilitySTDs.Value;
            Portfolio.MontecarloAnalysisETFStdDevs = ValueInput.Value;

            if (Portfolio.Strategies != null)
            {
                foreach (var strategyKVP in Portfolio.Strategies)
                {
                    if (strategyKVP.Value == null) {
                        continue;
                    }

                    if(strategyKVP.Value.Settings != null && strategyKVP.Value.Settings.UsesHistoricalVolatilityMontecarlo == false)
                    {
                        continue;
                    }

                    if (strategyKVP.Value.Settings != null)
                    {
                        strategyKVP.Value.Settings.MontecarloDays = (EnableCheckBox.Checked ? -1 : IntegerInput.Value);
                        strategyKVP.Value.Settings.MontecarloStandardDeviations = doubleInput_HistorialVolatilitySTDs.Value;

                        strategyKVP.Value.Settings.MontecarloETFStandardDeviations = this.ValueInput.Value;
                    }

                    strategyKVP.Value.Changed = true;
                }
            }

            // Only the day count and standard deviations are saved globally. The ETF value is not.
            if (checkBoxX4.Checked)
            {
                beeSettings.Iceberg.Strategy.Montecarlo.Days = (EnableCheckBox.Checked ? -1 : IntegerInput.Value);
                beeSettings.Iceberg.Strategy.Montecarlo.StdDevs = doubleInput_HistorialVolatilitySTDs.Value;
            }
        }

        /// <summary>
        /// Places labels in column 1 and editors in column 2 of the layout grid. The day editor has
        /// a minimum of 1, and both decimal editors accept 0.01 to 100.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.labelSliding = new System.Windows.Forms.Label();
            this.LabelCaption = new System.Windows.Forms.Label();
            this.labelStdDevs = new System.Windows.Forms.Label();
            this.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.IntegerInput = new DevComponents.Editors.IntegerInput();
            this.doubleInput_HistorialVolatilitySTDs = new beeUI.beeDoubleInput();
            this.checkBoxX4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelEtfStdDevs = new System.Windows.Forms.Label();
            this.ValueInput = new beeUI.beeDoubleInput();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntegerInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput_HistorialVolatilitySTDs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueInput)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.LayoutPanel);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // LayoutPanel
            // 
            resources.ApplyResources(this.LayoutPanel, "LayoutPanel");
            this.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.LayoutPanel.Controls.Add(this.labelSliding, 1, 3);
            this.LayoutPanel.Controls.Add(this.LabelCaption, 1, 4);
            this.LayoutPanel.Controls.Add(this.labelStdDevs, 1, 5);
            this.LayoutPanel.Controls.Add(this.EnableCheckBox, 2, 3);
            this.LayoutPanel.Controls.Add(this.IntegerInput, 2, 4);
            this.LayoutPanel.Controls.Add(this.doubleInput_HistorialVolatilitySTDs, 2, 5);
            this.LayoutPanel.Controls.Add(this.checkBoxX4, 2, 7);
            this.LayoutPanel.Controls.Add(this.labelEtfStdDevs, 1, 6);
            this.LayoutPanel.Controls.Add(this.ValueInput, 2, 6);
            this.LayoutPanel.Controls.Add(this.labelTitle, 1, 1);
            this.LayoutPanel.Name = "LayoutPanel";
            // 
            // labelSliding
            // 
            resources.ApplyResources(this.labelSliding, "labelSliding");
            this.labelSliding.Name = "labelSliding";
            // 
            // LabelCaption
            // 
            resources.ApplyResources(this.LabelCaption, "LabelCaption");
            this.LabelCaption.Name = "LabelCaption";
            // 
            // labelStdDevs
            // 
            resources.ApplyResources(this.labelStdDevs, "labelStdDevs");
            this.labelStdDevs.Name = "labelStdDevs";
            // 
            // EnableCheckBox
            // 
            resources.ApplyResources(this.EnableCheckBox, "EnableCheckBox");
            this.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.EnableCheckBox.Name = "EnableCheckBox";
            this.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // IntegerInput
            // 
            resources.ApplyResources(this.IntegerInput, "IntegerInput");
            this.IntegerInput.AllowEmptyState = false;
            this.IntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.IntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.IntegerInput.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("IntegerInput.ButtonCalculator.DisplayPosition")));
            this.IntegerInput.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput.ButtonCalculator.Image")));
            this.IntegerInput.ButtonCalculator.Text = resources.GetString("IntegerInput.ButtonCalculator.Text");
            this.IntegerInput.ButtonCalculator.Tooltip = resources.GetString("IntegerInput.ButtonCalculator.Tooltip");
            this.IntegerInput.ButtonClear.DisplayPosition = ((int)(resources.GetObject("IntegerInput.ButtonClear.DisplayPosition")));
            this.IntegerInput.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput.ButtonClear.Image")));
            this.IntegerInput.ButtonClear.Text = resources.GetString("IntegerInput.ButtonClear.Text");
            this.IntegerInput.ButtonClear.Tooltip = resources.GetString("IntegerInput.ButtonClear.Tooltip");
            this.IntegerInput.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("IntegerInput.ButtonCustom.DisplayPosition")));
            this.IntegerInput.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput.ButtonCustom.Image")));
            this.IntegerInput.ButtonCustom.Text = resources.GetString("IntegerInput.ButtonCustom.Text");
            this.IntegerInput.ButtonCustom.Tooltip = resources.GetString("IntegerInput.ButtonCustom.Tooltip");
            this.IntegerInput.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("IntegerInput.ButtonCustom2.DisplayPosition")));
            this.IntegerInput.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput.ButtonCustom2.Image")));
            this.IntegerInput.ButtonCustom2.Text = resources.GetString("IntegerInput.ButtonCustom2.Text");
            this.IntegerInput.ButtonCustom2.Tooltip = resources.GetString("IntegerInput.ButtonCustom2.Tooltip");
            this.IntegerInput.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("IntegerInput.ButtonDropDown.DisplayPosition")));
            this.IntegerInput.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput.ButtonDropDown.Image")));
            this.IntegerInput.ButtonDropDown.Text = resources.GetString("IntegerInput.ButtonDropDown.Text");
            this.IntegerInput.ButtonDropDown.Tooltip = resources.GetString("IntegerInput.ButtonDropDown.Tooltip");
            this.IntegerInput.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("IntegerInput.ButtonFreeText.DisplayPosition")));
            this.IntegerInput.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("IntegerInput.ButtonFreeText.Image")));
            this.IntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.IntegerInput.ButtonFreeText.Text = resources.GetString("IntegerInput.ButtonFreeText.Text");
            this.IntegerInput.ButtonFreeText.Tooltip = resources.GetString("IntegerInput.ButtonFreeText.Tooltip");
            this.IntegerInput.MinValue = 1;
            this.IntegerInput.Name = "IntegerInput";
            this.IntegerInput.ShowUpDown = true;
            this.IntegerInput.Value = 1;
            // 
            // doubleInput_HistorialVolatilitySTDs
            // 
            resources.ApplyResources(this.doubleInput_HistorialVolatilitySTDs, "doubleInput_HistorialVolatilitySTDs");
            this.doubleInput_HistorialVolatilitySTDs.AllowEmptyState = false;
            this.doubleInput_HistorialVolatilitySTDs.AutoSetDisplayFormat = true;
            this.doubleInput_HistorialVolatilitySTDs.AutoSetIncrement = false;
            this.doubleInput_HistorialVolatilitySTDs.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput_HistorialVolatilitySTDs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput_HistorialVolatilitySTDs.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonCalculator.DisplayPosition")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonCalculator.Image")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonCalculator.Text = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonCalculator.Text");
            this.doubleInput_HistorialVolatilitySTDs.ButtonCalculator.Tooltip = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonCalculator.Tooltip");
            this.doubleInput_HistorialVolatilitySTDs.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonClear.DisplayPosition")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonClear.Image")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonClear.Text = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonClear.Text");
            this.doubleInput_HistorialVolatilitySTDs.ButtonClear.Tooltip = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonClear.Tooltip");
            this.doubleInput_HistorialVolatilitySTDs.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonCustom.DisplayPosition")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonCustom.Image")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonCustom.Text = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonCustom.Text");
            this.doubleInput_HistorialVolatilitySTDs.ButtonCustom.Tooltip = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonCustom.Tooltip");
            this.doubleInput_HistorialVolatilitySTDs.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonCustom2.DisplayPosition")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonCustom2.Image")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonCustom2.Text = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonCustom2.Text");
            this.doubleInput_HistorialVolatilitySTDs.ButtonCustom2.Tooltip = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonCustom2.Tooltip");
            this.doubleInput_HistorialVolatilitySTDs.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonDropDown.DisplayPosition")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonDropDown.Image")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonDropDown.Text = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonDropDown.Text");
            this.doubleInput_HistorialVolatilitySTDs.ButtonDropDown.Tooltip = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonDropDown.Tooltip");
            this.doubleInput_HistorialVolatilitySTDs.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonFreeText.DisplayPosition")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInput_HistorialVolatilitySTDs.ButtonFreeText.Image")));
            this.doubleInput_HistorialVolatilitySTDs.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput_HistorialVolatilitySTDs.ButtonFreeText.Text = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonFreeText.Text");
            this.doubleInput_HistorialVolatilitySTDs.ButtonFreeText.Tooltip = resources.GetString("doubleInput_HistorialVolatilitySTDs.ButtonFreeText.Tooltip");
            this.doubleInput_HistorialVolatilitySTDs.DisplayFormat = "0.00";
            this.doubleInput_HistorialVolatilitySTDs.Increment = 1D;
            this.doubleInput_HistorialVolatilitySTDs.MaxValue = 100D;
            this.doubleInput_HistorialVolatilitySTDs.MinValue = 0.01D;
            this.doubleInput_HistorialVolatilitySTDs.Name = "doubleInput_HistorialVolatilitySTDs";
            this.doubleInput_HistorialVolatilitySTDs.ShowUpDown = true;
            this.doubleInput_HistorialVolatilitySTDs.Value = 2D;
            this.doubleInput_HistorialVolatilitySTDs.ValueChangedTrigger = ((DevComponents.Editors.eTriggerType)(2));
            // 
            // checkBoxX4
            // 
            resources.ApplyResources(this.checkBoxX4, "checkBoxX4");
            this.checkBoxX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX4.Name = "checkBoxX4";
            this.checkBoxX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelEtfStdDevs
            // 
            resources.ApplyResources(this.labelEtfStdDevs, "labelEtfStdDevs");
            this.labelEtfStdDevs.Name = "labelEtfStdDevs";
            // 
            // ValueInput
            // 
            resources.ApplyResources(this.ValueInput, "ValueInput");
            this.ValueInput.AllowEmptyState = false;
            this.ValueInput.AutoSetDisplayFormat = true;
            this.ValueInput.AutoSetIncrement = false;
            this.ValueInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ValueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ValueInput.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("ValueInput.ButtonCalculator.DisplayPosition")));
            this.ValueInput.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("ValueInput.ButtonCalculator.Image")));
            this.ValueInput.ButtonCalculator.Text = resources.GetString("ValueInput.ButtonCalculator.Text");
            this.ValueInput.ButtonCalculator.Tooltip = resources.GetString("ValueInput.ButtonCalculator.Tooltip");
            this.ValueInput.ButtonClear.DisplayPosition = ((int)(resources.GetObject("ValueInput.ButtonClear.DisplayPosition")));
            this.ValueInput.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("ValueInput.ButtonClear.Image")));
            this.ValueInput.ButtonClear.Text = resources.GetString("ValueInput.ButtonClear.Text");
            this.ValueInput.ButtonClear.Tooltip = resources.GetString("ValueInput.ButtonClear.Tooltip");
            this.ValueInput.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("ValueInput.ButtonCustom.DisplayPosition")));
            this.ValueInput.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("ValueInput.ButtonCustom.Image")));
            this.ValueInput.ButtonCustom.Text = resources.GetString("ValueInput.ButtonCustom.Text");
            this.ValueInput.ButtonCustom.Tooltip = resources.GetString("ValueInput.ButtonCustom.Tooltip");
            this.ValueInput.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("ValueInput.ButtonCustom2.DisplayPosition")));
            this.ValueInput.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("ValueInput.ButtonCustom2.Image")));
            this.ValueInput.ButtonCustom2.Text = resources.GetString("ValueInput.ButtonCustom2.Text");
            this.ValueInput.ButtonCustom2.Tooltip = resources.GetString("ValueInput.ButtonCustom2.Tooltip");
            this.ValueInput.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("ValueInput.ButtonDropDown.DisplayPosition")));
            this.ValueInput.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("ValueInput.ButtonDropDown.Image")));
            this.ValueInput.ButtonDropDown.Text = resources.GetString("ValueInput.ButtonDropDown.Text");
            this.ValueInput.ButtonDropDown.Tooltip = resources.GetString("ValueInput.ButtonDropDown.Tooltip");
            this.ValueInput.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("ValueInput.ButtonFreeText.DisplayPosition")));
            this.ValueInput.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("ValueInput.ButtonFreeText.Image")));
            this.ValueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.ValueInput.ButtonFreeText.Text = resources.GetString("ValueInput.ButtonFreeText.Text");
            this.ValueInput.ButtonFreeText.Tooltip = resources.GetString("ValueInput.ButtonFreeText.Tooltip");
            this.ValueInput.DisplayFormat = "0.00";
            this.ValueInput.Increment = 1D;
            this.ValueInput.MaxValue = 100D;
            this.ValueInput.MinValue = 0.01D;
            this.ValueInput.Name = "ValueInput";
            this.ValueInput.ShowUpDown = true;
            this.ValueInput.Value = 3D;
            this.ValueInput.ValueChangedTrigger = ((DevComponents.Editors.eTriggerType)(2));
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.LayoutPanel.SetColumnSpan(this.labelTitle, 2);
            this.labelTitle.Name = "labelTitle";
            // 
            // PortfolioForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "PortfolioForm";
            this.panelEx1.ResumeLayout(false);
            this.LayoutPanel.ResumeLayout(false);
            this.LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntegerInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput_HistorialVolatilitySTDs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueInput)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
