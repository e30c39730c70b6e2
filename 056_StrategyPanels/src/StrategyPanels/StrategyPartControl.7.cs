/*
 * Builds the part control's whole visual tree in one method that creates each child control, sets
 * its docking, size, font and DotNetBar styling, and nests the children into panels. The top level
 * stacks a properties strip, a top panel, a horizontal splitter and a bottom panel that fills the
 * rest. The top panel splits into a content panel on the left and a charts panel on the right, and
 * the content panel stacks the basket, a splitter and the strategy data view. Several panels and
 * splitters live on eventSlots rather than in fields of this class. Layout is suspended while all
 * this is set, then resumed at the end, and a Resize handler is attached last.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using sysd = System.Drawing;

namespace StrategyPanels
{
    internal sealed partial class StrategyPartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Every control used below is created in the first block, before any property is set, so
        /// each later Controls.Add call receives a control that already exists. The designer-style
        /// Location and Size values are the results the docking rules would produce. If a size
        /// changes, the coordinates of the siblings docked after it no longer match, although
        /// docking corrects them at the next layout.
        /// </summary>
        private void InitializeLayout()
        {
            // These assignments replace whatever the fields held before, so calling this method
            // twice would build a second, separate tree.
            StrategyData = new IxroLio.Strategy.UI.CtlStrategyDataCompound();
            Basket = new IxroLio.Strategy.Controls.Basket.ctlBasket();
            ChartsCompound = new IxroLio.Payoff.Controls.ctlChartsCompound();
            PropertiesPanel = new IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal();
            // The tab item is created and styled here but is not added to any Controls collection
            // in this method.
            strategyTab = new DevComponents.DotNetBar.SuperTabItem();
            // TopPanel, ChartsSplitter, ChartsPanel, BottomSplitter and BottomPanel are stored on
            // eventSlots, so code that reaches them through eventSlots gets these same instances.
            eventSlots.TopPanel = new PanelEx();
            ContentPanel = new PanelEx();
            splitter = new ExpandableSplitter();
            eventSlots.ChartsSplitter = new ExpandableSplitter();
            eventSlots.ChartsPanel = new PanelEx();
            eventSlots.BottomSplitter = new ExpandableSplitter();
            eventSlots.BottomPanel = new PanelEx();
            // The three panels that receive children, and the control itself, are suspended before
            // configuration so that the many property changes do not each trigger a layout pass.
            // Each of these calls is paired with a ResumeLayout at the end of the method.
            eventSlots.TopPanel.SuspendLayout();
            ContentPanel.SuspendLayout();
            eventSlots.ChartsPanel.SuspendLayout();
            SuspendLayout();

            // StrategyData
            StrategyData.Dock = DockStyle.Fill;
            // Each child gets its own new 9-point Font, with the family name taken from a lookup
            // call; the part control's own Font is also 9-point.
            StrategyData.Font = new Font(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223588, 4, 4), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            // Y = 86 is the sum of Basket's 80-pixel height and the splitter's 6-pixel height,
            // both docked Top above it. Its 154-pixel height is the 240-pixel content panel minus
            // those 86 pixels.
            StrategyData.Location = new Point(0, 86);
            StrategyData.Name = LegEditorForm.DecodeTableString(1404618800, null, 2, 7);
            StrategyData.Size = new Size(708, 154);
            StrategyData.TabIndex = 2;

            // Basket
            Basket.Dock = DockStyle.Top;
            Basket.Font = new Font(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223589, 17, 5), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            Basket.Location = new Point(0, 0);
            Basket.Name = LegEditorForm.DecodeResourceString(null, 1, 797067526, null);
            Basket.Size = new Size(708, 80);
            Basket.TabIndex = 0;
            // Basket and splitter both start hidden, and hidden controls take no dock space. Until
            // they are shown, StrategyData fills the full 240-pixel height of the content panel
            // instead of the 154 pixels recorded here.
            Basket.Visible = false;

            // ChartsCompound
            ChartsCompound.Dock = DockStyle.Fill;
            ChartsCompound.Font = new Font(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223588, 7, 4), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            ChartsCompound.Location = new Point(0, 0);
            ChartsCompound.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223625, 14, 8);
            // The 500 by 240 size matches the ChartsPanel it fills.
            ChartsCompound.Size = new Size(500, 240);
            ChartsCompound.TabIndex = 5;

            // PropertiesPanel
            PropertiesPanel.Dock = DockStyle.Top;
            // Context menu on, as ctlPayoff sets the same strip.
            PropertiesPanel.EnableContextMenu = true;
            PropertiesPanel.Font = new Font(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223584, 29, 0), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            // Not static, as ctlPayoff sets the same strip.
            PropertiesPanel.IsStatic = false;
            PropertiesPanel.Location = new Point(0, 0);
            PropertiesPanel.Name = LegEditorForm.DecodeResourceString(null, 0, 797067532, null);
            // At 81 pixels tall and docked Top, this strip takes y 0 to 81, which is why TopPanel
            // starts at y = 81.
            PropertiesPanel.Size = new Size(1214, 81);
            PropertiesPanel.TabIndex = 3;

            // strategyTab
            strategyTab.GlobalItem = false;
            strategyTab.Name = LegEditorForm.DecodeTableString(1404618801, null, 4, 2);
            strategyTab.PredefinedColor = (eTabItemColor)17;
            // The tab caption comes from a lookup call, as the control names do.
            strategyTab.Text = StrategySettingsForm.ResourceStringLookup(null, 8, 2, 1524139538);

            // TopPanel
            eventSlots.TopPanel.CanvasColor = Color.Empty;
            eventSlots.TopPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // Docking is applied from the last added child to the first. ChartsPanel, added last,
            // docks Right first, then ChartsSplitter docks Right beside it, and ContentPanel,
            // added first, fills what remains. Reordering these Add calls changes which control
            // claims space first.
            eventSlots.TopPanel.Controls.Add(ContentPanel);
            eventSlots.TopPanel.Controls.Add(eventSlots.ChartsSplitter);
            eventSlots.TopPanel.Controls.Add(eventSlots.ChartsPanel);
            eventSlots.TopPanel.DisabledBackColor = Color.Empty;
            eventSlots.TopPanel.Dock = DockStyle.Top;
            // The position follows the 81-pixel PropertiesPanel docked above it; the 240-pixel
            // height then ends at y = 321, where BottomSplitter starts.
            eventSlots.TopPanel.Location = new Point(0, 81);
            eventSlots.TopPanel.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223628, 12, 6);
            eventSlots.TopPanel.Size = new Size(1214, 240);
            eventSlots.TopPanel.Style.Alignment = StringAlignment.Center;
            eventSlots.TopPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            eventSlots.TopPanel.Style.Border = eBorderType.SingleLine;
            eventSlots.TopPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            eventSlots.TopPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            eventSlots.TopPanel.Style.GradientAngle = 90;
            eventSlots.TopPanel.TabIndex = 3;

            // ContentPanel
            ContentPanel.CanvasColor = Color.Empty;
            ContentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // Add order again sets the dock order: Basket (Top) is placed first at y 0, then
            // splitter (Top) at y 80, and StrategyData, added first, fills the rest.
            ContentPanel.Controls.Add(StrategyData);
            ContentPanel.Controls.Add(splitter);
            ContentPanel.Controls.Add(Basket);
            ContentPanel.DisabledBackColor = Color.Empty;
            ContentPanel.Dock = DockStyle.Fill;
            ContentPanel.Location = new Point(0, 0);
            ContentPanel.Name = LegEditorForm.DecodeTableString(1404618784, null, 5, 11);
            // The width of 708 is the top panel's 1214 minus ChartsPanel's 500 and
            // ChartsSplitter's 6.
            ContentPanel.Size = new Size(708, 240);
            ContentPanel.Style.Alignment = StringAlignment.Center;
            ContentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            ContentPanel.Style.Border = eBorderType.SingleLine;
            ContentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            ContentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            ContentPanel.Style.GradientAngle = 90;
            ContentPanel.TabIndex = 5;

            // splitter
            splitter.BackColor = Color.FromArgb(227, 239, 255);
            splitter.BackColor2 = Color.FromArgb(101, 147, 207);
            splitter.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            splitter.BackColorSchemePart = eColorSchemePart.PanelBackground;
            splitter.Dock = DockStyle.Top;
            splitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            splitter.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            splitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            splitter.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            splitter.ForeColor = Color.Black;
            splitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            splitter.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            splitter.GripLightColor = Color.FromArgb(227, 239, 255);
            splitter.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            splitter.HotBackColor = Color.FromArgb(252, 151, 61);
            splitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            splitter.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            splitter.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            splitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            splitter.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            splitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            splitter.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            splitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            splitter.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            splitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            splitter.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            splitter.Location = new Point(0, 80);
            splitter.Name = LegEditorForm.DecodeResourceString(null, 5, 797067540, null);
            // The 6-pixel height is the gap between Basket's bottom at 80 and StrategyData's top
            // at 86.
            splitter.Size = new Size(708, 6);
            splitter.Style = eSplitterStyle.Office2007;
            splitter.TabIndex = 1;
            splitter.TabStop = false;
            // The splitter is hidden together with Basket, so no grip appears above StrategyData
            // while the basket is not shown.
            splitter.Visible = false;

            // ChartsSplitter
            eventSlots.ChartsSplitter.BackColor = Color.FromArgb(227, 239, 255);
            eventSlots.ChartsSplitter.BackColor2 = Color.FromArgb(101, 147, 207);
            eventSlots.ChartsSplitter.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            eventSlots.ChartsSplitter.BackColorSchemePart = eColorSchemePart.PanelBackground;
            // Docked Right, the splitter sits between ContentPanel and ChartsPanel, and resizing
            // moves the boundary between the two.
            eventSlots.ChartsSplitter.Dock = DockStyle.Right;
            eventSlots.ChartsSplitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            eventSlots.ChartsSplitter.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            eventSlots.ChartsSplitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            eventSlots.ChartsSplitter.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            eventSlots.ChartsSplitter.ForeColor = Color.Black;
            eventSlots.ChartsSplitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            eventSlots.ChartsSplitter.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            eventSlots.ChartsSplitter.GripLightColor = Color.FromArgb(227, 239, 255);
            eventSlots.ChartsSplitter.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            eventSlots.ChartsSplitter.HotBackColor = Color.FromArgb(252, 151, 61);
            eventSlots.ChartsSplitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            eventSlots.ChartsSplitter.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            eventSlots.ChartsSplitter.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            eventSlots.ChartsSplitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            eventSlots.ChartsSplitter.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            eventSlots.ChartsSplitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            eventSlots.ChartsSplitter.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            eventSlots.ChartsSplitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            eventSlots.ChartsSplitter.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            eventSlots.ChartsSplitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            eventSlots.ChartsSplitter.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            // X = 708 is ChartsPanel's left edge at 714 minus this splitter's width of 6.
            eventSlots.ChartsSplitter.Location = new Point(708, 0);
            eventSlots.ChartsSplitter.Name = LegEditorForm.DecodeResourceString(null, 3, 797067541, null);
            eventSlots.ChartsSplitter.Size = new Size(6, 240);
            eventSlots.ChartsSplitter.Style = eSplitterStyle.Office2007;
            eventSlots.ChartsSplitter.TabIndex = 4;
            eventSlots.ChartsSplitter.TabStop = false;

            // ChartsPanel
            eventSlots.ChartsPanel.CanvasColor = Color.Empty;
            eventSlots.ChartsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // ChartsCompound is the only child of this panel and fills it, so the chart area is as
            // wide as ChartsPanel.
            eventSlots.ChartsPanel.Controls.Add(ChartsCompound);
            eventSlots.ChartsPanel.DisabledBackColor = Color.Empty;
            eventSlots.ChartsPanel.Dock = DockStyle.Right;
            // X = 714 is the control's width of 1214 minus this panel's width of 500.
            eventSlots.ChartsPanel.Location = new Point(714, 0);
            eventSlots.ChartsPanel.Name = StrategySettingsForm.ResourceStringLookup(null, 0, 11, 1524139530);
            eventSlots.ChartsPanel.Size = new Size(500, 240);
            eventSlots.ChartsPanel.Style.Alignment = StringAlignment.Center;
            eventSlots.ChartsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            eventSlots.ChartsPanel.Style.Border = eBorderType.SingleLine;
            eventSlots.ChartsPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            eventSlots.ChartsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            eventSlots.ChartsPanel.Style.GradientAngle = 90;
            eventSlots.ChartsPanel.TabIndex = 0;

            // BottomSplitter
            eventSlots.BottomSplitter.BackColor = Color.FromArgb(227, 239, 255);
            eventSlots.BottomSplitter.BackColor2 = Color.FromArgb(101, 147, 207);
            eventSlots.BottomSplitter.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            eventSlots.BottomSplitter.BackColorSchemePart = eColorSchemePart.PanelBackground;
            eventSlots.BottomSplitter.Dock = DockStyle.Top;
            eventSlots.BottomSplitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            eventSlots.BottomSplitter.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            eventSlots.BottomSplitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            eventSlots.BottomSplitter.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            eventSlots.BottomSplitter.ForeColor = Color.Black;
            eventSlots.BottomSplitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            eventSlots.BottomSplitter.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            eventSlots.BottomSplitter.GripLightColor = Color.FromArgb(227, 239, 255);
            eventSlots.BottomSplitter.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            eventSlots.BottomSplitter.HotBackColor = Color.FromArgb(252, 151, 61);
            eventSlots.BottomSplitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            eventSlots.BottomSplitter.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            eventSlots.BottomSplitter.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            eventSlots.BottomSplitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            eventSlots.BottomSplitter.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            eventSlots.BottomSplitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            eventSlots.BottomSplitter.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            eventSlots.BottomSplitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            eventSlots.BottomSplitter.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            eventSlots.BottomSplitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            eventSlots.BottomSplitter.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            // Y = 321 is the 81-pixel PropertiesPanel plus the 240-pixel TopPanel.
            eventSlots.BottomSplitter.Location = new Point(0, 321);
            eventSlots.BottomSplitter.Name = StrategySettingsForm.ResourceStringLookup(null, 5, 8, 1524139530);
            eventSlots.BottomSplitter.Size = new Size(1214, 6);
            eventSlots.BottomSplitter.Style = eSplitterStyle.Office2007;
            eventSlots.BottomSplitter.TabIndex = 8;
            // As with the other splitters, TabStop is off, so keyboard tabbing skips the splitter.
            eventSlots.BottomSplitter.TabStop = false;

            // BottomPanel
            eventSlots.BottomPanel.CanvasColor = Color.Empty;
            eventSlots.BottomPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            eventSlots.BottomPanel.DisabledBackColor = Color.Empty;
            eventSlots.BottomPanel.Dock = DockStyle.Fill;
            // Y = 327 is the splitter's top at 321 plus its 6 pixels. The height of 292 is the
            // total 619 minus 327, because this Fill panel takes whatever the Top-docked controls
            // leave.
            eventSlots.BottomPanel.Location = new Point(0, 327);
            // No children are added to BottomPanel in this method.
            eventSlots.BottomPanel.Name = StrategySettingsForm.ResourceStringLookup(null, 4, 3, 1524139568);
            eventSlots.BottomPanel.Size = new Size(1214, 292);
            eventSlots.BottomPanel.Style.Alignment = StringAlignment.Center;
            eventSlots.BottomPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            eventSlots.BottomPanel.Style.Border = eBorderType.SingleLine;
            eventSlots.BottomPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            eventSlots.BottomPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            eventSlots.BottomPanel.Style.GradientAngle = 90;
            eventSlots.BottomPanel.TabIndex = 8;

            // StrategyPartControl
            base.AutoScaleDimensions = new sysd.SizeF(7f, 14f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // Because BottomPanel is added first, it docks last and fills the space left after
            // PropertiesPanel, TopPanel and BottomSplitter have each taken their Top strip in
            // reverse add order.
            Controls.Add(eventSlots.BottomPanel);
            Controls.Add(eventSlots.BottomSplitter);
            Controls.Add(eventSlots.TopPanel);
            Controls.Add(PropertiesPanel);
            Font = new Font(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(454223591, 20, 7), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            Name = LegEditorForm.DecodeResourceString(null, 5, 797067550, null);
            // The size is set before the Resize handler is attached on the next line, so this
            // assignment does not invoke OnInitialized.
            Size = new Size(1214, 619);
            // OnInitialized runs on every Resize raised after this point, not only once.
            Resize += OnInitialized;
            // Passing false resumes layout without forcing an immediate pass, so the pending
            // docking is applied at the next layout. The inner panels are resumed before the outer
            // control.
            eventSlots.TopPanel.ResumeLayout(false);
            ContentPanel.ResumeLayout(false);
            eventSlots.ChartsPanel.ResumeLayout(false);
            // The outer control is resumed last, after its children, matching the order in which
            // layout was suspended.
            ResumeLayout(false);
        }
    }
}
