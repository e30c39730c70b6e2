namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm {
        private void InitializeComponent() {
            ribbonControl.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainRibbonForm));
            calculatorDropDown = new Nevron.UI.WinForm.Controls.NCalculatorDropDown();
            ribbonControl.titleLabel = new Nevron.UI.WinForm.Controls.NRichTextLabel();
            ribbonControl.imageList = new System.Windows.Forms.ImageList(ribbonControl.components);
            ribbonControl.ribbon = new DevComponents.DotNetBar.RibbonControl();
            ribbonControl.applicationButton = new DevComponents.DotNetBar.ApplicationButton();
            SearchBox = new DevComponents.DotNetBar.TextBoxItem();
            customizeItem = new DevComponents.DotNetBar.QatCustomizeItem();
            selectedComboItem = new DevComponents.Editors.ComboItem();
            secondComboItem = new DevComponents.Editors.ComboItem();
            cboItem = new DevComponents.Editors.ComboItem();
            selectedItem = new DevComponents.Editors.ComboItem();
            ribbonControl.galleryGroup1 = new DevComponents.DotNetBar.GalleryGroup();
            ribbonControl.galleryGroup2 = new DevComponents.DotNetBar.GalleryGroup();
            ribbonControl.galleryGroup3 = new DevComponents.DotNetBar.GalleryGroup();
            CurrencyCombo = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
            StrategyCombo = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
            ribbonControl.statusBar = new DevComponents.DotNetBar.Bar();
            buttonRefresh = new DevComponents.DotNetBar.ButtonX();
            StatusLabel = new DevComponents.DotNetBar.LabelItem();
            ProgressItem = new DevComponents.DotNetBar.ProgressBarItem();
            itemContainer = new DevComponents.DotNetBar.ItemContainer();
            menuContainer = new DevComponents.DotNetBar.ItemContainer();
            progressItem = new DevComponents.DotNetBar.ProgressBarItem();
            ribbonControl.streamProgressItem = new DevComponents.DotNetBar.ProgressBarItem();
            ribbonControl.buttonContainerItem = new DevComponents.DotNetBar.ControlContainerItem();
            labelStatus = new DevComponents.DotNetBar.LabelItem();
            controlContainer = new DevComponents.DotNetBar.ControlContainerItem();
            toolTip = new System.Windows.Forms.ToolTip(ribbonControl.components);
            mainDockSite = new DevComponents.DotNetBar.DockSite();
            ribbonControl.dockBar = new DevComponents.DotNetBar.Bar();
            leftDockSite = new DevComponents.DotNetBar.DockSite();
            ribbonControl.dockSiteLeft = new DevComponents.DotNetBar.DockSite();
            ribbonControl.dockSiteRight = new DevComponents.DotNetBar.DockSite();
            rightDockSite = new DevComponents.DotNetBar.DockSite();
            ribbonControl.toolbarDockSiteLeft = new DevComponents.DotNetBar.DockSite();
            ribbonControl.toolbarDockSiteRight = new DevComponents.DotNetBar.DockSite();
            ribbonControl.toolbarDockSiteTop = new DevComponents.DotNetBar.DockSite();
            ribbonControl.dockSiteTop = new DevComponents.DotNetBar.DockSite();
            ribbonControl.contextMenu = new System.Windows.Forms.ContextMenuStrip(ribbonControl.components);
            ribbonControl.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ribbonControl.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ribbonControl.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ribbonControl.globalLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ribbonControl.barManager = new DevComponents.DotNetBar.DotNetBarManager(ribbonControl.components);
            ribbonControl.dockContainerItem = new DevComponents.DotNetBar.DockContainerItem();
            ribbonControl.styleManager = new DevComponents.DotNetBar.StyleManagerAmbient(ribbonControl.components);
            statusPanel = new ProgressHostControl();
            ((System.ComponentModel.ISupportInitialize)calculatorDropDown.Calculator).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ribbonControl.titleLabel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ribbonControl.statusBar).BeginInit();
            ribbonControl.statusBar.SuspendLayout();
            mainDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ribbonControl.dockBar).BeginInit();
            ribbonControl.contextMenu.SuspendLayout();
            SuspendLayout();
            // 
            // calculatorDropDown
            // 
            calculatorDropDown.BackColor = System.Drawing.Color.FromArgb(131, 131, 131);
            calculatorDropDown.Calculator.Location = (System.Drawing.Point)resources.GetObject(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45599497, null, 3));
            calculatorDropDown.Calculator.Name = brameDor.Resources.Forms.frmMain_it.DecodeString(1083112269, 8, 0);
            brameDor.Resources.Forms.Ribbon.RibbonBroker.ႷႣ<Nevron.UI.WinForm.Controls.NCalculator>(calculatorDropDown.Calculator, false, '(', '\u001A');
            calculatorDropDown.Calculator.TabIndex = (int)resources.GetObject(OrderConfirmationPanel.DecodeString(1955393094, 4, 11L, 27));
            calculatorDropDown.ForeColor = brameDor.Resources.Forms.frmMain.Ⴀ(284, 377);
            brameDor.Resources.Forms.frmMain_it.SetContentAlign<Nevron.UI.NImageAndTextItem>(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႤႰ<Nevron.UI.WinForm.Controls.NPopupCombo>(calculatorDropDown, 378, 'ņ'), System.Drawing.ContentAlignment.MiddleRight, 'ω', 937);
            brameDor.Resources.Forms.FrmSettings.ႳႣ<Nevron.UI.NUIElement>(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႤႰ<Nevron.UI.WinForm.Controls.NPopupCombo>(calculatorDropDown, 207, 'ó'), new Nevron.UI.NPadding(2, 2, 2, 4), 'd', 24);
            ColorHelper.ႨႷ<Nevron.UI.NThemeStyle>(SettingsPanel.GetThemeStyle<Nevron.UI.NThemableElement>(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႤႰ<Nevron.UI.WinForm.Controls.NPopupCombo>(calculatorDropDown, 337, 'ŭ'), 730, 672), new Nevron.UI.NThemeFontInfo(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(15, 5, 182109626, null), 8.25f, Nevron.GraphicsCore.FontStyleEx.Regular), 'Ϟ', 978);
            IcebergSettingsPanel.SetTextRenderMode<Nevron.UI.NThemeStyle>(SettingsPanel.GetThemeStyle<Nevron.UI.NThemableElement>(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႤႰ<Nevron.UI.WinForm.Controls.NPopupCombo>(calculatorDropDown, 371, 'ŏ'), 264, 370), Nevron.UI.TextRenderMode.Default, 860, 796);
            brameDor.Resources.Forms.Common.ႭႠ<Nevron.UI.NImageAndTextItem, string>(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႤႰ<Nevron.UI.WinForm.Controls.NPopupCombo>(calculatorDropDown, 149, '©'), resources.GetString(FeedConnection.DecodeString(307717607, null, 0)), 'ˣ', 657);
            resources.ApplyResources(calculatorDropDown, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597589, null, 5));
            calculatorDropDown.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597591, null, 7);
            brameDor.Resources.UserControls.Sidebar.chartSignal.ႰႭ<Nevron.UI.WinForm.Controls.NPalette>(brameDor.Resources.UserControls.Sidebar.chartStrategy.ႥႣ<Nevron.UI.WinForm.Controls.NPaletteUIElementHost>(calculatorDropDown, 83, '='), Nevron.UI.WinForm.Controls.ColorScheme.Office2007Silver, 428, 444);
            brameDor.Resources.Forms.Common.ႭႣ<Nevron.UI.WinForm.Controls.NPopup>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႰႤ<Nevron.UI.WinForm.Controls.NPopupDropDownControl>(calculatorDropDown, '͆', 862), new System.Drawing.Point(0, 0), 827, 788);
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႨႨ<Nevron.UI.WinForm.Controls.NPopup>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႰႤ<Nevron.UI.WinForm.Controls.NPopupDropDownControl>(calculatorDropDown, 'Ȝ', 516), new Nevron.UI.NPadding(2), 843, 774);
            brameDor.frmCalcoliRapidi.ႷႳ<Nevron.UI.WinForm.Controls.NPopup>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႰႤ<Nevron.UI.WinForm.Controls.NPopupDropDownControl>(calculatorDropDown, '\u0014', 12), new Nevron.GraphicsCore.NSize(240, 220), '\u0379', '̵');
            brameDor.Properties.Resources.ႳႥ<Nevron.UI.WinForm.Controls.NPopup>(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႰႤ<Nevron.UI.WinForm.Controls.NPopupDropDownControl>(calculatorDropDown, 'Ξ', 902), Nevron.UI.PopupSizeStyle.Both, 'ƍ', 496);
            // 
            // titleLabel
            // 
            ribbonControl.titleLabel.BackColor = ResourceLookup.ႷႷ('Ġ', 'Ř');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.ႥႰ<Nevron.UI.WinForm.Controls.NRenderInfo>(BinaryExtensions.GetFillInfo<Nevron.UI.WinForm.Controls.NDecorator>(ribbonControl.titleLabel, 'Ŭ', 261), System.Drawing.Color.FromArgb(255, 255, 255), 114, 123);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႤႠ<Nevron.UI.WinForm.Controls.NFillInfo>(BinaryExtensions.GetFillInfo<Nevron.UI.WinForm.Controls.NDecorator>(ribbonControl.titleLabel, 'ǉ', 416), Nevron.UI.WinForm.Controls.FillStyle.Gradient, 'Ȁ', 615);
            brameDor.Resources.Forms.frmMain_it.SetContentAlign<Nevron.UI.NImageAndTextItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႰႣ<Nevron.UI.WinForm.Controls.NRichTextLabel>(ribbonControl.titleLabel, 'ȇ', 'ȋ'), System.Drawing.ContentAlignment.MiddleCenter, 'ș', 633);
            resources.ApplyResources(ribbonControl.titleLabel, ResourceLookup.ႷႥ('È', 144711918, null, 3));
            ribbonControl.titleLabel.Name = ResourceLookup.ႷႥ('Í', 144711917, null, 0);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႥႰ<Nevron.UI.WinForm.Controls.NRenderInfo>(ComboHelper.ႳႼ<Nevron.UI.WinForm.Controls.NShadowDecorator>(ribbonControl.titleLabel, 100, 63), false, 413, 'Ư');
            SoundSettingsControl.ႣႰ<Nevron.UI.WinForm.NControl>(ribbonControl.titleLabel, true, 74, 32);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.SetStrokePenWidth<Nevron.UI.WinForm.Controls.NStrokeInfo>(ComboHelper.ႭႨ<Nevron.UI.WinForm.Controls.NDecorator>(ribbonControl.titleLabel, 97, 26), 3, 974, 964);
            brameDor.Forms.FrmNotifyFeatureTriggerLevels.ႷႠ<Nevron.UI.WinForm.Controls.NStrokeInfo>(ComboHelper.ႭႨ<Nevron.UI.WinForm.Controls.NDecorator>(ribbonControl.titleLabel, 52, 79), 5, '\t', 111);
            // 
            // imageList
            // 
            ribbonControl.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(ribbonControl.imageList, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597556, null, 1));
            ribbonControl.imageList.TransparentColor = ResourceLookup.ႷႷ('̄', 'ͼ');
            // 
            // ribbon
            // 
            ribbonControl.ribbon.BackColor = brameDor.Resources.Forms.frmMain.Ⴀ(1019, 926);
            ribbonControl.ribbon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonControl.ribbon.CaptionVisible = true;
            resources.ApplyResources(ribbonControl.ribbon, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112385, 5, 6));
            ribbonControl.ribbon.ForeColor = Program.ResolveColor(350, 346);
            ribbonControl.ribbon.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { SearchBox });
            ribbonControl.ribbon.KeyTipsFont = new System.Drawing.Font(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(6, 0, 182111270, null), 7f);
            ribbonControl.ribbon.Name = brameDor.Resources.Forms.frmMain_it.DecodeString(1083112399, 5, 8);
            ribbonControl.ribbon.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { customizeItem, ribbonControl.applicationButton });
            ribbonControl.ribbon.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ribbonControl.ribbon.SystemText.MaximizeRibbonText = resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(8, 13, 2046526320, 1));
            ribbonControl.ribbon.SystemText.MinimizeRibbonText = resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45599507, null, 2));
            ribbonControl.ribbon.SystemText.QatAddItemText = resources.GetString(brameDor.Resources.Forms.frmMain_it.DecodeString(1083109907, 1, 7));
            ribbonControl.ribbon.SystemText.QatCustomizeMenuLabel = resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(4, 1596271106, 14));
            ribbonControl.ribbon.SystemText.QatCustomizeText = resources.GetString(brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354106912));
            ribbonControl.ribbon.SystemText.QatDialogAddButton = resources.GetString(OrderConfirmationPanel.DecodeString(1955393059, 8, 2L, 25));
            ribbonControl.ribbon.SystemText.QatDialogCancelButton = resources.GetString(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826343274, 6L));
            ribbonControl.ribbon.SystemText.QatDialogCaption = resources.GetString(FeedConnection.DecodeString(307717623, null, 0));
            ribbonControl.ribbon.SystemText.QatDialogCategoriesLabel = resources.GetString(ResourceLookup.ႷႥ('ß', 144714099, null, 7));
            ribbonControl.ribbon.SystemText.QatDialogOkButton = resources.GetString(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(15, 0, 182109782, null));
            ribbonControl.ribbon.SystemText.QatDialogPlacementCheckbox = resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(8, 6, 2046526293, 3));
            ribbonControl.ribbon.SystemText.QatDialogRemoveButton = resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45599477, null, 3));
            ribbonControl.ribbon.SystemText.QatPlaceAboveRibbonText = resources.GetString(brameDor.Resources.Forms.frmMain_it.DecodeString(1083109941, 1, 0));
            ribbonControl.ribbon.SystemText.QatPlaceBelowRibbonText = resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(3, 1596271167, 0));
            ribbonControl.ribbon.SystemText.QatRemoveItemText = resources.GetString(brameDor.Resources.Forms.frmUIPreview.Ⴍ(2, null, 1354107075));
            ribbonControl.ribbon.TabGroupHeight = 14;
            // 
            // applicationButton
            // 
            ribbonControl.applicationButton.AutoExpandOnClick = true;
            ribbonControl.applicationButton.CanCustomize = false;
            ribbonControl.applicationButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            ribbonControl.applicationButton.Image = (System.Drawing.Image)resources.GetObject(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(6, 3, 2046526336, 10));
            ribbonControl.applicationButton.ImagePaddingHorizontal = 2;
            ribbonControl.applicationButton.ImagePaddingVertical = 2;
            ribbonControl.applicationButton.Name = OrderConfirmationPanel.DecodeString(1955393031, 1, 2L, 0);
            ribbonControl.applicationButton.ShowSubItems = false;
            resources.ApplyResources(ribbonControl.applicationButton, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(21, 0, 182111466, null));
            // 
            // SearchBox
            // 
            SearchBox.CanCustomize = false;
            SearchBox.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            SearchBox.Name = brameDor.Resources.Forms.frmUIPreview.Ⴍ(3, null, 1354107104);
            SearchBox.TextBoxWidth = 300;
            SearchBox.WatermarkColor = ResourceLookup.ႷႷ('\u001D', 'f');
            resources.ApplyResources(SearchBox, brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(3, 1596271191, 15));
            // 
            // customizeItem
            // 
            customizeItem.Name = brameDor.Resources.Forms.frmUIPreview.Ⴍ(4, null, 1354107033);
            // 
            // combo items
            // 
            resources.ApplyResources(selectedComboItem, ResourceLookup.ႷႥ('\u0018', 144711880, null, 8));
            resources.ApplyResources(secondComboItem, FeedConnection.DecodeString(307719338, null, 5));
            resources.ApplyResources(cboItem, brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(7, 1596269338, 4));
            resources.ApplyResources(selectedItem, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341377, 4L));
            // 
            // gallery groups
            // 
            ribbonControl.galleryGroup1.Name = FeedConnection.DecodeString(307717591, null, 3);
            resources.ApplyResources(ribbonControl.galleryGroup1, ResourceLookup.ႷႥ('ï', 144711866, null, 1));
            ribbonControl.galleryGroup2.DisplayOrder = 1;
            ribbonControl.galleryGroup2.Name = ResourceLookup.ႷႥ('\u0007', 144714407, null, 4);
            resources.ApplyResources(ribbonControl.galleryGroup2, ResourceLookup.ႷႥ('î', 144711841, null, 6));
            ribbonControl.galleryGroup3.DisplayOrder = 2;
            ribbonControl.galleryGroup3.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(24, 8, 182109820, null);
            resources.ApplyResources(ribbonControl.galleryGroup3, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(2, 4, 182111461, null));
            // 
            // CurrencyCombo
            // 
            StringResources.SetControlText<string, Nevron.UI.WinForm.Controls.NControlHostCommand>(CurrencyCombo, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112268, 7, 1), 'Į', 341);
            brameDor.Resources.UserControls.ctlWelcome.ႨႨ<Nevron.UI.WinForm.Controls.NListBoxProperties, string>(IcebergSettingsPanel.GetListProperties<Nevron.UI.WinForm.Controls.NComboBoxCommand>(CurrencyCombo, 770, 779), brameDor.Resources.Forms.frmMain_it.DecodeString(1083112269, 4, 0), 350, 'ň');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႨႣ<object, Nevron.UI.WinForm.Controls.NListBoxProperties>(IcebergSettingsPanel.GetListProperties<Nevron.UI.WinForm.Controls.NComboBoxCommand>(CurrencyCombo, 918, 927), null, 'Ǝ', 388);
            StartupForm.SetDisplayMember<Nevron.UI.WinForm.Controls.NListBoxProperties, string>(IcebergSettingsPanel.GetListProperties<Nevron.UI.WinForm.Controls.NComboBoxCommand>(CurrencyCombo, 939, 930), brameDor.Resources.Forms.frmMain_it.DecodeString(1083112268, 12, 1), 'ɠ', 596);
            brameDor.frmAccountsDetails.ႥႨ<Nevron.UI.WinForm.Controls.NControlHostCommand>(CurrencyCombo, 220, 635, 591);
            brameDor.Resources.UserControls.ctlWelcome.ႨႤ<Nevron.UI.WinForm.Controls.NCommandProperties>(ProgressHostControl.GetCommandProperties<Nevron.UI.WinForm.Controls.NCommand>(CurrencyCombo, 727, 705), Nevron.UI.WinForm.Controls.ShowArrowStyle.Always, 'ý', 152);
            // 
            // StrategyCombo
            // 
            StringResources.SetControlText<string, Nevron.UI.WinForm.Controls.NControlHostCommand>(StrategyCombo, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112271, 15, 2), 'ύ', 950);
            brameDor.Resources.UserControls.ctlWelcome.ႨႨ<Nevron.UI.WinForm.Controls.NListBoxProperties, string>(IcebergSettingsPanel.GetListProperties<Nevron.UI.WinForm.Controls.NComboBoxCommand>(StrategyCombo, 450, 459), brameDor.Resources.Forms.frmMain_it.DecodeString(1083112264, 12, 5), 321, 'ŗ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႨႣ<object, Nevron.UI.WinForm.Controls.NListBoxProperties>(IcebergSettingsPanel.GetListProperties<Nevron.UI.WinForm.Controls.NComboBoxCommand>(StrategyCombo, 771, 778), null, 'Ʌ', 591);
            StartupForm.SetDisplayMember<Nevron.UI.WinForm.Controls.NListBoxProperties, string>(IcebergSettingsPanel.GetListProperties<Nevron.UI.WinForm.Controls.NComboBoxCommand>(StrategyCombo, 691, 698), brameDor.Resources.Forms.frmMain_it.DecodeString(1083112270, 6, 3), 'Ǯ', 474);
            brameDor.frmAccountsDetails.ႥႨ<Nevron.UI.WinForm.Controls.NControlHostCommand>(StrategyCombo, 220, 231, 211);
            brameDor.Resources.UserControls.ctlWelcome.ႨႤ<Nevron.UI.WinForm.Controls.NCommandProperties>(ProgressHostControl.GetCommandProperties<Nevron.UI.WinForm.Controls.NCommand>(StrategyCombo, 548, 562), Nevron.UI.WinForm.Controls.ShowArrowStyle.Always, 'ʼ', 729);
            // 
            // statusBar
            // 
            resources.ApplyResources(ribbonControl.statusBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45599403, null, 3));
            ribbonControl.statusBar.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            ribbonControl.statusBar.AntiAlias = true;
            ribbonControl.statusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            ribbonControl.statusBar.Controls.Add(buttonRefresh);
            ribbonControl.statusBar.DoubleClickBehavior = DevComponents.DotNetBar.eDoubleClickBarBehavior.Always;
            ribbonControl.statusBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            ribbonControl.statusBar.IsMaximized = false;
            ribbonControl.statusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { StatusLabel, ProgressItem, itemContainer });
            ribbonControl.statusBar.ItemSpacing = 4;
            ribbonControl.statusBar.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45599404, null, 4);
            ribbonControl.statusBar.PaddingBottom = 0;
            ribbonControl.statusBar.PaddingLeft = 0;
            ribbonControl.statusBar.PaddingRight = 0;
            ribbonControl.statusBar.PaddingTop = 0;
            ribbonControl.statusBar.Stretch = true;
            ribbonControl.statusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ribbonControl.statusBar.TabStop = false;
            // 
            // buttonRefresh
            // 
            buttonRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            ribbonControl.styleManager.SetEnableAmbientSettings(buttonRefresh, DevComponents.DotNetBar.eAmbientSettings.None);
            resources.ApplyResources(buttonRefresh, brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354105039));
            buttonRefresh.Name = brameDor.Resources.Forms.frmUIPreview.Ⴍ(8, null, 1354105031);
            buttonRefresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonRefresh.Click += new System.EventHandler(RunInBackground);
            // 
            // StatusLabel
            // 
            ColorTableSource.ႨႳ<DevComponents.DotNetBar.LabelItem>(StatusLabel, 6, 557, 633);
            StatusLabel.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(10, 8, 182109705, null);
            StatusLabel.Stretch = true;
            StatusLabel.Symbol = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(5, 7, 2046528377, 11);
            StatusLabel.SymbolSize = 16f;
            resources.ApplyResources(StatusLabel, brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354105040));
            brameDor.frmConnectDataFeed.ႠႨ<DevComponents.DotNetBar.BaseItem, System.EventHandler>(StatusLabel, new System.EventHandler(OnIdleUpdate), 'R', 'A');
            // 
            // ProgressItem
            // 
            ProgressItem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ProgressItem.ChunkGradientAngle = 0f;
            ProgressItem.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            ProgressItem.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(20, 1, 182109718, null);
            ProgressItem.RecentlyUsed = false;
            ProgressItem.Stretch = true;
            resources.ApplyResources(ProgressItem, ResourceLookup.ႷႥ('Ì', 144714422, null, 1));
            ProgressItem.TextVisible = true;
            ProgressItem.Visible = false;
            // 
            // itemContainer
            // 
            itemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            itemContainer.ItemSpacing = 12;
            itemContainer.Name = ResourceLookup.ႷႥ('¤', 144714431, null, 6);
            itemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { menuContainer, ribbonControl.buttonContainerItem, labelStatus });
            itemContainer.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            itemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // menuContainer
            // 
            menuContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            menuContainer.FixedSize = new System.Drawing.Size(80, 25);
            menuContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            menuContainer.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826343299, 3L);
            menuContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { progressItem, ribbonControl.streamProgressItem });
            menuContainer.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            menuContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // progressItem
            // 
            progressItem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            progressItem.ChunkGradientAngle = 0f;
            progressItem.Height = 12;
            progressItem.Maximum = 60;
            progressItem.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            progressItem.Name = brameDor.Resources.Forms.frmMain_it.DecodeString(1083110109, 3, 0);
            progressItem.RecentlyUsed = false;
            resources.ApplyResources(progressItem, brameDor.Resources.Forms.frmUIPreview.Ⴍ(1, null, 1354105024));
            progressItem.Visible = false;
            progressItem.Width = 80;
            // 
            // streamProgressItem
            // 
            ribbonControl.streamProgressItem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonControl.streamProgressItem.ChunkGradientAngle = 0f;
            ribbonControl.streamProgressItem.Height = 12;
            ribbonControl.streamProgressItem.Maximum = 30;
            ribbonControl.streamProgressItem.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            ribbonControl.streamProgressItem.Name = FeedConnection.DecodeString(307717548, null, 2);
            ribbonControl.streamProgressItem.RecentlyUsed = false;
            resources.ApplyResources(ribbonControl.streamProgressItem, OrderConfirmationPanel.DecodeString(1955391430, 1, 8L, 14));
            ribbonControl.streamProgressItem.Visible = false;
            ribbonControl.streamProgressItem.Width = 80;
            // 
            // buttonContainerItem
            // 
            ribbonControl.buttonContainerItem.AllowItemResize = true;
            ribbonControl.buttonContainerItem.Control = buttonRefresh;
            ribbonControl.buttonContainerItem.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            ribbonControl.buttonContainerItem.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(28, 6, 182109726, null);
            resources.ApplyResources(ribbonControl.buttonContainerItem, brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(7, 1596269126, 8));
            // 
            // labelStatus
            // 
            labelStatus.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45599392, null, 3);
            resources.ApplyResources(labelStatus, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597296, null, 2));
            labelStatus.Width = 50;
            // 
            // controlContainer
            // 
            controlContainer.AllowItemResize = false;
            controlContainer.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            controlContainer.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            controlContainer.Name = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(4, 1596271214, 0);
            resources.ApplyResources(controlContainer, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(6, 8, 2046526357, 15));
            // 
            // mainDockSite
            // 
            mainDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            mainDockSite.Controls.Add(ribbonControl.dockBar);
            resources.ApplyResources(mainDockSite, brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354107017));
            mainDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(ribbonControl.dockBar, 1193, 564)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            mainDockSite.Name = brameDor.Resources.Forms.frmUIPreview.Ⴍ(6, null, 1354107023);
            mainDockSite.TabStop = false;
            toolTip.SetToolTip(mainDockSite, resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(8, 1596271226, 9)));
            // 
            // dockBar
            // 
            resources.ApplyResources(ribbonControl.dockBar, OrderConfirmationPanel.DecodeString(1955390985, 1, 15L, 10));
            ribbonControl.dockBar.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            ribbonControl.dockBar.AlwaysDisplayDockTab = true;
            ribbonControl.dockBar.BarType = DevComponents.DotNetBar.eBarType.DockWindow;
            brameDor.Resources.Forms.frmDatafeedConnectionLost.ႠႰ<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, false, 155, 215);
            BinaryExtensions.ConfigureBarDocking<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, false, 469, 392);
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႭႤ<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, true, 'Ν', 1005);
            BinaryExtensions.ConfigureBarDocking<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, false, 829, 867);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႣႠ<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, false, 'ś', 340);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႣႠ<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, false, 'Ƨ', 439);
            brameDor.frmAccountsDetails.ႷႰ<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, true, 435, 470);
            SoundSettingsControl.ႣႣ<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, false, 379, 305);
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႭႣ<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, true, 760, 'ʮ');
            ribbonControl.dockBar.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႭႤ<DevComponents.DotNetBar.Bar>(ribbonControl.dockBar, true, 'ʀ', 751);
            ribbonControl.dockBar.DoubleClickBehavior = DevComponents.DotNetBar.eDoubleClickBarBehavior.Always;
            ribbonControl.dockBar.Images = ribbonControl.imageList;
            ribbonControl.dockBar.ImagesLarge = ribbonControl.imageList;
            ribbonControl.dockBar.ImagesMedium = ribbonControl.imageList;
            ribbonControl.dockBar.IsMaximized = false;
            ribbonControl.dockBar.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            ribbonControl.dockBar.Name = OrderConfirmationPanel.DecodeString(1955390985, 1, 4L, 12);
            ribbonControl.dockBar.Stretch = true;
            ribbonControl.dockBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ribbonControl.dockBar.TabNavigation = true;
            ribbonControl.dockBar.TabStop = false;
            toolTip.SetToolTip(ribbonControl.dockBar, resources.GetString(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826343349, 6L)));
            // 
            // leftDockSite
            // 
            leftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(leftDockSite, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(21, 0, 182109744, null));
            leftDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            leftDockSite.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(13, 4, 182109748, null);
            leftDockSite.TabStop = false;
            // 
            // dockSiteLeft
            // 
            ribbonControl.dockSiteLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(ribbonControl.dockSiteLeft, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341442, 2L));
            ribbonControl.dockSiteLeft.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            ribbonControl.dockSiteLeft.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341445, 1L);
            ribbonControl.dockSiteLeft.TabStop = false;
            // 
            // dockSiteRight
            // 
            ribbonControl.dockSiteRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(ribbonControl.dockSiteRight, ResourceLookup.ႷႥ('z', 144711881, null, 2));
            ribbonControl.dockSiteRight.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            ribbonControl.dockSiteRight.Name = ResourceLookup.ႷႥ(';', 144711887, null, 4);
            ribbonControl.dockSiteRight.TabStop = false;
            // 
            // rightDockSite
            // 
            rightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(rightDockSite, brameDor.Resources.Forms.frmMain_it.DecodeString(1083110125, 12, 3));
            rightDockSite.Name = brameDor.Resources.Forms.frmMain_it.DecodeString(1083110118, 6, 8);
            rightDockSite.TabStop = false;
            // 
            // toolbarDockSiteLeft
            // 
            ribbonControl.toolbarDockSiteLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(ribbonControl.toolbarDockSiteLeft, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(6, 10, 2046526367, 9));
            ribbonControl.toolbarDockSiteLeft.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(3, 4, 2046526362, 12);
            ribbonControl.toolbarDockSiteLeft.TabStop = false;
            // 
            // toolbarDockSiteRight
            // 
            ribbonControl.toolbarDockSiteRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(ribbonControl.toolbarDockSiteRight, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826343340, 12L));
            ribbonControl.toolbarDockSiteRight.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826343339, 7L);
            ribbonControl.toolbarDockSiteRight.TabStop = false;
            // 
            // toolbarDockSiteTop
            // 
            ribbonControl.toolbarDockSiteTop.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(ribbonControl.toolbarDockSiteTop, brameDor.Resources.Forms.frmMain_it.DecodeString(1083110132, 4, 0));
            ribbonControl.toolbarDockSiteTop.Name = brameDor.Resources.Forms.frmMain_it.DecodeString(1083110140, 0, 8);
            ribbonControl.toolbarDockSiteTop.TabStop = false;
            // 
            // dockSiteTop
            // 
            ribbonControl.dockSiteTop.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(ribbonControl.dockSiteTop, ResourceLookup.ႷႥ('\u0016', 144714381, null, 2));
            ribbonControl.dockSiteTop.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            ribbonControl.dockSiteTop.Name = ResourceLookup.ႷႥ('\u0081', 144714378, null, 5);
            ribbonControl.dockSiteTop.TabStop = false;
            // 
            // contextMenu
            // 
            ribbonControl.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            ribbonControl.refreshMenuItem,
            ribbonControl.menuSeparator1,
            fileMenuItem,
            editMenuItem,
            helpMenuItem,
            ribbonControl.menuSeparator2,
            ribbonControl.globalLayoutMenuItem});
            ribbonControl.contextMenu.Name = FeedConnection.DecodeString(307717564, null, 6);
            resources.ApplyResources(ribbonControl.contextMenu, FeedConnection.DecodeString(307717565, null, 7));
            // 
            // refreshMenuItem
            // 
            ribbonControl.refreshMenuItem.Name = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(7, 1596271238, 14);
            resources.ApplyResources(ribbonControl.refreshMenuItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(6, 14, 2046528438, 9));
            ribbonControl.refreshMenuItem.Click += new System.EventHandler(OnRefreshRequested);
            // 
            // menuSeparator1
            // 
            ribbonControl.menuSeparator1.Name = brameDor.Resources.Forms.frmUIPreview.Ⴍ(3, null, 1354107061);
            resources.ApplyResources(ribbonControl.menuSeparator1, brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(6, 1596269133, 8));
            // 
            // fileMenuItem
            // 
            fileMenuItem.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826343330, 11L);
            resources.ApplyResources(fileMenuItem, ResourceLookup.ႷႥ('[', 144711960, null, 1));
            fileMenuItem.Click += new System.EventHandler(OnCloseDockTabsClicked);
            // 
            // editMenuItem
            // 
            editMenuItem.Name = OrderConfirmationPanel.DecodeString(1955393523, 0, 14L, 11);
            resources.ApplyResources(editMenuItem, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(24, 5, 182111616, null));
            editMenuItem.Click += new System.EventHandler(RefreshRibbonState);
            // 
            // helpMenuItem
            // 
            helpMenuItem.Name = brameDor.Resources.Forms.frmUIPreview.Ⴍ(7, null, 1354107044);
            resources.ApplyResources(helpMenuItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597305, null, 1));
            helpMenuItem.Click += new System.EventHandler(OnCloseAllDockTabsClicked);
            // 
            // menuSeparator2
            // 
            ribbonControl.menuSeparator2.Name = FeedConnection.DecodeString(307717510, null, 2);
            resources.ApplyResources(ribbonControl.menuSeparator2, FeedConnection.DecodeString(307719677, null, 0));
            // 
            // globalLayoutMenuItem
            // 
            ribbonControl.globalLayoutMenuItem.Name = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(6, 1596271250, 2);
            resources.ApplyResources(ribbonControl.globalLayoutMenuItem, brameDor.Resources.Forms.frmMain_it.DecodeString(1083111955, 0, 2));
            ribbonControl.globalLayoutMenuItem.Click += new System.EventHandler(OpenGlobalLayout);
            // 
            // barManager
            // 
            ribbonControl.barManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            ribbonControl.barManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            ribbonControl.barManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            ribbonControl.barManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            ribbonControl.barManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            ribbonControl.barManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            ribbonControl.barManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            ribbonControl.barManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            ribbonControl.barManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            ribbonControl.barManager.BottomDockSite = leftDockSite;
            ribbonControl.barManager.EnableFullSizeDock = false;
            ribbonControl.barManager.FillDockSite = mainDockSite;
            ribbonControl.barManager.Images = ribbonControl.imageList;
            ribbonControl.barManager.ImagesLarge = ribbonControl.imageList;
            ribbonControl.barManager.ImagesMedium = ribbonControl.imageList;
            ribbonControl.barManager.LeftDockSite = ribbonControl.dockSiteLeft;
            ribbonControl.barManager.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(2, 8, 182111310, null);
            ribbonControl.barManager.ParentForm = this;
            ribbonControl.barManager.RightDockSite = ribbonControl.dockSiteRight;
            ribbonControl.barManager.ShowCustomizeContextMenu = false;
            ribbonControl.barManager.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ribbonControl.barManager.ToolbarBottomDockSite = rightDockSite;
            ribbonControl.barManager.ToolbarLeftDockSite = ribbonControl.toolbarDockSiteLeft;
            ribbonControl.barManager.ToolbarRightDockSite = ribbonControl.toolbarDockSiteRight;
            ribbonControl.barManager.ToolbarTopDockSite = ribbonControl.toolbarDockSiteTop;
            ribbonControl.barManager.TopDockSite = ribbonControl.dockSiteTop;
            // 
            // dockContainerItem
            // 
            ribbonControl.dockContainerItem.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(7, 1, 182109755, null);
            resources.ApplyResources(ribbonControl.dockContainerItem, FeedConnection.DecodeString(307719535, null, 3));
            // 
            // statusPanel
            // 
            resources.ApplyResources(statusPanel, FeedConnection.DecodeString(307717524, null, 5));
            statusPanel.Name = FeedConnection.DecodeString(307717529, null, 8);
            // 
            // MainRibbonForm
            // 
            resources.ApplyResources(this, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112261, 1, 0));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(statusPanel);
            Controls.Add(mainDockSite);
            Controls.Add(ribbonControl.dockSiteRight);
            Controls.Add(ribbonControl.dockSiteLeft);
            Controls.Add(ribbonControl.statusBar);
            Controls.Add(ribbonControl.ribbon);
            Controls.Add(ribbonControl.dockSiteTop);
            Controls.Add(leftDockSite);
            Controls.Add(ribbonControl.toolbarDockSiteLeft);
            Controls.Add(ribbonControl.toolbarDockSiteRight);
            Controls.Add(ribbonControl.toolbarDockSiteTop);
            Controls.Add(rightDockSite);
            Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597294, null, 4);
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)calculatorDropDown.Calculator).EndInit();
            ((System.ComponentModel.ISupportInitialize)ribbonControl.titleLabel).EndInit();
            ((System.ComponentModel.ISupportInitialize)ribbonControl.statusBar).EndInit();
            ribbonControl.statusBar.ResumeLayout(false);
            mainDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ribbonControl.dockBar).EndInit();
            ribbonControl.contextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
