/*
 * Builds one ribbon tab and attaches it to the form's ribbon control. The method creates a tab and
 * its fill-docked panel, then adds three ribbon bars to that panel: a permissions bar with
 * strategy, trade and room buttons, a help bar and a watchlist bar, the last two created hidden.
 * Each button gets its text from RibbonApps, a click handler, and normal and hover images loaded
 * from files under the application's base directory, with folder and file names returned by string
 * lookup calls. The tab and the room button are also stored on ChartHost.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon {
  internal sealed partial class MainRibbonForm : RibbonForm {
    private void InitializeRibbon10() {
      // Image paths are combined with this directory rather than the current working directory, so
      // they resolve the same way however the process was started.
      string basePath = AppDomain.CurrentDomain.BaseDirectory;
      RibbonTabItem ribbonTab = new() { Text = RibbonApps.TabText(), Style = eDotNetBarStyle.OfficeMobile2014 };
      // The tab is stored on ChartHost before any bar exists, so that reference points at a tab
      // whose content is still being built.
      ChartHost.ViewTab = ribbonTab;
      RibbonPanel ribbonPanel = new() { Dock = DockStyle.Fill };
      // Linking the panel to the tab is not enough on its own: the panel is added to
      // RibbonControl2's Controls and the tab to its Items at the end of the method.
      ribbonTab.Panel = ribbonPanel;

      RibbonBar barPermissions = new() {
        LicenseKey = ResourceLookup.GetString(0, typeof(frmOldFileFormatNotification), 3, 1178898575),
        Text = RibbonApps.PermissionsBarText(),
        ItemSpacing = 4
      };

      #region // 
      ItemContainer icPermissions = new() { ItemSpacing = 4 };
      ButtonItem btnStrategyPermissions = new() { Text = RibbonApps.StrategyButtonText(), ImagePosition = eImagePosition.Top };
      ButtonItem btnTradePermissions = new() { Text = RibbonApps.TradeButtonText(), ImagePosition = eImagePosition.Top };
      // Visibility is set once here from permission checks, so a user with Optimizer but neither
      // ExpertGenerator nor Administrator sees the trade button and not the strategy button.
      btnStrategyPermissions.Visible = ctlSidebarStrategy.HasPermission(UserPermissions.ExpertGenerator) || ctlSidebarStrategy.HasPermission(UserPermissions.Administrator);
      btnTradePermissions.Visible = ctlSidebarStrategy.HasPermission(UserPermissions.Optimizer) || ctlSidebarStrategy.HasPermission(UserPermissions.Administrator);
      btnStrategyPermissions.Click += this.ApplyStrategyPermissions;
      btnTradePermissions.Click += this.ApplyTradePermissions;
      icPermissions.SubItems.Add(btnStrategyPermissions);
      icPermissions.SubItems.Add(btnTradePermissions);
      barPermissions.Items.Add(icPermissions);

      // Image.FromFile throws when the file is missing or is not a valid image, and nothing in
      // this method catches it, so one bad path stops the rest of the ribbon from being built.
      btnStrategyPermissions.Image = Image.FromFile(Path.Combine(basePath, frmMain.GetString('½', 869900177, 1), frmOptimizeParameter.GetString(265561008, null, 3)), true);
      btnStrategyPermissions.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.GetString('z', 869900184, 8), frmMain.GetString(' ', 869898793, 3)), true);
      btnTradePermissions.Image = Image.FromFile(Path.Combine(basePath, frmMain.GetString('\u001F', 869900177, 1), frmMainImages.GetString(6, 1137878770, null)), true);
      btnTradePermissions.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.GetString('\u007F', 869900182, 6), ResourceLookup.GetString(11, typeof(RibbonMarker), 1, 1178899955)), true);
      #endregion

      #region // 
      // The room button belongs to a TradingRoomMenuHandler, whose OnRoomMenuClick receives its
      // clicks; OwnerForm is set to this form before the button is created.
      TradingRoomMenuHandler roomMenu = new();
      roomMenu.OwnerForm = this;
      ItemContainer icRoom = new() { ItemSpacing = 4 };
      roomMenu.MenuButton = new ButtonItem() { Text = RibbonApps.RoomButtonText(), ImagePosition = eImagePosition.Top };
      roomMenu.MenuButton.Click += roomMenu.OnRoomMenuClick;
      icRoom.SubItems.Add(roomMenu.MenuButton);
      roomMenu.MenuButton.Image = Image.FromFile(Path.Combine(basePath, frmMain.GetString('¯', 869900179, 3), frmMain.GetString('|', 869898776, 4)), true);
      roomMenu.MenuButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.GetString('\u009F', 869900181, 5), frmMainImages.GetText(3, 6, 323202187, 18)), true);
      // The same button object is kept as ChartHost.RefreshButton, so it is reachable both through
      // roomMenu and through ChartHost.
      ChartHost.RefreshButton = roomMenu.MenuButton;
      // The room container goes into barPermissions, so the room button appears in the same bar as
      // the two permission buttons.
      barPermissions.Items.Add(icRoom);
      #endregion

      // The permissions bar is placed in the panel only after both of its containers are filled.
      ribbonTab.Panel.Controls.Add(barPermissions);

      #region // 
      // Visible is false, so this bar is fully built, handlers wired and images loaded, yet stays
      // hidden until something sets Visible.
      RibbonBar barHelp = new() {
        LicenseKey = ResourceLookup.GetString(11, typeof(brameDor.DataManagerExt), 4, 1178898568),
        Text = RibbonApps.HelpBarText(),
        ItemSpacing = 4,
        Visible = false
      };
      ItemContainer icHelp = new() { ItemSpacing = 4 };
      ButtonItem btnHelp = new() { Text = RibbonApps.HelpButtonText(), ImagePosition = eImagePosition.Top };
      ButtonItem btnSettings = new() { Text = RibbonApps.SettingsButtonText(), ImagePosition = eImagePosition.Top };
      // Both handlers come from the shared ClickHandlers.Instance rather than from methods on this
      // form.
      btnHelp.Click += ClickHandlers.Instance.HandlePlaceholder;
      btnSettings.Click += ClickHandlers.Instance.HandleBlankEvent;
      icHelp.SubItems.Add(btnHelp);
      icHelp.SubItems.Add(btnSettings);
      barHelp.Items.Add(icHelp);

      btnHelp.Image = Image.FromFile(Path.Combine(basePath, frmMain.GetString('{', 869900180, 4), ctlWelcome.GetString(844013687, null, 5, 2)), true);
      btnHelp.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.GetString('û', 869900177, 1), frmOptimizeParameter.GetString(265560994, null, 2)), true);
      btnSettings.Image = Image.FromFile(Path.Combine(basePath, frmMain.GetString('ª', 869900179, 3), frmMain.GetString('ª', 869898761, 0)), true);
      btnSettings.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.GetString('"', 869900178, 2), frmMainImages.GetString(4, 1137878680, null)), true);

      ribbonTab.Panel.Controls.Add(barHelp);
      #endregion

      #region // 
      // Like the help bar, the watchlist bar starts hidden while its three buttons are still fully
      // built.
      RibbonBar barWatchlist = new() {
        LicenseKey = ResourceLookup.GetString(13, typeof(AccountBarGroup), 8, 1178898564),
        Text = RibbonApps.WatchlistBarText(),
        ItemSpacing = 4,
        Visible = false
      };
      ItemContainer icWatchlist = new() { ItemSpacing = 4 };
      ButtonItem btnOldFormat = new() { Text = RibbonApps.OldFormatButtonText(), ImagePosition = eImagePosition.Top };
      ButtonItem btnWatchlistTools = new() { Text = RibbonApps.WatchlistToolsButtonText(), ImagePosition = eImagePosition.Top };
      ButtonItem btnLegacyFormat = new() { Text = RibbonApps.LegacyFormatButtonText(), ImagePosition = eImagePosition.Top };
      // Each of the three watchlist buttons is wired to its own method on this form.
      btnOldFormat.Click += this.NotifyWatchlistOldFormat;
      btnWatchlistTools.Click += this.ShowWatchlistTools;
      btnLegacyFormat.Click += this.NotifyWatchlistLegacyFormat;
      icWatchlist.SubItems.Add(btnOldFormat);
      icWatchlist.SubItems.Add(btnWatchlistTools);
      icWatchlist.SubItems.Add(btnLegacyFormat);
      barWatchlist.Items.Add(icWatchlist);

      // All six watchlist image loads must succeed before the bar is added to the panel below.
      btnOldFormat.Image = Image.FromFile(Path.Combine(basePath, frmMain.GetString('³', 869900181, 5), frmMainImages.GetText(8, 13, 323202162, 31)), true);
      btnOldFormat.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.GetString('_', 869900181, 5), RibbonWindow.GetString(typeof(RibbonWatchlist), 2043846218, 4)), true);
      btnWatchlistTools.Image = Image.FromFile(Path.Combine(basePath, frmMain.GetString('$', 869900180, 4), RibbonIcebergStrategyVolatilitySmile.GetString(493963763, 7, 'Y')), true);
      btnWatchlistTools.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.GetString('o', 869900183, 7), RibbonIcebergStrategyHedgingCharts.GetString(23, 7, 1871524194)), true);
      btnLegacyFormat.Image = Image.FromFile(Path.Combine(basePath, frmMain.GetString('¤', 869900181, 5), PowerSavingsPanel.DecodeString(25442668, 8, 8, 4)), true);
      btnLegacyFormat.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.GetString('å', 869900180, 4), frmMainImages.GetText(3, 14, 323202149, 12)), true);

      ribbonTab.Panel.Controls.Add(barWatchlist);
      #endregion

      // The panel must be added as a control and the tab as an item; with only one of the two, the
      // tab's content is not hosted by the ribbon.
      ribbonControl.RibbonControl2.Controls.Add(ribbonTab.Panel);
      ribbonControl.RibbonControl2.Items.Add(ribbonTab);
    }
  }
}
