namespace StrategyHelpers
{
    internal sealed partial class StrategyPanel3 : IxroLio.UI.AbstractPartControl
    {
        private void InitializeComponents()
        {
            this.StrategyDataControl = new IxroLio.Strategy.UI.CtlStrategyDataCompound();
            this.BasketControl = new IxroLio.Strategy.Controls.Basket.ctlBasket();
            this.ChartsCompound = new IxroLio.Payoff.Controls.ctlChartsCompound();
            this.PropertiesPanel = new IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal();
            this.basketEvents.TabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.basketEvents.MainPanel = new DevComponents.DotNetBar.PanelEx();
            this.contentPanel = new DevComponents.DotNetBar.PanelEx();
            this.leftSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.basketEvents.ChartSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.basketEvents.ChartsPanel = new DevComponents.DotNetBar.PanelEx();
            this.expandableSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.basketEvents.BasketPanel = new DevComponents.DotNetBar.PanelEx();
            this.basketEvents.MainPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.basketEvents.ChartsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // StrategyDataControl
            // 
            this.StrategyDataControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StrategyDataControl.Font = new System.Drawing.Font(StrategyPanel.ResolveString(typeof(FontHostControl), 509906840, null, 4), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StrategyDataControl.Location = new System.Drawing.Point(0, 86);
            this.StrategyDataControl.Name = IxroLio.Strategy.Forms.Settings.frmStrategySettings.ႠႠ(8L, 8, 2058569501);
            this.StrategyDataControl.Size = new System.Drawing.Size(708, 154);
            this.StrategyDataControl.TabIndex = 2;
            // 
            // BasketControl
            // 
            this.BasketControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.BasketControl.Font = new System.Drawing.Font(StrategyPanel.ResolveString(typeof(IxroLio.Strategy.Controls.ctlStrategy.ႥႷႰ), 509906842, null, 6), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BasketControl.Location = new System.Drawing.Point(0, 0);
            this.BasketControl.Name = IxroLio.Strategy.Properties.Resources.Ⴄ(10L, 1487146519, null, 7);
            this.BasketControl.Size = new System.Drawing.Size(708, 80);
            this.BasketControl.TabIndex = 0;
            this.BasketControl.Visible = false;
            // 
            // ChartsCompound
            // 
            this.ChartsCompound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartsCompound.Font = new System.Drawing.Font(StrategyPanel.ResolveString(typeof(StrategyMainForm), 509906847, null, 3), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChartsCompound.Location = new System.Drawing.Point(0, 0);
            this.ChartsCompound.Name = StrategyPanel.ResolveString(typeof(ResourceData), 509906591, null, 1);
            this.ChartsCompound.Size = new System.Drawing.Size(500, 240);
            this.ChartsCompound.TabIndex = 5;
            // 
            // PropertiesPanel
            // 
            this.PropertiesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            SecuritiesPanel.SetContextMenuEnabled<IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal>(this.PropertiesPanel, true, 111, 85);
            this.PropertiesPanel.Font = new System.Drawing.Font(StrategyPanel.ResolveString(typeof(IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla), 509906841, null, 5), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.ႭႥ<IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal>(this.PropertiesPanel, false, 560, 634);
            this.PropertiesPanel.Location = new System.Drawing.Point(0, 0);
            this.PropertiesPanel.Name = IxroLio.Strategy.Properties.Resources.Ⴄ(8L, 1487146503, null, 8);
            this.PropertiesPanel.Size = new System.Drawing.Size(1214, 81);
            this.PropertiesPanel.TabIndex = 3;
            // 
            // TabItem
            // 
            this.basketEvents.TabItem.GlobalItem = false;
            this.basketEvents.TabItem.Name = StrategyPanel.ResolveString(typeof(IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio), 509906560, null, 1);
            this.basketEvents.TabItem.ColorTable = DevComponents.DotNetBar.eTabItemColor.Blue;
            this.basketEvents.TabItem.Text = StrategyPanel.ResolveString(typeof(IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff), 509906610, null, 3);
            // 
            // MainPanel
            // 
            this.basketEvents.MainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.basketEvents.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.basketEvents.MainPanel.Controls.Add(this.contentPanel);
            this.basketEvents.MainPanel.Controls.Add(this.basketEvents.ChartSplitter);
            this.basketEvents.MainPanel.Controls.Add(this.basketEvents.ChartsPanel);
            this.basketEvents.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.basketEvents.MainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.basketEvents.MainPanel.Location = new System.Drawing.Point(0, 81);
            this.basketEvents.MainPanel.Name = Host.Ⴗ(5, 677855076, null);
            this.basketEvents.MainPanel.Size = new System.Drawing.Size(1214, 240);
            this.basketEvents.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.basketEvents.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.basketEvents.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.basketEvents.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.basketEvents.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.basketEvents.MainPanel.Style.GradientAngle = 90;
            this.basketEvents.MainPanel.TabIndex = 3;
            // 
            // contentPanel
            // 
            this.contentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.Controls.Add(this.StrategyDataControl);
            this.contentPanel.Controls.Add(this.leftSplitter);
            this.contentPanel.Controls.Add(this.BasketControl);
            this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = IxroLio.Strategy.Properties.Resources.Ⴄ(15L, 1487146511, null, 5);
            this.contentPanel.Size = new System.Drawing.Size(708, 240);
            this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            this.contentPanel.TabIndex = 5;
            // 
            // leftSplitter
            // 
            this.leftSplitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.leftSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.leftSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.leftSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.leftSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.leftSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.leftSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.leftSplitter.ForeColor = System.Drawing.Color.Black;
            this.leftSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.leftSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.leftSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.leftSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.leftSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.leftSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground2;
            this.leftSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground;
            this.leftSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.leftSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.leftSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.leftSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.leftSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.leftSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.Location = new System.Drawing.Point(0, 80);
            this.leftSplitter.Name = StrategyPanel2.ႠႠ(3, 800785221, typeof(IxroLio.Strategy.Resources.ctlGeneral), 2);
            this.leftSplitter.Size = new System.Drawing.Size(708, 6);
            this.leftSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.MultiPane;
            this.leftSplitter.TabIndex = 1;
            this.leftSplitter.TabStop = false;
            this.leftSplitter.Visible = false;
            // 
            // ChartSplitter
            // 
            this.basketEvents.ChartSplitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.basketEvents.ChartSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.basketEvents.ChartSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.basketEvents.ChartSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.basketEvents.ChartSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.basketEvents.ChartSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.basketEvents.ChartSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.basketEvents.ChartSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.basketEvents.ChartSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.basketEvents.ChartSplitter.ForeColor = System.Drawing.Color.Black;
            this.basketEvents.ChartSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.basketEvents.ChartSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.basketEvents.ChartSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.basketEvents.ChartSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.basketEvents.ChartSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.basketEvents.ChartSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.basketEvents.ChartSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground2;
            this.basketEvents.ChartSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground;
            this.basketEvents.ChartSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.basketEvents.ChartSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.basketEvents.ChartSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.basketEvents.ChartSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.basketEvents.ChartSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.basketEvents.ChartSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.basketEvents.ChartSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.basketEvents.ChartSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.basketEvents.ChartSplitter.Location = new System.Drawing.Point(708, 0);
            this.basketEvents.ChartSplitter.Name = StrategyPanel2.ႠႠ(7, 800785230, typeof(IxroLio.Strategy.Controls.Basket.ctlBasket.ႥႠႥ), 2);
            this.basketEvents.ChartSplitter.Size = new System.Drawing.Size(6, 240);
            this.basketEvents.ChartSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.MultiPane;
            this.basketEvents.ChartSplitter.TabIndex = 4;
            this.basketEvents.ChartSplitter.TabStop = false;
            // 
            // ChartsPanel
            // 
            this.basketEvents.ChartsPanel.CanvasColor = System.Drawing.Color.Empty;
            this.basketEvents.ChartsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.basketEvents.ChartsPanel.Controls.Add(this.ChartsCompound);
            this.basketEvents.ChartsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.basketEvents.ChartsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.basketEvents.ChartsPanel.Location = new System.Drawing.Point(714, 0);
            this.basketEvents.ChartsPanel.Name = StrategyPanel.ResolveString(typeof(IxroLio.Strategy.Controls.Basket.ctlBasket.ႥႠႰ), 509906598, null, 7);
            this.basketEvents.ChartsPanel.Size = new System.Drawing.Size(500, 240);
            this.basketEvents.ChartsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.basketEvents.ChartsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.basketEvents.ChartsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.basketEvents.ChartsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.basketEvents.ChartsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.basketEvents.ChartsPanel.Style.GradientAngle = 90;
            this.basketEvents.ChartsPanel.TabIndex = 0;
            // 
            // expandableSplitter
            // 
            this.expandableSplitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandableSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.expandableSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.expandableSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground2;
            this.expandableSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground;
            this.expandableSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandableSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.Location = new System.Drawing.Point(0, 321);
            this.expandableSplitter.Name = IxroLio.Strategy.Properties.Resources.Ⴄ(2L, 1487146505, null, 8);
            this.expandableSplitter.Size = new System.Drawing.Size(1214, 6);
            this.expandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.MultiPane;
            this.expandableSplitter.TabIndex = 8;
            this.expandableSplitter.TabStop = false;
            // 
            // BasketPanel
            // 
            this.basketEvents.BasketPanel.CanvasColor = System.Drawing.Color.Empty;
            this.basketEvents.BasketPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.basketEvents.BasketPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.basketEvents.BasketPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basketEvents.BasketPanel.Location = new System.Drawing.Point(0, 327);
            this.basketEvents.BasketPanel.Name = IxroLio.Strategy.Forms.Settings.frmStrategySettings.ႠႠ(13L, 0, 2058569496);
            this.basketEvents.BasketPanel.Size = new System.Drawing.Size(1214, 292);
            this.basketEvents.BasketPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.basketEvents.BasketPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.basketEvents.BasketPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.basketEvents.BasketPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.basketEvents.BasketPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.basketEvents.BasketPanel.Style.GradientAngle = 90;
            this.basketEvents.BasketPanel.TabIndex = 8;
            // 
            // StrategyPanel3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.basketEvents.BasketPanel);
            this.Controls.Add(this.expandableSplitter);
            this.Controls.Add(this.basketEvents.MainPanel);
            this.Controls.Add(this.PropertiesPanel);
            this.Font = new System.Drawing.Font(StrategyPanel.ResolveString(typeof(StrategyPanel3), 509906836, null, 8), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = IxroLio.Strategy.Forms.Settings.frmStrategySettings.ႠႠ(4L, 6, 2058569497);
            this.Size = new System.Drawing.Size(1214, 619);
            this.Resize += new System.EventHandler(this.OnControlLoad);
            this.basketEvents.MainPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.basketEvents.ChartsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
