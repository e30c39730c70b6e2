using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.StrategyEvolution;
using IxroLio.StrategyEvolution.Resources;

namespace StrategyWorkspace {
	partial class StrategyWorkspaceControl {

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			layoutPanel = new beeTableLayoutPanel();
			controlSet.Ⴀ = new Label();
			controlSet.Ⴍ = new PanelEx();
			controlSet.Ⴃ = new PanelEx();
			controlSet.Ⴈ = new DotNetBarManager(components);
			controlSet.Ⴐ = new DockSite();
			fillDockSite = new DockSite();
			snapshotsBar = new Bar();
			controlSet.Ⴗ = new DockSite();
			controlSet.Ⴓ = new DockSite();
			toolbarBottomDockSite = new DockSite();
			toolbarLeftDockSite = new DockSite();
			controlSet.Ⴜ = new DockSite();
			toolbarTopDockSite = new DockSite();
			controlSet.Ⴅ = new DockSite();

			ctlStrategyEvolutionSegment.ChartPropertyHelper.RefreshControl<Control>(layoutPanel, 110, 61);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.RefreshControl<Control>(controlSet.Ⴃ, 426, 505);
			ResourceHelpers.SuspendDockSiteLayout<DockSite>(fillDockSite, 908, 960);
			((System.ComponentModel.ISupportInitialize)(snapshotsBar)).BeginInit();
			ctlStrategyEvolutionSegment.ChartPropertyHelper.RefreshControl<Control>(this, 185, 237);

