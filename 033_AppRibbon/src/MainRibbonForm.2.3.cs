/*
 * Builds one ribbon tab and attaches it to the form's ribbon control. The tab's panel holds three
 * ribbon bars. The first is a visible bar with watchlist, chart and trading-room buttons. The
 * other two are created hidden: one has two buttons, and one has add, remove and refresh buttons.
 * Every button's normal and hover images are read from files under a base path fetched once at the
 * start. The tab and the trading-room button are also stored on ChartTab, and the panel and tab
 * reach the ribbon control only after all bars are built.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using calneVo;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Each call adds a new tab and overwrites ChartTab's stored tab and button, so calling it
        /// a second time leaves two tabs on the ribbon.
        /// </summary>
        private void BuildRibbon11()
        {
            // The fetched value is kept only if it is a string; otherwise basePath is null and the
            // first Path.Combine below throws ArgumentNullException.
            string basePath = WatchlistSettingsPanel.ႰႼ<AppDomain>(TextBuilder.ႠႤ('ϝ', 977), 'ŗ', 317) as string;

            DevComponents.DotNetBar.RibbonTabItem tab = new DevComponents.DotNetBar.RibbonTabItem
            {
                Text = RibbonApps.ႼႣ(),
                Style = eDotNetBarStyle.OfficeMobile2014
            };
            // This is assigned before any image loads, so ChartTab.ChartsTab already points to
            // this tab even if a later Image.FromFile throws and the tab never reaches the ribbon
            // control.
            ChartTab.ChartsTab = tab;
            // The panel fills the tab's area, and all three bars are added to its Controls. The
            // same panel object is added to the ribbon control's Controls at the end.
            tab.Panel = new DevComponents.DotNetBar.RibbonPanel
            {
                Dock = DockStyle.Fill
            };

            // This is the only bar left visible. It ends up holding two containers: the watchlist
            // and chart pair first, then the trading-room button.
            DevComponents.DotNetBar.RibbonBar appsBar = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = frmStrategySettings.Ⴃ(23, 8, 182111310, null),
                Text = RibbonApps.ႭႷ(),
                ItemSpacing = 4
            };
            DevComponents.DotNetBar.ItemContainer appsContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };
            DevComponents.DotNetBar.ButtonItem watchlistToolbarButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = RibbonApps.ႭႼ(),
                ImagePosition = eImagePosition.Top
            };
            DevComponents.DotNetBar.ButtonItem chartToolbarButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = RibbonApps.ႠႼ(),
                ImagePosition = eImagePosition.Top
            };
            // Each button shows if either of its two permission checks passes. Both lines also
            // test the value cast from 67, so a user passing that check sees both buttons. A
            // hidden button still exists and keeps its Click handler.
            watchlistToolbarButton.Visible = RibbonIcebergStrategyVolatilitySkew.Ⴓ((UserPermissions)64, 'ƞ', 'Ƿ') || RibbonIcebergStrategyVolatilitySkew.Ⴓ((UserPermissions)67, 'f', '\u000F');
            chartToolbarButton.Visible = RibbonIcebergStrategyVolatilitySkew.Ⴓ((UserPermissions)65, 'ƶ', 'ǟ') || RibbonIcebergStrategyVolatilitySkew.Ⴓ((UserPermissions)67, '\u0014', '}');
            watchlistToolbarButton.Click += OnWatchlistToolbarClick;
            chartToolbarButton.Click += OnChartToolbarClick;
            appsContainer.SubItems.Add(watchlistToolbarButton);
            appsContainer.SubItems.Add(chartToolbarButton);
            appsBar.Items.Add(appsContainer);
            // Each path joins basePath with two further looked-up segments. Image.FromFile with
            // true honours the file's embedded colour management. A missing or unreadable file
            // throws and stops the whole build, and the file stays locked while the Image is
            // alive.
            watchlistToolbarButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(8, null, 826341467, 11L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354106298)), true);
            watchlistToolbarButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(5, null, 826341462, 3L), frmOptimizeParameter.Ⴃ(6, null, 826342209, 10L)), true);
            chartToolbarButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(8, null, 826341467, 5L), ResourceLookup.ႷႥ('4', 144712814, null, 0)), true);
            chartToolbarButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(5, null, 826341462, 10L), RibbonIcebergIVCompare.Ⴀ(1, 2, 2046529126, 9)), true);

            // The context carries the owner form and the trading-room button for its
            // OnTradingRoomToggled handler. Because the Click delegate references the context, the
            // context stays reachable for as long as the button keeps that handler.
            RibbonBuildContext context = new RibbonBuildContext();
            context.OwnerForm = this;
            // Giving the trading-room button its own container makes it a separate group, added to
            // appsBar after the watchlist and chart container.
            DevComponents.DotNetBar.ItemContainer tradingRoomContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };
            context.TradingRoomButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = RibbonApps.ႼႤ(),
                ImagePosition = eImagePosition.Top
            };
            context.TradingRoomButton.Click += context.OnTradingRoomToggled;
            tradingRoomContainer.SubItems.Add(context.TradingRoomButton);
            context.TradingRoomButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(3, null, 826341456, 7L), frmOptimizeParameter.Ⴃ(0, null, 826342269, 15L)), true);
            context.TradingRoomButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(3, null, 826341456, 12L), RibbonChart.Ⴃ(1, 1596270337, 11)), true);
            // The same button object is stored as ChartTab.ChartsButton, so code reaching it
            // through ChartTab and through the context acts on one instance.
            ChartTab.ChartsButton = context.TradingRoomButton;
            appsBar.Items.Add(tradingRoomContainer);
            tab.Panel.Controls.Add(appsBar);

            // Created with Visible = false, this bar stays hidden until other code sets Visible,
            // even though its buttons, handlers and images are fully set up.
            DevComponents.DotNetBar.RibbonBar hiddenBar = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = frmStrategySettings.Ⴃ(6, 8, 182111310, null),
                Text = RibbonApps.ႠႷ(),
                ItemSpacing = 4,
                Visible = false
            };
            DevComponents.DotNetBar.ItemContainer hiddenContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };
            DevComponents.DotNetBar.ButtonItem firstHiddenButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = RibbonApps.ႭႰ(),
                ImagePosition = eImagePosition.Top
            };
            DevComponents.DotNetBar.ButtonItem secondHiddenButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = RibbonApps.ႰႼ(),
                ImagePosition = eImagePosition.Top
            };
            // These two handlers come from the shared DelegateCache.Instance rather than from this
            // form, unlike the other buttons in this method.
            firstHiddenButton.Click += DelegateCache.Instance.NoOpHandlerA;
            secondHiddenButton.Click += DelegateCache.Instance.NoOpHandlerB;
            hiddenContainer.SubItems.Add(firstHiddenButton);
            hiddenContainer.SubItems.Add(secondHiddenButton);
            hiddenBar.Items.Add(hiddenContainer);
            firstHiddenButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(1, null, 826341458, 5L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113220, 4, 2)), true);
            firstHiddenButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(4, null, 826341463, 14L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354106287)), true);
            secondHiddenButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(6, null, 826341461, 6L), frmOptimizeParameter.Ⴃ(3, null, 826342245, 14L)), true);
            secondHiddenButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(6, null, 826341461, 4L), ResourceLookup.ႷႥ('\u0010', 144712774, null, 0)), true);
            tab.Panel.Controls.Add(hiddenBar);

            // Also created hidden. Its add, remove and refresh buttons are wired to this form's
            // own handlers, so showing the bar is all that is needed to make them usable.
            DevComponents.DotNetBar.RibbonBar watchlistBar = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = frmStrategySettings.Ⴃ(4, 4, 182111298, null),
                Text = RibbonApps.ႠႳ(),
                ItemSpacing = 4,
                Visible = false
            };
            DevComponents.DotNetBar.ItemContainer watchlistContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };
            DevComponents.DotNetBar.ButtonItem addButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = RibbonApps.ႰႷ(),
                ImagePosition = eImagePosition.Top
            };
            DevComponents.DotNetBar.ButtonItem removeButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = RibbonApps.ႰႭ(),
                ImagePosition = eImagePosition.Top
            };
            DevComponents.DotNetBar.ButtonItem refreshButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = RibbonApps.ႭႥ(),
                ImagePosition = eImagePosition.Top
            };
            addButton.Click += OnWatchlistAddClick;
            removeButton.Click += OnWatchlistRemoveClick;
            refreshButton.Click += OnWatchlistRefreshClick;
            watchlistContainer.SubItems.Add(addButton);
            watchlistContainer.SubItems.Add(removeButton);
            watchlistContainer.SubItems.Add(refreshButton);
            watchlistBar.Items.Add(watchlistContainer);
            addButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(0, null, 826341459, 4L), RibbonChart.Ⴃ(6, 1596270356, 5)), true);
            addButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(2, null, 826341457, 10L), OrderConfirmationPanel.DecodeString(1955390840, 2, 7L, 18)), true);
            removeButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(2, null, 826341457, 14L), FeedConnection.DecodeString(307720083, null, 2)), true);
            removeButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(2, null, 826341457, 9L), frmStrategySettings.Ⴃ(22, 2, 182110258, null)), true);
            refreshButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(0, null, 826341459, 8L), RibbonIcebergPortfolio.Ⴐ(45596847, null, 3)), true);
            refreshButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.Ⴃ(6, null, 826341461, 1L), RibbonChart.Ⴃ(5, 1596270395, 4)), true);
            tab.Panel.Controls.Add(watchlistBar);

            // Both additions happen only here, after every image has loaded. A failed load earlier
            // therefore leaves the ribbon control without a partly built tab.
            ribbonControl.ႷႥ.Controls.Add(tab.Panel);
            ribbonControl.ႷႥ.Items.Add(tab);
        }
    }
}
