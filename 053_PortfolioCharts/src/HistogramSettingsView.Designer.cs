namespace PortfolioCharts
{
    partial class HistogramSettingsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                portfolioData = null;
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(HistogramSettingsView));
            this.tlv_ = new global::beeUI.beeTableLayoutPanel();
            this.lp_Color = new global::System.Windows.Forms.Label();
            this.lp_Transparency = new global::System.Windows.Forms.Label();
            this.lp_BackgroundTop = new global::System.Windows.Forms.Label();
            this.lp_BackgroundBottom = new global::System.Windows.Forms.Label();
            this.lp_Foreground = new global::System.Windows.Forms.Label();
            this.lp_Grid = new global::System.Windows.Forms.Label();
            this.lp_Theoretical = new global::System.Windows.Forms.Label();
            this.lp_StrategyAdjusted = new global::System.Windows.Forms.Label();
            this.lp_PortfolioAdjusted = new global::System.Windows.Forms.Label();
            this.lp_ExcludeZeroStrategies = new global::System.Windows.Forms.Label();
            this.cbx_ExcludeZeroStrategies = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.clp_BackgroundTop = new DevComponents.DotNetBar.ColorPickerButton();
            this.clp_BackgroundBottom = new DevComponents.DotNetBar.ColorPickerButton();
            this.clp_Foreground = new DevComponents.DotNetBar.ColorPickerButton();
            this.clp_Grid = new DevComponents.DotNetBar.ColorPickerButton();
            this.clp_Theoretical = new DevComponents.DotNetBar.ColorPickerButton();
            this.clp_StrategyAdjusted = new DevComponents.DotNetBar.ColorPickerButton();
            this.clp_PortfolioAdjusted = new DevComponents.DotNetBar.ColorPickerButton();
            this.nud_TheoreticalTransparency = new DevComponents.Editors.IntegerInput();
            this.nud_StrategyAdjustedTransparency = new DevComponents.Editors.IntegerInput();
            this.nud_PortfolioAdjustedTransparency = new DevComponents.Editors.IntegerInput();
            this.pex_ = new global::DevComponents.DotNetBar.PanelEx();
            this.tlv_.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.nud_TheoreticalTransparency)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nud_StrategyAdjustedTransparency)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nud_PortfolioAdjustedTransparency)).BeginInit();
            this.pex_.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlv_
            // 
            this.tlv_.BackColor = global::System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlv_, "tlv_");
            this.tlv_.Controls.Add(this.lp_Color, 2, 1);
            this.tlv_.Controls.Add(this.lp_Transparency, 3, 1);
            this.tlv_.Controls.Add(this.lp_BackgroundTop, 1, 2);
            this.tlv_.Controls.Add(this.lp_BackgroundBottom, 1, 3);
            this.tlv_.Controls.Add(this.lp_Foreground, 1, 4);
            this.tlv_.Controls.Add(this.lp_Grid, 1, 5);
            this.tlv_.Controls.Add(this.lp_Theoretical, 1, 6);
            this.tlv_.Controls.Add(this.lp_StrategyAdjusted, 1, 7);
            this.tlv_.Controls.Add(this.lp_PortfolioAdjusted, 1, 8);
            this.tlv_.Controls.Add(this.lp_ExcludeZeroStrategies, 1, 9);
            this.tlv_.Controls.Add(this.cbx_ExcludeZeroStrategies, 2, 9);
            this.tlv_.Controls.Add(this.clp_BackgroundTop, 2, 2);
            this.tlv_.Controls.Add(this.clp_BackgroundBottom, 2, 3);
            this.tlv_.Controls.Add(this.clp_Foreground, 2, 4);
            this.tlv_.Controls.Add(this.clp_Grid, 2, 5);
            this.tlv_.Controls.Add(this.clp_Theoretical, 2, 6);
            this.tlv_.Controls.Add(this.clp_StrategyAdjusted, 2, 7);
            this.tlv_.Controls.Add(this.clp_PortfolioAdjusted, 2, 8);
            this.tlv_.Controls.Add(this.nud_TheoreticalTransparency, 3, 6);
            this.tlv_.Controls.Add(this.nud_StrategyAdjustedTransparency, 3, 7);
            this.tlv_.Controls.Add(this.nud_PortfolioAdjustedTransparency, 3, 8);
            this.tlv_.Name = "tlv_";
            // 
            // lp_Color
            // 
            resources.ApplyResources(this.lp_Color, "lp_Color");
            this.lp_Color.Name = "lp_Color";
            // 
            // lp_Transparency
            // 
            resources.ApplyResources(this.lp_Transparency, "lp_Transparency");
            this.lp_Transparency.Name = "lp_Transparency";
            // 
            // lp_BackgroundTop
            // 
            resources.ApplyResources(this.lp_BackgroundTop, "lp_BackgroundTop");
            this.lp_BackgroundTop.Name = "lp_BackgroundTop";
            // 
            // lp_BackgroundBottom
            // 
            resources.ApplyResources(this.lp_BackgroundBottom, "lp_BackgroundBottom");
            this.lp_BackgroundBottom.Name = "lp_BackgroundBottom";
            // 
            // lp_Foreground
            // 
            resources.ApplyResources(this.lp_Foreground, "lp_Foreground");
            this.lp_Foreground.Name = "lp_Foreground";
            // 
            // lp_Grid
            // 
            resources.ApplyResources(this.lp_Grid, "lp_Grid");
            this.lp_Grid.Name = "lp_Grid";
            // 
            // lp_Theoretical
            // 
            resources.ApplyResources(this.lp_Theoretical, "lp_Theoretical");
            this.lp_Theoretical.Name = "lp_Theoretical";
            // 
            // lp_StrategyAdjusted
            // 
            resources.ApplyResources(this.lp_StrategyAdjusted, "lp_StrategyAdjusted");
            this.lp_StrategyAdjusted.Name = "lp_StrategyAdjusted";
            // 
            // lp_PortfolioAdjusted
            // 
            resources.ApplyResources(this.lp_PortfolioAdjusted, "lp_PortfolioAdjusted");
            this.lp_PortfolioAdjusted.Name = "lp_PortfolioAdjusted";
            // 
            // lp_ExcludeZeroStrategies
            // 
            resources.ApplyResources(this.lp_ExcludeZeroStrategies, "lp_ExcludeZeroStrategies");
            this.lp_ExcludeZeroStrategies.Name = "lp_ExcludeZeroStrategies";
            // 
            // cbx_ExcludeZeroStrategies
            // 
            // 
            // 
            // 
            this.cbx_ExcludeZeroStrategies.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbx_ExcludeZeroStrategies, "cbx_ExcludeZeroStrategies");
            this.cbx_ExcludeZeroStrategies.Name = "cbx_ExcludeZeroStrategies";
            this.cbx_ExcludeZeroStrategies.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clp_BackgroundTop
            // 
            this.clp_BackgroundTop.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clp_BackgroundTop, "clp_BackgroundTop");
            this.clp_BackgroundTop.Image = ((global::System.Drawing.Image)(resources.GetObject("clp_BackgroundTop.Image")));
            this.clp_BackgroundTop.Name = "clp_BackgroundTop";
            this.clp_BackgroundTop.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
            this.clp_BackgroundTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clp_BackgroundBottom
            // 
            this.clp_BackgroundBottom.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clp_BackgroundBottom, "clp_BackgroundBottom");
            this.clp_BackgroundBottom.Image = ((global::System.Drawing.Image)(resources.GetObject("clp_BackgroundBottom.Image")));
            this.clp_BackgroundBottom.Name = "clp_BackgroundBottom";
            this.clp_BackgroundBottom.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
            this.clp_BackgroundBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clp_Foreground
            // 
            this.clp_Foreground.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clp_Foreground, "clp_Foreground");
            this.clp_Foreground.Image = ((global::System.Drawing.Image)(resources.GetObject("clp_Foreground.Image")));
            this.clp_Foreground.Name = "clp_Foreground";
            this.clp_Foreground.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
            this.clp_Foreground.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clp_Grid
            // 
            this.clp_Grid.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clp_Grid, "clp_Grid");
            this.clp_Grid.Image = ((global::System.Drawing.Image)(resources.GetObject("clp_Grid.Image")));
            this.clp_Grid.Name = "clp_Grid";
            this.clp_Grid.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
            this.clp_Grid.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clp_Theoretical
            // 
            this.clp_Theoretical.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clp_Theoretical, "clp_Theoretical");
            this.clp_Theoretical.Image = ((global::System.Drawing.Image)(resources.GetObject("clp_Theoretical.Image")));
            this.clp_Theoretical.Name = "clp_Theoretical";
            this.clp_Theoretical.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
            this.clp_Theoretical.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clp_StrategyAdjusted
            // 
            this.clp_StrategyAdjusted.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clp_StrategyAdjusted, "clp_StrategyAdjusted");
            this.clp_StrategyAdjusted.Image = ((global::System.Drawing.Image)(resources.GetObject("clp_StrategyAdjusted.Image")));
            this.clp_StrategyAdjusted.Name = "clp_StrategyAdjusted";
            this.clp_StrategyAdjusted.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
            this.clp_StrategyAdjusted.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clp_PortfolioAdjusted
            // 
            this.clp_PortfolioAdjusted.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clp_PortfolioAdjusted, "clp_PortfolioAdjusted");
            this.clp_PortfolioAdjusted.Image = ((global::System.Drawing.Image)(resources.GetObject("clp_PortfolioAdjusted.Image")));
            this.clp_PortfolioAdjusted.Name = "clp_PortfolioAdjusted";
            this.clp_PortfolioAdjusted.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
            this.clp_PortfolioAdjusted.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // nud_TheoreticalTransparency
            // 
            // 
            // 
            // 
            this.nud_TheoreticalTransparency.BackgroundStyle.Class = resources.GetString("resource.Class9");
            this.nud_TheoreticalTransparency.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.nud_TheoreticalTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.nud_TheoreticalTransparency, "nud_TheoreticalTransparency");
            this.nud_TheoreticalTransparency.MaxValue = 255;
            this.nud_TheoreticalTransparency.MinValue = 0;
            this.nud_TheoreticalTransparency.Name = "nud_TheoreticalTransparency";
            this.nud_TheoreticalTransparency.ShowUpDown = true;
            this.nud_TheoreticalTransparency.Value = 255;
            // 
            // nud_StrategyAdjustedTransparency
            // 
            // 
            // 
            // 
            this.nud_StrategyAdjustedTransparency.BackgroundStyle.Class = resources.GetString("resource.Class8");
            this.nud_StrategyAdjustedTransparency.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.nud_StrategyAdjustedTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.nud_StrategyAdjustedTransparency, "nud_StrategyAdjustedTransparency");
            this.nud_StrategyAdjustedTransparency.MaxValue = 255;
            this.nud_StrategyAdjustedTransparency.MinValue = 0;
            this.nud_StrategyAdjustedTransparency.Name = "nud_StrategyAdjustedTransparency";
            this.nud_StrategyAdjustedTransparency.ShowUpDown = true;
            this.nud_StrategyAdjustedTransparency.Value = 255;
            // 
            // nud_PortfolioAdjustedTransparency
            // 
            // 
            // 
            // 
            this.nud_PortfolioAdjustedTransparency.BackgroundStyle.Class = resources.GetString("resource.Class10");
            this.nud_PortfolioAdjustedTransparency.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.nud_PortfolioAdjustedTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.nud_PortfolioAdjustedTransparency, "nud_PortfolioAdjustedTransparency");
            this.nud_PortfolioAdjustedTransparency.MaxValue = 255;
            this.nud_PortfolioAdjustedTransparency.MinValue = 0;
            this.nud_PortfolioAdjustedTransparency.Name = "nud_PortfolioAdjustedTransparency";
            this.nud_PortfolioAdjustedTransparency.ShowUpDown = true;
            this.nud_PortfolioAdjustedTransparency.Value = 255;
            // 
            // pex_
            // 
            this.pex_.CanvasColor = global::System.Drawing.Color.Empty;
            this.pex_.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pex_.Controls.Add(this.tlv_);
            this.pex_.DisabledBackColor = global::System.Drawing.Color.Empty;
            resources.ApplyResources(this.pex_, "pex_");
            this.pex_.Name = "pex_";
            this.pex_.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pex_.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pex_.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pex_.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pex_.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pex_.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pex_.Style.GradientAngle = 90;
            // 
            // HistogramSettingsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pex_);
            this.Name = "HistogramSettingsView";
            this.tlv_.ResumeLayout(false);
            this.tlv_.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.nud_TheoreticalTransparency)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nud_StrategyAdjustedTransparency)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nud_PortfolioAdjustedTransparency)).EndInit();
            this.pex_.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private global::beeUI.beeTableLayoutPanel tlv_;
        private System.Windows.Forms.Label lp_Color;
        private System.Windows.Forms.Label lp_Transparency;
        private System.Windows.Forms.Label lp_BackgroundTop;
        private System.Windows.Forms.Label lp_BackgroundBottom;
        private System.Windows.Forms.Label lp_Foreground;
        private System.Windows.Forms.Label lp_Grid;
        private System.Windows.Forms.Label lp_Theoretical;
        private System.Windows.Forms.Label lp_StrategyAdjusted;
        private System.Windows.Forms.Label lp_PortfolioAdjusted;
        private System.Windows.Forms.Label lp_ExcludeZeroStrategies;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbx_ExcludeZeroStrategies;
        private DevComponents.DotNetBar.ColorPickerButton clp_BackgroundTop;
        private DevComponents.DotNetBar.ColorPickerButton clp_BackgroundBottom;
        private DevComponents.DotNetBar.ColorPickerButton clp_Foreground;
        private DevComponents.DotNetBar.ColorPickerButton clp_Grid;
        private DevComponents.DotNetBar.ColorPickerButton clp_Theoretical;
        private DevComponents.DotNetBar.ColorPickerButton clp_StrategyAdjusted;
        private DevComponents.DotNetBar.ColorPickerButton clp_PortfolioAdjusted;
        private global::DevComponents.Editors.IntegerInput nud_TheoreticalTransparency;
        private global::DevComponents.Editors.IntegerInput nud_StrategyAdjustedTransparency;
        private global::DevComponents.Editors.IntegerInput nud_PortfolioAdjustedTransparency;
        private global::DevComponents.DotNetBar.PanelEx pex_;
    }
}
