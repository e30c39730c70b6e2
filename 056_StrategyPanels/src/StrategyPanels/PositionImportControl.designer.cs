using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace StrategyPanels
{
	internal sealed partial class PositionImportControl : IxroLio.UI.AbstractPartControl
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.StrategyData = new IxroLio.Strategy.UI.CtlStrategyDataCompound();
            this.BasketControl = new IxroLio.Strategy.Controls.Basket.ctlBasket();
            this.ChartsControl = new IxroLio.Payoff.Controls.ctlChartsCompound();
            this.PropertiesPanel = new IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal();
            this.portfolioLoader.ChartsEnabled = new DevComponents.DotNetBar.SuperTabItem();
            this.topPanel = new DevComponents.DotNetBar.PanelEx();
            this.portfolioLoader.IsActive = new DevComponents.DotNetBar.PanelEx();
            this.topSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.bottomSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.leftPanel = new DevComponents.DotNetBar.PanelEx();
            this.portfolioLoader.ChainControl = new DevComponents.DotNetBar.ExpandableSplitter();
            this.RightPanel = new DevComponents.DotNetBar.PanelEx();
            this.topPanel.SuspendLayout();
            this.portfolioLoader.IsActive.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // StrategyData
            // 
            this.StrategyData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StrategyData.Font = new System.Drawing.Font(IxroLio.Strategy.Properties.Resources.DecodeString(1, 2042501661, 4), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StrategyData.Location = new System.Drawing.Point(0, 86);
            this.StrategyData.Name = LocalizedTextStore.GetText(10, 1810030323, 4);
            this.StrategyData.Size = new System.Drawing.Size(708, 154);
            this.StrategyData.TabIndex = 2;
            // 
            // BasketControl
            // 
            this.BasketControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.BasketControl.Font = new System.Drawing.Font(IxroLio.Strategy.Properties.Resources.DecodeString(6, 2042501658, 11), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BasketControl.Location = new System.Drawing.Point(0, 0);
            this.BasketControl.Name = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.DecodeString(927611742, 8, '\u008B');
            this.BasketControl.Size = new System.Drawing.Size(708, 80);
            this.BasketControl.TabIndex = 0;
            this.BasketControl.Visible = false;
            // 
            // ChartsControl
            // 
            this.ChartsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartsControl.Font = new System.Drawing.Font(IxroLio.Strategy.Properties.Resources.DecodeString(3, 2042501663, 5), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChartsControl.Location = new System.Drawing.Point(0, 0);
            this.ChartsControl.Name = PendingOrdersForm.DecodeString(611513281, 2, 13L, 24);
            this.ChartsControl.Size = new System.Drawing.Size(500, 240);
            this.ChartsControl.TabIndex = 5;
            // 
            // PropertiesPanel
            // 
            this.PropertiesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            IxroLio.Strategy.Resources.ctlGeneral.ႤႨ(this.PropertiesPanel, true, 773, 864);
            this.PropertiesPanel.Font = new System.Drawing.Font(IxroLio.Strategy.Properties.Resources.DecodeString(1, 2042501661, 4), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            VarSettingsControl.SetPropertiesHighlight(this.PropertiesPanel, false, 461, 402);
            this.PropertiesPanel.Location = new System.Drawing.Point(0, 0);
            this.PropertiesPanel.Name = ContextHelpers.DecodeString(null, 1, 327068336);
            this.PropertiesPanel.Size = new System.Drawing.Size(1214, 81);
            this.PropertiesPanel.TabIndex = 3;
            // 
            // ChartsEnabled
            // 
            this.portfolioLoader.ChartsEnabled.GlobalItem = false;
            this.portfolioLoader.ChartsEnabled.Name = PendingOrdersForm.DecodeString(611513308, 4, 15L, 23);
            this.portfolioLoader.ChartsEnabled.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            this.portfolioLoader.ChartsEnabled.Text = PendingOrdersForm.DecodeString(611513326, 6, 3L, 18);
            // 
            // topPanel
            // 
            this.topPanel.CanvasColor = System.Drawing.Color.Empty;
            this.topPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.topPanel.Controls.Add(this.portfolioLoader.IsActive);
            this.topPanel.Controls.Add(this.bottomSplitter);
            this.topPanel.Controls.Add(this.leftPanel);
            this.topPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 81);
            this.topPanel.Name = IxroLio.Strategy.Properties.Resources.DecodeString(6, 2042501906, 15);
            this.topPanel.Size = new System.Drawing.Size(1214, 240);
            // 
            // 
            // 
            this.topPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.topPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.topPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.topPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.topPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.topPanel.Style.GradientAngle = 90;
            this.topPanel.TabIndex = 3;
            // 
            // IsActive
            // 
            this.portfolioLoader.IsActive.CanvasColor = System.Drawing.Color.Empty;
            this.portfolioLoader.IsActive.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.portfolioLoader.IsActive.Controls.Add(this.StrategyData);
            this.portfolioLoader.IsActive.Controls.Add(this.topSplitter);
            this.portfolioLoader.IsActive.Controls.Add(this.BasketControl);
            this.portfolioLoader.IsActive.DisabledBackColor = System.Drawing.Color.Empty;
            this.portfolioLoader.IsActive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.portfolioLoader.IsActive.Location = new System.Drawing.Point(0, 0);
            this.portfolioLoader.IsActive.Name = LocalizedTextStore.GetText(7, 1810030327, 5);
            this.portfolioLoader.IsActive.Size = new System.Drawing.Size(708, 240);
            // 
            // 
            // 
            this.portfolioLoader.IsActive.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.portfolioLoader.IsActive.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.portfolioLoader.IsActive.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.portfolioLoader.IsActive.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.portfolioLoader.IsActive.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.portfolioLoader.IsActive.Style.GradientAngle = 90;
            this.portfolioLoader.IsActive.TabIndex = 5;
            // 
            // topSplitter
            // 
            this.topSplitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.topSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.topSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.topSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.topSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.topSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.topSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.topSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.topSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.topSplitter.ForeColor = VarSettingsControl.GetDefaultColor(586, 583);
            this.topSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.topSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.topSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.topSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.topSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.topSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.topSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.topSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.topSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.topSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.topSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.topSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.topSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.topSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.topSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.topSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.topSplitter.Location = new System.Drawing.Point(0, 80);
            this.topSplitter.Name = PendingOrdersForm.DecodeString(611513339, 3, 8L, 2);
            this.topSplitter.Size = new System.Drawing.Size(708, 6);
            this.topSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.topSplitter.TabIndex = 1;
            this.topSplitter.TabStop = false;
            this.topSplitter.Visible = false;
            // 
            // bottomSplitter
            // 
            this.bottomSplitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.bottomSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.bottomSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.bottomSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.bottomSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bottomSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.bottomSplitter.ForeColor = VarSettingsControl.GetDefaultColor(419, 430);
            this.bottomSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bottomSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.bottomSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.bottomSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.bottomSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.bottomSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.bottomSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.bottomSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.bottomSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.bottomSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bottomSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.bottomSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.bottomSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.bottomSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.bottomSplitter.Location = new System.Drawing.Point(708, 0);
            this.bottomSplitter.Name = ContextHelpers.DecodeString(null, 3, 327068301);
            this.bottomSplitter.Size = new System.Drawing.Size(6, 240);
            this.bottomSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.bottomSplitter.TabIndex = 4;
            this.bottomSplitter.TabStop = false;
            // 
            // leftPanel
            // 
            this.leftPanel.CanvasColor = System.Drawing.Color.Empty;
            this.leftPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.leftPanel.Controls.Add(this.ChartsControl);
            this.leftPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.leftPanel.Location = new System.Drawing.Point(714, 0);
            this.leftPanel.Name = PendingOrdersForm.DecodeString(611513332, 1, 8L, 18);
            this.leftPanel.Size = new System.Drawing.Size(500, 240);
            // 
            // 
            // 
            this.leftPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.leftPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.leftPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.leftPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.leftPanel.Style.GradientAngle = 90;
            this.leftPanel.TabIndex = 0;
            // 
            // ChainControl
            // 
            this.portfolioLoader.ChainControl.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.portfolioLoader.ChainControl.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.portfolioLoader.ChainControl.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.portfolioLoader.ChainControl.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.portfolioLoader.ChainControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.portfolioLoader.ChainControl.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.portfolioLoader.ChainControl.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.portfolioLoader.ChainControl.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.portfolioLoader.ChainControl.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.portfolioLoader.ChainControl.ForeColor = System.Drawing.Color.Black;
            this.portfolioLoader.ChainControl.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.portfolioLoader.ChainControl.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.portfolioLoader.ChainControl.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.portfolioLoader.ChainControl.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.portfolioLoader.ChainControl.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.portfolioLoader.ChainControl.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.portfolioLoader.ChainControl.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.portfolioLoader.ChainControl.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.portfolioLoader.ChainControl.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.portfolioLoader.ChainControl.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.portfolioLoader.ChainControl.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.portfolioLoader.ChainControl.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.portfolioLoader.ChainControl.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.portfolioLoader.ChainControl.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.portfolioLoader.ChainControl.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.portfolioLoader.ChainControl.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.portfolioLoader.ChainControl.Location = new System.Drawing.Point(0, 321);
            this.portfolioLoader.ChainControl.Name = ContextHelpers.DecodeString(null, 1, 327068298);
            this.portfolioLoader.ChainControl.Size = new System.Drawing.Size(1214, 6);
            this.portfolioLoader.ChainControl.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.portfolioLoader.ChainControl.TabIndex = 8;
            this.portfolioLoader.ChainControl.TabStop = false;
            // 
            // RightPanel
            // 
            this.RightPanel.CanvasColor = System.Drawing.Color.Empty;
            this.RightPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.RightPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.RightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightPanel.Location = new System.Drawing.Point(0, 327);
            this.RightPanel.Name = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.DecodeString(927611600, 0, '9');
            this.RightPanel.Size = new System.Drawing.Size(1214, 292);
            // 
            // 
            // 
            this.RightPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.RightPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.RightPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.RightPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.RightPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.RightPanel.Style.GradientAngle = 90;
            this.RightPanel.TabIndex = 8;
            // 
            // PositionImportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.portfolioLoader.ChainControl);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.PropertiesPanel);
            this.Font = new System.Drawing.Font(IxroLio.Strategy.Properties.Resources.DecodeString(2, 2042501662, 7), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = ContextHelpers.DecodeString(null, 6, 327068294);
            this.Size = new System.Drawing.Size(1214, 619);
            this.Resize += new System.EventHandler(this.OnFormLoad);
            this.topPanel.ResumeLayout(false);
            this.portfolioLoader.IsActive.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