			ChartHelper.ႨႳ<Control>(layoutPanel, frmStrategyEvolution.PickColor('Ϣ', 'Ό'), 860, 781);
			ResourceHelpers.ApplyTableLayoutCounts<TableLayoutPanel>(layoutPanel, 1, 766, '˖');
			frmStrategyEvolution.AddColumnStyle<ColumnStyle, TableLayoutColumnStyleCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetColumnStyles<TableLayoutPanel>(layoutPanel, 323, 'ũ'), new ColumnStyle(SizeType.Percent, 100F), 962, 'Ϧ');
			frmStrategyEvolution.AddColumnStyle<ColumnStyle, TableLayoutColumnStyleCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetColumnStyles<TableLayoutPanel>(layoutPanel, 912, 'κ'), new ColumnStyle(SizeType.Absolute, 20F), 77, 'i');

			ctlStrategyEvolutionSegment.AddControlToLayout<Control, TableLayoutControlCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetLayoutControls<TableLayoutPanel>(layoutPanel, 798, '̱'), controlSet.Ⴀ, 0, 1, 'Ί', 903);
			ResourceHelpers.ApplyDock<Control>(layoutPanel, DockStyle.Fill, 412, 426);
			ChartHelper.SetLocation<Control>(layoutPanel, new Point(0, 0), 835, 807);

			ResourceHelpers.ApplyControlText<Control, string>(layoutPanel, ResourceHelpers.DecodeString(8, 13, 883302338), 'ʴ', '˱');

			ResourceHelpers.ApplyTableLayoutCounts<TableLayoutPanel>(layoutPanel, 3, 68, 'm');
			ChartHelper.Add<RowStyle, TableLayoutRowStyleCollection>(ResourceHelpers.GetRowStyles<TableLayoutPanel>(layoutPanel, 47, 'e'), new RowStyle(SizeType.Percent, 50F), '̳', 856);
			ChartHelper.Add<RowStyle, TableLayoutRowStyleCollection>(ResourceHelpers.GetRowStyles<TableLayoutPanel>(layoutPanel, 75, '\u0001'), new RowStyle(SizeType.Absolute, 50F), 'Q', 58);
			ChartHelper.Add<RowStyle, TableLayoutRowStyleCollection>(ResourceHelpers.GetRowStyles<TableLayoutPanel>(layoutPanel, 964, 'Ύ'), new RowStyle(SizeType.Percent, 50F), 'ϔ', 959);

			ChartHelper.SetSize<Control>(layoutPanel, new Size(917, 473), 505, 'ƚ');
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetControlLayout<Control>(layoutPanel, 0, 234, 140);

			frmStrategyEvolution.ApplyControlFlags<Control>(controlSet.Ⴀ, true, 530, 530);
			ResourceHelpers.ApplyDock<Control>(controlSet.Ⴀ, DockStyle.Fill, 646, 688);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetFont<Control, Font>(controlSet.Ⴀ, new Font(ResourceHelpers.DecodeString(8, 0, 883300686), 26.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), 'ā', 'Ķ');
			ChartHelper.ႨႳ<Control>(controlSet.Ⴀ, frmStrategyEvolution.PickColor('ƈ', 'ǣ'), 645, 727);
			ChartHelper.SetLocation<Control>(controlSet.Ⴀ, new Point(3, 211), 423, 451);
			ResourceHelpers.ApplyControlText<Control, string>(controlSet.Ⴀ, ResourceHelpers.DecodeString(3, 4, 883302378), 'ǿ', 'ƺ');
			ChartHelper.SetSize<Control>(controlSet.Ⴀ, new Size(911, 50), 1017, 'Κ');
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetControlLayout<Control>(controlSet.Ⴀ, 0, 225, 135);
			ResourceHelpers.ApplyControlText<Control, string>(controlSet.Ⴀ, ResourceHelpers.DecodeString(7, 15, 883302252), 'ȡ', 'ɥ');

			ctlStrategyEvolutionSegment.SetLabelTextAlign<Label>(controlSet.Ⴀ, ContentAlignment.MiddleCenter, 'Ɯ', 447);
			ChartHelper.ႷႣ<PanelEx>(controlSet.Ⴍ, Color.Empty, 659, 654);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetPanelColorScheme<PanelEx>(controlSet.Ⴍ, eDotNetBarStyle.StyleManagerControlled, 'o', 26);
			ChartHelper.ႷႣ<PanelEx>(controlSet.Ⴍ, Color.Empty, 509, 483);
			ResourceHelpers.ApplyDock<Control>(controlSet.Ⴍ, DockStyle.Fill, 88, 110);
			ChartHelper.SetLocation<Control>(controlSet.Ⴍ, new Point(0, 0), 375, 275);
			ResourceHelpers.ApplyControlText<Control, string>(controlSet.Ⴍ, ResourceHelpers.DecodeString(4, 11, 883302367), 'φ', '\u0383');
			ChartHelper.SetSize<Control>(controlSet.Ⴍ, new Size(917, 473), 127, '\u001C');

			frmStrategyEvolution.SetItemAlignment<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴍ, 'r', 30), StringAlignment.Center, 346, 268);
			ctlStrategyEvolutionSegment.SetColorSchemePart<ColorEx>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetItemColor<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴍ, 'ȝ', 625), 'ʿ', 'ʦ'), eColorSchemePart.PanelBackground, 742, 660);
			ctlStrategyEvolutionSegment.SetColorSchemePart<ColorEx>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetItemColor<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴍ, '̂', 878), 'ǌ', 'ǖ'), eColorSchemePart.PanelBackground2, 582, 564);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetItemBorder<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴍ, 'ʸ', 724), eBorderType.SingleLine, 98, 82);
			ctlStrategyEvolutionSegment.SetColorSchemePart<ColorEx>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetItemColor<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴍ, 'ɍ', 545), 'Ƶ', 'Ʈ'), eColorSchemePart.PanelBorder, 570, 584);
			ctlStrategyEvolutionSegment.SetColorSchemePart<ColorEx>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetItemColor<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴍ, 'ǿ', 403), '|', '`'), eColorSchemePart.PanelText, 377, 267);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetGradientAngle<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴍ, 'Ç', 171), 90, 'á', 222);

			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetControlLayout<Control>(controlSet.Ⴍ, 1, 343, 305);
			ChartHelper.ႷႣ<PanelEx>(controlSet.Ⴃ, Color.Empty, 424, 437);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetPanelColorScheme<PanelEx>(controlSet.Ⴃ, eDotNetBarStyle.StyleManagerControlled, 'a', 20);
			ChartHelper.GetControls<Control>(controlSet.Ⴃ, 'ŭ', 336).Add(layoutPanel);

			ChartHelper.ႷႣ<PanelEx>(controlSet.Ⴃ, Color.Empty, 963, 989);
			ResourceHelpers.ApplyDock<Control>(controlSet.Ⴃ, DockStyle.Fill, 751, 729);
			ChartHelper.SetLocation<Control>(controlSet.Ⴃ, new Point(0, 0), 64, 36);
			ResourceHelpers.ApplyControlText<Control, string>(controlSet.Ⴃ, ResourceHelpers.DecodeString(2, 1, 883302356), '̐', '͕');
			ChartHelper.SetSize<Control>(controlSet.Ⴃ, new Size(917, 473), 474, 'ƹ');

			frmStrategyEvolution.SetItemAlignment<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴃ, 'Ϭ', 896), StringAlignment.Center, 1014, 928);
			ctlStrategyEvolutionSegment.SetColorSchemePart<ColorEx>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetItemColor<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴃ, 'f', 10), 'ɉ', 'ɐ'), eColorSchemePart.PanelBackground, 629, 519);
			ctlStrategyEvolutionSegment.SetColorSchemePart<ColorEx>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetItemColor<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴃ, '\u0382', 1006), '%', '?'), eColorSchemePart.PanelBackground2, 723, 673);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetItemBorder<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴃ, 'Ą', 360), eBorderType.SingleLine, 487, 471);
			ctlStrategyEvolutionSegment.SetColorSchemePart<ColorEx>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetItemColor<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴃ, 'ʵ', 729), '0', '+'), eColorSchemePart.PanelBorder, 44, 94);
			ctlStrategyEvolutionSegment.SetColorSchemePart<ColorEx>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetItemColor<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴃ, 'Ɂ', 557), 'ʽ', 'ʡ'), eColorSchemePart.PanelText, 312, 330);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetGradientAngle<ItemStyle>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetPanelItemStyle<PanelEx>(controlSet.Ⴃ, 'ˋ', 679), 90, 'ǎ', 497);

			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetControlLayout<Control>(controlSet.Ⴃ, 0, 483, 389);
			frmStrategyEvolution.ApplyControlFlags<Control>(controlSet.Ⴃ, false, 842, 843);

			ChartHelper.Add<ShortcutsCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetShortcuts<DotNetBarManager>(controlSet.Ⴈ, 839, 795), eShortcut.F1, 'Υ', 978);
			ChartHelper.Add<ShortcutsCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetShortcuts<DotNetBarManager>(controlSet.Ⴈ, 14, 82), eShortcut.CtrlC, 'ǁ', 438);
			ChartHelper.Add<ShortcutsCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetShortcuts<DotNetBarManager>(controlSet.Ⴈ, 586, 534), eShortcut.CtrlA, 'Å', 178);
			ChartHelper.Add<ShortcutsCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetShortcuts<DotNetBarManager>(controlSet.Ⴈ, 261, 345), eShortcut.CtrlV, 'Ͽ', 904);
			ChartHelper.Add<ShortcutsCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetShortcuts<DotNetBarManager>(controlSet.Ⴈ, 371, 303), eShortcut.CtrlX, 'o', 24);
			ChartHelper.Add<ShortcutsCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetShortcuts<DotNetBarManager>(controlSet.Ⴈ, 310, 362), eShortcut.CtrlZ, '\u009F', 232);
			ChartHelper.Add<ShortcutsCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetShortcuts<DotNetBarManager>(controlSet.Ⴈ, 698, 742), eShortcut.CtrlY, '|', 11);
			ChartHelper.Add<ShortcutsCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetShortcuts<DotNetBarManager>(controlSet.Ⴈ, 98, 62), eShortcut.Del, 'Ν', 1002);
			ChartHelper.Add<ShortcutsCollection>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetShortcuts<DotNetBarManager>(controlSet.Ⴈ, 189, 225), eShortcut.Ins, '˿', 648);

			ctlStrategyEvolutionSegment.AssignDockSites<DockSite, DotNetBarManager>(controlSet.Ⴈ, controlSet.Ⴐ, 200, '±');
			ChartHelper.ႠႭ<DotNetBarManager>(controlSet.Ⴈ, false, '̯', 850);
			ctlStrategyEvolutionSegment.AssignDockSites<DockSite, DotNetBarManager>(controlSet.Ⴈ, fillDockSite, 886, '̌');
			ctlStrategyEvolutionSegment.AssignDockSites<DockSite, DotNetBarManager>(controlSet.Ⴈ, controlSet.Ⴗ, 422, 'ǝ');
			frmStrategyEvolution.SetManagerLicenseKey<string, DotNetBarManager>(controlSet.Ⴈ, ResourceHelpers.DecodeString(6, 5, 883301177), 702, '˙');
			frmStrategyEvolution.SetParentForm<Form, DotNetBarManager>(controlSet.Ⴈ, null, 795, 824);
			frmStrategyEvolution.SetParentUserControl<Control, DotNetBarManager>(controlSet.Ⴈ, this, '\u0344', 809);
			ctlStrategyEvolutionSegment.AssignDockSites<DockSite, DotNetBarManager>(controlSet.Ⴈ, controlSet.Ⴓ, 699, 'ˇ');

			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetManagerStyle<DotNetBarManager>(controlSet.Ⴈ, eDotNetBarStyle.StyleManagerControlled, 695, 733);
			ctlStrategyEvolutionSegment.AssignDockSites<DockSite, DotNetBarManager>(controlSet.Ⴈ, toolbarBottomDockSite, 285, 'Š');
			ctlStrategyEvolutionSegment.AssignDockSites<DockSite, DotNetBarManager>(controlSet.Ⴈ, toolbarLeftDockSite, 940, 'ϒ');
			ctlStrategyEvolutionSegment.AssignDockSites<DockSite, DotNetBarManager>(controlSet.Ⴈ, controlSet.Ⴜ, 0, '\u007F');
			ctlStrategyEvolutionSegment.AssignDockSites<DockSite, DotNetBarManager>(controlSet.Ⴈ, toolbarTopDockSite, 308, 'ƴ');
			ctlStrategyEvolutionSegment.AssignDockSites<DockSite, DotNetBarManager>(controlSet.Ⴈ, controlSet.Ⴅ, 804, 'Υ');

			ResourceHelpers.ApplyAccessibleRole<Control>(controlSet.Ⴐ, AccessibleRole.Window, 878, '̥');
			ResourceHelpers.ApplyDock<Control>(controlSet.Ⴐ, DockStyle.Bottom, 276, 290);
			ctlStrategyEvolutionSegment.AssignDocumentDockContainer<DocumentDockContainer, DockSite>(controlSet.Ⴐ, new DocumentDockContainer(), 551, 'Ȗ');
			ChartHelper.SetLocation<Control>(controlSet.Ⴐ, new Point(0, 473), 254, 154);
			ResourceHelpers.ApplyControlText<Control, string>(controlSet.Ⴐ, ResourceHelpers.DecodeString(2, 10, 883302390), '̱', '\u0374'); // key U+0374 (text tools fold it into U+02B9): ApplyControlText acts only on its pair
			ChartHelper.SetSize<Control>(controlSet.Ⴐ, new Size(917, 0), 482, 'Ɓ');
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetControlLayout<Control>(controlSet.Ⴐ, 10, 152, 254);
			frmStrategyEvolution.ApplyControlFlags<Control>(controlSet.Ⴐ, false, 518, 516);

			ResourceHelpers.ApplyAccessibleRole<Control>(fillDockSite, AccessibleRole.Window, 1022, 'ε');

			ChartHelper.GetControls<Control>(fillDockSite, 'Ȳ', 527).Add(snapshotsBar);

			ResourceHelpers.ApplyDock<Control>(fillDockSite, DockStyle.Fill, 637, 587);
			ctlStrategyEvolutionSegment.AssignDocumentDockContainer<DocumentDockContainer, DockSite>(fillDockSite, new DocumentDockContainer(new DocumentBaseContainer[] { new DocumentBarContainer(snapshotsBar, 917, 473) }, eOrientation.Horizontal), 919, 'Φ');
			ChartHelper.SetLocation<Control>(fillDockSite, new Point(0, 0), 1016, 924);
			ResourceHelpers.ApplyControlText<Control, string>(fillDockSite, ResourceHelpers.DecodeString(2, 9, 883301397), 'ǎ', 'Ƌ');
			ChartHelper.SetSize<Control>(fillDockSite, new Size(917, 473), 247, '\u0094');
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetControlLayout<Control>(fillDockSite, 15, 366, 264);
			frmStrategyEvolution.ApplyControlFlags<Control>(fillDockSite, false, 604, 606);

			ResourceHelpers.ApplyControlText<Control, string>(snapshotsBar, ResourceHelpers.DecodeString(6, 1, 883302268), 'Ž', 'Ļ');
			ResourceHelpers.ApplyControlText<Control, string>(snapshotsBar, ResourceHelpers.DecodeString(4, 6, 883302233), '=', 'z');
			ResourceHelpers.ApplyAccessibleRole<Control>(snapshotsBar, AccessibleRole.Grouping, 472, 'Ɠ');
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, true, '͉', 822);
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, false, 'Ŋ', 458);
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, false, 'υ', 835);
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, true, 'η', 816);
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, false, 'Ȳ', 698);
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, false, 'ǐ', 345);
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, false, '̃', 905);
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, true, '̏', 910);
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, false, '1', 179);
			frmStrategyEvolution.SetDockTabAlignment<Bar>(snapshotsBar, eTabStripAlignment.Top, 234, '\u0083');
			ResourceHelpers.ApplyDoubleClickBehavior<Bar>(snapshotsBar, eDoubleClickBarBehavior.Always, 305, 'Ĥ');
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SetFont<Control, Font>(snapshotsBar, new Font(ResourceHelpers.DecodeString(8, 8, 883300686), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 'M', 'z');
			ResourceHelpers.ApplyBarFlags<Bar>(snapshotsBar, false, 'é', 98);
			ResourceHelpers.ApplyLayoutType<Bar>(snapshotsBar, eLayoutType.DockContainer, 798, '̵');
			ResourceHelpers.ApplyBarLocation<Bar>(snapshotsBar, new Point(0, 0), '˺', '˱');
			ChartHelper.SetName<Bar, string>(snapshotsBar, ResourceHelpers.DecodeString(4, 15, 883302378), 597, 636);

			ctlStrategyEvolutionSegment.SetBarSize<Bar>(snapshotsBar, new Size(917, 473), 'Υ', 896);
			snapshotsBar.Stretch = true;
			snapshotsBar.Style = eDotNetBarStyle.StyleManagerControlled;
			snapshotsBar.TabIndex = 0;
			snapshotsBar.TabNavigation = true;
			snapshotsBar.TabStop = false;

			controlSet.Ⴗ.AccessibleRole = AccessibleRole.Window;
			controlSet.Ⴗ.Dock = DockStyle.Left;
			controlSet.Ⴗ.DocumentDockContainer = new DocumentDockContainer();
			controlSet.Ⴗ.Location = new Point(0, 0);
			controlSet.Ⴗ.Name = ResourceHelpers.DecodeString(5, 13, 883302369);
			controlSet.Ⴗ.Size = new Size(0, 473);
			controlSet.Ⴗ.TabIndex = 7;
			controlSet.Ⴗ.TabStop = false;

			controlSet.Ⴓ.AccessibleRole = AccessibleRole.Window;
			controlSet.Ⴓ.Dock = DockStyle.Right;
			controlSet.Ⴓ.DocumentDockContainer = new DocumentDockContainer();
			controlSet.Ⴓ.Location = new Point(917, 0);
			controlSet.Ⴓ.Name = ResourceHelpers.DecodeString(0, 3, 883302336);
			controlSet.Ⴓ.Size = new Size(0, 473);
			controlSet.Ⴓ.TabIndex = 8;
			controlSet.Ⴓ.TabStop = false;

			toolbarBottomDockSite.AccessibleRole = AccessibleRole.Window;
			toolbarBottomDockSite.Dock = DockStyle.Bottom;
			toolbarBottomDockSite.Location = new Point(0, 473);
			toolbarBottomDockSite.Name = ResourceHelpers.DecodeString(6, 12, 883302187);
			toolbarBottomDockSite.Size = new Size(917, 0);
			toolbarBottomDockSite.TabIndex = 14;
			toolbarBottomDockSite.TabStop = false;

			toolbarLeftDockSite.AccessibleRole = AccessibleRole.Window;
			toolbarLeftDockSite.Dock = DockStyle.Left;
			toolbarLeftDockSite.Location = new Point(0, 0);
			toolbarLeftDockSite.Name = ResourceHelpers.DecodeString(8, 10, 883302176);
			toolbarLeftDockSite.Size = new Size(0, 473);
			toolbarLeftDockSite.TabIndex = 11;
			toolbarLeftDockSite.TabStop = false;

			controlSet.Ⴜ.AccessibleRole = AccessibleRole.Window;
			controlSet.Ⴜ.Dock = DockStyle.Right;
			controlSet.Ⴜ.Location = new Point(917, 0);
			controlSet.Ⴜ.Name = ResourceHelpers.DecodeString(5, 6, 883302182);
			controlSet.Ⴜ.Size = new Size(0, 473);
			controlSet.Ⴜ.TabIndex = 12;
			controlSet.Ⴜ.TabStop = false;

			toolbarTopDockSite.AccessibleRole = AccessibleRole.Window;
			toolbarTopDockSite.Dock = DockStyle.Top;
			toolbarTopDockSite.Location = new Point(0, 0);
			toolbarTopDockSite.Name = ResourceHelpers.DecodeString(4, 5, 883302202);
			toolbarTopDockSite.Size = new Size(917, 0);
			toolbarTopDockSite.TabIndex = 13;
			toolbarTopDockSite.TabStop = false;

			controlSet.Ⴅ.AccessibleRole = AccessibleRole.Window;
			controlSet.Ⴅ.Dock = DockStyle.Top;
			controlSet.Ⴅ.DocumentDockContainer = new DocumentDockContainer();
			controlSet.Ⴅ.Location = new Point(0, 0);
			controlSet.Ⴅ.Name = ResourceHelpers.DecodeString(1, 13, 883302200);
			controlSet.Ⴅ.Size = new Size(917, 0);
			controlSet.Ⴅ.TabIndex = 9;
			controlSet.Ⴅ.TabStop = false;

			AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(controlSet.Ⴃ);
			Controls.Add(fillDockSite);
			Controls.Add(controlSet.Ⴓ);
			Controls.Add(controlSet.Ⴗ);
			Controls.Add(controlSet.Ⴍ);
			Controls.Add(controlSet.Ⴅ);
			Controls.Add(controlSet.Ⴐ);
			Controls.Add(toolbarLeftDockSite);
			Controls.Add(controlSet.Ⴜ);
			Controls.Add(toolbarTopDockSite);
			Controls.Add(toolbarBottomDockSite);
			Font = new Font(ResourceHelpers.DecodeString(0, 9, 883300678), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			ForeColor = Color.White;

			Name = ResourceHelpers.DecodeString(7, 9, 883302195);
			Size = new Size(917, 473);
			Resize += OnControlResize;

			layoutPanel.ResumeLayout(false);
			layoutPanel.PerformLayout();
			controlSet.Ⴃ.ResumeLayout(false);
			fillDockSite.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(snapshotsBar)).EndInit();
			ResumeLayout(false);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		private beeUI.beeTableLayoutPanel layoutPanel;
		private DevComponents.DotNetBar.DockSite fillDockSite;
		private DevComponents.DotNetBar.Bar snapshotsBar;
		private DevComponents.DotNetBar.DockSite toolbarLeftDockSite;
		private DevComponents.DotNetBar.DockSite toolbarTopDockSite;
		private DevComponents.DotNetBar.DockSite toolbarBottomDockSite;
	}
}
