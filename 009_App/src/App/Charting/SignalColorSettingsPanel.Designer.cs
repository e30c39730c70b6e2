using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using unvell.D2DLib;
using System.ComponentModel.Design;
using miraFen.Controls;
using miraFen.Resources;

namespace App.Charting
{
    partial class SignalColorSettingsPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalColorSettingsPanel));
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.primaryHeaderLabel = new System.Windows.Forms.Label();
            this.secondaryHeaderLabel = new System.Windows.Forms.Label();
            this.longLabel = new System.Windows.Forms.Label();
            this.shortLabel = new System.Windows.Forms.Label();
            this.exitLabel = new System.Windows.Forms.Label();
            this.exactHeaderLabel = new System.Windows.Forms.Label();
            this.entryExactLabel = new System.Windows.Forms.Label();
            this.exitExactLabel = new System.Windows.Forms.Label();
            this.stopLossLabel = new System.Windows.Forms.Label();
            this.takeProfitLabel = new System.Windows.Forms.Label();
            this.trailingStopLabel = new System.Windows.Forms.Label();
            this.longPrimaryColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.longSecondaryColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.shortPrimaryColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.shortSecondaryColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.exitPrimaryColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.exitSecondaryColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.entryExactColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.exitExactColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.stopLossColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.takeProfitColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.trailingStopColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.resetButton = new DevComponents.DotNetBar.ButtonX();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.layoutPanel.BackColor = TpoPriceStyleEditor.ResolveColor('\u0371', 772);
            resources.ApplyResources(this.layoutPanel, "tableLayoutPanel1");
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-7, rows 1-13)
            this.layoutPanel.ColumnCount = 8;
            this.layoutPanel.RowCount = 14;
            this.layoutPanel.Controls.Add(this.primaryHeaderLabel, 2, 1);
            this.layoutPanel.Controls.Add(this.secondaryHeaderLabel, 5, 1);
            this.layoutPanel.Controls.Add(this.longLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.shortLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.exitLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.exactHeaderLabel, 2, 6);
            this.layoutPanel.Controls.Add(this.entryExactLabel, 1, 7);
            this.layoutPanel.Controls.Add(this.exitExactLabel, 1, 8);
            this.layoutPanel.Controls.Add(this.stopLossLabel, 1, 9);
            this.layoutPanel.Controls.Add(this.takeProfitLabel, 1, 10);
            this.layoutPanel.Controls.Add(this.trailingStopLabel, 1, 11);
            this.layoutPanel.Controls.Add(this.longPrimaryColorPicker, 3, 2);
            this.layoutPanel.Controls.Add(this.longSecondaryColorPicker, 6, 2);
            this.layoutPanel.Controls.Add(this.shortPrimaryColorPicker, 3, 3);
            this.layoutPanel.Controls.Add(this.shortSecondaryColorPicker, 6, 3);
            this.layoutPanel.Controls.Add(this.exitPrimaryColorPicker, 3, 4);
            this.layoutPanel.Controls.Add(this.exitSecondaryColorPicker, 6, 4);
            this.layoutPanel.Controls.Add(this.entryExactColorPicker, 3, 7);
            this.layoutPanel.Controls.Add(this.exitExactColorPicker, 3, 8);
            this.layoutPanel.Controls.Add(this.stopLossColorPicker, 3, 9);
            this.layoutPanel.Controls.Add(this.takeProfitColorPicker, 3, 10);
            this.layoutPanel.Controls.Add(this.trailingStopColorPicker, 3, 11);
            this.layoutPanel.Controls.Add(this.resetButton, 3, 13);
            this.layoutPanel.Name = "tableLayoutPanel1";
            // 
            // label4
            // 
            resources.ApplyResources(this.primaryHeaderLabel, "label4");
            this.layoutPanel.SetColumnSpan(this.primaryHeaderLabel, 3);
            this.primaryHeaderLabel.Name = "label4";
            // 
            // label10
            // 
            resources.ApplyResources(this.secondaryHeaderLabel, "label10");
            this.layoutPanel.SetColumnSpan(this.secondaryHeaderLabel, 3);
            this.secondaryHeaderLabel.Name = "label10";
            // 
            // label5
            // 
            resources.ApplyResources(this.longLabel, "label5");
            this.longLabel.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.shortLabel, "label6");
            this.shortLabel.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.exitLabel, "label7");
            this.exitLabel.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.exactHeaderLabel, "label8");
            this.layoutPanel.SetColumnSpan(this.exactHeaderLabel, 3);
            this.exactHeaderLabel.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.entryExactLabel, "label9");
            this.entryExactLabel.Name = "label9";
            // 
            // label1
            // 
            resources.ApplyResources(this.exitExactLabel, "label1");
            this.exitExactLabel.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.stopLossLabel, "label2");
            this.stopLossLabel.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.takeProfitLabel, "label3");
            this.takeProfitLabel.Name = "label3";
            // 
            // label11
            // 
            resources.ApplyResources(this.trailingStopLabel, "label11");
            this.trailingStopLabel.Name = "label11";
            // 
            // colorPickerButton1
            // 
            this.longPrimaryColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.longPrimaryColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.longPrimaryColorPicker, "colorPickerButton1");
            this.longPrimaryColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton1.Image")));
            this.longPrimaryColorPicker.Name = "colorPickerButton1";
            this.longPrimaryColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton2
            // 
            this.longSecondaryColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.longSecondaryColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.longSecondaryColorPicker, "colorPickerButton2");
            this.longSecondaryColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton2.Image")));
            this.longSecondaryColorPicker.Name = "colorPickerButton2";
            this.longSecondaryColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton3
            // 
            this.shortPrimaryColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.shortPrimaryColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.shortPrimaryColorPicker, "colorPickerButton3");
            this.shortPrimaryColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton3.Image")));
            this.shortPrimaryColorPicker.Name = "colorPickerButton3";
            this.shortPrimaryColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton4
            // 
            this.shortSecondaryColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.shortSecondaryColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.shortSecondaryColorPicker, "colorPickerButton4");
            this.shortSecondaryColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton4.Image")));
            this.shortSecondaryColorPicker.Name = "colorPickerButton4";
            this.shortSecondaryColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton5
            // 
            this.exitPrimaryColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.exitPrimaryColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.exitPrimaryColorPicker, "colorPickerButton5");
            this.exitPrimaryColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton5.Image")));
            this.exitPrimaryColorPicker.Name = "colorPickerButton5";
            this.exitPrimaryColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton6
            // 
            this.exitSecondaryColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.exitSecondaryColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.exitSecondaryColorPicker, "colorPickerButton6");
            this.exitSecondaryColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton6.Image")));
            this.exitSecondaryColorPicker.Name = "colorPickerButton6";
            this.exitSecondaryColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton7
            // 
            this.entryExactColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.entryExactColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.entryExactColorPicker, "colorPickerButton7");
            this.entryExactColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton7.Image")));
            this.entryExactColorPicker.Name = "colorPickerButton7";
            this.entryExactColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton8
            // 
            this.exitExactColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.exitExactColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.exitExactColorPicker, "colorPickerButton8");
            this.exitExactColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton8.Image")));
            this.exitExactColorPicker.Name = "colorPickerButton8";
            this.exitExactColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton9
            // 
            this.stopLossColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.stopLossColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.stopLossColorPicker, "colorPickerButton9");
            this.stopLossColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton9.Image")));
            this.stopLossColorPicker.Name = "colorPickerButton9";
            this.stopLossColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton10
            // 
            this.takeProfitColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.takeProfitColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.takeProfitColorPicker, "colorPickerButton10");
            this.takeProfitColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton10.Image")));
            this.takeProfitColorPicker.Name = "colorPickerButton10";
            this.takeProfitColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton11
            // 
            this.trailingStopColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.trailingStopColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            resources.ApplyResources(this.trailingStopColorPicker, "colorPickerButton11");
            this.trailingStopColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton11.Image")));
            this.trailingStopColorPicker.Name = "colorPickerButton11";
            this.trailingStopColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton12
            // 
            this.layoutPanel.SetColumnSpan(this.resetButton, 4);
            this.resetButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.resetButton, "colorPickerButton12");
            this.resetButton.Name = "colorPickerButton12";
            this.resetButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.resetButton.Click += new System.EventHandler(this.OnStyleButtonClick);
            // 
            // panelEx1
            // 
            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.layoutPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, "panelEx1");
            this.mainPanel.Name = "panelEx1";
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            // 
            // PropertyOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.Name = "PropertyOptionsControl";
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label primaryHeaderLabel;
        private System.Windows.Forms.Label secondaryHeaderLabel;
        private System.Windows.Forms.Label longLabel;
        private System.Windows.Forms.Label shortLabel;
        private System.Windows.Forms.Label exitLabel;
        private System.Windows.Forms.Label exactHeaderLabel;
        private System.Windows.Forms.Label entryExactLabel;
        private System.Windows.Forms.Label exitExactLabel;
        private System.Windows.Forms.Label stopLossLabel;
        private System.Windows.Forms.Label takeProfitLabel;
        private System.Windows.Forms.Label trailingStopLabel;
        private DevComponents.DotNetBar.ColorPickerButton longPrimaryColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton longSecondaryColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton shortPrimaryColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton shortSecondaryColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton exitPrimaryColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton exitSecondaryColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton entryExactColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton exitExactColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton stopLossColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton takeProfitColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton trailingStopColorPicker;
        private DevComponents.DotNetBar.ButtonX resetButton;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        
    }
}
