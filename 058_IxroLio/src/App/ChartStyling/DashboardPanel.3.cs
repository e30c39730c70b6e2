/*
 * Builds the dashboard control's whole visual tree in one method. A table layout holding a bold,
 * centered title label is placed inside a fill-docked content panel. A second panel gets the same
 * styling, a fill dock site hosts a single docking bar, and eight more dock sites line the edges,
 * all registered with one bar manager. The method constructs every control first, suspends layout
 * on four of them, sets properties through shared helper methods, adds the children in a fixed
 * order, and resumes layout last. The controls are stored on class fields and on the shared state
 * object, so other parts of the partial class reach them there.
 */
namespace App.ChartStyling
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar;
    using IxroLio.UI;

    internal sealed partial class DashboardPanel : AbstractPartControl
    {
        /// <summary>
        /// Every call creates fresh controls, appends them to Controls and subscribes the Resize
        /// handler again. Running it a second time would therefore duplicate the whole tree and the
        /// handler.
        /// </summary>
        private void BuildLayout()
        {
            // The container must exist before the bar manager, because the manager's constructor
            // below receives it.
            this.components = new System.ComponentModel.Container();
            // All controls are constructed before any property is set. This lets later steps refer
            // to each other freely, for example contentPanel receiving layoutPanel, fillDockSite
            // receiving dockBar, and the manager receiving every dock site.
            this.layoutPanel = new beeTableLayoutPanel();
            this.state.titleLabel = new Label();
            this.leftPanel = new PanelEx();
            this.contentPanel = new PanelEx();
            this.barManager = new DotNetBarManager(this.components);
            this.state.bottomDocumentSite = new DockSite();
            this.state.fillDockSite = new DockSite();
            this.dockBar = new Bar();
            this.state.leftDocumentSite = new DockSite();
            this.state.rightDocumentSite = new DockSite();
            this.rightDockSite = new DockSite();
            this.bottomDockSite = new DockSite();
            this.dockSite = new DockSite();
            this.state.toolbarTopSite = new DockSite();
            this.topDockSite = new DockSite();
            // These suspend calls cover layoutPanel, contentPanel, fillDockSite and this control,
            // and the ResumeLayout calls at the end of the method match them one for one. Keep
            // that pairing intact when adding or removing a control, because a suspended WinForms
            // control does not lay out its children until it is resumed.
            IxroLio.StrategyEvolution.Properties.Resources.SuspendControlLayout<Control>(this.layoutPanel, 635, 'ȑ');
            IxroLio.StrategyEvolution.Properties.Resources.SuspendControlLayout<Control>(this.contentPanel, 307, 'ř');
            SuspendDockLayout<DockSite>(this.state.fillDockSite, 'ƈ', 'Ǽ');
            ((ISupportInitialize)this.dockBar).BeginInit();
            // dockBar sits between BeginInit above and EndInit near the end. Its EndInit runs only
            // after every bar setting and its placement in the fill dock site are done.
            IxroLio.StrategyEvolution.Properties.Resources.SuspendControlLayout<Control>(this, 151, 'ü');
            SetControlColors<Control>(this.layoutPanel, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.GetThemeColor(422, 390), 18, '{');
            ControlHelpers.SetGridCount<TableLayoutPanel>(this.layoutPanel, 1, 320, 'ŝ');
            // In a TableLayoutPanel, Percent columns share whatever width remains after Absolute
            // columns. Styles are applied by index only to columns that exist, so the count set
            // through SetGridCount decides whether the 20-pixel style takes effect.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.AddColumnStyle<ColumnStyle, TableLayoutColumnStyleCollection>(IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.GetColumnStyles<TableLayoutPanel>(this.layoutPanel, 'ü', 254), new ColumnStyle(SizeType.Percent, 100f), 585, 630);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.AddColumnStyle<ColumnStyle, TableLayoutColumnStyleCollection>(IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.GetColumnStyles<TableLayoutPanel>(this.layoutPanel, 'ņ', 324), new ColumnStyle(SizeType.Absolute, 20f), 348, 355);
            // The title label enters the table's cell collection with 0 and 1 as its cell
            // coordinates. With the row styles below, that puts it in the fixed-height middle row.
            IxroLio.StrategyEvolution.Properties.Resources.AddCell<Control, TableLayoutControlCollection>(ControlHelpers.GetCellControls<TableLayoutPanel>(this.layoutPanel, '¢', 198), this.state.titleLabel, 0, 1, 1015, 'ϋ');
            // Fill docking makes the table follow contentPanel's client area, since contentPanel
            // receives it further down. The explicit size below is only the starting value.
            IxroLio.StrategyEvolution.Properties.Resources.SetDock<Control>(this.layoutPanel, DockStyle.Fill, 152, 'þ');
            SetControlLocation<Control>(this.layoutPanel, new Point(0, 0), 'Ǫ', 427);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStringProperty<Control, string>(this.layoutPanel, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(5, 2063473046, 9L), 510, 'ƍ');
            ControlHelpers.SetGridCount<TableLayoutPanel>(this.layoutPanel, 3, 272, 'Ď');
            // Rows are 50 percent, 50 pixels, then 50 percent, so the fixed row stays vertically
            // centered. Worked example: at height 473, the two percent rows share 473 − 50 = 423,
            // about 211.5 each, so the middle row starts near y = 211.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.AddRowStyle<TableLayoutRowStyleCollection, RowStyle>(IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.GetRowStyles<TableLayoutPanel>(this.layoutPanel, '\u0096', 168), new RowStyle(SizeType.Percent, 50f), 900, 'Ή');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.AddRowStyle<TableLayoutRowStyleCollection, RowStyle>(IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.GetRowStyles<TableLayoutPanel>(this.layoutPanel, 'ơ', 415), new RowStyle(SizeType.Absolute, 50f), 880, 'ͽ');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.AddRowStyle<TableLayoutRowStyleCollection, RowStyle>(IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.GetRowStyles<TableLayoutPanel>(this.layoutPanel, 'q', 79), new RowStyle(SizeType.Percent, 50f), 105, 'd');
            // 917 × 473 is the same design size given to contentPanel, the fill dock site, the bar
            // and this control.
            ControlHelpers.SetSize<Control>(this.layoutPanel, new Size(917, 473), 470, 385);
            IxroLio.StrategyEvolution.Properties.Resources.SetTabIndex<Control>(this.layoutPanel, 0, '\u0088', 'Ð');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetFlag<Control>(this.state.titleLabel, true, 872, 878);
            IxroLio.StrategyEvolution.Properties.Resources.SetDock<Control>(this.state.titleLabel, DockStyle.Fill, 94, '8');
            // 26.25 points at 96 DPI is 26.25 × 96 / 72 = 35 pixels, which fits inside the
            // 50-pixel middle row. The family name comes from DecodeString.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetFont<Control, Font>(this.state.titleLabel, new Font(IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(5, 2063474500, 6L), 26.25f, FontStyle.Bold, GraphicsUnit.Point, 0), 'ŀ', 346);
            SetControlColors<Control>(this.state.titleLabel, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.GetThemeColor(14, 19), 593, 'Ȼ');
            // The y value of 211 matches the start of the middle row worked out above. The x value
            // of 3 matches the default label margin.
            SetControlLocation<Control>(this.state.titleLabel, new Point(3, 211), 'ͼ', 829);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStringProperty<Control, string>(this.state.titleLabel, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(4, 2063473429, 0L), 420, 'Ǘ');
            // The width 911 equals the panel width 917 less a 3-pixel margin on each side. The
            // height 50 equals the absolute middle row.
            ControlHelpers.SetSize<Control>(this.state.titleLabel, new Size(911, 50), 77, 26);
            IxroLio.StrategyEvolution.Properties.Resources.SetTabIndex<Control>(this.state.titleLabel, 0, 'ȵ', 'ɭ');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStringProperty<Control, string>(this.state.titleLabel, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(7, 2063473040, 3L), 793, 'ͫ');
            // MiddleCenter centers the text inside the label. Combined with the centered row, this
            // keeps the title centered in the table both ways.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetTextAlign<Label>(this.state.titleLabel, ContentAlignment.MiddleCenter, '¡', 195);
            // leftPanel and contentPanel go through the same styling sequence. That sequence is:
            // style-manager control, centered text, four color-scheme parts, a single-line border
            // and a 90-degree gradient. Changing one without the other makes the two panels
            // differ.
            IxroLio.StrategyEvolution.Properties.Resources.SetPanelColor<PanelEx>(this.leftPanel, Color.Empty, 774, 811);
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemeStyle<PanelEx>(
                this.leftPanel, eDotNetBarStyle.StyleManagerControlled, 723, 648);
            IxroLio.StrategyEvolution.Properties.Resources.SetPanelColor<PanelEx>(this.leftPanel, Color.Empty, 47, 1);
            IxroLio.StrategyEvolution.Properties.Resources.SetDock<Control>(this.leftPanel, DockStyle.Fill, 605, 'Ȼ');
            SetControlLocation<Control>(this.leftPanel, new Point(0, 0), '͜', 797);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStringProperty<Control, string>(this.leftPanel, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(8, 2063473008, 4L), 1021, 'Ύ');
            ControlHelpers.SetSize<Control>(this.leftPanel, new Size(917, 473), 285, 330);
            // The panel style's text alignment is set to Center through this helper.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStyleAlignment<ItemStyle>(
                GetPanelStyle<PanelEx>(this.leftPanel, 'þ', '\u0097'), StringAlignment.Center, 511, 436);
            // Two color slots of the panel style are bound to the scheme's PanelBackground and
            // PanelBackground2 parts. The gradient angle set below spans between them, so both
            // follow the active color scheme rather than fixed colors.
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemePart<ColorEx>(
                IxroLio.StrategyEvolution.Properties.Resources.GetStyleColor<ItemStyle>(
                    GetPanelStyle<PanelEx>(this.leftPanel, 'Ļ', 'Œ'), 79, '{'), eColorSchemePart.PanelBackground,
                '̢', '̡');
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemePart<ColorEx>(
                IxroLio.StrategyEvolution.Properties.Resources.GetStyleColor<ItemStyle>(
                    GetPanelStyle<PanelEx>(this.leftPanel, 'ϝ', 'δ'), 740, 'ˑ'), eColorSchemePart.PanelBackground2,
                'ŝ', 'Ş');
            // A single-line border is selected here. Its color is bound to the PanelBorder scheme
            // part next.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetBorder<ItemStyle>(
                GetPanelStyle<PanelEx>(this.leftPanel, 'Ǣ', 'Ƌ'), eBorderType.SingleLine,
                '̙', 'ͱ');
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemePart<ColorEx>(
                IxroLio.StrategyEvolution.Properties.Resources.GetStyleColor<ItemStyle>(
                    GetPanelStyle<PanelEx>(this.leftPanel, 'ɮ', 'ȇ'), 506, 'ǌ'),
                eColorSchemePart.PanelBorder, 'Ƈ', 'Ƅ');
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemePart<ColorEx>(
                IxroLio.StrategyEvolution.Properties.Resources.GetStyleColor<ItemStyle>(
                    GetPanelStyle<PanelEx>(this.leftPanel, 'ų', 'Ě'), 554, 'ȝ'), eColorSchemePart.PanelText,
                '̯', '̬');
            // A 90-degree angle runs the background gradient vertically, top to bottom.
            SetGradientAngle<ItemStyle>(GetPanelStyle<PanelEx>(this.leftPanel, '&', 'O'), 90, 749, 657);
            // Tab index 1 places leftPanel after contentPanel, which gets 0.
            IxroLio.StrategyEvolution.Properties.Resources.SetTabIndex<Control>(this.leftPanel, 1, 'ŝ', 'ą');
            IxroLio.StrategyEvolution.Properties.Resources.SetPanelColor<PanelEx>(this.contentPanel, Color.Empty, 406, 443);
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemeStyle<PanelEx>(
                this.contentPanel, eDotNetBarStyle.StyleManagerControlled, 854, 781);
            // contentPanel is the only container in this method that receives the table layout,
            // and with it the title label.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.GetControls<Control>(this.contentPanel, 72, 75).Add(this.layoutPanel);
            IxroLio.StrategyEvolution.Properties.Resources.SetPanelColor<PanelEx>(this.contentPanel, Color.Empty, 258, 300);
            IxroLio.StrategyEvolution.Properties.Resources.SetDock<Control>(this.contentPanel, DockStyle.Fill, 684, 'ˊ');
            SetControlLocation<Control>(this.contentPanel, new Point(0, 0), 'ɲ', 563);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStringProperty<Control, string>(this.contentPanel, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(0, 2063473021, 3L), 236, '\u009F');
            ControlHelpers.SetSize<Control>(this.contentPanel, new Size(917, 473), 335, 280);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStyleAlignment<ItemStyle>(
                GetPanelStyle<PanelEx>(this.contentPanel, 'Σ', 'ϊ'), StringAlignment.Center, 128, 203);
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemePart<ColorEx>(
                IxroLio.StrategyEvolution.Properties.Resources.GetStyleColor<ItemStyle>(
                    GetPanelStyle<PanelEx>(this.contentPanel, 'ϸ', 'Α'), 270, 'ĺ'), eColorSchemePart.PanelBackground,
                'ϱ', 'ϲ');
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemePart<ColorEx>(
                IxroLio.StrategyEvolution.Properties.Resources.GetStyleColor<ItemStyle>(
                    GetPanelStyle<PanelEx>(this.contentPanel, 'ϝ', 'δ'), 310, 'ă'), eColorSchemePart.PanelBackground2,
                'ɼ', 'ɿ');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetBorder<ItemStyle>(
                GetPanelStyle<PanelEx>(this.contentPanel, 'Ŷ', 'ğ'), eBorderType.SingleLine,
                'ļ', 'Ŕ');
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemePart<ColorEx>(
                IxroLio.StrategyEvolution.Properties.Resources.GetStyleColor<ItemStyle>(
                    GetPanelStyle<PanelEx>(this.contentPanel, 'X', '1'), 409, 'Ư'), eColorSchemePart.PanelBorder,
                'ð', 'ó');
            IxroLio.StrategyEvolution.Properties.Resources.SetColorSchemePart<ColorEx>(
                IxroLio.StrategyEvolution.Properties.Resources.GetStyleColor<ItemStyle>(
                    GetPanelStyle<PanelEx>(this.contentPanel, 'E', ','), 918, 'Ρ'), eColorSchemePart.PanelText,
                'ķ', 'Ĵ');
            // Same vertical gradient as leftPanel, keeping the two panels visually identical.
            SetGradientAngle<ItemStyle>(GetPanelStyle<PanelEx>(this.contentPanel, 'ˆ', 'ʯ'), 90, 369, 269);
            IxroLio.StrategyEvolution.Properties.Resources.SetTabIndex<Control>(this.contentPanel, 0, 'Ξ', 'φ');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetFlag<Control>(this.contentPanel, false, 259, 260);
            // Nine keys are added one per call to the collection the manager returns from
            // GetAutoDispatchShortcuts. They are F1, Ctrl+C, Ctrl+A, Ctrl+V, Ctrl+X, Ctrl+Z,
            // Ctrl+Y, Del and Ins.
            ControlHelpers.AddShortcut<ShortcutsCollection>(ControlHelpers.GetAutoDispatchShortcuts<DotNetBarManager>(this.barManager, 574, 'ȥ'), eShortcut.F1, 'ϴ', 918);
            ControlHelpers.AddShortcut<ShortcutsCollection>(ControlHelpers.GetAutoDispatchShortcuts<DotNetBarManager>(this.barManager, 53, '.'), eShortcut.CtrlC, 'ą', 359);
            ControlHelpers.AddShortcut<ShortcutsCollection>(ControlHelpers.GetAutoDispatchShortcuts<DotNetBarManager>(this.barManager, 733, 'ˆ'), eShortcut.CtrlA, 'á', 131);
            ControlHelpers.AddShortcut<ShortcutsCollection>(ControlHelpers.GetAutoDispatchShortcuts<DotNetBarManager>(this.barManager, 118, 'm'), eShortcut.CtrlV, 'Ŷ', 276);
            ControlHelpers.AddShortcut<ShortcutsCollection>(ControlHelpers.GetAutoDispatchShortcuts<DotNetBarManager>(this.barManager, 943, 'δ'), eShortcut.CtrlX, '̐', 882);
            ControlHelpers.AddShortcut<ShortcutsCollection>(ControlHelpers.GetAutoDispatchShortcuts<DotNetBarManager>(this.barManager, 637, 'ɦ'), eShortcut.CtrlZ, 'ƞ', 508);
            ControlHelpers.AddShortcut<ShortcutsCollection>(ControlHelpers.GetAutoDispatchShortcuts<DotNetBarManager>(this.barManager, 719, '˔'), eShortcut.CtrlY, 'Ϩ', 906);
            ControlHelpers.AddShortcut<ShortcutsCollection>(ControlHelpers.GetAutoDispatchShortcuts<DotNetBarManager>(this.barManager, 879, 'ʹ'), eShortcut.Del, 'Ô', 182);
            ControlHelpers.AddShortcut<ShortcutsCollection>(ControlHelpers.GetAutoDispatchShortcuts<DotNetBarManager>(this.barManager, 1012, 'ϯ'), eShortcut.Ins, 'ʔ', 758);
            // Each of the nine dock sites constructed above is handed to the manager through its
            // own AssignDockSite call, spread through this block. A new site needs a matching call
            // here, or the manager never receives it.
            ControlHelpers.AssignDockSite<DockSite, DotNetBarManager>(this.barManager, this.state.bottomDocumentSite, 'ľ', 'ĕ');
            ConfigureManagerLayout<DotNetBarManager>(this.barManager, false, 228, 229);
            ControlHelpers.AssignDockSite<DockSite, DotNetBarManager>(this.barManager, this.state.fillDockSite, 'Η', 'λ');
            ControlHelpers.AssignDockSite<DockSite, DotNetBarManager>(this.barManager, this.state.leftDocumentSite, 'Ʈ', 'ƃ');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetLicenseKey<string, DotNetBarManager>(this.barManager, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(4, 2063473980, 9L), 466, 'Ɓ');
            // The manager is given null as its form and this control as its user-control host.
            AssignParentForm<Form, DotNetBarManager>(this.barManager, null, 551, 619);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetParentUserControl<DotNetBarManager, Control>(this.barManager, this, 'ǆ', 433);
            ControlHelpers.AssignDockSite<DockSite, DotNetBarManager>(this.barManager, this.state.rightDocumentSite, '\u0018', '6');
            // The manager, both panels and dockBar all use StyleManagerControlled, so their look
            // follows the application's style manager rather than a fixed style.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetManagerStyle<DotNetBarManager>(this.barManager, eDotNetBarStyle.StyleManagerControlled, 'â', 'º');
            ControlHelpers.AssignDockSite<DockSite, DotNetBarManager>(this.barManager, this.rightDockSite, 'ˉ', '˦');
            ControlHelpers.AssignDockSite<DockSite, DotNetBarManager>(this.barManager, this.bottomDockSite, 'ϻ', 'ϋ');
            ControlHelpers.AssignDockSite<DockSite, DotNetBarManager>(this.barManager, this.dockSite, 'ê', 'Û');
            ControlHelpers.AssignDockSite<DockSite, DotNetBarManager>(this.barManager, this.state.toolbarTopSite, 'Ȑ', 'Ȣ');
            ControlHelpers.AssignDockSite<DockSite, DotNetBarManager>(this.barManager, this.topDockSite, 'í', 'Þ');
            // The bottom document site docks to the bottom edge at y = 473 with zero height. It
            // takes no space until something docks into it, and it gets an empty
            // DocumentDockContainer.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetAccessibleRole<Control>(this.state.bottomDocumentSite, AccessibleRole.Window, 354, 259);
            IxroLio.StrategyEvolution.Properties.Resources.SetDock<Control>(this.state.bottomDocumentSite, DockStyle.Bottom, 123, '\u001D');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetDocumentDockContainer<DockSite, DocumentDockContainer>(this.state.bottomDocumentSite, new DocumentDockContainer(), 503, 444);
            SetControlLocation<Control>(this.state.bottomDocumentSite, new Point(0, 473), 'ɍ', 524);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStringProperty<Control, string>(this.state.bottomDocumentSite, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(4, 2063473014, 4L), 128, 'ó');
            ControlHelpers.SetSize<Control>(this.state.bottomDocumentSite, new Size(917, 0), 890, 813);
            IxroLio.StrategyEvolution.Properties.Resources.SetTabIndex<Control>(this.state.bottomDocumentSite, 10, '\u0097', 'Ï');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetFlag<Control>(this.state.bottomDocumentSite, false, 940, 932);
            // fillDockSite holds dockBar twice: as a child control and inside a horizontal
            // DocumentDockContainer. The container wraps one DocumentBarContainer sized 917 × 473,
            // so the bar starts out covering the whole site.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetAccessibleRole<Control>(this.state.fillDockSite, AccessibleRole.Window, 758, 663);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.GetControls<Control>(this.state.fillDockSite, 389, 390).Add(this.dockBar);
            IxroLio.StrategyEvolution.Properties.Resources.SetDock<Control>(this.state.fillDockSite, DockStyle.Fill, 682, 'ˌ');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetDocumentDockContainer<DockSite, DocumentDockContainer>(this.state.fillDockSite, new DocumentDockContainer(
                new DocumentBaseContainer[]
                {
                    new DocumentBarContainer(this.dockBar, 917, 473)
                }, eOrientation.Horizontal), 593, 538);
            SetControlLocation<Control>(this.state.fillDockSite, new Point(0, 0), 'W', 22);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStringProperty<Control, string>(this.state.fillDockSite, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(8, 2063473023, 6L), 950, 'υ');
            ControlHelpers.SetSize<Control>(this.state.fillDockSite, new Size(917, 473), 426, 509);
            IxroLio.StrategyEvolution.Properties.Resources.SetTabIndex<Control>(this.state.fillDockSite, 15, '̪', 'Ͳ');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetFlag<Control>(this.state.fillDockSite, false, 734, 726);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStringProperty<Control, string>(this.dockBar, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(6, 2063472970, 3L), 945, 'υ');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetStringProperty<Control, string>(this.dockBar, IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(0, 2063472937, 15L), 921, 'Ϭ');
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetAccessibleRole<Control>(this.dockBar, AccessibleRole.Grouping, 82, 51);
            // This run of boolean bar settings goes through SetBarFlag. Each call's trailing
            // arguments pick which setting it targets, so reordering them or changing those
            // arguments changes which flag gets which value.
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, true, 137, 167);
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, false, 65, 110);
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, false, 58, 15);
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, true, 130, 180);
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, false, 505, 462);
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, false, 1010, 970);
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, false, 198, 255);
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, true, 899, 947);
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, false, 527, 574);
            // Tabs of windows docked in this bar are aligned to the left side.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetDockTabAlignment<Bar>(this.dockBar, eTabStripAlignment.Left,
                659, 672);
            // default(eDoubleClickBarBehavior) passes the enum's zero value.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.SetDoubleClickBehavior<Bar>(this.dockBar, default(eDoubleClickBarBehavior),
                153, 200);
            // dockBar uses a 9-point regular font, the same size as this control's own font set
            // below.
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetFont<Control, Font>(this.dockBar,
                new Font(IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(0, 2063474497, 10L),
                    9f, FontStyle.Regular, GraphicsUnit.Point, 0), 'z', 96);
            IxroLio.StrategyEvolution.Properties.Resources.SetBarFlag<Bar>(this.dockBar, false, 474, 480);
            // DockContainer layout makes the bar act as a container for docked windows rather than
            // as a toolbar.
            ControlHelpers.SetLayoutType<Bar>(this.dockBar, eLayoutType.DockContainer, 300, 356);
            IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.LayoutSetters.SetBarLocation<Bar>(this.dockBar, new Point(0, 0), 857, '̿');
            this.dockBar.Name = IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment
                .DecodeString(5, 2063472956, 5L);
            this.dockBar.Size = new Size(917, 473);
            // Stretch lets the bar fill its dock container instead of keeping its set size.
            // TabNavigation and TabStop below let Tab move through the bar's contents while the
            // bar itself is skipped.
            this.dockBar.Stretch = true;
            this.dockBar.Style = eDotNetBarStyle.StyleManagerControlled;
            this.dockBar.TabIndex = 0;
            this.dockBar.TabNavigation = true;
            this.dockBar.TabStop = false;
            // The left document site docks left with zero width and has its own
            // DocumentDockContainer.
            this.state.leftDocumentSite.AccessibleRole = AccessibleRole.Window;
            this.state.leftDocumentSite.Dock = DockStyle.Left;
            this.state.leftDocumentSite.DocumentDockContainer = new DocumentDockContainer();
            this.state.leftDocumentSite.Location = new Point(0, 0);
            this.state.leftDocumentSite.Name = IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(4, 2063472954, 6L);
            this.state.leftDocumentSite.Size = new Size(0, 473);
            this.state.leftDocumentSite.TabIndex = 7;
            this.state.leftDocumentSite.TabStop = false;
            // x = 917 puts the right document site on the right edge of the 917-wide control, with
            // zero width.
            this.state.rightDocumentSite.AccessibleRole = AccessibleRole.Window;
            this.state.rightDocumentSite.Dock = DockStyle.Right;
            this.state.rightDocumentSite.DocumentDockContainer = new DocumentDockContainer();
            this.state.rightDocumentSite.Location = new Point(917, 0);
            this.state.rightDocumentSite.Name = IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(5, 2063472950, 9L);
            this.state.rightDocumentSite.Size = new Size(0, 473);
            this.state.rightDocumentSite.TabIndex = 8;
            this.state.rightDocumentSite.TabStop = false;
            // This site docks to the bottom at y = 473 with zero height, and no
            // DocumentDockContainer is assigned to it.
            this.rightDockSite.AccessibleRole = AccessibleRole.Window;
            this.rightDockSite.Dock = DockStyle.Bottom;
            this.rightDockSite.Location = new Point(0, 473);
            this.rightDockSite.Name = IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(4, 2063473183, 14L);
            this.rightDockSite.Size = new Size(917, 0);
            this.rightDockSite.TabIndex = 14;
            this.rightDockSite.TabStop = false;
            // This site docks to the left with zero width and no DocumentDockContainer.
            this.bottomDockSite.AccessibleRole = AccessibleRole.Window;
            this.bottomDockSite.Dock = DockStyle.Left;
            this.bottomDockSite.Location = new Point(0, 0);
            this.bottomDockSite.Name = IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(7, 2063472911, 5L);
            this.bottomDockSite.Size = new Size(0, 473);
            this.bottomDockSite.TabIndex = 11;
            this.bottomDockSite.TabStop = false;
            // This site docks to the right at x = 917 with zero width and no
            // DocumentDockContainer.
            this.dockSite.AccessibleRole = AccessibleRole.Window;
            this.dockSite.Dock = DockStyle.Right;
            this.dockSite.Location = new Point(917, 0);
            this.dockSite.Name = IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(8, 2063473138, 14L);
            this.dockSite.Size = new Size(0, 473);
            this.dockSite.TabIndex = 12;
            this.dockSite.TabStop = false;
            // The top toolbar site docks to the top with zero height and no DocumentDockContainer.
            this.state.toolbarTopSite.AccessibleRole = AccessibleRole.Window;
            this.state.toolbarTopSite.Dock = DockStyle.Top;
            this.state.toolbarTopSite.Location = new Point(0, 0);
            this.state.toolbarTopSite.Name = IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(1, 2063473164, 6L);
            this.state.toolbarTopSite.Size = new Size(917, 0);
            this.state.toolbarTopSite.TabIndex = 13;
            this.state.toolbarTopSite.TabStop = false;
            // This top site, unlike the toolbar site above, does get a DocumentDockContainer. That
            // makes five sites with a container and four without.
            this.topDockSite.AccessibleRole = AccessibleRole.Window;
            this.topDockSite.Dock = DockStyle.Top;
            this.topDockSite.DocumentDockContainer = new DocumentDockContainer();
            this.topDockSite.Location = new Point(0, 0);
            this.topDockSite.Name = IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(3, 2063472910, 15L);
            this.topDockSite.Size = new Size(917, 0);
            this.topDockSite.TabIndex = 9;
            this.topDockSite.TabStop = false;
            // With AutoScaleMode.Font, WinForms compares the runtime font's average character size
            // against 7 × 14. Worked example: a font measuring 8.75 × 17.5 gives a factor of 1.25,
            // so the 917-pixel width scales to about 1146.
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            // WinForms docks children starting from the last one added. Sites added later
            // therefore claim the outer edges first, and the zero-thickness sites take no room
            // until they grow. contentPanel, added first, sits at the front of the z-order and
            // draws over the other Fill-docked controls, fillDockSite and leftPanel, that share
            // its area.
            base.Controls.Add(this.contentPanel);
            base.Controls.Add(this.state.fillDockSite);
            base.Controls.Add(this.state.rightDocumentSite);
            base.Controls.Add(this.state.leftDocumentSite);
            base.Controls.Add(this.leftPanel);
            base.Controls.Add(this.topDockSite);
            base.Controls.Add(this.state.bottomDocumentSite);
            base.Controls.Add(this.bottomDockSite);
            base.Controls.Add(this.dockSite);
            base.Controls.Add(this.state.toolbarTopSite);
            base.Controls.Add(this.rightDockSite);
            // This 9-point font is what AutoScaleMode.Font measures against the 7 × 14 design
            // dimensions.
            this.Font = new Font(IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(2, 2063474499, 4L), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            // ForeColor is an ambient WinForms property, so children that set no color of their
            // own inherit white.
            this.ForeColor = Color.White;
            base.Name = IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment.DecodeString(2, 2063472896, 2L);
            // The base size is assigned before the Resize subscription below. So any resize raised
            // by this assignment does not reach HandleAutoSizeRequested.
            base.Size = new Size(917, 473);
            // The handler is attached only after the whole tree exists. From then on it runs on
            // every Resize of this control.
            base.Resize += new System.EventHandler(this.HandleAutoSizeRequested);
            // ResumeLayout(false) lifts the suspension without laying out. The PerformLayout call
            // then forces the table to arrange its rows and the title label immediately.
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            // The content panel and fill dock site are resumed without an immediate layout pass.
            // Their children are arranged on the next layout of this control.
            this.contentPanel.ResumeLayout(false);
            this.state.fillDockSite.ResumeLayout(false);
            ((ISupportInitialize)this.dockBar).EndInit();
            // This control is resumed last, after its children, which closes the last of the four
            // suspensions from the start of the method.
            base.ResumeLayout(false);
        }
    }
}
