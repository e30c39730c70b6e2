using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using unvell.D2DLib;

using beeUI;
using StockChartDX;
using DataFeed;
using lorreRia;

namespace App.PriceStyles
{
    partial class VolumeByPriceSettingsForm
    {
        StockChartDX.VolumeByPriceParameters _params = null;

        beeTableLayoutPanel tableLayoutPanel1;

        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label label5;
        ComboBoxEx cboBarColoring;

        CheckBoxX chkDisplayValues;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeByPriceSettingsForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SizeLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cboDrawOn = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cboBarColoring = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.FillColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.cpbSellColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.BorderColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.chkDisplayValues = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.OpacityLabel = new System.Windows.Forms.Label();
            this.dblBars = new beeUI.beeDoubleInput();
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dblBars)).BeginInit();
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
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.SizeLabel, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cboDrawOn, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboBarColoring, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.FillColorButton, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cpbSellColor, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.BorderColorButton, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkDisplayValues, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.OpacityLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dblBars, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // SizeLabel
            // 
            resources.ApplyResources(this.SizeLabel, "label7");
            this.SizeLabel.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cboDrawOn
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cboDrawOn, 2);
            this.cboDrawOn.DisplayMember = "Text";
            resources.ApplyResources(this.cboDrawOn, "cboDrawOn");
            this.cboDrawOn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrawOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrawOn.FormattingEnabled = true;
            this.cboDrawOn.Name = "cboDrawOn";
            this.cboDrawOn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cboBarColoring
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cboBarColoring, 2);
            this.cboBarColoring.DisplayMember = "Text";
            resources.ApplyResources(this.cboBarColoring, "cboBarColoring");
            this.cboBarColoring.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBarColoring.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBarColoring.FormattingEnabled = true;
            this.cboBarColoring.Name = "cboBarColoring";
            this.cboBarColoring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FillColorButton
            // 
            this.FillColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.FillColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.FillColorButton, "cpbBuyColor");
            this.FillColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbBuyColor.Image")));
            this.FillColorButton.Name = "cpbBuyColor";
            this.FillColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.FillColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbSellColor
            // 
            this.cpbSellColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbSellColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.cpbSellColor, "cpbSellColor");
            this.cpbSellColor.Image = ((System.Drawing.Image)(resources.GetObject("cpbSellColor.Image")));
            this.cpbSellColor.Name = "cpbSellColor";
            this.cpbSellColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbSellColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // BorderColorButton
            // 
            this.BorderColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BorderColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.BorderColorButton, "cpbUniformColor");
            this.BorderColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbUniformColor.Image")));
            this.BorderColorButton.Name = "cpbUniformColor";
            this.BorderColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.BorderColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkDisplayValues
            // 
            // 
            // 
            // 
            this.chkDisplayValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkDisplayValues, "chkDisplayValues");
            this.chkDisplayValues.Name = "chkDisplayValues";
            this.chkDisplayValues.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OpacityLabel
            // 
            resources.ApplyResources(this.OpacityLabel, "label10");
            this.OpacityLabel.Name = "label10";
            // 
            // dblBars
            // 
            this.dblBars.AllowEmptyState = false;
            this.dblBars.AutoSetDisplayFormat = true;
            this.dblBars.AutoSetIncrement = false;
            // 
            // 
            // 
            this.dblBars.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dblBars.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dblBars.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.dblBars, 2);
            this.dblBars.DisplayFormat = "##0.000%";
            resources.ApplyResources(this.dblBars, "dblBars");
            this.dblBars.Increment = 1D;
            this.dblBars.MinValue = 1E-08D;
            this.dblBars.Name = "dblBars";
            this.dblBars.ShowUpDown = true;
            this.dblBars.Value = 1D;
            this.dblBars.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ValueChanged;
            // 
            // ctlStrategySettingsVolumeByPrice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "ctlStrategySettingsVolumeByPrice";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dblBars)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private PanelEx panelEx1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private ComboBoxEx cboDrawOn;
        private ColorPickerButton cpbSellColor;
        private beeDoubleInput dblBars;
        private System.ComponentModel.IContainer components = null;
    }
}
