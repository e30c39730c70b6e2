/*
 * Builds one complete ribbon tab at runtime and attaches it to the form's ribbon host: a tab, its
 * docked panel, one ribbon bar and nine item containers of image-on-top buttons. Control flows
 * straight down: one image root folder is resolved first and shared by every icon path, then each
 * container's buttons get a caption, a click handler, an optional Enabled or Visible state from
 * the user's rights, and a normal and hover image loaded from disk. Containers are added to the
 * bar in the order they are built, and that order is their order on the bar. Only after all nine
 * exist is the bar placed on the panel and the panel and tab handed to the ribbon control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using calneVo;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Runs straight through with no branching; if any step throws, for example an image file
        /// that cannot be loaded, the tab is never registered, because the ribbon control only
        /// receives the panel and tab in the last two statements.
        /// </summary>
        private void BuildRibbon8()
        {
            // The result is cast, not converted, to string, so a non-string value throws
            // InvalidCastException here before any control exists; the string becomes the first
            // segment of every icon path built below.
            string imageRoot = (string)OrderConfirmationOptions.Ⴗ<AppDomain>(RibbonWindow.ႰႷ(217, 'Ô'), 559, 565);

            // 
            // newTab
            // 
            RibbonTabItem newTab = new DevComponents.DotNetBar.RibbonTabItem();
            // The caption comes from a RibbonNew member rather than a literal, and
            // StyleManagerControlled leaves the tab's look to the StyleManager instead of fixing
            // it here.
            newTab.Text = RibbonNew.ႭႤႳ();
            newTab.Style = eDotNetBarStyle.StyleManagerControlled;
            // The same tab instance is given to AccountMenu.Tab, so AccountMenu and the ribbon
            // control share one tab object.
            AccountMenu.Tab = newTab;
            RibbonPanel newPanel = new DevComponents.DotNetBar.RibbonPanel();
            // Fill docking makes the panel take all the space its parent gives it.
            newPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // Linking the panel through newTab.Panel ties it to this tab so it is the content
            // shown for the tab.
            newTab.Panel = newPanel;

            // 
            // newBar
            // 
            RibbonBar newBar = new DevComponents.DotNetBar.RibbonBar();
            newBar.Name = ResourceLookup.Ⴐ(9, typeof(ChartSelectionWorker), 3, 1178898575);
            newBar.Text = RibbonNew.ႰႣ();
            // ItemSpacing 4 is set on the bar and on every container, so gaps between containers
            // and between buttons inside them match.
            newBar.ItemSpacing = 4;

            // 
            // firstContainer
            // 
            ItemContainer firstContainer = new ItemContainer();
            // Each container groups its buttons, and their order inside it follows the order of
            // the SubItems.Add calls.
            firstContainer.ItemSpacing = 4;
            ButtonItem childEventButton = new DevComponents.DotNetBar.ButtonItem();
            childEventButton.Text = RibbonNew.ႭႤႰ();
            // Top places the icon above the caption; every button in this method uses the same
            // setting.
            childEventButton.ImagePosition = eImagePosition.Top;
            ButtonItem statusRefreshButton = new DevComponents.DotNetBar.ButtonItem();
            statusRefreshButton.Text = RibbonNew.ႼႼ();
            statusRefreshButton.ImagePosition = eImagePosition.Top;
            // These handlers are methods of this form, unlike the shutdown button further down,
            // whose handler lives on ClickHandlers.Instance.
            childEventButton.Click += HandleChildEvent;
            statusRefreshButton.Click += HandleStatusRefresh;
            // Each icon path is Path.Combine(imageRoot, middle segment, file name); the middle
            // segment always comes from frmMain.Ⴍ and the file name from one of several helper
            // types, and by Path.Combine's rules a rooted later segment discards the parts before
            // it. Image.FromFile throws FileNotFoundException for a missing file and
            // OutOfMemoryException for an unreadable format; the true argument asks it to apply
            // the file's embedded color management.
            childEventButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('/', 869900179, 3), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964396, 5, 'Ò')), true);
            // HoverImage is the icon shown while the pointer is over the button, and it is loaded
            // from its own path, separate from the normal image.
            childEventButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('\u0091', 869900181, 5), RibbonIcebergStrategyHedgingCharts.Ⴀ(6, 4, 1871524637)), true);
            statusRefreshButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('µ', 869900183, 7), PowerSavingsPanel.DecodeString(25444279, 0, 14, 5)), true);
            statusRefreshButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('û', 869900183, 7), frmMainImages.Ⴍ(4, 13, 323202660, 19)), true);
            // Adding to SubItems is what places a button; one that is created but never added does
            // not appear.
            firstContainer.SubItems.Add(childEventButton);
            firstContainer.SubItems.Add(statusRefreshButton);
            // The container goes onto the bar only after it holds its buttons, and the containers
            // line up on the bar in the order of these Items.Add calls.
            newBar.Items.Add(firstContainer);

            // 
            // secondContainer
            // 
            ItemContainer secondContainer = new ItemContainer();
            secondContainer.ItemSpacing = 4;
            ButtonItem dataResetButton = new DevComponents.DotNetBar.ButtonItem();
            dataResetButton.Text = RibbonNew.ႨႼ();
            dataResetButton.ImagePosition = eImagePosition.Top;
            ButtonItem settingsLoadButton = new DevComponents.DotNetBar.ButtonItem();
            settingsLoadButton.Text = RibbonNew.ႭႤႣ();
            settingsLoadButton.ImagePosition = eImagePosition.Top;
            ButtonItem layoutUpdateButton = new DevComponents.DotNetBar.ButtonItem();
            layoutUpdateButton.Text = RibbonNew.ႭႤႤ();
            layoutUpdateButton.ImagePosition = eImagePosition.Top;
            dataResetButton.Click += HandleDataReset;
            settingsLoadButton.Click += HandleSettingsLoad;
            layoutUpdateButton.Click += HandleLayoutUpdate;
            dataResetButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('\u0011', 869900184, 8), frmMainImages.Ⴍ(3, 8, 323202641, 2)), true);
            dataResetButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('ý', 869900179, 3), RibbonWindow.Ⴍ(typeof(ChartOpener), 2043844858, 5)), true);
            settingsLoadButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('T', 869900176, 0), ResourceLookup.Ⴐ(8, typeof(PortfolioActionState), 4, 1178900150)), true);
            settingsLoadButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('´', 869900184, 8), ctlWelcome.Ⴗ(844015531, null, 4, 12)), true);
            layoutUpdateButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('«', 869900177, 1), PowerSavingsPanel.DecodeString(25444303, 8, 3, 8)), true);
            layoutUpdateButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('\u009F', 869900183, 7), frmMainImages.Ⴍ(6, 3, 323202626, 3)), true);
            secondContainer.SubItems.Add(dataResetButton);
            secondContainer.SubItems.Add(settingsLoadButton);
            secondContainer.SubItems.Add(layoutUpdateButton);
            newBar.Items.Add(secondContainer);

            // 
            // thirdContainer
            // 
            ItemContainer thirdContainer = new ItemContainer();
            thirdContainer.ItemSpacing = 4;
            ButtonItem visibilityToggleButton = new DevComponents.DotNetBar.ButtonItem();
            visibilityToggleButton.Text = RibbonNew.ႼႰ();
            visibilityToggleButton.ImagePosition = eImagePosition.Top;
            ButtonItem portfolioTabsButton = new DevComponents.DotNetBar.ButtonItem();
            portfolioTabsButton.Text = RibbonNew.ႷႰ();
            portfolioTabsButton.ImagePosition = eImagePosition.Top;
            // Like the rest, both handlers are attached as method groups, so every click raises
            // the named method with the button as sender.
            visibilityToggleButton.Click += HandleVisibilityToggle;
            portfolioTabsButton.Click += LoadPortfolioTabs;
            visibilityToggleButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('~', 869900184, 8), frmOptimizeParameter.Ⴓ(265560689, null, 1)), true);
            visibilityToggleButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('2', 869900182, 6), frmMain.Ⴍ('p', 869898837, 1)), true);
            portfolioTabsButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('\u0007', 869900181, 5), frmMainImages.Ⴍ(7, 1, 323202558, 5)), true);
            portfolioTabsButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('ð', 869900183, 7), RibbonWindow.Ⴍ(typeof(ActColorHandler), 2043846372, 8)), true);
            thirdContainer.SubItems.Add(visibilityToggleButton);
            thirdContainer.SubItems.Add(portfolioTabsButton);
            newBar.Items.Add(thirdContainer);

            // 
            // fourthContainer
            // 
            ItemContainer fourthContainer = new ItemContainer();
            fourthContainer.ItemSpacing = 4;
            ButtonItem shutdownButton = new DevComponents.DotNetBar.ButtonItem();
            shutdownButton.Text = RibbonNew.ႷႤ();
            shutdownButton.ImagePosition = eImagePosition.Top;
            ButtonItem stateSaveButton = new DevComponents.DotNetBar.ButtonItem();
            stateSaveButton.Text = RibbonNew.ႭႤႨ();
            stateSaveButton.ImagePosition = eImagePosition.Top;
            // Shutdown is routed to ClickHandlers.Instance rather than this form; neither button
            // here, nor any button in the first four containers, gets a permission check.
            shutdownButton.Click += ClickHandlers.Instance.ShutdownApplication;
            stateSaveButton.Click += HandleStateSave;
            shutdownButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('f', 869900183, 7), PowerSavingsPanel.DecodeString(25444314, 0, 0, 1)), true);
            shutdownButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('j', 869900178, 2), frmMainImages.Ⴍ(1, 5, 323202614, 6)), true);
            stateSaveButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('h', 869900182, 6), RibbonWindow.Ⴍ(typeof(ChartToolHandlers), 2043845387, 7)), true);
            stateSaveButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('^', 869900184, 8), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964422, 1, 'â')), true);
            fourthContainer.SubItems.Add(shutdownButton);
            fourthContainer.SubItems.Add(stateSaveButton);
            newBar.Items.Add(fourthContainer);

            // 
            // fifthContainer
            // 
            ItemContainer fifthContainer = new ItemContainer();
            fifthContainer.ItemSpacing = 4;
            ButtonItem refreshRequestButton = new DevComponents.DotNetBar.ButtonItem();
            refreshRequestButton.Text = RibbonNew.ႼႷ();
            refreshRequestButton.ImagePosition = eImagePosition.Top;
            ButtonItem closeRequestButton = new DevComponents.DotNetBar.ButtonItem();
            closeRequestButton.Text = RibbonNew.ႼႤ();
            closeRequestButton.ImagePosition = eImagePosition.Top;
            ButtonItem busyStateButton = new DevComponents.DotNetBar.ButtonItem();
            busyStateButton.Text = RibbonNew.ႼႣ();
            busyStateButton.ImagePosition = eImagePosition.Top;
            // Enabled is computed once, when this method runs, from UserInfo; a disabled button
            // stays in the layout but cannot be used. Refresh needs DataFeeds, while close and
            // busy-state need Administration.
            refreshRequestButton.Enabled = UserInfo.HasPermission(UserPermissions.DataFeeds);
            closeRequestButton.Enabled = UserInfo.HasPermission(UserPermissions.Administration);
            busyStateButton.Enabled = UserInfo.HasPermission(UserPermissions.Administration);
            refreshRequestButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('\u001E', 869900181, 5), PowerSavingsPanel.DecodeString(25444288, 9, 4, 7)), true);
            refreshRequestButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('*', 869900178, 2), frmMainImages.Ⴍ(3, 10, 323202631, 19)), true);
            busyStateButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('ó', 869900182, 6), RibbonWindow.Ⴍ(typeof(ႠႭႼ), 2043844916, 7)), true);
            busyStateButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('Õ', 869900181, 5), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493965043, 8, '9')), true);
            // This one-argument FromFile overload, also used for the strategy permissions and
            // Monte Carlo icons, loads the file without requesting embedded color management,
            // unlike the two-argument calls.
            closeRequestButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('4', 869900180, 4), ResourceLookup.Ⴐ(12, typeof(SnapshotCache.ValueHolder), 0, 1178900614)));
            closeRequestButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('[', 869900176, 0), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964467, 0, '\u0082')));
            // Buttons are added as refresh, busy-state, close, which differs from the order they
            // were created, so on the bar busy-state sits before close.
            fifthContainer.SubItems.Add(refreshRequestButton);
            fifthContainer.SubItems.Add(busyStateButton);
            fifthContainer.SubItems.Add(closeRequestButton);
            newBar.Items.Add(fifthContainer);
            // These handlers are attached after the container is already on the bar; nothing can
            // be clicked until the tab is registered at the end, so wiring them here works the
            // same as wiring them earlier.
            refreshRequestButton.Click += HandleRefreshRequest;
            closeRequestButton.Click += HandleCloseRequest;
            busyStateButton.Click += HandleBusyStateChange;

            // 
            // sixthContainer
            // 
            ItemContainer sixthContainer = new ItemContainer();
            sixthContainer.ItemSpacing = 4;
            ButtonItem permissionCheckButton = new DevComponents.DotNetBar.ButtonItem();
            permissionCheckButton.Text = RibbonNew.ႰႼ();
            permissionCheckButton.ImagePosition = eImagePosition.Top;
            ButtonItem strategyPermissionsButton = new DevComponents.DotNetBar.ButtonItem();
            strategyPermissionsButton.Text = RibbonNew.ႷႨ();
            strategyPermissionsButton.ImagePosition = eImagePosition.Top;
            ButtonItem marketDataButton = new DevComponents.DotNetBar.ButtonItem();
            marketDataButton.Text = RibbonNew.ႭႤႭ();
            marketDataButton.ImagePosition = eImagePosition.Top;
            permissionCheckButton.Click += HandlePermissionCheck;
            strategyPermissionsButton.Click += HandleStrategyPermissions;
            marketDataButton.Click += HandleMarketDataUpdate;
            // Either of two permissions enables each button: Users or Administration for the
            // permission check, Strategies or Administration for strategy permissions. For
            // example, a user with only Strategies gets the second button enabled and the first
            // disabled.
            permissionCheckButton.Enabled = UserInfo.HasPermission(UserPermissions.Users) || UserInfo.HasPermission(UserPermissions.Administration);
            strategyPermissionsButton.Enabled = UserInfo.HasPermission(UserPermissions.Strategies) || UserInfo.HasPermission(UserPermissions.Administration);
            // This button uses Visible rather than Enabled and reads UserInfo.Admin instead of
            // HasPermission, so for users who are not admins it is hidden rather than shown
            // disabled.
            marketDataButton.Visible = UserInfo.Admin;
            permissionCheckButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('¸', 869900176, 0), frmOptimizeParameter.Ⴓ(265561015, null, 4)), true);
            permissionCheckButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('»', 869900184, 8), frmMain.Ⴍ('ó', 869898794, 0)), true);
            strategyPermissionsButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('Ô', 869900178, 2), frmMainImages.ႰႰ(4, 1137878768, null)));
            strategyPermissionsButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('"', 869900178, 2), ResourceLookup.Ⴐ(13, typeof(SettingsKey), 7, 1178899957)));
            marketDataButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('Í', 869900181, 5), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964497, 4, 'h')), true);
            marketDataButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('²', 869900179, 3), RibbonIcebergStrategyHedgingCharts.Ⴀ(0, 7, 1871524587)), true);
            sixthContainer.SubItems.Add(permissionCheckButton);
            sixthContainer.SubItems.Add(strategyPermissionsButton);
            sixthContainer.SubItems.Add(marketDataButton);
            newBar.Items.Add(sixthContainer);

            // 
            // seventhContainer
            // 
            ItemContainer seventhContainer = new ItemContainer() { ItemSpacing = 4 };
            // From here on, containers set ItemSpacing in an object initializer, which has the
            // same effect as the separate assignment used above.
            ButtonItem quoteRefreshButton = new DevComponents.DotNetBar.ButtonItem();
            quoteRefreshButton.Text = RibbonNew.ႭႤႠ();
            quoteRefreshButton.ImagePosition = eImagePosition.Top;
            quoteRefreshButton.Click += HandleQuoteRefresh;
            // Same Admin-based visibility as the market data button; since this is the container's
            // only button, for users who are not admins the container holds nothing visible.
            quoteRefreshButton.Visible = UserInfo.Admin;
            quoteRefreshButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('´', 869900181, 5), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964498, 7, 'ø')), true);
            quoteRefreshButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('ä', 869900183, 7), RibbonIcebergStrategyHedgingCharts.Ⴀ(27, 0, 1871524588)), true);
            seventhContainer.SubItems.Add(quoteRefreshButton);
            newBar.Items.Add(seventhContainer);

            // 
            // eighthContainer
            // 
            ItemContainer eighthContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem timerTickButton = new DevComponents.DotNetBar.ButtonItem();
            timerTickButton.Text = RibbonNew.ႷႭ();
            timerTickButton.ImagePosition = eImagePosition.Top;
            ButtonItem clearCacheButton = new DevComponents.DotNetBar.ButtonItem();
            clearCacheButton.Text = RibbonNew.ႷႷ();
            clearCacheButton.ImagePosition = eImagePosition.Top;
            ButtonItem monteCarloButton = new DevComponents.DotNetBar.ButtonItem();
            monteCarloButton.Text = RibbonNew.ႷႣ();
            monteCarloButton.ImagePosition = eImagePosition.Top;
            timerTickButton.Click += HandleTimerTick;
            clearCacheButton.Click += ClearCachedValues;
            monteCarloButton.Click += OpenMonteCarloPanel;
            // All three buttons in this container need Administration, the same check used for the
            // close and busy-state buttons.
            timerTickButton.Enabled = UserInfo.HasPermission(UserPermissions.Administration);
            clearCacheButton.Enabled = UserInfo.HasPermission(UserPermissions.Administration);
            monteCarloButton.Enabled = UserInfo.HasPermission(UserPermissions.Administration);
            timerTickButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('A', 869900178, 2), ResourceLookup.Ⴐ(2, typeof(StreamExtensions), 7, 1178900652)), true);
            timerTickButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('±', 869900177, 1), ctlWelcome.Ⴗ(844014956, null, 8, 15)), true);
            clearCacheButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('±', 869900183, 7), frmOptimizeParameter.Ⴓ(265560085, null, 6)), true);
            clearCacheButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('¹', 869900178, 2), frmMain.Ⴍ('¦', 869898407, 0)), true);
            monteCarloButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('m', 869900179, 3), frmMainImages.ႰႰ(1, 1137878240, null)));
            monteCarloButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('\u0080', 869900178, 2), RibbonWindow.Ⴍ(typeof(GeneralRef), 2043845421, 8)));
            eighthContainer.SubItems.Add(timerTickButton);
            eighthContainer.SubItems.Add(clearCacheButton);
            eighthContainer.SubItems.Add(monteCarloButton);
            newBar.Items.Add(eighthContainer);

            // 
            // ninthContainer
            // 
            ItemContainer ninthContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem refreshViewsButton = new DevComponents.DotNetBar.ButtonItem();
            // This caption alone comes from RibbonIcebergVolatilityFinder instead of RibbonNew.
            refreshViewsButton.Text = RibbonIcebergVolatilityFinder.ႼႷ();
            refreshViewsButton.ImagePosition = eImagePosition.Top;
            refreshViewsButton.Click += RefreshAllViews;
            // Also gated on Administration, so of the last five containers only the seventh
            // depends on UserInfo.Admin rather than on HasPermission.
            refreshViewsButton.Enabled = UserInfo.HasPermission(UserPermissions.Administration);
            refreshViewsButton.Image = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('6', 869900183, 7), ctlWelcome.Ⴗ(844014963, null, 6, 13)), true);
            refreshViewsButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmMain.Ⴍ('á', 869900177, 1), frmOptimizeParameter.Ⴓ(265560309, null, 0)), true);
            ninthContainer.SubItems.Add(refreshViewsButton);
            newBar.Items.Add(ninthContainer);

            // The bar goes onto the tab's panel only now, when all nine containers are already on
            // it.
            newTab.Panel.Controls.Add(newBar);
            // The panel must also be a child control of RibbonControl2 to be drawn inside it; the
            // tab-to-panel link alone does not give it a parent.
            RibbonHost.RibbonControl2.Controls.Add(newTab.Panel);
            // Adding the tab to Items puts it on the ribbon's tab strip; as the final step, it
            // makes the tab appear only once its content is fully built.
            RibbonHost.RibbonControl2.Items.Add(newTab);
        }
    }
}
