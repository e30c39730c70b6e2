/*
 * Builds one ribbon bar for a given tab. The bar holds three top-level buttons with images loaded
 * from files under basePath and drop-down menus under the first two, plus an optional second
 * container with a template button and whatever BuildPopupMenu adds. A single OpenFileKeys
 * instance receives every click, so all items of one bar share it and its Owner. When a
 * DockItemState is passed, the three main buttons and the template button are stored on it so
 * other code can reach them. The finished bar is attached to tab.Panel and also returned; null
 * comes back instead when owner or tab is null.
 */
using System.Drawing;
using System.IO;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private static RibbonBar BuildRibbonBar(MainRibbonForm owner, RibbonTabItem tab, string basePath, bool addTemplateButton, bool addPopupMenu, DockItemState state)
        {
            // A new handler object is created on each call, so bars built by separate calls never
            // share handler state, while every item of this bar does.
            var handlers = new OpenFileKeys();
            handlers.Owner = owner;
            // Owner is checked through the handler right after assignment. A null owner or null
            // tab ends the call with null before any control is created or image file opened,
            // leaving the tab untouched.
            if (handlers.Owner == null)
            {
                return null;
            }
            if (tab == null)
            {
                return null;
            }

            var bar = new RibbonBar();
            bar.Name = RibbonWatchlist.Ⴗ(1162288593, 1, null);
            bar.Text = RibbonIcebergStrategyGeneral.ႣႠႤ();
            bar.ItemSpacing = 4;

            var container = new ItemContainer();
            container.ItemSpacing = 4;

            var firstButton = new ButtonItem();
            firstButton.Text = RibbonIcebergStrategyGeneral.ႣႥႨ();
            firstButton.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick makes a click open the button's sub-item list. The third button
            // gets no sub-items and no auto-expand; it reacts through a direct Click handler
            // further down.
            firstButton.AutoExpandOnClick = true;

            var secondButton = new ButtonItem();
            secondButton.Text = RibbonIcebergStrategyGeneral.ႣႥႣ();
            secondButton.ImagePosition = eImagePosition.Top;
            secondButton.AutoExpandOnClick = true;

            var thirdButton = new ButtonItem();
            thirdButton.Text = RibbonIcebergStrategyGeneral.ႣႨႰ();
            thirdButton.ImagePosition = eImagePosition.Top;

            // The state argument is optional; with null the buttons are still built and wired,
            // just not recorded anywhere.
            if (state != null)
            {
                state.OrdersItem = firstButton;
                state.ExpiryItem = secondButton;
                state.ResetItem = thirdButton;
            }

            container.SubItems.Add(firstButton);
            container.SubItems.Add(secondButton);
            container.SubItems.Add(thirdButton);

            // Each path is basePath joined with a folder part and a file name produced by the
            // helper calls; the true flag asks Image.FromFile to use embedded color management. A
            // missing or unreadable file throws here, and because the bar is added to the tab only
            // at the very end, the tab then receives no bar.
            firstButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, basePath, typeof(ResourceTypeTwo), 1626914456), RibbonIcebergStrategyVolatilityCone.Ⴍ(1, 655007346, null, basePath)), true);
            firstButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, basePath, typeof(RibbonBroker), 1626914456), CtlSettingsSpeech.Ⴄ(775826096, 2L, 7)), true);
            secondButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(3, basePath, typeof(global::FormFactory.ItemFactoryNested), 1626914458), WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainWindowWorkspace), 1626913681)), true);
            secondButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(3, basePath, typeof(CrosshairToggleHandler2), 1626914458), RibbonIcebergStrategyWhatIf.Ⴅ(6, 15L, 1538806760, 26)), true);
            thirdButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, basePath, typeof(ResourceTypeFour), 1626914460), RibbonWatchlist.Ⴗ(1162287279, 5, null)), true);
            thirdButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(global::FormFactory.ItemFactoryAlias), 1626914459), RibbonIcebergStrategyVolatilityCone.Ⴍ(4, 655007258, null, null)), true);

            bar.Items.Add(container);

            var riskItem = new ButtonItem();
            riskItem.Text = RibbonIcebergStrategyGeneral.ႣႥႥ();
            // The numeric Tags are only assigned in this method; nothing shown here reads them.
            // Items without a Tag keep the default null.
            riskItem.Tag = 2;

            var clearFiltersItem = new ButtonItem();
            clearFiltersItem.Text = RibbonIcebergStrategyGeneral.ႣႥႠ();
            clearFiltersItem.Tag = 4;

            var runBatchItem = new ButtonItem();
            runBatchItem.Text = RibbonIcebergStrategyGeneral.ႥႠ();
            runBatchItem.Tag = 10000;

            var copyConfigItem = new ButtonItem();
            copyConfigItem.Text = RibbonIcebergStrategyGeneral.ႣႨႭ();
            // BeginGroup starts a new group in the drop-down, drawn with a separator before this
            // item; vegaItem does the same, so the first menu ends in two one-item groups.
            copyConfigItem.BeginGroup = true;

            var vegaItem = new ButtonItem();
            vegaItem.Text = RibbonIcebergStrategyGeneral.ႣႨႨ();
            vegaItem.BeginGroup = true;

            firstButton.SubItems.Add(riskItem);
            firstButton.SubItems.Add(clearFiltersItem);
            firstButton.SubItems.Add(runBatchItem);
            firstButton.SubItems.Add(copyConfigItem);
            firstButton.SubItems.Add(vegaItem);

            var greeksItem = new ButtonItem();
            greeksItem.Text = RibbonIcebergStrategyGeneral.ႤႨ();
            greeksItem.Tag = 5;

            var priceItem = new ButtonItem();
            priceItem.Text = RibbonIcebergStrategyGeneral.ႼႨ();
            priceItem.Tag = 9;

            var expiryItem = new ButtonItem();
            expiryItem.Text = RibbonIcebergStrategyGeneral.ႥႭ();
            expiryItem.Tag = 17;

            var strikeItem = new ButtonItem();
            strikeItem.Text = RibbonIcebergStrategyGeneral.ႥႰ();
            strikeItem.Tag = 25;

            var spreadItem = new ButtonItem();
            spreadItem.Text = RibbonIcebergStrategyGeneral.ႥႼ();
            spreadItem.Tag = 33;

            var alertItem = new ButtonItem();
            alertItem.Text = RibbonIcebergStrategyGeneral.ႤႠ();
            alertItem.Tag = 49;

            var limitItem = new ButtonItem();
            limitItem.Text = RibbonIcebergStrategyGeneral.ႤႷ();
            limitItem.Tag = 65;

            var viewItem = new ButtonItem();
            viewItem.Text = RibbonIcebergStrategyGeneral.ႥႳ();
            viewItem.Tag = 100000;

            var detailsItem = new ButtonItem();
            // The caption comes from the same call used for copyConfigItem, so both drop-downs
            // show the same text while each click goes to a different handler.
            detailsItem.Text = RibbonIcebergStrategyGeneral.ႣႨႭ();
            detailsItem.BeginGroup = true;

            secondButton.SubItems.Add(greeksItem);
            secondButton.SubItems.Add(priceItem);
            secondButton.SubItems.Add(expiryItem);
            secondButton.SubItems.Add(strikeItem);
            secondButton.SubItems.Add(spreadItem);
            secondButton.SubItems.Add(alertItem);
            secondButton.SubItems.Add(limitItem);
            secondButton.SubItems.Add(viewItem);
            secondButton.SubItems.Add(detailsItem);

            // Wiring happens after every item exists; each handler is a method on the one shared
            // handlers instance created at the top.
            thirdButton.Click += handlers.OnPortfolioAction;
            riskItem.Click += handlers.OnRiskCheck;
            clearFiltersItem.Click += handlers.OnClearFilters;
            runBatchItem.Click += handlers.OnRunBatch;
            copyConfigItem.Click += handlers.OnCopyConfig;
            vegaItem.Click += handlers.OnVegaInOut;
            greeksItem.Click += handlers.OnGreeksUpdate;
            priceItem.Click += handlers.OnPriceUpdate;
            expiryItem.Click += handlers.OnExpiryAction;
            strikeItem.Click += handlers.OnStrikeAction;
            spreadItem.Click += handlers.OnSpreadAction;
            alertItem.Click += handlers.OnAlertAction;
            limitItem.Click += handlers.OnLimitAction;
            viewItem.Click += handlers.OpenStrategyView;
            detailsItem.Click += handlers.ShowStrategyDetails;

            // The extra container is only created when at least one option is on, so the bar ends
            // up with one or two containers.
            if (addTemplateButton || addPopupMenu)
            {
                var extraContainer = new ItemContainer { ItemSpacing = 4 };

                if (addTemplateButton)
                {
                    // The holder pairs the template button with the shared handlers. Its
                    // LoadPayoffTemplate is subscribed to the button's Click, so the holder stays
                    // reachable for as long as that subscription exists.
                    var templateHolder = new ImageFileHolder();
                    templateHolder.Handlers = handlers;
                    var templateButton = new ButtonItem();
                    templateButton.Text = RibbonIcebergStrategyGeneral.ႣႨႼ();
                    templateButton.ImagePosition = eImagePosition.Top;
                    templateHolder.Button = templateButton;

                    extraContainer.SubItems.Add(templateHolder.Button);
                    templateHolder.Button.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ChartHost3), 1626914463), RibbonWatchlist.Ⴗ(1162287181, 2, null)), true);
                    templateHolder.Button.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, basePath, typeof(ctlSidebarBacktest), 1626914460), SoundSettingsPanel.DecodeString(3, 683075198, 0L, '\u000F')), true);
                    templateHolder.Button.Click += templateHolder.LoadPayoffTemplate;

                    if (state != null)
                    {
                        state.PayoffTemplateItem = templateHolder.Button;
                    }
                }

                if (addPopupMenu)
                {
                    // BuildPopupMenu gets the owner read back from handlers, the extra container
                    // and basePath, and runs before that container is added to the bar.
                    BuildPopupMenu(handlers.Owner, extraContainer, basePath);
                }

                bar.Items.Add(extraContainer);
            }

            // Attaching the bar only here means every earlier early return or exception leaves the
            // tab's panel unchanged.
            tab.Panel.Controls.Add(bar);
            return bar;
        }
    }
}
