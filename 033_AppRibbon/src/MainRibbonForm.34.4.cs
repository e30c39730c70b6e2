/*
 * Builds one ribbon tab at runtime and attaches it to the form's ribbonControl. The tab has a
 * RibbonPanel that fills it, and the panel holds one RibbonBar with nine ItemContainer groups of
 * ButtonItems. Each button gets a caption, an Image and a HoverImage loaded from files under a
 * single folder resolved at the start, and a Click handler. Several buttons also get an Enabled or
 * Visible state from UserInfo. These states are read only once, while this method runs, so they
 * reflect the user's rights at that moment. The tab appears only after the final three lines add
 * the panel and the tab to ribbonControl.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Needs ribbonControl to exist already, because it is only used at the end. Every call
        /// adds another tab and another set of subscribed handlers, since nothing here checks for
        /// an earlier tab. If any step throws before the last three lines, nothing is attached to
        /// ribbonControl.
        /// </summary>
        private void InitializeRibbon()
        {
            // The folder is resolved once and reused by every Path.Combine below. The as cast
            // gives null when the returned object is not a string. In that case the first
            // Path.Combine throws ArgumentNullException, and the method stops before any tab is
            // attached.
            string imagesFolder = MainWindowWorkspace.Ⴍ<AppDomain>(RibbonIcebergStrategyVegaInOut.Ⴍ(633, 573), 731, '˝') as string;

            RibbonTabItem ribbonTab = new RibbonTabItem();
            ribbonTab.Text = RibbonNew.ႰႣႨ();
            ribbonTab.Style = eDotNetBarStyle.OfficeMobile2014;
            // The tab is stored in GridHost.Ⴍ before it is filled. Any code that reads that member
            // gets the same instance that is added to ribbonControl at the end.
            GridHost.Ⴍ = ribbonTab;
            RibbonPanel ribbonPanel = new RibbonPanel();
            // Dock Fill makes the panel take the tab's whole content area. Linking it through
            // ribbonTab.Panel is what lets the closing lines reach this same panel through the
            // tab.
            ribbonPanel.Dock = DockStyle.Fill;
            ribbonTab.Panel = ribbonPanel;

            RibbonBar ribbonBar = new RibbonBar();
            // The bar is configured further through helper calls with arguments passed exactly as
            // written. None of their return values are used here.
            frmCalcoliRapidi.ႠႥ<string, RibbonBar>(ribbonBar, RibbonWatchlist.Ⴗ(1162288598, 6, null), 754, 'ʝ');
            RibbonOverSpreadScanner.Ⴃ<Control, string>(ribbonBar, RibbonNew.ႥႭ(), 574, 545);
            RibbonOverSpreadView.ႭႠ<RibbonBar>(ribbonBar, 4, 5, 108);

            // Every group follows the same pattern. It is an ItemContainer with ItemSpacing 4,
            // holding buttons whose ImagePosition Top places the image above the caption. The
            // buttons are wired to handlers, given images, and added with SubItems.Add in display
            // order. Finally ribbonBar.Items.Add appends the group, so groups appear in the order
            // they are added.
            ItemContainer firstGroup = new ItemContainer();
            firstGroup.ItemSpacing = 4;
            ButtonItem forwardButton = new ButtonItem();
            forwardButton.Text = RibbonNew.ႰႣႥ();
            forwardButton.ImagePosition = eImagePosition.Top;
            ButtonItem refreshButton = new ButtonItem();
            refreshButton.Text = RibbonNew.ႼႼ();
            refreshButton.ImagePosition = eImagePosition.Top;
            forwardButton.Click += new EventHandler(ForwardPanelEventA);
            refreshButton.Click += new EventHandler(OnRefreshPanelClick);
            // Path.Combine joins the folder, a sub-path and a file name into one path.
            // Image.FromFile with true applies the file's embedded color management. FromFile
            // throws if the file is missing or is not a valid image, and that stops the whole
            // build. The file also stays locked for as long as the Image is alive.
            forwardButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(MainRibbonForm.ParameterApplier), 1626914458), SoundSettingsPanel.DecodeString(6, 683075007, 14L, '£')), true);
            // HoverImage is drawn while the pointer is over the button, and Image is drawn the
            // rest of the time. Both must load, or the method throws.
            forwardButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(MainRibbonForm.ChartPanel3.ExpiryDateCache), 1626914463), RibbonChart.Ⴃ(5, 2076731322, null)), true);
            refreshButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainRibbonForm.ParameterInputState), 1626914462), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(3, null, 352862973, null)), true);
            refreshButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(RibbonIcebergStrategyFinderResults), 1626914457), RibbonChartImages.Ⴈ(4, '\u0080', 306866177)), true);
            firstGroup.SubItems.Add(forwardButton);
            firstGroup.SubItems.Add(refreshButton);
            ribbonBar.Items.Add(firstGroup);

            ItemContainer secondGroup = new ItemContainer();
            secondGroup.ItemSpacing = 4;
            ButtonItem displayButton = new ButtonItem();
            displayButton.Text = RibbonNew.ႥႨ();
            displayButton.ImagePosition = eImagePosition.Top;
            ButtonItem resetButton = new ButtonItem();
            resetButton.Text = RibbonNew.ႰႣႭ();
            resetButton.ImagePosition = eImagePosition.Top;
            ButtonItem reloadButton = new ButtonItem();
            reloadButton.Text = RibbonNew.ႰႣႣ();
            reloadButton.ImagePosition = eImagePosition.Top;
            // All three handlers are methods of this form, so each click runs on this instance.
            // Subscribing with += adds them alongside any handlers attached elsewhere.
            displayButton.Click += new EventHandler(OnPanelDisplayClick);
            resetButton.Click += new EventHandler(OnPanelResetClick);
            reloadButton.Click += new EventHandler(OnPanelReloadClick);
            displayButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(RibbonNewsReader), 1626914463), RibbonChartImages.Ⴈ(3, '\u008F', 306866228)), true);
            displayButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainRibbonForm.ChartDialogState2), 1626914462), RibbonOpen.Ⴐ(2, 1269779471, null)), true);
            resetButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(MainRibbonForm.ChartByIdLoader), 1626914457), RibbonWatchlist.Ⴗ(1162287408, 2, null)), true);
            resetButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(MainRibbonForm.ButtonSignalSubscriber), 1626914457), RibbonIcebergStrategyVolatilityCone.Ⴍ(2, 655007508, null, null)), true);
            reloadButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(brameDor.Resources.Forms.frmMain), 1626914457), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(1, null, 352862920, null)), true);
            reloadButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(MainRibbonForm.GroupingPeriodMenu), 1626914457), RibbonChartImages.Ⴈ(2, '÷', 306866211)), true);
            secondGroup.SubItems.Add(displayButton);
            secondGroup.SubItems.Add(resetButton);
            secondGroup.SubItems.Add(reloadButton);
            ribbonBar.Items.Add(secondGroup);

            ItemContainer thirdGroup = new ItemContainer();
            thirdGroup.ItemSpacing = 4;
            ButtonItem saveButton = new ButtonItem();
            saveButton.Text = RibbonNew.ႼႨ();
            saveButton.ImagePosition = eImagePosition.Top;
            ButtonItem attachButton = new ButtonItem();
            attachButton.Text = RibbonNew.ႤႨ();
            attachButton.ImagePosition = eImagePosition.Top;
            saveButton.Click += new EventHandler(OnPanelSaveClick);
            attachButton.Click += new EventHandler(OnPortfolioAttach);
            saveButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(UpdateChecker.UpdateDownloader), 1626914463), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825464, 2L, 0)), true);
            saveButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(MainRibbonForm.CommandRegistry), 1626914458), WatchlistSettingsPanel.GetCachedString(6, null, typeof(MainRibbonForm.ChartImageResources), 1626914167)), true);
            attachButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainRibbonForm.SettingsPanel2.DateSelectors), 1626914462), RibbonChartImages.Ⴈ(6, ';', 306866629)), true);
            attachButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(AssemblyNames.ႷႳႰႼ), 1626914458), RibbonOpen.Ⴐ(7, 1269780071, null)), true);
            thirdGroup.SubItems.Add(saveButton);
            thirdGroup.SubItems.Add(attachButton);
            ribbonBar.Items.Add(thirdGroup);

            ItemContainer fourthGroup = new ItemContainer();
            fourthGroup.ItemSpacing = 4;
            ButtonItem commandButton = new ButtonItem();
            commandButton.Text = RibbonNew.ႥႠ();
            commandButton.ImagePosition = eImagePosition.Top;
            ButtonItem clearButton = new ButtonItem();
            clearButton.Text = RibbonNew.ႰႣႷ();
            clearButton.ImagePosition = eImagePosition.Top;
            // The ?? expression creates the delegate only the first time, when
            // ClickHandlers.OnUnpinHandler is null, and stores it there. Later builds reuse the
            // same delegate instance, so code holding that field can remove it with -=. The target
            // is ClickHandlers.Instance, not this form.
            commandButton.Click += ClickHandlers.OnUnpinHandler ?? (ClickHandlers.OnUnpinHandler = new EventHandler(ClickHandlers.Instance.RunThirdCommand));
            clearButton.Click += new EventHandler(OnPanelClearClick);
            commandButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(brameDor.Resources.Forms.frmAbout), 1626914460), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(0, null, 352862933, null)), true);
            commandButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(MainRibbonForm.OptionInputRefresher), 1626914460), RibbonChartImages.Ⴈ(0, '\u009A', 306867152)), true);
            clearButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(MainRibbonForm.EvaluatorState), 1626914459), RibbonOpen.Ⴐ(4, 1269779514, null)), true);
            clearButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonIcebergStrategyHedgingCharts), 1626914461), SoundSettingsPanel.DecodeString(4, 683074987, 0L, '\'')), true);
            fourthGroup.SubItems.Add(commandButton);
            fourthGroup.SubItems.Add(clearButton);
            ribbonBar.Items.Add(fourthGroup);

            ItemContainer fifthGroup = new ItemContainer();
            fifthGroup.ItemSpacing = 4;
            ButtonItem updateButton = new ButtonItem();
            updateButton.Text = RibbonNew.ႼႠ();
            updateButton.ImagePosition = eImagePosition.Top;
            ButtonItem refreshAllButton = new ButtonItem();
            refreshAllButton.Text = RibbonNew.ႼႣ();
            refreshAllButton.ImagePosition = eImagePosition.Top;
            ButtonItem enableButton = new ButtonItem();
            enableButton.Text = RibbonNew.ႼႰ();
            enableButton.ImagePosition = eImagePosition.Top;
            // Enabled is copied from permissions at build time. A disabled button stays visible
            // but ignores clicks. refreshAllButton and enableButton both check PersonalQuotes, so
            // they are always enabled or disabled together.
            updateButton.Enabled = UserInfo.HasPermission(UserPermissions.DataUpdate);
            refreshAllButton.Enabled = UserInfo.HasPermission(UserPermissions.PersonalQuotes);
            enableButton.Enabled = UserInfo.HasPermission(UserPermissions.PersonalQuotes);
            updateButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(RibbonTPO), 1626914458), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(4, null, 352862925, null)), true);
            updateButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(brameDor.Resources.Forms.frmUIPreview), 1626914461), RibbonChartImages.Ⴈ(0, 'Ü', 306866209)), true);
            enableButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.AnalysisMenuType), 1626914456), RibbonOpen.Ⴐ(6, 1269780437, null)), true);
            enableButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(brameDor.frmAbout), 1626914460), SoundSettingsPanel.DecodeString(1, 683075431, 5L, '¡')), true);
            // These two images, and the ones for permissionRefreshButton and newButton, use the
            // FromFile overload without the color-management flag. Missing or invalid files still
            // throw in the same way.
            refreshAllButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(RibbonIcebergStrategyMontecarlo), 1626914462), RibbonWatchlist.Ⴗ(1162287895, 2, null)));
            refreshAllButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(MainRibbonForm.ChartHost3), 1626914459), SoundSettingsPanel.DecodeString(3, 683074896, 15L, '\u0080')));
            // Display order follows SubItems.Add, not creation order. enableButton therefore sits
            // between updateButton and refreshAllButton, even though it was created last.
            fifthGroup.SubItems.Add(updateButton);
            fifthGroup.SubItems.Add(enableButton);
            fifthGroup.SubItems.Add(refreshAllButton);
            ribbonBar.Items.Add(fifthGroup);
            // These handlers are attached after the group is added. The order makes no difference,
            // because no click can be raised while this method is still running.
            updateButton.Click += new EventHandler(OnPanelUpdateClick);
            refreshAllButton.Click += new EventHandler(OnPanelRefreshAllClick);
            enableButton.Click += new EventHandler(OnPanelEnableClick);

            ItemContainer sixthGroup = new ItemContainer();
            sixthGroup.ItemSpacing = 4;
            ButtonItem permissionCheckButton = new ButtonItem();
            permissionCheckButton.Text = RibbonNew.ႥႥ();
            permissionCheckButton.ImagePosition = eImagePosition.Top;
            ButtonItem permissionRefreshButton = new ButtonItem();
            permissionRefreshButton.Text = RibbonNew.ႥႼ();
            permissionRefreshButton.ImagePosition = eImagePosition.Top;
            ButtonItem openButton = new ButtonItem();
            openButton.Text = RibbonNew.ႰႣႰ();
            openButton.ImagePosition = eImagePosition.Top;
            permissionCheckButton.Click += new EventHandler(OnPermissionCheckClick);
            permissionRefreshButton.Click += new EventHandler(OnPermissionRefreshClick);
            openButton.Click += new EventHandler(OnMonteCarloOpenClick);
            // Each of these buttons is enabled if either permission is held. For example, a user
            // with PersonalQuotes but without SimpleAlerts still gets permissionCheckButton
            // enabled. permissionRefreshButton follows the same rule with ScheduleExecution.
            permissionCheckButton.Enabled = UserInfo.HasPermission(UserPermissions.SimpleAlerts) || UserInfo.HasPermission(UserPermissions.PersonalQuotes);
            permissionRefreshButton.Enabled = UserInfo.HasPermission(UserPermissions.ScheduleExecution) || UserInfo.HasPermission(UserPermissions.PersonalQuotes);
            // This button is hidden rather than disabled for non-admins. Its handler is still
            // attached and its images are still loaded, so missing image files throw even when the
            // button will never be shown.
            openButton.Visible = UserInfo.Admin;
            permissionCheckButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(RibbonNew), 1626914462), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825648, 6L, 1)), true);
            permissionCheckButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(MainRibbonForm.ChartUpdateContext), 1626914458), WatchlistSettingsPanel.GetCachedString(8, null, typeof(MainRibbonForm.CrosshairMenu), 1626914219)), true);
            permissionRefreshButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.AccessControlModel), 1626914456), RibbonIcebergStrategyWhatIf.Ⴅ(5, 12L, 1538807002, 25)));
            permissionRefreshButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(StrategyChartPanel), 1626914463), RibbonWatchlist.Ⴗ(1162287569, 2, null)));
            openButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(Program.DelegateCache), 1626914462), SoundSettingsPanel.DecodeString(5, 683074936, 15L, 'ò')), true);
            openButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(AssemblyNames.SpeechImageGroupAE), 1626914462), RibbonChart.Ⴃ(3, 2076731307, null)), true);
            sixthGroup.SubItems.Add(permissionCheckButton);
            sixthGroup.SubItems.Add(permissionRefreshButton);
            sixthGroup.SubItems.Add(openButton);
            ribbonBar.Items.Add(sixthGroup);

            // The object initializer sets ItemSpacing exactly as the separate assignments in the
            // earlier groups do.
            ItemContainer seventhGroup = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem runButton = new ButtonItem();
            runButton.Text = RibbonNew.ႰႣႳ();
            runButton.ImagePosition = eImagePosition.Top;
            runButton.Click += new EventHandler(OnMonteCarloRunClick);
            // This uses the same Admin rule as openButton. runButton is this group's only button,
            // so for non-admins the group contains no visible button.
            runButton.Visible = UserInfo.Admin;
            runButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(BacktestGridView.ColumnId), 1626914449), SoundSettingsPanel.DecodeString(6, 683074939, 10L, '\u009D')), true);
            runButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(RibbonIcebergStrategyHedgingCharts), 1626914459), RibbonChart.Ⴃ(6, 2076731310, null)), true);
            seventhGroup.SubItems.Add(runButton);
            ribbonBar.Items.Add(seventhGroup);

            ItemContainer eighthGroup = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem stopButton = new ButtonItem();
            stopButton.Text = RibbonNew.ႥႤ();
            stopButton.ImagePosition = eImagePosition.Top;
            ButtonItem resetRunButton = new ButtonItem();
            resetRunButton.Text = RibbonNew.ႤႠ();
            resetRunButton.ImagePosition = eImagePosition.Top;
            ButtonItem newButton = new ButtonItem();
            newButton.Text = RibbonNew.ႤႷ();
            newButton.ImagePosition = eImagePosition.Top;
            stopButton.Click += new EventHandler(OnMonteCarloStopClick);
            resetRunButton.Click += new EventHandler(OnMonteCarloResetClick);
            newButton.Click += new EventHandler(OnMonteCarloNewClick);
            // All three buttons in this group depend on PersonalQuotes alone, so they are always
            // enabled or disabled together.
            stopButton.Enabled = UserInfo.HasPermission(UserPermissions.PersonalQuotes);
            resetRunButton.Enabled = UserInfo.HasPermission(UserPermissions.PersonalQuotes);
            newButton.Enabled = UserInfo.HasPermission(UserPermissions.PersonalQuotes);
            stopButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(MainRibbonForm.PriceStepHandler), 1626914458), RibbonWatchlist.Ⴗ(1162287924, 6, null)), true);
            stopButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(MainRibbonForm.SearchPanelState), 1626914460), RibbonIcebergStrategyVolatilityCone.Ⴍ(5, 655007224, null, null)), true);
            resetRunButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(MainRibbonForm.ButtonHost), 1626914458), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826354, 5L, 1)), true);
            resetRunButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(RibbonBroker), 1626914458), WatchlistSettingsPanel.GetCachedString(5, null, typeof(MainRibbonForm.SpeechImageGroupD), 1626912961)), true);
            newButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainRibbonForm.FilterPanel.SecurityFilterCache), 1626914462), RibbonIcebergStrategyWhatIf.Ⴅ(8, 14L, 1538806502, 14)));
            newButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonIcebergStrategyPlanning), 1626914461), RibbonOpen.Ⴐ(0, 1269779927, null)));
            eighthGroup.SubItems.Add(stopButton);
            eighthGroup.SubItems.Add(resetRunButton);
            eighthGroup.SubItems.Add(newButton);
            ribbonBar.Items.Add(eighthGroup);

            ItemContainer ninthGroup = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem exportButton = new ButtonItem();
            // This is the one button whose caption comes from RibbonIcebergVolatilityFinder
            // instead of RibbonNew. Its Enabled state uses the same PersonalQuotes check as the
            // group before it.
            exportButton.Text = RibbonIcebergVolatilityFinder.ႭႥႨ();
            exportButton.ImagePosition = eImagePosition.Top;
            exportButton.Click += new EventHandler(OnMonteCarloExportClick);
            exportButton.Enabled = UserInfo.HasPermission(UserPermissions.PersonalQuotes);
            exportButton.Image = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(AutoSaveSettingsControl), 1626914460), RibbonIcebergStrategyVolatilityCone.Ⴍ(7, 655007115, null, null)), true);
            exportButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(MainRibbonForm.ExportState), 1626914463), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826349, 15L, 4)), true);
            ninthGroup.SubItems.Add(exportButton);
            ribbonBar.Items.Add(ninthGroup);

            // ribbonTab.Panel is the ribbonPanel linked earlier, so the bar becomes a child of
            // that panel. There it is laid out inside a container that fills the tab.
            ribbonTab.Panel.Controls.Add(ribbonBar);
            // Both steps are needed. The panel goes into ribbonControl.Controls so it is created
            // and drawn, and the tab goes into ribbonControl.Items so it shows up as a selectable
            // tab.
            ribbonControl.Controls.Add(ribbonTab.Panel);
            ribbonControl.Items.Add(ribbonTab);
        }
    }
}
