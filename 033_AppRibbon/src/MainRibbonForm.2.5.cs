/*
 * Builds the ribbon's apps tab in code and adds it to the form's ribbonControl. The tab gets one
 * panel holding three ribbon bars: accounts with a trading-room button, file, and watchlist. Each
 * bar is a container of buttons with text from RibbonApps and images loaded from disk. Only the
 * accounts bar starts visible; the file and watchlist bars start hidden. Some buttons and the tab
 * are also stored in the static ButtonHolder, and the trading-room button is wired through a
 * RibbonMenuContext object instead of a form method.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;
using calneVo;
using brameDor;
using brameDor.Forms;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Each call creates new tab, bar and button objects and adds them again, so calling it
        /// twice would put a second apps tab in the ribbon. Any image load that throws stops the
        /// build partway, leaving the tab unregistered.
        /// </summary>
        private void BuildRibbonTabs3()
        {
            // Every image path below is combined onto this application base directory, so the
            // icons resolve from the install folder, not the process working directory.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            RibbonTabItem appsTab = new RibbonTabItem();
            appsTab.Text = RibbonApps.GetTabText();
            appsTab.Style = eDotNetBarStyle.OfficeMobile2014;
            // Stores the new tab on ButtonHolder, so code outside this method can reach it after
            // the method returns.
            ButtonHolder.AppsTab = appsTab;
            RibbonPanel appsPanel = new RibbonPanel();
            appsPanel.Dock = DockStyle.Fill;
            // The tab displays whatever is in this panel, so every bar is added to
            // appsTab.Panel.Controls rather than to the tab itself.
            appsTab.Panel = appsPanel;

            RibbonBar accountsBar = new RibbonBar();
            accountsBar.LicenseKey = RibbonWatchlist.DecodeString(1162288596, 4, null);
            accountsBar.Text = RibbonApps.GetAccountsBarText();
            accountsBar.ItemSpacing = 4;
            ItemContainer accountsContainer = new ItemContainer();
            accountsContainer.ItemSpacing = 4;
            ButtonItem accountsButton = new ButtonItem();
            accountsButton.Text = RibbonApps.GetAccountsButtonText();
            accountsButton.ImagePosition = eImagePosition.Top;
            ButtonItem tradesButton = new ButtonItem();
            tradesButton.Text = RibbonApps.GetTradesButtonText();
            tradesButton.ImagePosition = eImagePosition.Top;
            // A button stays visible if the user has either its own permission or Administrator.
            // For example, a user with only Trades sees the trades button but not the accounts
            // button.
            accountsButton.Visible = frmAccountsDetails.HasPermission(UserPermissions.Accounts) || frmAccountsDetails.HasPermission(UserPermissions.Administrator);
            tradesButton.Visible = frmAccountsDetails.HasPermission(UserPermissions.Trades) || frmAccountsDetails.HasPermission(UserPermissions.Administrator);
            // These handlers only run on click, so they are wired before the images load and
            // before the tab is added to the ribbon.
            accountsButton.Click += new EventHandler(this.RefreshAccountPanels);
            tradesButton.Click += new EventHandler(this.RefreshTradePanels);
            accountsContainer.SubItems.Add(accountsButton);
            accountsContainer.SubItems.Add(tradesButton);
            accountsBar.Items.Add(accountsContainer);
            // The two path parts are a folder and a file name under the base directory.
            // Image.FromFile throws if the file is missing or not a valid image, and it keeps the
            // file open while the image is in use. The true argument applies the file's embedded
            // color management.
            accountsButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(8, null, typeof(ComboSelection), 1626914449), CtlSettingsSpeech.DecodeString(775825652, 12L, 5)), true);
            accountsButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(KeyLookup.SpeechImageGroupAD), 1626914456), WatchlistSettingsPanel.GetCachedString(6, null, typeof(DecoderKeyA), 1626914213)), true);
            tradesButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonIcebergStrategyComparison), 1626914461), RibbonIcebergStrategyWhatIf.DecodeString(2, 5L, 1538807005, 20)), true);
            tradesButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(HoverPanel), 1626914456), RibbonWatchlist.DecodeString(1162287569, 2, null)), true);

            // The context holds both the form and the button, so its HandleTradingRoomClick
            // handler can reach them without a closure over these locals.
            RibbonMenuContext tradingRoomContext = new RibbonMenuContext();
            tradingRoomContext.MainForm = this;
            ItemContainer tradingRoomContainer = new ItemContainer();
            tradingRoomContainer.ItemSpacing = 4;
            ButtonItem tradingRoomButton = new ButtonItem();
            tradingRoomButton.Text = RibbonApps.GetTradingRoomButtonText();
            tradingRoomButton.ImagePosition = eImagePosition.Top;
            // The button is stored on the context before the click handler is attached, so the
            // handler can find its button on any click.
            tradingRoomContext.TradingRoomButton = tradingRoomButton;
            tradingRoomButton.Click += new EventHandler(tradingRoomContext.HandleTradingRoomClick);
            tradingRoomContainer.SubItems.Add(tradingRoomButton);
            tradingRoomButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(RibbonWatchlist), 1626914458), WatchlistSettingsPanel.GetCachedString(0, null, typeof(EvaluatorLimitsBinder), 1626914217)), true);
            tradingRoomButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(RibbonIcebergStrategyGridAnalysis), 1626914463), RibbonChartImages.DecodeString(1, 'h', 306867795)), true);
            // Also stored on ButtonHolder like the tab, so other code can refer to this button
            // later.
            ButtonHolder.TradingRoomButton = tradingRoomButton;
            // The trading-room container goes into accountsBar, not a bar of its own. One bar
            // therefore lays out two containers: accounts and trades, then trading room.
            accountsBar.Items.Add(tradingRoomContainer);
            // Bars appear in the panel in the order they are added: accounts, then file, then
            // watchlist.
            appsTab.Panel.Controls.Add(accountsBar);

            RibbonBar fileBar = new RibbonBar();
            fileBar.LicenseKey = RibbonWatchlist.DecodeString(1162288599, 7, null);
            fileBar.Text = RibbonApps.GetFileBarText();
            fileBar.ItemSpacing = 4;
            // The file bar is built in full with its images and handlers but starts hidden. It
            // only appears if Visible is set to true somewhere else.
            fileBar.Visible = false;
            ItemContainer fileContainer = new ItemContainer();
            fileContainer.ItemSpacing = 4;
            ButtonItem openButton = new ButtonItem();
            openButton.Text = RibbonApps.GetOpenButtonText();
            openButton.ImagePosition = eImagePosition.Top;
            ButtonItem saveButton = new ButtonItem();
            saveButton.Text = RibbonApps.GetSaveButtonText();
            saveButton.ImagePosition = eImagePosition.Top;
            // The open and save buttons use the shared ClickHandlers.Instance methods as their
            // handlers, not methods of this form.
            openButton.Click += ClickHandlers.Instance.IgnoreFirstEvent;
            saveButton.Click += ClickHandlers.Instance.IgnoreSecondEvent;
            fileContainer.SubItems.Add(openButton);
            fileContainer.SubItems.Add(saveButton);
            fileBar.Items.Add(fileContainer);
            openButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(ConeKey), 1626914460), RibbonIcebergStrategyVolatilityCone.DecodeString(2, 655005929, null, null)), true);
            openButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(frmConnectDataFeed.DecoderKey), 1626914459), CtlSettingsSpeech.DecodeString(775825642, 4L, 2)), true);
            saveButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(AlertsPanel.RibbonSubItemSet), 1626914456), WatchlistSettingsPanel.GetCachedString(2, null, typeof(SettingsPanel.ComparisonKey), 1626914118)), true);
            saveButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(4, null, typeof(DecoderKeyB), 1626914461), RibbonIcebergStrategyWhatIf.DecodeString(1, 7L, 1538806533, 9)), true);
            appsTab.Panel.Controls.Add(fileBar);

            RibbonBar watchlistBar = new RibbonBar();
            watchlistBar.LicenseKey = RibbonWatchlist.DecodeString(1162288595, 3, null);
            watchlistBar.Text = RibbonApps.GetWatchlistBarText();
            watchlistBar.ItemSpacing = 4;
            // Like the file bar, the watchlist bar starts hidden even though its three buttons are
            // fully wired.
            watchlistBar.Visible = false;
            ItemContainer watchlistContainer = new ItemContainer();
            watchlistContainer.ItemSpacing = 4;
            ButtonItem analysisGridButton = new ButtonItem();
            analysisGridButton.Text = RibbonApps.GetAnalysisGridButtonText();
            analysisGridButton.ImagePosition = eImagePosition.Top;
            ButtonItem sidebarExpertButton = new ButtonItem();
            sidebarExpertButton.Text = RibbonApps.GetSidebarExpertButtonText();
            sidebarExpertButton.ImagePosition = eImagePosition.Top;
            ButtonItem expertPanelButton = new ButtonItem();
            expertPanelButton.Text = RibbonApps.GetExpertPanelButtonText();
            expertPanelButton.ImagePosition = eImagePosition.Top;
            // Each watchlist button opens a different view through its own form method: the
            // analysis grid, the sidebar expert, and the sidebar expert panel.
            analysisGridButton.Click += new EventHandler(this.ShowWatchlistAnalysisGrid);
            sidebarExpertButton.Click += new EventHandler(this.ShowWatchlistSidebarExpert);
            expertPanelButton.Click += new EventHandler(this.ShowWatchlistSidebarExpertPanel);
            watchlistContainer.SubItems.Add(analysisGridButton);
            watchlistContainer.SubItems.Add(sidebarExpertButton);
            watchlistContainer.SubItems.Add(expertPanelButton);
            watchlistBar.Items.Add(watchlistContainer);
            // Same loading pattern as above: each button gets a normal image and a hover image,
            // each loaded separately from the base directory.
            analysisGridButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(0, null, typeof(frmConnectDataFeed.DecoderKey), 1626914457), RibbonChartImages.DecodeString(8, '\u0092', 306867828)), true);
            analysisGridButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(8, null, typeof(DecoderKeyC), 1626914449), RibbonOpen.DecodeString(8, 1269780166, null)), true);
            sidebarExpertButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(RibbonIcebergStrategyComparison), 1626914460), SoundSettingsPanel.DecodeString(8, 683073633, 12L, 'î')), true);
            sidebarExpertButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ChartKey), 1626914463), RibbonChart.DecodeString(2, 2076729924, null)), true);
            expertPanelButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(IcebergSettingsPanel), 1626914459), FrmNotifyFeatureTriggerLevels.DecodeString(4, null, 352863575, null)), true);
            expertPanelButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(4, null, typeof(SplitLettersHandler), 1626914461), RibbonChartImages.DecodeString(6, 'n', 306867814)), true);
            // This is the last bar added, so it sits after the file bar in the panel's control
            // collection.
            appsTab.Panel.Controls.Add(watchlistBar);

            // The panel is added to ribbonControl.Controls and the tab to ribbonControl.Items. The
            // panel becomes a hosted child control, and the tab appears in the ribbon's item list.
            ribbonControl.Controls.Add(appsTab.Panel);
            ribbonControl.Items.Add(appsTab);
        }
    }
}
