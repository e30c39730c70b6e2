using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using beeUI;

namespace App.PriceStyles
{
    // TPO
    internal sealed partial class PriceStyleTpoForm
    {
        PanelEx panelEx;

        Label lblReverseChart;
        
        DevComponents.DotNetBar.Controls.CheckBoxX checkFixedChart;

        Label lblColor;
        DevComponents.DotNetBar.ColorPickerButton colorChart;

        CandlesPriceStyleForm.GridContext gridContext;

        protected override void Dispose(bool disposing) {
            if (disposing && gridContext.components != null)
                gridContext.components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceStyleTpoForm));

            panelEx = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            gridContext.grid = new beeUI.beeSuperGrid();
            lblReverseChart = new System.Windows.Forms.Label();
            titleLabel = new System.Windows.Forms.Label();
            gridContext.caption = new System.Windows.Forms.Label();
            firstCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkFixedChart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            secondCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            lblColor = new System.Windows.Forms.Label();
            colorChart = new DevComponents.DotNetBar.ColorPickerButton();
            
            panelEx.SuspendLayout();
            layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx
            // 
            panelEx.CanvasColor = System.Drawing.Color.Empty;
            panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add(this.layoutPanel);
            panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx, "panelEx");
            panelEx.Name = "panelEx";
            panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            // 
            // tlpContainer
            // 
            layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.layoutPanel, "tlpContainer");
            layoutPanel.Controls.Add(gridContext.grid, 1, 1);
            layoutPanel.Controls.Add(lblReverseChart, 1, 2);
            layoutPanel.Controls.Add(titleLabel, 1, 3);
            layoutPanel.Controls.Add(gridContext.caption, 1, 4);
            layoutPanel.Controls.Add(firstCheckBox, 3, 2);
            layoutPanel.Controls.Add(checkFixedChart, 3, 3);
            layoutPanel.Controls.Add(secondCheckBox, 3, 4);
            layoutPanel.Controls.Add(lblColor, 1, 5);
            layoutPanel.Controls.Add(this.colorChart, 3, 5);
            layoutPanel.Name = "tlpContainer";
            // 
            // sgCondition
            // 
            gridContext.grid.BackColor = System.Drawing.SystemColors.Window;
            layoutPanel.SetColumnSpan(gridContext.grid, 4);
            resources.ApplyResources(gridContext.grid, "sgCondition");
            gridContext.grid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            gridContext.grid.ForeColor = System.Drawing.Color.Black;
            gridContext.grid.Name = "sgCondition";
            gridContext.grid.PrimaryGrid.DefaultRowHeight = 24;
            gridContext.grid.PrimaryGrid.ShowRowGridIndex = true;
            // 
            // lblReverseChart
            // 
            resources.ApplyResources(this.lblReverseChart, "lblReverseChart");
            layoutPanel.SetColumnSpan(this.lblReverseChart, 2);
            lblReverseChart.Name = "lblReverseChart";
            // 
            // lblFixedChart
            // 
            resources.ApplyResources(this.titleLabel, "lblFixedChart");
            layoutPanel.SetColumnSpan(this.titleLabel, 2);
            titleLabel.Name = "lblFixedChart";
            // 
            // lblShowVolume
            // 
            resources.ApplyResources(gridContext.caption, "lblShowVolume");
            layoutPanel.SetColumnSpan(gridContext.caption, 2);
            gridContext.caption.Name = "lblShowVolume";
            // 
            // checkReverseChart
            // 
            this.firstCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(this.firstCheckBox, 2);
            resources.ApplyResources(this.firstCheckBox, "checkBoxX1");
            this.firstCheckBox.Name = "checkBoxX1";
            this.firstCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkFixedChart
            // 
            this.checkFixedChart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(this.checkFixedChart, 2);
            resources.ApplyResources(this.checkFixedChart, "checkBoxX2");
            this.checkFixedChart.Name = "checkBoxX2";
            this.checkFixedChart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkShowVolume
            //
            this.secondCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            layoutPanel.SetColumnSpan(this.secondCheckBox, 2);
            resources.ApplyResources(this.secondCheckBox, "checkBoxX1");
            this.secondCheckBox.Name = "checkBoxX1";
            this.secondCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.lblColor, "lblColor");
            // 
            // lblColor
            // 
            layoutPanel.SetColumnSpan(this.lblColor, 2);
            lblColor.Name = "lblColor";
            // 
            // colorChart
            // 
            this.colorChart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorChart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorChart, "gridTableMeasureColumn4");
            this.colorChart.Image = ((System.Drawing.Image)(resources.GetObject("btnGridColor.Image")));
            this.colorChart.Name = "gridTableMeasureColumn4";
            this.colorChart.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorChart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // PriceStyleTpoForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.Name = "CtlPriceStyleTPO";
            this.panelEx.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        enum Cols
        {
            Active,
            Label,
            Price
        }
    }    
}
