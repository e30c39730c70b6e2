/*
 * Builds the main ribbon window in one pass. It first creates every component, then freezes
 * initialization and layout, configures each object, wires the click and closing handlers, adds
 * the top-level controls to the form, and finally releases the freeze in matching order. Names,
 * text and resource keys come from lookup calls, and ComponentResourceManager.ApplyResources
 * copies the values stored for each control. Under mainBar sits an item tree holding StatusButton
 * and two small progress bars, while statusBar lives in the fill dock site. A DotNetBarManager
 * ties the dock sites, the shared ImageList and shortcut handling to this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Expects to run once per form instance, before the form is shown. Each call creates new
        /// components and adds them to Controls, so a second call would leave two sets.
        /// ribbonControl itself is not created here and must already be non-null, or the first
        /// assignment to one of its members throws.
        /// </summary>
        private void InitializeRibbon13()
        {
            // The ImageList, ToolTip, context menu, bar manager and ambient style manager are
            // constructed with this container. That makes it their owner, so disposing the
            // container disposes them as well.
            components = new System.ComponentModel.Container();
            // Every ApplyResources, GetString and GetObject call below reads through this one
            // manager, which is bound to MainRibbonForm's resources.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainRibbonForm));
            // Every object is created before any is configured. This lets setters further down
            // refer to components that are not placed yet, such as ButtonContainer.Control
            // pointing at StatusButton and the item arrays that list the progress bars.
            calculatorDropDown = new Nevron.UI.WinForm.Controls.NCalculatorDropDown();
            ribbonControl.RichTextLabel = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            ribbonControl.ImageList = new System.Windows.Forms.ImageList(components);
            ribbonControl.RibbonControl2 = new RibbonControl();
            appButton = new ApplicationButton();
            searchBox = new TextBoxItem();
            qatCustomizeItem = new QatCustomizeItem();
            ribbonControl.ComboItem1 = new DevComponents.Editors.ComboItem();
            ribbonControl.ComboItem2 = new DevComponents.Editors.ComboItem();
            selectedItem = new DevComponents.Editors.ComboItem();
            ribbonControl.ComboItem3 = new DevComponents.Editors.ComboItem();
            ribbonControl.GalleryGroup1 = new GalleryGroup();
            ribbonControl.GalleryGroup2 = new GalleryGroup();
            ribbonControl.GalleryGroup3 = new GalleryGroup();
            FontCommand = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
            ComboCommand = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
            mainBar = new Bar();
            ribbonControl.StatusButton = new ButtonX();
            StatusLabel = new LabelItem();
            ProgressBar = new ProgressBarItem();
            ribbonContainer = new ItemContainer();
            footerContainer = new ItemContainer();
            ribbonControl.ProgressBar2 = new ProgressBarItem();
            loadProgress = new ProgressBarItem();
            ribbonControl.ButtonContainer = new ControlContainerItem();
            infoLabel = new LabelItem();
            controlContainer = new ControlContainerItem();
            toolTip = new System.Windows.Forms.ToolTip(components);
            ribbonControl.FillDockSite = new DockSite();
            statusBar = new Bar();
            rightDockSite = new DockSite();
            leftDockSite = new DockSite();
            ribbonControl.RightDockSite = new DockSite();
            documentDockSite = new DockSite();
            ribbonControl.ToolbarLeftDockSite = new DockSite();
            ribbonControl.ToolbarRightDockSite = new DockSite();
            bottomDockSite = new DockSite();
            dockSite = new DockSite();
            ribbonControl.DockContextMenu = new ContextMenuStrip(components);
            menuItem = new ToolStripMenuItem();
            ribbonControl.MenuSeparator2 = new ToolStripSeparator();
            saveMenuItem = new ToolStripMenuItem();
            exitMenuItem = new ToolStripMenuItem();
            helpMenuItem = new ToolStripMenuItem();
            menuSeparator = new ToolStripSeparator();
            ribbonControl.GlobalLayoutMenuItem = new ToolStripMenuItem();
            ribbonControl.BarManager = new DotNetBarManager(components);
            ribbonControl.DockContainerItem = new DockContainerItem();
            ribbonControl.AmbientStyleManager = new StyleManagerAmbient(components);
            ribbonControl.ScanStatus = new ScanStatusControl();
            ((System.ComponentModel.ISupportInitialize)calculatorDropDown.Calculator).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ribbonControl.RichTextLabel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mainBar).BeginInit();
            // Each BeginInit and SuspendLayout here is paired with an EndInit or ResumeLayout at
            // the end, in the same order. Between the two, property changes are batched rather
            // than each one setting off initialization or layout work, so new setup code belongs
            // inside this bracket.
            mainBar.SuspendLayout();
            ribbonControl.FillDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusBar).BeginInit();
            ribbonControl.DockContextMenu.SuspendLayout();
            // Form-wide layout stays suspended until the final ResumeLayout(false). That call
            // lifts the suspension without forcing an immediate layout pass.
            SuspendLayout();

            calculatorDropDown.BackColor = WatchlistSettingsPanel.ComputeColor(131, 131, 131, 'ǎ', 404);
            // Casting GetObject's result to Point or int unboxes it, so a missing resource entry
            // throws here instead of falling back to a default. The Image cast used for appButton
            // simply yields null in that case.
            calculatorDropDown.Calculator.Location = (Point)resources.GetObject(RibbonIcebergStrategyHedgingCharts.GetString(21, 8, 1871527331));
            calculatorDropDown.Calculator.Name = ctlWelcome.GetString(844014590, null, 5, 15);
            calculatorDropDown.Calculator.ShowFocusRect = false;
            calculatorDropDown.Calculator.TabIndex = (int)resources.GetObject(frmMainImages.GetString(4, 8, 323199434, 9));
            calculatorDropDown.ForeColor = MainWindowWorkspace.GetColor(253, '¼');
            calculatorDropDown.Item.ContentAlignment = System.Drawing.ContentAlignment.MiddleRight;
            calculatorDropDown.Item.Padding = new Nevron.UI.NPadding(2, 2, 2, 4);
            calculatorDropDown.Item.Style.FontInfo = new Nevron.UI.NThemeFontInfo(RibbonIcebergStrategyVolatilitySmile.GetString(493964751, 1, 'Ó'), 8.25f, Nevron.GraphicsCore.FontStyleEx.Regular);
            calculatorDropDown.Item.Style.TextRenderMode = (Nevron.UI.TextRenderMode)0;
            calculatorDropDown.Item.Text = resources.GetString(RibbonWindow.GetString(typeof(MainRibbonForm.ButtonIconKey.BoundValueBinder), 2043843857, 4));
            // ApplyResources assigns every resource entry stored under this name to the matching
            // property. Any value set above that also exists in the resources is therefore
            // replaced, while properties set after the call keep their value.
            resources.ApplyResources(calculatorDropDown, frmOptimizeParameter.GetString(265561925, null, 5));
            // The Name and the ApplyResources key on the previous line are built from identical
            // arguments.
            calculatorDropDown.Name = frmOptimizeParameter.GetString(265561925, null, 5);
            calculatorDropDown.Palette.Scheme = (Nevron.UI.WinForm.Controls.ColorScheme)5;
            calculatorDropDown.Popup.Location = new Point(0, 0);
            calculatorDropDown.Popup.Padding = new Nevron.UI.NPadding(2);
            // The popup opens at its origin, is 240 by 220, and has a uniform padding of 2.
            calculatorDropDown.Popup.Size = new Nevron.GraphicsCore.NSize(240, 220);
            calculatorDropDown.Popup.SizeStyle = (Nevron.UI.PopupSizeStyle)2;

            ribbonControl.RichTextLabel.BackColor = RibbonIcebergIVCompare.GetColor(542, 561);
            ribbonControl.RichTextLabel.FillInfo.Color = WatchlistSettingsPanel.ComputeColor(255, 255, 255, '͒', 776);
            ribbonControl.RichTextLabel.FillInfo.FillStyle = (Nevron.UI.WinForm.Controls.FillStyle)1;
            ribbonControl.RichTextLabel.Item.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            resources.ApplyResources(ribbonControl.RichTextLabel, frmOptimizeParameter.GetString(265561933, null, 6));
            ribbonControl.RichTextLabel.Name = frmOptimizeParameter.GetString(265561930, null, 1);
            ribbonControl.RichTextLabel.ShadowInfo.Draw = false;
            ribbonControl.RichTextLabel.StateTracking = true;
            ribbonControl.RichTextLabel.StrokeInfo.PenWidth = 3;
            ribbonControl.RichTextLabel.StrokeInfo.Rounding = 5;

            // 32-bit depth keeps per-pixel alpha in the icons. This single list is given to
            // statusBar and to the bar manager as their small, medium and large image sets, so
            // each image added serves all three sizes.
            ribbonControl.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            resources.ApplyResources(ribbonControl.ImageList, ResourceLookup.GetString(14, typeof(MainRibbonForm.ControlUpdateContext), 1, 1178901186));
            ribbonControl.ImageList.TransparentColor = RibbonIcebergIVCompare.GetColor(785, 830);

            ribbonControl.RibbonControl2.BackColor = MainWindowWorkspace.GetColor(808, 'ͩ');
            ribbonControl.RibbonControl2.BackgroundStyle.CornerType = eCornerType.Square;
            ribbonControl.RibbonControl2.CaptionVisible = true;
            resources.ApplyResources(ribbonControl.RibbonControl2, RibbonWindow.GetString(typeof(MainRibbonForm.AuditPanelView), 2043846002, 8));
            ribbonControl.RibbonControl2.ForeColor = frmOptimizeParameter.GetColor(872, 875);
            // Items holds only the search box. The customize item and the application button go to
            // the quick access toolbar instead, in the order of this array.
            ribbonControl.RibbonControl2.Items.AddRange(new BaseItem[] { searchBox });
            ribbonControl.RibbonControl2.KeyTipsFont = new Font(ctlWelcome.GetString(844014572, null, 6, 5), 7f);
            ribbonControl.RibbonControl2.Name = RibbonWindow.GetString(typeof(MainRibbonForm.VolatilityPanelState), 2043846012, 6);
            ribbonControl.RibbonControl2.QuickToolbarItems.AddRange(new BaseItem[] { qatCustomizeItem, appButton });
            // Style value 9 is also given to mainBar, StatusButton, statusBar and the bar manager.
            // Changing it in one place without the others gives the parts mismatched looks.
            ribbonControl.RibbonControl2.Style = (eDotNetBarStyle)9;
            // The SystemText strings replace the ribbon's built-in captions for minimizing and
            // maximizing, and for the quick access toolbar's customize menu and dialog.
            // ResourceManager.GetString returns null for a key that is not in the resources.
            ribbonControl.RibbonControl2.SystemText.MaximizeRibbonText = resources.GetString(frmOptimizeParameter.GetString(265563187, null, 0));
            ribbonControl.RibbonControl2.SystemText.MinimizeRibbonText = resources.GetString(RibbonWindow.GetString(typeof(frmDatafeedConnectionLost), 2043843877, 0));
            ribbonControl.RibbonControl2.SystemText.QatAddItemText = resources.GetString(frmMain.GetString('Æ', 869897695, 3));
            ribbonControl.RibbonControl2.SystemText.QatCustomizeMenuLabel = resources.GetString(RibbonIcebergStrategyVolatilitySmile.GetString(493964772, 1, 'G'));
            ribbonControl.RibbonControl2.SystemText.QatCustomizeText = resources.GetString(frmMainImages.GetText(6, 1137880014, null));
            ribbonControl.RibbonControl2.SystemText.QatDialogAddButton = resources.GetString(RibbonIcebergStrategyHedgingCharts.GetString(24, 7, 1871527299));
            ribbonControl.RibbonControl2.SystemText.QatDialogCancelButton = resources.GetString(ResourceLookup.GetString(14, typeof(DataManagerExt), 7, 1178901215));
            ribbonControl.RibbonControl2.SystemText.QatDialogCaption = resources.GetString(PowerSavingsPanel.DecodeString(25440998, 3, 11, 3));
            ribbonControl.RibbonControl2.SystemText.QatDialogCategoriesLabel = resources.GetString(ctlWelcome.GetString(844016482, null, 2, 8));
            ribbonControl.RibbonControl2.SystemText.QatDialogOkButton = resources.GetString(frmMainImages.GetString(6, 14, 323199407, 7));
            ribbonControl.RibbonControl2.SystemText.QatDialogPlacementCheckbox = resources.GetString(frmOptimizeParameter.GetString(265563147, null, 5));
            ribbonControl.RibbonControl2.SystemText.QatDialogRemoveButton = resources.GetString(RibbonWindow.GetString(typeof(MainRibbonForm.IntervalContext), 2043843904, 6));
            ribbonControl.RibbonControl2.SystemText.QatPlaceAboveRibbonText = resources.GetString(frmMain.GetString('©', 869897667, 0));
            ribbonControl.RibbonControl2.SystemText.QatPlaceBelowRibbonText = resources.GetString(RibbonIcebergStrategyVolatilitySmile.GetString(493961729, 2, 'Î'));
            ribbonControl.RibbonControl2.SystemText.QatRemoveItemText = resources.GetString(frmMainImages.GetText(8, 1137880033, null));
            ribbonControl.RibbonControl2.TabGroupHeight = 14;

            // AutoExpandOnClick opens the button's content on a click, and CanCustomize false
            // keeps users from customizing it.
            appButton.AutoExpandOnClick = true;
            appButton.CanCustomize = false;
            appButton.HotTrackingStyle = eHotTrackingStyle.Image;
            appButton.Image = (Image)resources.GetObject(frmMainImages.GetText(4, 1137879951, null));
            appButton.ImagePaddingHorizontal = 2;
            appButton.ImagePaddingVertical = 2;
            appButton.Name = PowerSavingsPanel.DecodeString(25441034, 10, 14, 0);
            appButton.ShowSubItems = false;
            resources.ApplyResources(appButton, frmMainImages.GetString(3, 14, 323201207, 13));

            searchBox.CanCustomize = false;
            // Far alignment places the 300-wide search box at the end of the ribbon's item row
            // instead of the start.
            searchBox.ItemAlignment = eItemAlignment.Far;
            searchBox.Name = ctlWelcome.GetString(844016479, null, 6, 14);
            searchBox.TextBoxWidth = 300;
            searchBox.WatermarkColor = RibbonOrderManager.GetColor(785, 874);
            resources.ApplyResources(searchBox, frmMainImages.GetText(3, 1137877967, null));

            qatCustomizeItem.Name = ctlWelcome.GetString(844016418, null, 5, 3);

            // The three combo items and selectedItem get their settings only from the resources.
            resources.ApplyResources(ribbonControl.ComboItem1, PowerSavingsPanel.DecodeString(25442949, 11, 12, 3));
            resources.ApplyResources(ribbonControl.ComboItem2, ctlWelcome.GetString(844014521, null, 7, 3));
            resources.ApplyResources(selectedItem, ctlWelcome.GetString(844014508, null, 4, 7));
            resources.ApplyResources(ribbonControl.ComboItem3, frmOptimizeParameter.GetString(265561913, null, 3));

            ribbonControl.GalleryGroup1.Name = RibbonIcebergStrategyVolatilitySmile.GetString(493961770, 1, '÷');
            resources.ApplyResources(ribbonControl.GalleryGroup1, RibbonIcebergStrategyVolatilitySmile.GetString(493963465, 1, '©'));
            // Gallery groups are ordered by DisplayOrder: GalleryGroup1 keeps its default value,
            // followed by 1 and 2.
            ribbonControl.GalleryGroup2.DisplayOrder = 1;
            ribbonControl.GalleryGroup2.Name = frmMainImages.GetText(7, 1137879937, null);
            resources.ApplyResources(ribbonControl.GalleryGroup2, RibbonIcebergStrategyHedgingCharts.GetString(12, 8, 1871527279));
            ribbonControl.GalleryGroup3.DisplayOrder = 2;
            ribbonControl.GalleryGroup3.Name = RibbonIcebergStrategyHedgingCharts.GetString(15, 2, 1871527278);
            resources.ApplyResources(ribbonControl.GalleryGroup3, frmMainImages.GetString(3, 1, 323201190, 29));

            // Both combo commands start with no data source. DataMember and DisplayMember are set
            // in advance, so only a DataSource is still needed for the list to fill. Each command
            // asks for a width of 220.
            FontCommand.ControlText = ctlWelcome.GetString(844014591, null, 4, 12);
            FontCommand.ListProperties.DataMember = ctlWelcome.GetString(844014585, null, 2, 11);
            FontCommand.ListProperties.DataSource = null;
            FontCommand.ListProperties.DisplayMember = ctlWelcome.GetString(844014586, null, 1, 15);
            FontCommand.PreferredWidth = 220;
            FontCommand.Properties.ShowArrowStyle = (Nevron.UI.WinForm.Controls.ShowArrowStyle)1;

            ComboCommand.ControlText = ctlWelcome.GetString(844014585, null, 2, 7);
            ComboCommand.ListProperties.DataMember = ctlWelcome.GetString(844014589, null, 6, 15);
            ComboCommand.ListProperties.DataSource = null;
            ComboCommand.ListProperties.DisplayMember = ctlWelcome.GetString(844014584, null, 3, 2);
            ComboCommand.PreferredWidth = 220;
            ComboCommand.Properties.ShowArrowStyle = (Nevron.UI.WinForm.Controls.ShowArrowStyle)1;

            // Resources are applied before the explicit settings below, so those settings override
            // anything stored for mainBar.
            resources.ApplyResources(mainBar, ctlWelcome.GetString(844014511, null, 0, 10));
            mainBar.AccessibleRole = AccessibleRole.StatusBar;
            mainBar.AntiAlias = true;
            mainBar.BarType = eBarType.StatusBar;
            // StatusButton becomes a child control of mainBar here. ButtonContainer only refers to
            // it through its Control property, so the bar parents the button while the item
            // positions it.
            mainBar.Controls.Add(ribbonControl.StatusButton);
            mainBar.DoubleClickBehavior = (eDoubleClickBarBehavior)0;
            mainBar.GrabHandleStyle = (eGrabHandleStyle)9;
            mainBar.IsMaximized = false;
            // The item tree is StatusLabel, then ProgressBar, then ribbonContainer.
            // ribbonContainer holds footerContainer (ProgressBar2 above loadProgress),
            // ButtonContainer and infoLabel. Array order is display order at each level.
            mainBar.Items.AddRange(new BaseItem[] { StatusLabel, ProgressBar, ribbonContainer });
            mainBar.ItemSpacing = 4;
            mainBar.Name = ctlWelcome.GetString(844014504, null, 7, 14);
            // With no padding on any side and Stretch on, the bar's items run edge to edge across
            // the whole strip.
            mainBar.PaddingBottom = 0;
            mainBar.PaddingLeft = 0;
            mainBar.PaddingRight = 0;
            mainBar.PaddingTop = 0;
            mainBar.Stretch = true;
            mainBar.Style = (eDotNetBarStyle)9;
            mainBar.TabStop = false;

            ribbonControl.StatusButton.AccessibleRole = AccessibleRole.PushButton;
            ribbonControl.StatusButton.ColorTable = (eButtonColor)8;
            // Opting the button out of the ambient style manager keeps its explicit ColorTable
            // from being overridden by the manager's settings.
            ribbonControl.AmbientStyleManager.SetEnableAmbientSettings(ribbonControl.StatusButton, eAmbientSettings.None);
            resources.ApplyResources(ribbonControl.StatusButton, ResourceLookup.GetString(7, typeof(RibbonIcebergStrategyFinder), 8, 1178898836));
            ribbonControl.StatusButton.Name = ResourceLookup.GetString(12, typeof(MainRibbonForm.BacktestRibbonState), 1, 1178898845);
            ribbonControl.StatusButton.Style = (eDotNetBarStyle)9;
            ribbonControl.StatusButton.Click += new EventHandler(OnStatusButtonClick);

            StatusLabel.ImageTextSpacing = 6;
            StatusLabel.Name = RibbonIcebergStrategyHedgingCharts.GetString(17, 7, 1871527238);
            // Stretch lets the label take the width its siblings leave free, so it grows and
            // shrinks with the window. It draws a 16-point symbol set 6 apart from its text.
            StatusLabel.Stretch = true;
            StatusLabel.Symbol = ResourceLookup.GetString(15, typeof(ColumnLayoutForm.ColumnId2), 7, 1178898791);
            StatusLabel.SymbolSize = 16f;
            resources.ApplyResources(StatusLabel, RibbonIcebergStrategyHedgingCharts.GetString(17, 4, 1871525223));
            StatusLabel.Click += new EventHandler(UpdateStatusLabel);

            ProgressBar.BackStyle.CornerType = eCornerType.Square;
            ProgressBar.ChunkGradientAngle = 0f;
            // MenuVisibility VisibleAlways together with RecentlyUsed false keeps this item from
            // being treated as rarely used and hidden. All three progress items share this setup.
            ProgressBar.MenuVisibility = eMenuVisibility.VisibleAlways;
            ProgressBar.Name = RibbonIcebergStrategyHedgingCharts.GetString(8, 1, 1871527242);
            ProgressBar.RecentlyUsed = false;
            ProgressBar.Stretch = true;
            resources.ApplyResources(ProgressBar, RibbonIcebergStrategyHedgingCharts.GetString(7, 5, 1871525075));
            ProgressBar.TextVisible = true;
            // The bar starts hidden with its text drawn on it. Once it is made visible, Stretch
            // lets it share the spare width with StatusLabel.
            ProgressBar.Visible = false;

            ribbonContainer.BackgroundStyle.CornerType = eCornerType.Square;
            // Spacing of 12 separates the footer, the button and the info label, while mainBar
            // puts 4 between its own top-level items.
            ribbonContainer.ItemSpacing = 12;
            ribbonContainer.Name = frmMainImages.GetText(6, 1137879980, null);
            ribbonContainer.SubItems.AddRange(new BaseItem[] { footerContainer, ribbonControl.ButtonContainer, infoLabel });
            ribbonContainer.TitleMouseOverStyle.CornerType = eCornerType.Square;
            ribbonContainer.TitleStyle.CornerType = eCornerType.Square;

            footerContainer.BackgroundStyle.CornerType = eCornerType.Square;
            // Fixed size, vertical stack: the two 12-high progress bars take 24 of the 25 height,
            // and their width of 80 matches the container's. Changing either bar's height or width
            // therefore means adjusting this size too.
            footerContainer.FixedSize = new Size(80, 25);
            footerContainer.LayoutOrientation = eOrientation.Vertical;
            footerContainer.Name = frmMain.GetString('«', 869897245, 6);
            footerContainer.SubItems.AddRange(new BaseItem[] { ribbonControl.ProgressBar2, loadProgress });
            footerContainer.TitleMouseOverStyle.CornerType = eCornerType.Square;
            footerContainer.TitleStyle.CornerType = eCornerType.Square;

            ribbonControl.ProgressBar2.BackStyle.CornerType = eCornerType.Square;
            ribbonControl.ProgressBar2.ChunkGradientAngle = 0f;
            ribbonControl.ProgressBar2.Height = 12;
            // The fill fraction is Value over Maximum. A Value of 15 fills a quarter of this bar
            // but half of loadProgress, whose Maximum is 30, and values must stay between 0 and
            // the Maximum.
            ribbonControl.ProgressBar2.Maximum = 60;
            ribbonControl.ProgressBar2.MenuVisibility = eMenuVisibility.VisibleAlways;
            ribbonControl.ProgressBar2.Name = frmMain.GetString('\u000E', 869897223, 3);
            ribbonControl.ProgressBar2.RecentlyUsed = false;
            resources.ApplyResources(ribbonControl.ProgressBar2, ResourceLookup.GetString(3, typeof(MainRibbonForm.ChartAxisState), 5, 1178898847));
            // The bar starts hidden.
            ribbonControl.ProgressBar2.Visible = false;
            ribbonControl.ProgressBar2.Width = 80;

            loadProgress.BackStyle.CornerType = eCornerType.Square;
            loadProgress.ChunkGradientAngle = 0f;
            loadProgress.Height = 12;
            // Like ProgressBar2, this bar starts hidden and is 80 wide.
            loadProgress.Maximum = 30;
            loadProgress.MenuVisibility = eMenuVisibility.VisibleAlways;
            loadProgress.Name = frmMainImages.GetString(8, 9, 323199363, 6);
            loadProgress.RecentlyUsed = false;
            resources.ApplyResources(loadProgress, frmMain.GetString('ú', 869899848, 5));
            loadProgress.Visible = false;
            loadProgress.Width = 80;

            // AllowItemResize true lets the item size the hosted StatusButton to fit its slot.
            // controlContainer below sets it to false.
            ribbonControl.ButtonContainer.AllowItemResize = true;
            ribbonControl.ButtonContainer.Control = ribbonControl.StatusButton;
            ribbonControl.ButtonContainer.MenuVisibility = eMenuVisibility.VisibleAlways;
            ribbonControl.ButtonContainer.Name = frmMainImages.GetString(5, 3, 323199354, 3);
            resources.ApplyResources(ribbonControl.ButtonContainer, RibbonIcebergStrategyVolatilitySmile.GetString(493964082, 4, 'K'));

            infoLabel.Name = RibbonWindow.GetString(typeof(MainRibbonForm.ClearBarsRunner), 2043843948, 0);
            resources.ApplyResources(infoLabel, PowerSavingsPanel.DecodeString(25443093, 2, 0, 8));
            infoLabel.Width = 50;

            controlContainer.AllowItemResize = false;
            controlContainer.ItemAlignment = eItemAlignment.Center;
            controlContainer.MenuVisibility = eMenuVisibility.VisibleAlways;
            controlContainer.Name = RibbonIcebergStrategyVolatilitySmile.GetString(493961801, 8, '¾');
            resources.ApplyResources(controlContainer, frmMain.GetString('9', 869899852, 7));

            // The fill site is the central area around which the other dock sites sit. The bar
            // manager is given it as its FillDockSite below.
            ribbonControl.FillDockSite.AccessibleRole = AccessibleRole.Window;
            ribbonControl.FillDockSite.Controls.Add(statusBar);
            resources.ApplyResources(ribbonControl.FillDockSite, frmMain.GetString('¸', 869897343, 8));
            // statusBar is added to this site's Controls first, then laid out as the only document
            // in a horizontal container, starting at 1193 wide and 564 high.
            ribbonControl.FillDockSite.DocumentDockContainer = new DocumentDockContainer(new DocumentBaseContainer[] { new DocumentBarContainer(statusBar, 1193, 564) }, eOrientation.Horizontal);
            ribbonControl.FillDockSite.Name = frmMain.GetString('\u0099', 869897343, 8);
            ribbonControl.FillDockSite.TabStop = false;
            toolTip.SetToolTip(ribbonControl.FillDockSite, resources.GetString(RibbonIcebergStrategyVolatilitySmile.GetString(493961855, 6, 'Æ')));

            // Resources are applied first here, so the docking settings below take precedence over
            // any stored values.
            resources.ApplyResources(statusBar, RibbonIcebergStrategyHedgingCharts.GetString(11, 8, 1871527248));
            statusBar.AccessibleRole = AccessibleRole.Grouping;
            statusBar.AlwaysDisplayDockTab = true;
            statusBar.BarType = eBarType.DockWindow;
            statusBar.CanAutoHide = false;
            statusBar.CanCustomize = false;
            // Document docking is the only placement allowed. Left, right and top docking are off,
            // undocking is disabled and auto-hide is off, yet the bar can still be hidden through
            // its tab close button.
            statusBar.CanDockDocument = true;
            statusBar.CanDockLeft = false;
            statusBar.CanDockRight = false;
            statusBar.CanDockTop = false;
            statusBar.CanHide = true;
            statusBar.CanUndock = false;
            statusBar.CloseSingleTab = true;
            statusBar.DockTabAlignment = (eTabStripAlignment)2;
            statusBar.DockTabCloseButtonVisible = true;
            statusBar.DoubleClickBehavior = (eDoubleClickBarBehavior)0;
            statusBar.Images = ribbonControl.ImageList;
            statusBar.ImagesLarge = ribbonControl.ImageList;
            statusBar.ImagesMedium = ribbonControl.ImageList;
            statusBar.IsMaximized = false;
            statusBar.LayoutType = eLayoutType.DockContainer;
            statusBar.Name = RibbonIcebergStrategyHedgingCharts.GetString(4, 8, 1871527248);
            statusBar.Stretch = true;
            statusBar.Style = (eDotNetBarStyle)9;
            statusBar.TabNavigation = true;
            statusBar.TabStop = false;
            toolTip.SetToolTip(statusBar, resources.GetString(ctlWelcome.GetString(844016439, null, 4, 14)));

            rightDockSite.AccessibleRole = AccessibleRole.Window;
            resources.ApplyResources(rightDockSite, ResourceLookup.GetString(9, typeof(ThemeSettingsControl), 7, 1178898456));
            // Each of these sites gets an empty DocumentDockContainer to hold the layout of bars
            // docked there. The toolbar sites, bottomDockSite and documentDockSite get none here.
            rightDockSite.DocumentDockContainer = new DocumentDockContainer();
            rightDockSite.Name = ResourceLookup.GetString(12, typeof(MainRibbonForm.PortfolioApplyContext), 7, 1178898456);
            rightDockSite.TabStop = false;

            leftDockSite.AccessibleRole = AccessibleRole.Window;
            resources.ApplyResources(leftDockSite, frmMain.GetString('è', 869897316, 8));
            leftDockSite.DocumentDockContainer = new DocumentDockContainer();
            leftDockSite.Name = frmMain.GetString('Ü', 869897327, 3);
            leftDockSite.TabStop = false;

            ribbonControl.RightDockSite.AccessibleRole = AccessibleRole.Window;
            resources.ApplyResources(ribbonControl.RightDockSite, frmOptimizeParameter.GetString(265561870, null, 3));
            ribbonControl.RightDockSite.DocumentDockContainer = new DocumentDockContainer();
            ribbonControl.RightDockSite.Name = frmOptimizeParameter.GetString(265561869, null, 0);
            ribbonControl.RightDockSite.TabStop = false;

            documentDockSite.AccessibleRole = AccessibleRole.Window;
            resources.ApplyResources(documentDockSite, PowerSavingsPanel.DecodeString(25443118, 3, 0, 7));
            documentDockSite.Name = PowerSavingsPanel.DecodeString(25443115, 8, 10, 2);
            documentDockSite.TabStop = false;

            ribbonControl.ToolbarLeftDockSite.AccessibleRole = AccessibleRole.Window;
            resources.ApplyResources(ribbonControl.ToolbarLeftDockSite, RibbonIcebergStrategyVolatilitySmile.GetString(493964092, 6, '³'));
            ribbonControl.ToolbarLeftDockSite.Name = RibbonIcebergStrategyVolatilitySmile.GetString(493964091, 1, 'k');
            ribbonControl.ToolbarLeftDockSite.TabStop = false;

            ribbonControl.ToolbarRightDockSite.AccessibleRole = AccessibleRole.Window;
            resources.ApplyResources(ribbonControl.ToolbarRightDockSite, frmMainImages.GetText(2, 1137877978, null));
            ribbonControl.ToolbarRightDockSite.Name = frmMainImages.GetText(4, 1137877980, null);
            ribbonControl.ToolbarRightDockSite.TabStop = false;

            bottomDockSite.AccessibleRole = AccessibleRole.Window;
            resources.ApplyResources(bottomDockSite, RibbonIcebergStrategyHedgingCharts.GetString(0, 0, 1871525026));
            bottomDockSite.Name = RibbonIcebergStrategyHedgingCharts.GetString(27, 4, 1871525030);
            bottomDockSite.TabStop = false;

            dockSite.AccessibleRole = AccessibleRole.Window;
            resources.ApplyResources(dockSite, frmMainImages.GetString(0, 3, 323201136, 8));
            dockSite.DocumentDockContainer = new DocumentDockContainer();
            dockSite.Name = frmMainImages.GetString(8, 0, 323201144, 12);
            dockSite.TabStop = false;

            // Array order is the menu's display order. The two separators split it into three
            // groups: one item, then four, then GlobalLayoutMenuItem.
            ribbonControl.DockContextMenu.Items.AddRange(new ToolStripItem[] { menuItem, ribbonControl.MenuSeparator2, saveMenuItem, exitMenuItem, helpMenuItem, menuSeparator, ribbonControl.GlobalLayoutMenuItem });
            ribbonControl.DockContextMenu.Name = RibbonWindow.GetString(typeof(brameDor.Forms.FrmNotifyFeatureTriggerLevels), 2043845701, 2);
            resources.ApplyResources(ribbonControl.DockContextMenu, RibbonWindow.GetString(typeof(MainRibbonForm.BacktestResources), 2043845711, 8));

            menuItem.Name = PowerSavingsPanel.DecodeString(25441053, 5, 13, 2);
            resources.ApplyResources(menuItem, frmOptimizeParameter.GetString(265561708, null, 8));
            // Each item's effect comes from its handler, not its field name. menuItem runs
            // ForwardRefresh, saveMenuItem runs OnCloseDockTabClick, exitMenuItem runs
            // ResetWorkspace, helpMenuItem runs OnCloseAllDocksClick and GlobalLayoutMenuItem runs
            // ShowGlobalLayout.
            menuItem.Click += new EventHandler(ForwardRefresh);

            ribbonControl.MenuSeparator2.Name = frmOptimizeParameter.GetString(265563366, null, 7);
            resources.ApplyResources(ribbonControl.MenuSeparator2, RibbonIcebergStrategyVolatilitySmile.GetString(493964092, 0, 'L'));

            saveMenuItem.Name = frmMain.GetString('¹', 869897313, 8);
            resources.ApplyResources(saveMenuItem, frmMainImages.GetText(4, 1137877958, null));
            saveMenuItem.Click += new EventHandler(OnCloseDockTabClick);

            exitMenuItem.Name = RibbonWindow.GetString(typeof(MainRibbonForm.PanelKey), 2043843956, 6);
            resources.ApplyResources(exitMenuItem, RibbonIcebergStrategyHedgingCharts.GetString(8, 7, 1871525083));
            exitMenuItem.Click += new EventHandler(ResetWorkspace);

            helpMenuItem.Name = frmOptimizeParameter.GetString(265563341, null, 3);
            resources.ApplyResources(helpMenuItem, PowerSavingsPanel.DecodeString(25443105, 11, 5, 6));
            helpMenuItem.Click += new EventHandler(OnCloseAllDocksClick);

            menuSeparator.Name = frmMainImages.GetString(2, 6, 323199333, 25);
            resources.ApplyResources(menuSeparator, ctlWelcome.GetString(844014363, null, 6, 1));

            ribbonControl.GlobalLayoutMenuItem.Name = RibbonWindow.GetString(typeof(RibbonIcebergStrategyVolatilitySmile), 2043843979, 0);
            resources.ApplyResources(ribbonControl.GlobalLayoutMenuItem, frmMainImages.GetString(1, 9, 323201475, 14));
            ribbonControl.GlobalLayoutMenuItem.Click += new EventHandler(ShowGlobalLayout);

            // The listed shortcuts (F1, copy, select all, paste, cut, undo, redo, Delete and
            // Insert) are passed on to the focused control even when a bar item also uses them.
            // This way text editors keep their usual keys.
            ribbonControl.BarManager.AutoDispatchShortcuts.Add(eShortcut.F1);
            ribbonControl.BarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlC);
            ribbonControl.BarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlA);
            ribbonControl.BarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlV);
            ribbonControl.BarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlX);
            ribbonControl.BarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlZ);
            ribbonControl.BarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlY);
            ribbonControl.BarManager.AutoDispatchShortcuts.Add(eShortcut.Del);
            ribbonControl.BarManager.AutoDispatchShortcuts.Add(eShortcut.Ins);
            // Roles follow these assignments, not the field names. rightDockSite is the manager's
            // bottom site, documentDockSite its toolbar bottom site, bottomDockSite its toolbar
            // top site, and dockSite its top site. Any change to where a site sits must follow the
            // role it is given here.
            ribbonControl.BarManager.BottomDockSite = rightDockSite;
            ribbonControl.BarManager.EnableFullSizeDock = false;
            ribbonControl.BarManager.FillDockSite = ribbonControl.FillDockSite;
            ribbonControl.BarManager.Images = ribbonControl.ImageList;
            ribbonControl.BarManager.ImagesLarge = ribbonControl.ImageList;
            ribbonControl.BarManager.ImagesMedium = ribbonControl.ImageList;
            ribbonControl.BarManager.LeftDockSite = leftDockSite;
            ribbonControl.BarManager.LicenseKey = ResourceLookup.GetString(7, typeof(ThemeSettingsControl), 8, 1178898564);
            ribbonControl.BarManager.ParentForm = this;
            ribbonControl.BarManager.RightDockSite = ribbonControl.RightDockSite;
            // Right-clicking a bar shows no customize menu.
            ribbonControl.BarManager.ShowCustomizeContextMenu = false;
            ribbonControl.BarManager.Style = (eDotNetBarStyle)9;
            ribbonControl.BarManager.ToolbarBottomDockSite = documentDockSite;
            ribbonControl.BarManager.ToolbarLeftDockSite = ribbonControl.ToolbarLeftDockSite;
            ribbonControl.BarManager.ToolbarRightDockSite = ribbonControl.ToolbarRightDockSite;
            ribbonControl.BarManager.ToolbarTopDockSite = bottomDockSite;
            ribbonControl.BarManager.TopDockSite = dockSite;

            ribbonControl.DockContainerItem.Name = frmMainImages.GetString(1, 4, 323199307, 7);
            resources.ApplyResources(ribbonControl.DockContainerItem, frmOptimizeParameter.GetString(265563308, null, 3));

            resources.ApplyResources(ribbonControl.ScanStatus, ctlWelcome.GetString(844014336, null, 3, 14));
            ribbonControl.ScanStatus.Name = ctlWelcome.GetString(844014337, null, 2, 9);

            // Form resources are applied before the settings that follow, so AutoScaleMode, Name
            // and WindowState end with the values set here.
            resources.ApplyResources(this, frmMain.GetString('8', 869900087, 1));
            AutoScaleMode = AutoScaleMode.Font;
            // Docked controls are laid out starting from the last one added. documentDockSite
            // therefore claims its edge first, and ScanStatus, added first, gets whatever space
            // remains. Reordering these calls changes which control takes each edge.
            Controls.Add(ribbonControl.ScanStatus);
            Controls.Add(ribbonControl.FillDockSite);
            Controls.Add(ribbonControl.RightDockSite);
            Controls.Add(leftDockSite);
            Controls.Add(mainBar);
            Controls.Add(ribbonControl.RibbonControl2);
            Controls.Add(dockSite);
            Controls.Add(rightDockSite);
            Controls.Add(ribbonControl.ToolbarLeftDockSite);
            Controls.Add(ribbonControl.ToolbarRightDockSite);
            Controls.Add(bottomDockSite);
            Controls.Add(documentDockSite);
            Name = ResourceLookup.GetString(4, typeof(RibbonTypeMarker), 1, 1178898473);
            // The form opens maximized, whatever size or state the applied resources hold.
            WindowState = FormWindowState.Maximized;
            // OnFormClosing runs on every close request, including closes started from code.
            FormClosing += new FormClosingEventHandler(OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)calculatorDropDown.Calculator).EndInit();
            ((System.ComponentModel.ISupportInitialize)ribbonControl.RichTextLabel).EndInit();
            ((System.ComponentModel.ISupportInitialize)mainBar).EndInit();
            // Layout is resumed in the same order as it was suspended. Passing false means no
            // layout runs now; it happens on the next layout event, such as when the form is
            // shown.
            mainBar.ResumeLayout(false);
            ribbonControl.FillDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusBar).EndInit();
            ribbonControl.DockContextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
