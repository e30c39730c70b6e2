/*
 * Builds the spread view's control tree in code: nine chart controls, each filling its own
 * bordered PanelEx, arranged as three columns of three stacked panels with 6-pixel
 * ExpandableSplitter bars between neighbours. InitializeLayout first constructs every control and
 * suspends layout on each container. It then sets sizes, docking, colours, names and child order,
 * and resumes layout at the end. The order of the Controls.Add and SetChildIndex calls sets the
 * docking order, which decides where each panel lands and which panel each splitter drags.
 * Controls are stored partly on this instance and partly on statisticalPanel, and
 * HandleRestoreLayout is attached to Resize.
 */
using System;
using System.Windows.Forms;

namespace lorriTix {
    public partial class ctlSpreadViewComplete : ctlSpreadViewControl, System.IDisposable {
        /// <summary>
        /// Reads statisticalPanel, pnlBackground, panelEx1 and lblRealTime without creating them,
        /// so all four must already be non-null or the first access to the null one throws
        /// NullReferenceException. Every call builds new chart, panel and splitter instances and
        /// overwrites the fields that hold them, so other members of the partial class see these
        /// controls only after this method has run.
        /// </summary>
        private void InitializeLayout() {
            // All 29 controls (nine charts, twelve panels, eight splitters) are constructed before
            // any is configured, because the configuration below adds panels to parents that
            // appear earlier in this list; for example sideHeaderPanel later receives leftPanel,
            // overviewPanel and qqPlotPanel. Constructing a control places it nowhere; it only
            // joins the tree when a Controls.Add call attaches it to a parent.
            statisticalPanel.spreadChart = new App.Charting.SpreadChartControl();
            this.sideAxisHelper = new App.Charting.SpreadChartView2();
            this.mainChart = new App.Charting.SpreadChartControl4();
            statisticalPanel.priceChart = new App.Charting.SpreadChartControl2();
            statisticalPanel.pairChart = new App.Charting.PairChartControl();
            statisticalPanel.historyChart = new App.Charting.SpreadChartControl3();
            this.talnotixView = new App.Charting.ChartControl();
            this.overviewChart = new App.Charting.ChartControl();
            this.qqPlotView = new App.Charting.SpreadChartView();
            this.sideHeaderPanel = new DevComponents.DotNetBar.PanelEx();
            this.leftPanel = new DevComponents.DotNetBar.PanelEx();
            this.sideHeaderSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.footerSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            statisticalPanel.overviewPanel = new DevComponents.DotNetBar.PanelEx();
            statisticalPanel.qqPlotPanel = new DevComponents.DotNetBar.PanelEx();
            statisticalPanel.leftSidePanel = new DevComponents.DotNetBar.PanelEx();
            statisticalPanel.pricePanel = new DevComponents.DotNetBar.PanelEx();
            this.bottomSplitter2 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.footerPanel = new DevComponents.DotNetBar.PanelEx();
            statisticalPanel.footerTopSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.footerInnerPanel = new DevComponents.DotNetBar.PanelEx();
            statisticalPanel.rightSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.footerSplitterTwo = new DevComponents.DotNetBar.ExpandableSplitter();
            statisticalPanel.centerPanel = new DevComponents.DotNetBar.PanelEx();
            this.rightPanel = new DevComponents.DotNetBar.PanelEx();
            statisticalPanel.centerBottomSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.footerTopPanel = new DevComponents.DotNetBar.PanelEx();
            this.leftSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            statisticalPanel.mainChartPanel = new DevComponents.DotNetBar.PanelEx();
            // Layout is suspended on all 14 panels before any child is added or docked, so the
            // Controls.Add, Dock and Size assignments below do not each set off a layout pass over
            // a half-built tree whose sizes are still defaults. Every SuspendLayout here is paired
            // with a ResumeLayout(false) at the end of the method, and suspension is counted, so
            // dropping one side of a pair leaves that container's layout suspended or unbalanced.
            this.pnlBackground.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.sideHeaderPanel.SuspendLayout();
            this.leftPanel.SuspendLayout();
            statisticalPanel.overviewPanel.SuspendLayout();
            statisticalPanel.qqPlotPanel.SuspendLayout();
            statisticalPanel.leftSidePanel.SuspendLayout();
            statisticalPanel.pricePanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.footerInnerPanel.SuspendLayout();
            statisticalPanel.centerPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.footerTopPanel.SuspendLayout();
            statisticalPanel.mainChartPanel.SuspendLayout();
            // The control itself is suspended last and resumed last, so its own layout, which
            // places pnlBackground, waits until every inner panel is complete.
            this.SuspendLayout();
            // lblRealTime gets the full 1147-pixel width of the control and a 22-pixel height, the
            // same height as panelEx1 and the same as the y offset at which all three columns
            // start.
            this.lblRealTime.Size = new System.Drawing.Size(1147, 22);
            // Controls.Add appends, so these five children take indexes 0 to 4 in the order
            // written; the SetChildIndex calls further down then reorder them together with
            // panelEx1, and that final order, not this one, is what docking uses.
            this.pnlBackground.Controls.Add(statisticalPanel.centerPanel);
            this.pnlBackground.Controls.Add(this.footerSplitterTwo);
            this.pnlBackground.Controls.Add(statisticalPanel.rightSplitter);
            this.pnlBackground.Controls.Add(statisticalPanel.leftSidePanel);
            this.pnlBackground.Controls.Add(this.sideHeaderPanel);
            // pnlBackground gets the same 1147 by 530 size as the whole control set near the end
            // of the method; in height, the child geometry below, a 22-pixel strip plus 508-pixel
            // columns, adds up to exactly this.
            this.pnlBackground.Size = new System.Drawing.Size(1147, 530);
            // The same Style block is repeated for every PanelEx in this method: centred
            // alignment, a two-colour background at a 90 degree gradient angle, a single-line
            // border, and border and text colours. Each colour is given as a scheme part rather
            // than a literal colour, so all panels take their colours from the same scheme; a
            // panel meant to look different needs its own values in its own block.
            this.pnlBackground.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBackground.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBackground.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBackground.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBackground.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBackground.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBackground.Style.GradientAngle = 90;
            // Each call moves its control to index 0 and pushes the earlier ones up. After all
            // six, the order is centerPanel 0, footerSplitterTwo 1, rightSplitter 2, leftSidePanel
            // 3, sideHeaderPanel 4, panelEx1 5. SetChildIndex requires the control to be in this
            // collection already, so panelEx1 must be a child of pnlBackground before this runs or
            // the call throws ArgumentException.
            this.pnlBackground.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlBackground.Controls.SetChildIndex(this.sideHeaderPanel, 0);
            this.pnlBackground.Controls.SetChildIndex(statisticalPanel.leftSidePanel, 0);
            this.pnlBackground.Controls.SetChildIndex(statisticalPanel.rightSplitter, 0);
            this.pnlBackground.Controls.SetChildIndex(this.footerSplitterTwo, 0);
            // Windows Forms docks children starting from the highest index. Here panelEx1, 22
            // pixels high, is handled first. Then sideHeaderPanel takes x 847 to 1147,
            // leftSidePanel 0 to 300, rightSplitter 841 to 847 and footerSplitterTwo 300 to 306.
            // centerPanel, at index 0 and docked Fill, takes what is left: 1147 - 300 - 300 - 6 -
            // 6 = 535 pixels wide. Reordering these calls changes which control claims space
            // first.
            this.pnlBackground.Controls.SetChildIndex(statisticalPanel.centerPanel, 0);
            // panelEx1 gets the same width and height as lblRealTime and the same scheme-based
            // Style block as pnlBackground; its 22-pixel height equals the y offset recorded for
            // every column below.
            this.panelEx1.Size = new System.Drawing.Size(1147, 22);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // spreadChart fills rightPanel, the middle slot of the centre column between
            // leftSplitter and centerBottomSplitter, so its real size follows that panel rather
            // than the 535 by 196 given below.
            statisticalPanel.spreadChart.Dock = System.Windows.Forms.DockStyle.Fill;
            // All text-bearing charts get a 9-point regular font measured in points, with
            // character set 0. talnotixView and overviewChart set no font, so they inherit the font of
            // their parent panel.
            statisticalPanel.spreadChart.Font = new System.Drawing.Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(7, 8, null, 1323793344), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // With DockStyle.Fill the layout engine overwrites Location and Size on each layout
            // pass; the values here (0,0 and the host panel's own 535 by 196) only hold until the
            // first layout and agree with what docking produces at the initial size.
            statisticalPanel.spreadChart.Location = new System.Drawing.Point(0, 0);
            // MinimumSize keeps this chart at least 117 by 54 even when its host panel is made
            // smaller by a splitter drag or a resize.
            statisticalPanel.spreadChart.MinimumSize = new System.Drawing.Size(117, 54);
            // Names throughout this method come from helper calls at run time instead of string
            // literals, so a text search for a control's name will not find where it is set; Name
            // is what keyed lookups such as Controls[name] or Controls.Find compare against.
            statisticalPanel.spreadChart.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 2, null, 868756151);
            statisticalPanel.spreadChart.Size = new System.Drawing.Size(535, 196);
            // Each chart is the only child of its panel, so a TabIndex of 0 on every chart never
            // competes with a sibling in the same container.
            statisticalPanel.spreadChart.TabIndex = 0;
            // sideAxisHelper fills footerTopPanel, the bottom slot of the centre column, directly
            // under centerBottomSplitter.
            this.sideAxisHelper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideAxisHelper.Font = new System.Drawing.Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(5, 20, null, 1323793346), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sideAxisHelper.Location = new System.Drawing.Point(0, 0);
            this.sideAxisHelper.MinimumSize = new System.Drawing.Size(117, 54);
            this.sideAxisHelper.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 6, null, 542937880);
            this.sideAxisHelper.Size = new System.Drawing.Size(535, 150);
            this.sideAxisHelper.TabIndex = 0;
            // mainChart fills mainChartPanel, the top slot of the centre column above
            // leftSplitter.
            this.mainChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainChart.Font = new System.Drawing.Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(0, 6, null, 1323793351), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainChart.Location = new System.Drawing.Point(0, 0);
            // mainChart and historyChart require at least 108 pixels of height, twice the 54 used
            // by most charts, so the top slots of the centre and left columns keep a larger chart
            // when squeezed.
            this.mainChart.MinimumSize = new System.Drawing.Size(117, 108);
            this.mainChart.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542937347);
            this.mainChart.Size = new System.Drawing.Size(535, 150);
            this.mainChart.TabIndex = 0;
            // priceChart fills pricePanel, the middle, Fill-docked slot of the left column; like
            // every slot in the two side columns it is 300 wide.
            statisticalPanel.priceChart.Dock = System.Windows.Forms.DockStyle.Fill;
            statisticalPanel.priceChart.Font = new System.Drawing.Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(5, 24, null, 1323793346), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            statisticalPanel.priceChart.Location = new System.Drawing.Point(0, 0);
            statisticalPanel.priceChart.MinimumSize = new System.Drawing.Size(117, 54);
            statisticalPanel.priceChart.Name = lorriTix.Resources.Classes.Filters.DecodeString(7, '\u0002', 1780460579, 0);
            statisticalPanel.priceChart.Size = new System.Drawing.Size(300, 196);
            statisticalPanel.priceChart.TabIndex = 0;
            // pairChart fills footerPanel, the bottom slot of the left column below
            // bottomSplitter2.
            statisticalPanel.pairChart.Dock = System.Windows.Forms.DockStyle.Fill;
            statisticalPanel.pairChart.Font = new System.Drawing.Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(7, 27, null, 1323793344), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            statisticalPanel.pairChart.Location = new System.Drawing.Point(0, 0);
            statisticalPanel.pairChart.MinimumSize = new System.Drawing.Size(117, 54);
            statisticalPanel.pairChart.Name = lorriTix.Resources.Classes.Filters.DecodeString(3, 'Ñ', 1780460588, 5);
            statisticalPanel.pairChart.Size = new System.Drawing.Size(300, 150);
            statisticalPanel.pairChart.TabIndex = 0;
            // historyChart fills footerInnerPanel, the top slot of the left column above
            // footerTopSplitter.
            statisticalPanel.historyChart.Dock = System.Windows.Forms.DockStyle.Fill;
            statisticalPanel.historyChart.Font = new System.Drawing.Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(3, 12, null, 1323793348), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            statisticalPanel.historyChart.Location = new System.Drawing.Point(0, 0);
            statisticalPanel.historyChart.MinimumSize = new System.Drawing.Size(117, 108);
            statisticalPanel.historyChart.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542937344);
            statisticalPanel.historyChart.Size = new System.Drawing.Size(300, 150);
            statisticalPanel.historyChart.TabIndex = 0;
            // talnotixView fills leftPanel, which, despite its name, is the middle slot of the
            // right-hand column held by sideHeaderPanel.
            this.talnotixView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.talnotixView.Location = new System.Drawing.Point(0, 0);
            // talnotixView and overviewChart allow heights down to 11 pixels, far below the 54 or
            // 108 of the other charts, so their slots in the right-hand column can be dragged
            // almost closed.
            this.talnotixView.MinimumSize = new System.Drawing.Size(117, 11);
            this.talnotixView.Name = App.Charting.PairChartControl.DecodeString(5, 34843369, 5, typeof(App.Charting.CointegrationMonitorView2.RefreshState));
            this.talnotixView.Size = new System.Drawing.Size(300, 196);
            this.talnotixView.TabIndex = 0;
            // overviewChart fills overviewPanel, the bottom slot of the right-hand column.
            this.overviewChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overviewChart.Location = new System.Drawing.Point(0, 0);
            this.overviewChart.MinimumSize = new System.Drawing.Size(117, 11);
            this.overviewChart.Name = App.Charting.SpreadUtilities.GetCachedString(null, 0, 1529762871);
            this.overviewChart.Size = new System.Drawing.Size(300, 150);
            this.overviewChart.TabIndex = 0;
            // qqPlotView fills qqPlotPanel, the top slot of the right-hand column above
            // footerSplitter.
            this.qqPlotView.Dock = System.Windows.Forms.DockStyle.Fill;
            // Unlike the other charts, this uses the two-argument Font constructor, which leaves
            // style and unit at that constructor's defaults: regular style measured in points.
            this.qqPlotView.Font = new System.Drawing.Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(3, 0, null, 1323793348), 9f);
            this.qqPlotView.Location = new System.Drawing.Point(0, 0);
            this.qqPlotView.MinimumSize = new System.Drawing.Size(117, 54);
            this.qqPlotView.Name = ctlSpreadViewTechnical.DecodeString(2, 2, 1381633143, null);
            this.qqPlotView.Size = new System.Drawing.Size(300, 150);
            this.qqPlotView.TabIndex = 0;
            // CanvasColor and ColorSchemeStyle are set the same way on every PanelEx built here:
            // the system control colour as canvas, and a colour scheme taken from the style
            // manager instead of one fixed on the panel.
            this.sideHeaderPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.sideHeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // Added in this order, the children get indexes leftPanel 0 through qqPlotPanel 4, and
            // docking runs from 4 down. qqPlotPanel takes the top 150 pixels and overviewPanel the
            // bottom 150 (358 to 508). footerSplitter takes the 6 pixels under the top panel and
            // sideHeaderSplitter the 6 above the bottom one. leftPanel fills the remaining 508 -
            // 150 - 150 - 6 - 6 = 196. The left and centre columns use the same five-slot pattern.
            this.sideHeaderPanel.Controls.Add(this.leftPanel);
            this.sideHeaderPanel.Controls.Add(this.sideHeaderSplitter);
            this.sideHeaderPanel.Controls.Add(this.footerSplitter);
            this.sideHeaderPanel.Controls.Add(statisticalPanel.overviewPanel);
            this.sideHeaderPanel.Controls.Add(statisticalPanel.qqPlotPanel);
            // DisabledBackColor is Color.Empty on every panel here, so no separate background
            // colour is given for the disabled state.
            this.sideHeaderPanel.DisabledBackColor = System.Drawing.Color.Empty;
            // Docked Right and 300 wide, this column covers x 847 to 1147, as the Location below
            // records, and starts at y 22 under the 22-pixel strip.
            this.sideHeaderPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.sideHeaderPanel.Location = new System.Drawing.Point(847, 22);
            this.sideHeaderPanel.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542937889);
            // Height 508 is the 530-pixel control height minus the 22-pixel strip above the
            // columns.
            this.sideHeaderPanel.Size = new System.Drawing.Size(300, 508);
            this.sideHeaderPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.sideHeaderPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.sideHeaderPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.sideHeaderPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sideHeaderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sideHeaderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.sideHeaderPanel.Style.GradientAngle = 90;
            this.sideHeaderPanel.TabIndex = 5;
            // leftPanel holds talnotixView and fills the middle of the right-hand column between
            // footerSplitter and sideHeaderSplitter; its TabIndex of 10 matches pricePanel and
            // rightPanel, the middle slots of the other two columns.
            this.leftPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.leftPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.leftPanel.Controls.Add(this.talnotixView);
            this.leftPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // y 156 is 150 for qqPlotPanel plus 6 for footerSplitter; the 196 height is what
            // remains of the 508-pixel column after both panels and both splitters.
            this.leftPanel.Location = new System.Drawing.Point(0, 156);
            this.leftPanel.Name = App.Charting.PairChartControl.DecodeString(0, 34842784, 7, typeof(lorriTix.Resources.Controls.ctlSpreadViewComplete_it));
            this.leftPanel.Size = new System.Drawing.Size(300, 196);
            this.leftPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.leftPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.leftPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.leftPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.leftPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.leftPanel.Style.GradientAngle = 90;
            this.leftPanel.TabIndex = 10;
            // Each of the eight splitters in this method gets this identical set of literal
            // colours, each paired with a scheme part, for the normal, expand, grip and hot
            // states. A colour change meant for every splitter has to be repeated in all eight
            // blocks.
            this.sideHeaderSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.sideHeaderSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sideHeaderSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            // A Windows Forms splitter resizes the control docked immediately before it on the
            // same edge. sideHeaderSplitter is docked Bottom after overviewPanel, so dragging it
            // changes overviewPanel's height, and leftPanel, being Fill, absorbs the difference.
            // Dragging it up 20 pixels makes overviewPanel 170 high and leftPanel 176.
            this.sideHeaderSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sideHeaderSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.sideHeaderSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sideHeaderSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.sideHeaderSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.sideHeaderSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.sideHeaderSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.sideHeaderSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.sideHeaderSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.sideHeaderSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.sideHeaderSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.sideHeaderSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.sideHeaderSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.sideHeaderSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.sideHeaderSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sideHeaderSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.sideHeaderSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.sideHeaderSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.sideHeaderSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sideHeaderSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.sideHeaderSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            // y 352 is the 508-pixel column minus the 150-pixel overviewPanel minus this
            // splitter's own 6 pixels.
            this.sideHeaderSplitter.Location = new System.Drawing.Point(0, 352);
            this.sideHeaderSplitter.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(ctlSpreadViewStatistical), 54064557, null, 2);
            this.sideHeaderSplitter.Size = new System.Drawing.Size(300, 6);
            // All eight splitters use the Office2007 style and a thickness of 6 pixels.
            this.sideHeaderSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            // TabIndex 9 is shared with bottomSplitter2 and centerBottomSplitter, the matching
            // bars in the other two columns. The cast on the following line reaches the TabStop of
            // the Windows Forms Splitter base type that ExpandableSplitter derives from; setting
            // it false lets Tab navigation skip the bar, and the same pair follows every splitter
            // below.
            this.sideHeaderSplitter.TabIndex = 9;
            ((System.Windows.Forms.Splitter)(this.sideHeaderSplitter)).TabStop = false;
            // footerSplitter is docked Top after qqPlotPanel, so it drags qqPlotPanel's height.
            // Moving it down 30 pixels gives qqPlotPanel 180 and leaves leftPanel 166.
            this.footerSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.footerSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.footerSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.footerSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.footerSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.footerSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.footerSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.footerSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.footerSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.footerSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.footerSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.footerSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.footerSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.footerSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.footerSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.footerSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.footerSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.footerSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.footerSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.footerSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            // y 150 lies directly below the 150-pixel qqPlotPanel.
            this.footerSplitter.Location = new System.Drawing.Point(0, 150);
            this.footerSplitter.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868755898);
            this.footerSplitter.Size = new System.Drawing.Size(300, 6);
            this.footerSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.footerSplitter.TabIndex = 8;
            ((System.Windows.Forms.Splitter)(this.footerSplitter)).TabStop = false;
            // overviewPanel holds overviewChart and is docked Bottom at 150 pixels, spanning y 358
            // to 508; it is the panel sideHeaderSplitter resizes.
            statisticalPanel.overviewPanel.CanvasColor = System.Drawing.SystemColors.Control;
            statisticalPanel.overviewPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            statisticalPanel.overviewPanel.Controls.Add(this.overviewChart);
            statisticalPanel.overviewPanel.DisabledBackColor = System.Drawing.Color.Empty;
            statisticalPanel.overviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            statisticalPanel.overviewPanel.Location = new System.Drawing.Point(0, 358);
            statisticalPanel.overviewPanel.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 4, null, 542937159);
            statisticalPanel.overviewPanel.Size = new System.Drawing.Size(300, 150);
            statisticalPanel.overviewPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            statisticalPanel.overviewPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            statisticalPanel.overviewPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            statisticalPanel.overviewPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            statisticalPanel.overviewPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.overviewPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            statisticalPanel.overviewPanel.Style.GradientAngle = 90;
            statisticalPanel.overviewPanel.TabIndex = 4;
            // qqPlotPanel holds qqPlotView and is docked Top from 0 to 150; added last to
            // sideHeaderPanel, it has the highest index and is docked first, so it claims the top
            // edge before footerSplitter.
            statisticalPanel.qqPlotPanel.CanvasColor = System.Drawing.SystemColors.Control;
            statisticalPanel.qqPlotPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            statisticalPanel.qqPlotPanel.Controls.Add(this.qqPlotView);
            statisticalPanel.qqPlotPanel.DisabledBackColor = System.Drawing.Color.Empty;
            statisticalPanel.qqPlotPanel.Dock = System.Windows.Forms.DockStyle.Top;
            statisticalPanel.qqPlotPanel.Location = new System.Drawing.Point(0, 0);
            statisticalPanel.qqPlotPanel.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(2, 15, null, 1323793405);
            statisticalPanel.qqPlotPanel.Size = new System.Drawing.Size(300, 150);
            statisticalPanel.qqPlotPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            statisticalPanel.qqPlotPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            statisticalPanel.qqPlotPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            statisticalPanel.qqPlotPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            statisticalPanel.qqPlotPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.qqPlotPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            statisticalPanel.qqPlotPanel.Style.GradientAngle = 90;
            statisticalPanel.qqPlotPanel.TabIndex = 0;
            // Same five-slot order as sideHeaderPanel. pricePanel becomes index 0 and
            // footerInnerPanel index 4, so footerInnerPanel is docked at the top and footerPanel
            // at the bottom, each with its splitter against it. pricePanel must keep index 0, so
            // that it is docked last and fills only the 196 pixels the other four leave.
            statisticalPanel.leftSidePanel.CanvasColor = System.Drawing.SystemColors.Control;
            statisticalPanel.leftSidePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            statisticalPanel.leftSidePanel.Controls.Add(statisticalPanel.pricePanel);
            statisticalPanel.leftSidePanel.Controls.Add(this.bottomSplitter2);
            statisticalPanel.leftSidePanel.Controls.Add(this.footerPanel);
            statisticalPanel.leftSidePanel.Controls.Add(statisticalPanel.footerTopSplitter);
            statisticalPanel.leftSidePanel.Controls.Add(this.footerInnerPanel);
            statisticalPanel.leftSidePanel.DisabledBackColor = System.Drawing.Color.Empty;
            // Docked Left and 300 wide, the left column covers x 0 to 300 from y 22, with
            // footerSplitterTwo directly to its right.
            statisticalPanel.leftSidePanel.Dock = System.Windows.Forms.DockStyle.Left;
            statisticalPanel.leftSidePanel.Location = new System.Drawing.Point(0, 22);
            statisticalPanel.leftSidePanel.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(ctlCointegrationResult.OnCreateChartDelegate), 54064307, null, 1);
            statisticalPanel.leftSidePanel.Size = new System.Drawing.Size(300, 508);
            statisticalPanel.leftSidePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            statisticalPanel.leftSidePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            statisticalPanel.leftSidePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            statisticalPanel.leftSidePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            statisticalPanel.leftSidePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.leftSidePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            statisticalPanel.leftSidePanel.Style.GradientAngle = 90;
            statisticalPanel.leftSidePanel.TabIndex = 1;
            // pricePanel holds priceChart and is the Fill slot from y 156 to 352, between
            // footerTopSplitter and bottomSplitter2.
            statisticalPanel.pricePanel.CanvasColor = System.Drawing.SystemColors.Control;
            statisticalPanel.pricePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            statisticalPanel.pricePanel.Controls.Add(statisticalPanel.priceChart);
            statisticalPanel.pricePanel.DisabledBackColor = System.Drawing.Color.Empty;
            statisticalPanel.pricePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            statisticalPanel.pricePanel.Location = new System.Drawing.Point(0, 156);
            statisticalPanel.pricePanel.Name = lorriTix.Resources.Classes.Filters.DecodeString(2, 'Ã', 1780460608, 2);
            statisticalPanel.pricePanel.Size = new System.Drawing.Size(300, 196);
            statisticalPanel.pricePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            statisticalPanel.pricePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            statisticalPanel.pricePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            statisticalPanel.pricePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            statisticalPanel.pricePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.pricePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            statisticalPanel.pricePanel.Style.GradientAngle = 90;
            statisticalPanel.pricePanel.TabIndex = 10;
            // bottomSplitter2 is docked Bottom right after footerPanel, so it resizes footerPanel,
            // and pricePanel takes up the change.
            this.bottomSplitter2.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.bottomSplitter2.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter2.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomSplitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomSplitter2.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.bottomSplitter2.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter2.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bottomSplitter2.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.bottomSplitter2.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bottomSplitter2.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.bottomSplitter2.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.bottomSplitter2.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.bottomSplitter2.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.bottomSplitter2.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.bottomSplitter2.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.bottomSplitter2.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.bottomSplitter2.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.bottomSplitter2.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter2.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.bottomSplitter2.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.bottomSplitter2.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.bottomSplitter2.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter2.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.bottomSplitter2.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.bottomSplitter2.Location = new System.Drawing.Point(0, 352);
            this.bottomSplitter2.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(5, 12, null, 1323792901);
            this.bottomSplitter2.Size = new System.Drawing.Size(300, 6);
            this.bottomSplitter2.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.bottomSplitter2.TabIndex = 9;
            ((System.Windows.Forms.Splitter)(this.bottomSplitter2)).TabStop = false;
            // footerPanel holds pairChart and occupies the bottom 150 pixels of the left column, y
            // 358 to 508.
            this.footerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.footerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.footerPanel.Controls.Add(statisticalPanel.pairChart);
            this.footerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 358);
            this.footerPanel.Name = ctlSpreadViewTechnical.DecodeString(5, 3, 1381633477, null);
            this.footerPanel.Size = new System.Drawing.Size(300, 150);
            this.footerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.footerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.footerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.footerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.footerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.footerPanel.Style.GradientAngle = 90;
            this.footerPanel.TabIndex = 5;
            // footerTopSplitter is docked Top after footerInnerPanel, so it resizes
            // footerInnerPanel, whose child historyChart has the larger 108-pixel minimum height.
            statisticalPanel.footerTopSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.footerTopSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.footerTopSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            statisticalPanel.footerTopSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            statisticalPanel.footerTopSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.footerTopSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.footerTopSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            statisticalPanel.footerTopSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            statisticalPanel.footerTopSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            statisticalPanel.footerTopSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            statisticalPanel.footerTopSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            statisticalPanel.footerTopSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            statisticalPanel.footerTopSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            statisticalPanel.footerTopSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            statisticalPanel.footerTopSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            statisticalPanel.footerTopSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            statisticalPanel.footerTopSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.footerTopSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.footerTopSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            statisticalPanel.footerTopSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            statisticalPanel.footerTopSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.footerTopSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.footerTopSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            statisticalPanel.footerTopSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            statisticalPanel.footerTopSplitter.Location = new System.Drawing.Point(0, 150);
            statisticalPanel.footerTopSplitter.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(0, 26, null, 1323792909);
            statisticalPanel.footerTopSplitter.Size = new System.Drawing.Size(300, 6);
            statisticalPanel.footerTopSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            statisticalPanel.footerTopSplitter.TabIndex = 4;
            ((System.Windows.Forms.Splitter)(statisticalPanel.footerTopSplitter)).TabStop = false;
            // footerInnerPanel holds historyChart and takes the top 150 pixels of the left column,
            // y 0 to 150.
            this.footerInnerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.footerInnerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.footerInnerPanel.Controls.Add(statisticalPanel.historyChart);
            this.footerInnerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.footerInnerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.footerInnerPanel.Location = new System.Drawing.Point(0, 0);
            this.footerInnerPanel.Name = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(8, null, 567993448);
            this.footerInnerPanel.Size = new System.Drawing.Size(300, 150);
            this.footerInnerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.footerInnerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.footerInnerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.footerInnerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.footerInnerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerInnerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.footerInnerPanel.Style.GradientAngle = 90;
            this.footerInnerPanel.TabIndex = 0;
            // rightSplitter is docked Right after sideHeaderPanel (index 2 against 4 in
            // pnlBackground), so dragging it changes the width of the whole right-hand column.
            // Dragging it left 40 pixels makes sideHeaderPanel 340 wide and centerPanel 495.
            statisticalPanel.rightSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.rightSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.rightSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            statisticalPanel.rightSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            statisticalPanel.rightSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.rightSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.rightSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            statisticalPanel.rightSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            statisticalPanel.rightSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            statisticalPanel.rightSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            statisticalPanel.rightSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            statisticalPanel.rightSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            statisticalPanel.rightSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            statisticalPanel.rightSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            statisticalPanel.rightSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            statisticalPanel.rightSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            statisticalPanel.rightSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.rightSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.rightSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            statisticalPanel.rightSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            statisticalPanel.rightSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.rightSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.rightSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            statisticalPanel.rightSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            // x 841 is 1147 minus the 300-pixel right-hand column minus this splitter's 6 pixels.
            statisticalPanel.rightSplitter.Location = new System.Drawing.Point(841, 22);
            statisticalPanel.rightSplitter.Name = App.Charting.SpreadUtilities.GetCachedString(null, 3, 1529762907);
            statisticalPanel.rightSplitter.Size = new System.Drawing.Size(6, 508);
            statisticalPanel.rightSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            statisticalPanel.rightSplitter.TabIndex = 1;
            ((System.Windows.Forms.Splitter)(statisticalPanel.rightSplitter)).TabStop = false;
            // footerSplitterTwo is the only splitter here without a Dock assignment, so it keeps
            // the type's default. Its Location of (300, 22) and 6 by 508 size place it against the
            // right edge of the 300-wide leftSidePanel, between the left and centre columns.
            this.footerSplitterTwo.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.footerSplitterTwo.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerSplitterTwo.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.footerSplitterTwo.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.footerSplitterTwo.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerSplitterTwo.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.footerSplitterTwo.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.footerSplitterTwo.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.footerSplitterTwo.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.footerSplitterTwo.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.footerSplitterTwo.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.footerSplitterTwo.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.footerSplitterTwo.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.footerSplitterTwo.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.footerSplitterTwo.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.footerSplitterTwo.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.footerSplitterTwo.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerSplitterTwo.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.footerSplitterTwo.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.footerSplitterTwo.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.footerSplitterTwo.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerSplitterTwo.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.footerSplitterTwo.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            // x 300 is the width of leftSidePanel, and y 22 is the height of the strip above the
            // columns.
            this.footerSplitterTwo.Location = new System.Drawing.Point(300, 22);
            this.footerSplitterTwo.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(7, 16, null, 1323793397);
            this.footerSplitterTwo.Size = new System.Drawing.Size(6, 508);
            this.footerSplitterTwo.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.footerSplitterTwo.TabIndex = 1;
            ((System.Windows.Forms.Splitter)(this.footerSplitterTwo)).TabStop = false;
            // centerPanel uses the same five-slot order. rightPanel is the Fill slot at index 0,
            // followed by centerBottomSplitter, footerTopPanel, leftSplitter, and mainChartPanel
            // at index 4, which is docked first at the top.
            statisticalPanel.centerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            statisticalPanel.centerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            statisticalPanel.centerPanel.Controls.Add(this.rightPanel);
            statisticalPanel.centerPanel.Controls.Add(statisticalPanel.centerBottomSplitter);
            statisticalPanel.centerPanel.Controls.Add(this.footerTopPanel);
            statisticalPanel.centerPanel.Controls.Add(this.leftSplitter);
            statisticalPanel.centerPanel.Controls.Add(statisticalPanel.mainChartPanel);
            statisticalPanel.centerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            // As the Fill child at index 0 of pnlBackground it is docked last and gets x 306 to
            // 841, 535 wide, over the full 508-pixel height; widening either side column narrows
            // it by the same amount.
            statisticalPanel.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            statisticalPanel.centerPanel.Location = new System.Drawing.Point(306, 22);
            statisticalPanel.centerPanel.Name = App.Charting.PairChartControl.DecodeString(5, 34843539, 10, typeof(App.Charting.AssetSide));
            statisticalPanel.centerPanel.Size = new System.Drawing.Size(535, 508);
            statisticalPanel.centerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            statisticalPanel.centerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            statisticalPanel.centerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            statisticalPanel.centerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            statisticalPanel.centerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.centerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            statisticalPanel.centerPanel.Style.GradientAngle = 90;
            statisticalPanel.centerPanel.TabIndex = 1;
            // rightPanel holds spreadChart and, despite its name, is the middle Fill slot of the
            // centre column, y 156 to 352.
            this.rightPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.rightPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rightPanel.Controls.Add(statisticalPanel.spreadChart);
            this.rightPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.Location = new System.Drawing.Point(0, 156);
            this.rightPanel.Name = lorriTix.Resources.Classes.Filters.DecodeString(7, '\u00A0', 1780460811, 6);
            this.rightPanel.Size = new System.Drawing.Size(535, 196);
            this.rightPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.rightPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rightPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rightPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.rightPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rightPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rightPanel.Style.GradientAngle = 90;
            this.rightPanel.TabIndex = 10;
            // centerBottomSplitter is docked Bottom after footerTopPanel, so it resizes
            // footerTopPanel and the sideAxisHelper inside it.
            statisticalPanel.centerBottomSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.centerBottomSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.centerBottomSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            statisticalPanel.centerBottomSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            statisticalPanel.centerBottomSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.centerBottomSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.centerBottomSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            statisticalPanel.centerBottomSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            statisticalPanel.centerBottomSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            statisticalPanel.centerBottomSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            statisticalPanel.centerBottomSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            statisticalPanel.centerBottomSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            statisticalPanel.centerBottomSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            statisticalPanel.centerBottomSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            statisticalPanel.centerBottomSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            statisticalPanel.centerBottomSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            statisticalPanel.centerBottomSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.centerBottomSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.centerBottomSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            statisticalPanel.centerBottomSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            statisticalPanel.centerBottomSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            statisticalPanel.centerBottomSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.centerBottomSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            statisticalPanel.centerBottomSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            statisticalPanel.centerBottomSplitter.Location = new System.Drawing.Point(0, 352);
            statisticalPanel.centerBottomSplitter.Name = ctlSpreadViewTechnical.DecodeString(14, 8, 1381633407, null);
            statisticalPanel.centerBottomSplitter.Size = new System.Drawing.Size(535, 6);
            statisticalPanel.centerBottomSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            statisticalPanel.centerBottomSplitter.TabIndex = 9;
            ((System.Windows.Forms.Splitter)(statisticalPanel.centerBottomSplitter)).TabStop = false;
            // footerTopPanel holds sideAxisHelper and takes the bottom 150 pixels of the centre
            // column, y 358 to 508.
            this.footerTopPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.footerTopPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.footerTopPanel.Controls.Add(this.sideAxisHelper);
            this.footerTopPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.footerTopPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerTopPanel.Location = new System.Drawing.Point(0, 358);
            this.footerTopPanel.Name = App.Charting.PairChartControl.DecodeString(4, 34843562, 4, typeof(lorriTix.Resources.Forms.MainForm.Views_it));
            this.footerTopPanel.Size = new System.Drawing.Size(535, 150);
            this.footerTopPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.footerTopPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.footerTopPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.footerTopPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.footerTopPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerTopPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.footerTopPanel.Style.GradientAngle = 90;
            this.footerTopPanel.TabIndex = 5;
            // leftSplitter is docked Top after mainChartPanel, so it resizes mainChartPanel.
            // Dragging it down 20 pixels makes mainChartPanel 170 high and shrinks rightPanel from
            // 196 to 176.
            this.leftSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.leftSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.leftSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.leftSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.leftSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.leftSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.leftSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.leftSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.leftSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.leftSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.leftSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.leftSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.leftSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.leftSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.leftSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.leftSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.leftSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.leftSplitter.Location = new System.Drawing.Point(0, 150);
            this.leftSplitter.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(ctlCointegrationResult.SortChangeState), 54064350, null, 2);
            this.leftSplitter.Size = new System.Drawing.Size(535, 6);
            this.leftSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.leftSplitter.TabIndex = 4;
            ((System.Windows.Forms.Splitter)(this.leftSplitter)).TabStop = false;
            // mainChartPanel holds mainChart and is docked first in centerPanel, taking the top
            // 150 pixels.
            statisticalPanel.mainChartPanel.CanvasColor = System.Drawing.SystemColors.Control;
            statisticalPanel.mainChartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            statisticalPanel.mainChartPanel.Controls.Add(this.mainChart);
            statisticalPanel.mainChartPanel.DisabledBackColor = System.Drawing.Color.Empty;
            statisticalPanel.mainChartPanel.Dock = System.Windows.Forms.DockStyle.Top;
            statisticalPanel.mainChartPanel.Location = new System.Drawing.Point(0, 0);
            statisticalPanel.mainChartPanel.Name = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098416122, 6);
            statisticalPanel.mainChartPanel.Size = new System.Drawing.Size(535, 150);
            statisticalPanel.mainChartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            statisticalPanel.mainChartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            statisticalPanel.mainChartPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            statisticalPanel.mainChartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            statisticalPanel.mainChartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            statisticalPanel.mainChartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            statisticalPanel.mainChartPanel.Style.GradientAngle = 90;
            statisticalPanel.mainChartPanel.TabIndex = 0;
            // With AutoScaleMode.Font, the sizes in this method are treated as measured against a
            // 7 by 14 font. When the control's font measures differently, children are scaled by
            // the ratio. A font measuring 8.75 by 17.5 scales by 1.25, turning a 300-wide column
            // into 375 and a 150-high panel into about 188.
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // DoubleBuffered paints this control through an off-screen buffer, which reduces
            // flicker when splitter drags and resizes repaint it.
            this.DoubleBuffered = true;
            this.Name = App.Charting.SpreadUtilities.GetCachedString(null, 4, 1529763756);
            // 1147 by 530 is the size every position above was computed for. Height is a 22-pixel
            // strip plus 508-pixel columns, and width is 300 + 6 + 535 + 6 + 300.
            this.Size = new System.Drawing.Size(1147, 530);
            // HandleRestoreLayout runs on every later Resize of this control; it is attached after
            // Size is set on the line above, so that assignment does not call it.
            this.Resize += new System.EventHandler(this.HandleRestoreLayout);
            // Moves pnlBackground to index 0 among this control's own children, the front of the
            // z-order and the last to be docked; like the calls on pnlBackground above, it
            // requires pnlBackground to already be a child here.
            this.Controls.SetChildIndex(this.pnlBackground, 0);
            // ResumeLayout(false) lifts each suspension without forcing an immediate layout, so
            // the pending work runs at the next layout request rather than as one pass per
            // container here; panels are resumed in the same order they were suspended.
            this.pnlBackground.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.sideHeaderPanel.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            statisticalPanel.overviewPanel.ResumeLayout(false);
            statisticalPanel.qqPlotPanel.ResumeLayout(false);
            statisticalPanel.leftSidePanel.ResumeLayout(false);
            statisticalPanel.pricePanel.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.footerInnerPanel.ResumeLayout(false);
            statisticalPanel.centerPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            this.footerTopPanel.ResumeLayout(false);
            statisticalPanel.mainChartPanel.ResumeLayout(false);
            // The control itself is resumed last, after every panel it contains, so when its
            // layout runs the nested panels are already complete.
            this.ResumeLayout(false);
        }
    }
}
