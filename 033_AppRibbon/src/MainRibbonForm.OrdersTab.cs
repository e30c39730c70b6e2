/*
 * Builds the orders ribbon tab at runtime. It creates a tab with its panel and two ribbon bars.
 * The account group holds two buttons, and the orders group holds a status drop-down, a second
 * button and a toggle item. Each item gets a localized text, a click handler and images loaded
 * from files under the application base directory, and many of the created items are handed to
 * AboutPage. Each bar is filled through an ItemContainer and then added to the tab's panel, and
 * only at the end are the panel and the tab attached to ribbonControl. The status sub-items and
 * the toggle item are held by a LegendToggleHandler, whose methods handle their clicks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Nothing here checks for an existing orders tab, so each call adds another tab, panel and
        /// set of bars to ribbonControl.
        /// </summary>
        private void LoadRibbonItems()
        {
            // Read once so every image path below is resolved against the application's folder
            // rather than the process's current directory.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            RibbonTabItem ordersTab = new RibbonTabItem();
            ordersTab.Text = RibbonOrderManager.GetLocalizedText12();
            ordersTab.Style = eDotNetBarStyle.StyleManagerControlled;
            // AboutPage receives the tab before it has any content; it holds the same object that
            // is filled and attached further down.
            AboutPage.OrdersTab = ordersTab;

            RibbonPanel ordersPanel = new RibbonPanel();
            ordersPanel.Dock = DockStyle.Fill;
            // The bars are later added through ordersTab.Panel, which is this panel, so this
            // assignment must come before those Controls.Add calls.
            ordersTab.Panel = ordersPanel;

            // Account group
            RibbonBar accountBar = new RibbonBar();
            // The bar's LicenseKey is taken from a helper call at runtime rather than written as a
            // literal.
            accountBar.LicenseKey = RibbonNew.DecodeString(2, null, 3, 1391152090);
            accountBar.Text = RibbonOrderManager.GetLocalizedText10();
            accountBar.ItemSpacing = 4;

            ItemContainer accountContainer = new ItemContainer();
            accountContainer.ItemSpacing = 4;

            ButtonItem accountDetailsButton = new ButtonItem();
            accountDetailsButton.Text = RibbonOrderManager.GetLocalizedText3();
            accountDetailsButton.ImagePosition = eImagePosition.Top;

            ButtonItem accountChartButton = new ButtonItem();
            accountChartButton.Text = RibbonOrderManager.GetLocalizedText1();
            accountChartButton.ImagePosition = eImagePosition.Top;

            // The two account buttons send their clicks to methods of this form, whereas the
            // status items below send theirs to the LegendToggleHandler.
            accountDetailsButton.Click += new EventHandler(this.OnOpenAccountDetailsClick);
            accountChartButton.Click += new EventHandler(this.OnAccountChartClick);

            // Each account button is passed through RibbonChart.ConfigureBaseItem with its own
            // numeric and character arguments before it joins the container.
            RibbonChart.ConfigureBaseItem<BaseItem>(accountDetailsButton, false, 680, 'ʈ');
            RibbonChart.ConfigureBaseItem<BaseItem>(accountChartButton, false, 122, 'Z');

            // The container groups the two buttons so the bar lays them out as one unit, and the
            // bar itself ends up with the container as its only item.
            accountContainer.SubItems.Add(accountDetailsButton);
            accountContainer.SubItems.Add(accountChartButton);
            accountBar.Items.Add(accountContainer);

            // Each image path is Path.Combine of the base directory, a folder segment and a file
            // segment, both returned by helper calls. The normal and hover images are loaded by
            // separate calls, so each state can point at a different file.
            accountDetailsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null),
                SplashForm.DecodeString(0L, '\u0007', 1, 727893574)), true, 'g', 0);
            accountDetailsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null),
                ctlWelcome.DecodeString(604962684, null, 'æ', 6)), true, 'g', 0);
            // The chart button's normal and hover images pass identical arguments for the folder
            // segment and differ only in the file segment.
            accountChartButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null),
                RibbonNew.DecodeString(0, null, 5, 1391152359)), true, 'g', 0);
            accountChartButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null),
                RibbonIcebergStrategyHedgingSettings.DecodeString(1214041634, 'ø', typeof(MainRibbonForm.StrategyOpenHandler), 8)), true, 'g', 0);

            // Code that reads AboutPage.RejectedItem gets the account details button, and
            // AboutPage.AcceptedItem gets the account chart button.
            AboutPage.RejectedItem = accountDetailsButton;
            AboutPage.AcceptedItem = accountChartButton;

            ordersTab.Panel.Controls.Add(accountBar);

            // Orders group
            RibbonBar ordersBar = new RibbonBar();
            ordersBar.LicenseKey = RibbonNew.DecodeString(13, null, 8, 1391152081);
            ordersBar.Text = RibbonOrderManager.GetLocalizedText13();
            ordersBar.ItemSpacing = 4;

            // A single LegendToggleHandler owns the five status items and the extra toggle item
            // and receives their clicks, and Owner gives it a reference back to this form.
            LegendToggleHandler orderFilters = new LegendToggleHandler();
            orderFilters.Owner = this;

            ItemContainer ordersContainer = new ItemContainer();
            ordersContainer.ItemSpacing = 4;

            ButtonItem statusFilterButton = new ButtonItem();
            statusFilterButton.Text = RibbonOrderManager.GetLocalizedText4();
            statusFilterButton.ImagePosition = eImagePosition.Top;
            // With AutoExpandOnClick set, clicking this button opens the list of status items
            // added below.
            statusFilterButton.AutoExpandOnClick = true;

            ButtonItem welcomeButton = new ButtonItem();
            welcomeButton.Text = RibbonOrderManager.GetLocalizedText2();
            welcomeButton.ImagePosition = eImagePosition.Top;

            ButtonItem extraItem = new ButtonItem();
            extraItem.Text = RibbonOrderManager.GetLocalizedText11();
            extraItem.ImagePosition = eImagePosition.Top;
            // From here on the same object is reached as orderFilters.ExtraItem; both names refer
            // to one ButtonItem.
            orderFilters.ExtraItem = extraItem;

            ButtonItem waitingItem = new ButtonItem();
            waitingItem.Text = RibbonOrderManager.GetLocalizedText9();
            orderFilters.WaitingItem = waitingItem;

            ButtonItem partiallyFilledItem = new ButtonItem();
            partiallyFilledItem.Text = RibbonOrderManager.GetLocalizedText7();
            orderFilters.PartiallyFilledItem = partiallyFilledItem;

            ButtonItem filledItem = new ButtonItem();
            filledItem.Text = RibbonOrderManager.GetLocalizedText6();
            orderFilters.FilledItem = filledItem;

            ButtonItem cancelledItem = new ButtonItem();
            cancelledItem.Text = RibbonOrderManager.GetLocalizedText5();
            orderFilters.CancelledItem = cancelledItem;

            ButtonItem rejectedItem = new ButtonItem();
            rejectedItem.Text = RibbonOrderManager.GetLocalizedText8();
            orderFilters.RejectedItem = rejectedItem;

            // The order of these calls sets the drop-down order: waiting, partially filled,
            // filled, cancelled, rejected.
            statusFilterButton.SubItems.Add(orderFilters.WaitingItem);
            statusFilterButton.SubItems.Add(orderFilters.PartiallyFilledItem);
            statusFilterButton.SubItems.Add(orderFilters.FilledItem);
            statusFilterButton.SubItems.Add(orderFilters.CancelledItem);
            statusFilterButton.SubItems.Add(orderFilters.RejectedItem);

            // Each status item is wired to its own handler method on orderFilters, the welcome
            // button to this form, and the extra item to OnLegendToggled.
            orderFilters.WaitingItem.Click += new EventHandler(orderFilters.OnWaitingChanged);
            orderFilters.PartiallyFilledItem.Click += new EventHandler(orderFilters.OnPartiallyFilledChanged);
            orderFilters.FilledItem.Click += new EventHandler(orderFilters.OnFilledChanged);
            orderFilters.CancelledItem.Click += new EventHandler(orderFilters.OnCancelledChanged);
            orderFilters.RejectedItem.Click += new EventHandler(orderFilters.OnRejectedChanged);
            welcomeButton.Click += new EventHandler(this.OnWelcomeClick);
            orderFilters.ExtraItem.Click += new EventHandler(orderFilters.OnLegendToggled);

            // Only three items sit directly in the orders container, and the five status items are
            // reached only through statusFilterButton's drop-down.
            ordersContainer.SubItems.Add(statusFilterButton);
            ordersContainer.SubItems.Add(welcomeButton);
            ordersContainer.SubItems.Add(orderFilters.ExtraItem);
            ordersBar.Items.Add(ordersContainer);

            // AboutPage receives the five status items and the extra item. Match each property by
            // these assignments rather than by its name; for example, AboutPage.FilledItem holds
            // the cancelled item and AboutPage.PendingItem holds the filled item.
            AboutPage.CancelItem = orderFilters.WaitingItem;
            AboutPage.ModifyItem = orderFilters.PartiallyFilledItem;
            AboutPage.PendingItem = orderFilters.FilledItem;
            AboutPage.FilledItem = orderFilters.CancelledItem;
            AboutPage.StatusRejectedItem = orderFilters.RejectedItem;
            AboutPage.LegendItem = orderFilters.ExtraItem;

            // Only the three container items get images. The status sub-items are shown with text
            // alone.
            statusFilterButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null),
                RibbonNew.DecodeString(12, null, 3, 1391152269)), true, 'g', 0);
            statusFilterButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null),
                RibbonIcebergStrategyHedgingSettings.DecodeString(1214042050, 'x', typeof(ctlWeb), 1)), true, 'g', 0);
            welcomeButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null),
                RibbonIcebergStrategyGeneral.DecodeResourceKey(11, 14, 1925662448, 8)), true, 'g', 0);
            welcomeButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null),
                RibbonOverSpreadWatchlist.DecodeString(96014188, 5, null)), true, 'g', 0);
            orderFilters.ExtraItem.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null),
                RibbonOverSpreadWatchlist.DecodeString(96013632, 3, null)), true, 'g', 0);
            orderFilters.ExtraItem.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null),
                RibbonNew.DecodeString(11, null, 2, 1391152296)), true, 'g', 0);

            // The orders bar is added after the account bar, so it follows it in the panel's
            // control collection.
            ordersTab.Panel.Controls.Add(ordersBar);
            // The panel goes into ribbonControl's Controls so it can be shown, and the tab goes
            // into its Items. The tab is added last, once its panel and both bars are complete.
            ribbonControl.Controls.Add(ordersTab.Panel);
            ribbonControl.Items.Add(ordersTab);
        }
    }
}
