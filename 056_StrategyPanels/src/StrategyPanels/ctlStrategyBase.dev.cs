/*
 * Builds the strategy panel's control tree in code: it creates every child control, sets each
 * one's docking, size, colours and name, nests them inside panels, and adds the top-level pieces
 * to the panel itself. The layout is resolved by WinForms docking, in which the last control added
 * to a collection is docked first, so the order of the Controls.Add calls fixes where each piece
 * ends up. Layout is suspended on the containers while properties are set and resumed at the end.
 * A Resize handler is attached last so that size changes reach OnPartChanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace StrategyPanels
{
    internal sealed partial class StrategyPanel : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Each call creates a fresh set of child controls, overwrites the fields that held the
        /// previous ones, and adds one more Resize subscription. It is written to run once, before
        /// the panel is shown.
        /// </summary>
        private void BuildLayout()
        {
            // Every control is constructed before any property is set, because the sections below
            // add controls to each other's Controls collections and need all the instances to
            // exist already.
            DataPanel = new IxroLio.Strategy.UI.CtlStrategyDataCompound();
            BasketControl = new IxroLio.Strategy.Controls.Basket.ctlBasket();
            ChartsPanel = new IxroLio.Payoff.Controls.ctlChartsCompound();
            PropertiesPanel = new IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal();
            strategyTab = new DevComponents.DotNetBar.SuperTabItem();
            TopPanel = new DevComponents.DotNetBar.PanelEx();
            actionPanel = new DevComponents.DotNetBar.PanelEx();
            topSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            TopSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            BottomPanel = new DevComponents.DotNetBar.PanelEx();
            BottomSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            // The fill panel is stored on the dataSource object rather than in a field of this
            // class, so anything that reads dataSource.Panel sees this new instance from now on.
            dataSource.Panel = new DevComponents.DotNetBar.PanelEx();
            // The three container panels have their layout suspended before their children and
            // properties change, so each change does not trigger its own docking pass.
            TopPanel.SuspendLayout();
            actionPanel.SuspendLayout();
            BottomPanel.SuspendLayout();
            // The panel's own layout is suspended last and resumed last, which brackets the whole
            // build.
            SuspendLayout();
            // 
            // DataPanel
            // 
            DataPanel.Dock = DockStyle.Fill;
            DataPanel.Font = new Font(StrategySettingsForm.DecodeString(15, 5, 274859561), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DataPanel.Location = new Point(0, 86);
            DataPanel.Name = StrategySettingsPanel.DecodeString(1232473296, 7, typeof(IxroLio.Strategy.Controls.ctlStrategy.StrategyView), null);
            // The height 154 is what remains of actionPanel's 240 after the hidden BasketControl
            // (80) and topSplitter (6) are accounted for: 240 - 80 - 6 = 154, starting at y = 86.
            // While those two controls are invisible they take no dock space, so DataPanel
            // actually fills the full 708 x 240.
            DataPanel.Size = new Size(708, 154);
            DataPanel.TabIndex = 2;
            // 
            // BasketControl
            // 
            BasketControl.Dock = DockStyle.Top;
            BasketControl.Font = new Font(StrategySettingsForm.DecodeString(9, 7, 274859563), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            BasketControl.Location = new Point(0, 0);
            BasketControl.Name = PriceFilterDialog.DecodeString(null, 652987997, 5, 14);
            BasketControl.Size = new Size(708, 80);
            BasketControl.TabIndex = 0;
            // BasketControl starts hidden, so at first DataPanel fills the top-left area alone.
            BasketControl.Visible = false;
            // 
            // ChartsPanel
            // 
            ChartsPanel.Dock = DockStyle.Fill;
            ChartsPanel.Font = new Font(StrategySettingsForm.DecodeString(7, 4, 274859560), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ChartsPanel.Location = new Point(0, 0);
            ChartsPanel.Name = StrategySettingsForm.DecodeString(4, 7, 274859645);
            // ChartsPanel is the only child of BottomPanel and fills it, so its 500 x 240 matches
            // BottomPanel's size.
            ChartsPanel.Size = new Size(500, 240);
            ChartsPanel.TabIndex = 5;
            // 
            // PropertiesPanel
            // 
            PropertiesPanel.Dock = DockStyle.Top;
            IxroLio.Strategy.Resources.ctlBasket.SetContextMenuEnabled(PropertiesPanel, true, 'ń', 'Ũ');
            PropertiesPanel.Font = new Font(StrategySettingsForm.DecodeString(10, 1, 274859565), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            IxroLio.Strategy.Properties.Resources.SetHighlight(PropertiesPanel, false, 51, 49);
            PropertiesPanel.Location = new Point(0, 0);
            PropertiesPanel.Name = PriceFilterDialog.DecodeString(null, 652987990, 3, 11);
            // PropertiesPanel is added to the panel last, so it docks first and takes the top 81
            // pixels of the full 1214 width. Everything else is laid out beneath it.
            PropertiesPanel.Size = new Size(1214, 81);
            PropertiesPanel.TabIndex = 3;
            // 
            // strategyTab
            // 
            strategyTab.GlobalItem = false;
            // strategyTab gets only a name, colour and text here and is not added to any Controls
            // collection in this method.
            strategyTab.Name = StrategySettingsPanel.DecodeString(1232473297, 3, typeof(IxroLio.Strategy.Forms.Basket.frmFullAutoOrderNotification), null);
            strategyTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            strategyTab.Text = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735311, 15L, 3, 8);
            // 
            // TopPanel
            // 
            TopPanel.CanvasColor = Color.Empty;
            TopPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // Docking inside TopPanel runs from the last child added to the first. BottomPanel
            // takes the right 500 pixels (x 714 to 1214), TopSplitter takes the next 6 (x 708 to
            // 714), and actionPanel fills the remaining 0 to 708.
            TopPanel.Controls.Add(actionPanel);
            TopPanel.Controls.Add(TopSplitter);
            TopPanel.Controls.Add(BottomPanel);
            TopPanel.DisabledBackColor = Color.Empty;
            TopPanel.Dock = DockStyle.Top;
            TopPanel.Location = new Point(0, 81);
            TopPanel.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, 'q', 9664201);
            // TopPanel docks below PropertiesPanel, at y = 81, and its height of 240 is the height
            // shared by all three of its children.
            TopPanel.Size = new Size(1214, 240);
            TopPanel.Style.Alignment = StringAlignment.Center;
            TopPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            TopPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            TopPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            TopPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            TopPanel.Style.GradientAngle = 90;
            TopPanel.TabIndex = 3;
            // 
            // actionPanel
            // 
            actionPanel.CanvasColor = Color.Empty;
            actionPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            // Inside actionPanel, BasketControl is added last, so it docks to the top first
            // (height 80). topSplitter follows directly under it at y = 80 (height 6), and
            // DataPanel fills what remains.
            actionPanel.Controls.Add(DataPanel);
            actionPanel.Controls.Add(topSplitter);
            actionPanel.Controls.Add(BasketControl);
            actionPanel.DisabledBackColor = Color.Empty;
            actionPanel.Dock = DockStyle.Fill;
            actionPanel.Location = new Point(0, 0);
            actionPanel.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, 'Y', 9664203);
            // actionPanel's 708 width is TopPanel's 1214 minus BottomPanel's 500 and TopSplitter's
            // 6.
            actionPanel.Size = new Size(708, 240);
            actionPanel.Style.Alignment = StringAlignment.Center;
            actionPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            actionPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            actionPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            actionPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            actionPanel.Style.GradientAngle = 90;
            actionPanel.TabIndex = 5;
            // 
            // topSplitter
            // 
            topSplitter.BackColor = Color.FromArgb(227, 239, 255);
            // The three splitters are given the same colour values and colour-scheme parts, so
            // they look alike. Their differences are docking, size, visibility and ForeColor.
            topSplitter.BackColor2 = Color.FromArgb(101, 147, 207);
            topSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            topSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            topSplitter.Dock = DockStyle.Top;
            topSplitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            topSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            topSplitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            topSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            // The top two splitters take their ForeColor from StrategyEditorControl.PickColor(),
            // while BottomSplitter below uses Color.Black.
            topSplitter.ForeColor = StrategyEditorControl.PickColor();
            topSplitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            topSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            topSplitter.GripLightColor = Color.FromArgb(227, 239, 255);
            topSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            topSplitter.HotBackColor = Color.FromArgb(252, 151, 61);
            topSplitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            topSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            topSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            topSplitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            topSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            topSplitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            topSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            topSplitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            topSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            topSplitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            topSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            // y = 80 places this splitter directly under BasketControl's 80-pixel height, so it
            // separates the basket from DataPanel when both are visible.
            topSplitter.Location = new Point(0, 80);
            topSplitter.Name = StrategySettingsPanel.DecodeString(1232473284, 6, typeof(StrategyPanel.PanelState), null);
            topSplitter.Size = new Size(708, 6);
            topSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            topSplitter.TabIndex = 1;
            // Splitters are kept out of the Tab-key order, so keyboard focus moves only between
            // the content controls.
            topSplitter.TabStop = false;
            // Hidden together with BasketControl. A splitter shown on its own would sit above
            // DataPanel with nothing to resize against.
            topSplitter.Visible = false;
            // 
            // TopSplitter
            // 
            TopSplitter.BackColor = Color.FromArgb(227, 239, 255);
            TopSplitter.BackColor2 = Color.FromArgb(101, 147, 207);
            TopSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            TopSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            TopSplitter.Dock = DockStyle.Right;
            TopSplitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            TopSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            TopSplitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            TopSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            TopSplitter.ForeColor = StrategyEditorControl.PickColor();
            TopSplitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            TopSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            TopSplitter.GripLightColor = Color.FromArgb(227, 239, 255);
            TopSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            TopSplitter.HotBackColor = Color.FromArgb(252, 151, 61);
            TopSplitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            TopSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            TopSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            TopSplitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            TopSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            TopSplitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            TopSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            TopSplitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            TopSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            TopSplitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            TopSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            // x = 708 is the right edge of actionPanel, and the 6-pixel width ends at 714, where
            // BottomPanel begins.
            TopSplitter.Location = new Point(708, 0);
            TopSplitter.Name = StrategySettingsForm.DecodeString(0, 6, 274859643);
            TopSplitter.Size = new Size(6, 240);
            TopSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            TopSplitter.TabIndex = 4;
            TopSplitter.TabStop = false;
            // 
            // BottomPanel
            // 
            BottomPanel.CanvasColor = Color.Empty;
            BottomPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            BottomPanel.Controls.Add(ChartsPanel);
            BottomPanel.DisabledBackColor = Color.Empty;
            BottomPanel.Dock = DockStyle.Right;
            // x = 714 equals 1214 - 500, the right-docked position of a 500-pixel panel inside
            // TopPanel's 1214 width.
            BottomPanel.Location = new Point(714, 0);
            BottomPanel.Name = StrategySettingsPanel.DecodeString(1232473337, 0, typeof(IxroLio.Strategy.Controls.Basket.ctlBasket.ResourceStrings), null);
            BottomPanel.Size = new Size(500, 240);
            BottomPanel.Style.Alignment = StringAlignment.Center;
            BottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            BottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            BottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            BottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            BottomPanel.Style.GradientAngle = 90;
            BottomPanel.TabIndex = 0;
            // 
            // BottomSplitter
            // 
            BottomSplitter.BackColor = Color.FromArgb(227, 239, 255);
            BottomSplitter.BackColor2 = Color.FromArgb(101, 147, 207);
            BottomSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            BottomSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            BottomSplitter.Dock = DockStyle.Top;
            BottomSplitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            BottomSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            BottomSplitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            BottomSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            BottomSplitter.ForeColor = Color.Black;
            BottomSplitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            BottomSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            BottomSplitter.GripLightColor = Color.FromArgb(227, 239, 255);
            BottomSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            BottomSplitter.HotBackColor = Color.FromArgb(252, 151, 61);
            BottomSplitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            BottomSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            BottomSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            BottomSplitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            BottomSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            BottomSplitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            BottomSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            BottomSplitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            BottomSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            BottomSplitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            BottomSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            // y = 321 is PropertiesPanel's 81 plus TopPanel's 240, so this splitter sits between
            // the upper band and the fill panel below it.
            BottomSplitter.Location = new Point(0, 321);
            BottomSplitter.Name = PriceFilterDialog.DecodeString(null, 652988073, 7, 1);
            BottomSplitter.Size = new Size(1214, 6);
            BottomSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            BottomSplitter.TabIndex = 8;
            BottomSplitter.TabStop = false;
            // 
            // data panel
            // 
            dataSource.Panel.CanvasColor = Color.Empty;
            dataSource.Panel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            dataSource.Panel.DisabledBackColor = Color.Empty;
            dataSource.Panel.Dock = DockStyle.Fill;
            // The fill panel starts at y = 327, which is 321 plus the splitter's 6.
            dataSource.Panel.Location = new Point(0, 327);
            dataSource.Panel.Name = StrategySettingsPanel.DecodeString(1232473330, 6, typeof(IxroLio.Strategy.Controls.Basket.ctlBasket.NegatedEntry), null);
            // Its height of 292 is what the 619-pixel panel leaves below y = 327 (619 - 327 =
            // 292). Because it is docked to fill, it grows and shrinks with the panel.
            dataSource.Panel.Size = new Size(1214, 292);
            dataSource.Panel.Style.Alignment = StringAlignment.Center;
            dataSource.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            dataSource.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            dataSource.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            dataSource.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            dataSource.Panel.Style.GradientAngle = 90;
            dataSource.Panel.TabIndex = 8;
            // 
            // StrategyPanel
            // 
            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            // The order of these Add calls sets the docking order. PropertiesPanel (added last)
            // docks first at the top, then TopPanel, then BottomSplitter, and the dataSource
            // panel, added first, fills whatever is left.
            Controls.Add(dataSource.Panel);
            Controls.Add(BottomSplitter);
            Controls.Add(TopPanel);
            Controls.Add(PropertiesPanel);
            Font = new Font(StrategySettingsForm.DecodeString(1, 2, 274859566), 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = PriceFilterDialog.DecodeString(null, 652988067, 8, 10);
            // 619 is the sum of the stacked heights: 81 + 240 + 6 + 292.
            Size = new Size(1214, 619);
            // The handler is attached after all children exist, so any resize from here on,
            // including ones raised while docking is applied, calls OnPartChanged.
            Resize += OnPartChanged;
            // The inner panels are resumed before the outer panel, so their pending layouts are
            // ready when the parent lays out. Passing false defers the actual layout pass instead
            // of forcing it now.
            TopPanel.ResumeLayout(false);
            actionPanel.ResumeLayout(false);
            BottomPanel.ResumeLayout(false);
            // Resuming the outer panel without forcing layout leaves the docking pass to happen on
            // the next layout, such as when the panel is shown or resized.
            ResumeLayout(false);
        }
    }
}
