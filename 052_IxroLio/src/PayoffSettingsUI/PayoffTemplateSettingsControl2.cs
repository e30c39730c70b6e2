/*
 * Edits four colors of a payoff chart template through color picker buttons laid out in a table.
 * DisplaySettings copies the template's colors into the buttons, and ApplySettings writes the
 * buttons' colors back to the same properties.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;

namespace PayoffSettingsUI
{
    internal sealed partial class PayoffTemplateSettingsControl2 : UserControl, IPayoffSettingsView
    {
        public PayoffTemplateSettingsControl2()
        {
            InitializeComponent();
        }

        public void DisplaySettings(StrategyContext context, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings)
        {
            // With either argument null, the buttons keep the colors they already show.
            if (context == null || template == null) return;

            this.btnCrossedUpBarColor.SelectedColor = template.CrossedUpBarColor;
            this.btnCrossedDownOpenInterestBarColor.SelectedColor = template.CrossedDownBarColor;
            this.colorPickerGroup.ColorButton.SelectedColor = template.Crossed_DPD_OI_CallColor;
            this.btnCrossedDownOpenInterestPutBarColor.SelectedColor = template.Crossed_DPD_OI_PutColor;
        }

        public bool ApplySettings(StrategyContext context, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings)
        {
            if (context == null) return false;
            // A null template is logged as a warning, but a null context returns false without
            // logging; the template is left untouched in both cases.
            if (template == null)
            {
                Logger.Instance.LogWarning("AppleSettings");
                return false;
            }

            template.CrossedUpBarColor = this.btnCrossedUpBarColor.SelectedColor;
            template.CrossedDownBarColor = this.btnCrossedDownOpenInterestBarColor.SelectedColor;
            template.Crossed_DPD_OI_CallColor = this.colorPickerGroup.ColorButton.SelectedColor;
            template.Crossed_DPD_OI_PutColor = this.btnCrossedDownOpenInterestPutBarColor.SelectedColor;
            return true;
        }

        /// <summary>
        /// Each label sits in column 1 spanning two columns, with its color button in column 3 of
        /// the same row, rows 1 to 4.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PayoffTemplateSettingsControl2));
            this.tableLayoutPanel2 = new beeTableLayoutPanel();
            this.colorPickerGroup.FirstLabel = new Label();
            this.label5 = new Label();
            this.label8 = new Label();
            this.colorPickerGroup.SecondLabel = new Label();
            this.btnCrossedUpBarColor = new ColorPickerButton();
            this.btnCrossedDownOpenInterestBarColor = new ColorPickerButton();
            this.colorPickerGroup.ColorButton = new ColorPickerButton();
            this.btnCrossedDownOpenInterestPutBarColor = new ColorPickerButton();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.colorPickerGroup.FirstLabel, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label5, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label8, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.colorPickerGroup.SecondLabel, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.btnCrossedUpBarColor, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnCrossedDownOpenInterestBarColor, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.colorPickerGroup.ColorButton, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.btnCrossedDownOpenInterestPutBarColor, 3, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.colorPickerGroup.FirstLabel, "label1");
            this.tableLayoutPanel2.SetColumnSpan(this.colorPickerGroup.FirstLabel, 2);
            this.colorPickerGroup.FirstLabel.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.tableLayoutPanel2.SetColumnSpan(this.label5, 2);
            this.label5.Name = "label5";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.tableLayoutPanel2.SetColumnSpan(this.label8, 2);
            this.label8.Name = "label8";
            // 
            // label2
            // 
            resources.ApplyResources(this.colorPickerGroup.SecondLabel, "label2");
            this.tableLayoutPanel2.SetColumnSpan(this.colorPickerGroup.SecondLabel, 2);
            this.colorPickerGroup.SecondLabel.Name = "label2";
            // 
            // btnCrossedUpBarColor
            // 
            this.btnCrossedUpBarColor.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCrossedUpBarColor, "btnCrossedUpBarColor");
            this.btnCrossedUpBarColor.Image = (Image)resources.GetObject("btnCrossedUpBarColor.Image");
            this.btnCrossedUpBarColor.Name = "btnCrossedUpBarColor";
            this.btnCrossedUpBarColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnCrossedUpBarColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnCrossedDownOpenInterestBarColor
            // 
            this.btnCrossedDownOpenInterestBarColor.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCrossedDownOpenInterestBarColor, "btnCrossedDownOpenInterestBarColor");
            this.btnCrossedDownOpenInterestBarColor.Image = (Image)resources.GetObject("btnCrossedDownOpenInterestBarColor.Image");
            this.btnCrossedDownOpenInterestBarColor.Name = "btnCrossedDownOpenInterestBarColor";
            this.btnCrossedDownOpenInterestBarColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnCrossedDownOpenInterestBarColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnCrossedDownOpenInterestCallBarColor
            // 
            this.colorPickerGroup.ColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerGroup.ColorButton, "btnCrossedDownOpenInterestCallBarColor");
            this.colorPickerGroup.ColorButton.Image = (Image)resources.GetObject("btnCrossedDownOpenInterestCallBarColor.Image");
            this.colorPickerGroup.ColorButton.Name = "btnCrossedDownOpenInterestCallBarColor";
            this.colorPickerGroup.ColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorPickerGroup.ColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnCrossedDownOpenInterestPutBarColor
            // 
            this.btnCrossedDownOpenInterestPutBarColor.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCrossedDownOpenInterestPutBarColor, "btnCrossedDownOpenInterestPutBarColor");
            this.btnCrossedDownOpenInterestPutBarColor.Image = (Image)resources.GetObject("btnCrossedDownOpenInterestPutBarColor.Image");
            this.btnCrossedDownOpenInterestPutBarColor.Name = "btnCrossedDownOpenInterestPutBarColor";
            this.btnCrossedDownOpenInterestPutBarColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnCrossedDownOpenInterestPutBarColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlPayoffTemplateOpenInterest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel2);
            this.DoubleBuffered = true;
            this.Name = "ctlPayoffTemplateOpenInterest";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
