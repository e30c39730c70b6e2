/*
 * Builds one order-related ribbon tab at runtime for the main form: a fill-docked panel holding
 * two bars, one with two order-manager buttons and one with a status filter dropdown, a
 * hedging-charts button and a legend toggle. Display texts come from RibbonOrderManager getters,
 * while bar names and icon folder and file names come from string lookup calls. Icons are read
 * from disk relative to the application base directory. Every created item is also stored on
 * ToolbarView, and the status items belong to an OrderStatusFilterMenu whose toggle methods handle
 * their clicks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Forms;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Each call creates a fresh set of controls and adds one more tab to ribbonControl, so the
        /// tab appears once per call.
        /// </summary>
        private void BuildRibbon11()
        {
            // Captured by LoadImage below, so every icon path is resolved against the directory
            // the application runs from rather than the current working directory.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            // Image.FromFile throws if the file is missing or is not a valid image, so one absent
            // icon stops the method before the tab is added at the end; the loaded image keeps its
            // file open while it lives.
            Image LoadImage(string folder, string fileName)
            {
                return Image.FromFile(Path.Combine(basePath, folder, fileName), true);
            }

            RibbonTabItem ordersTab = new RibbonTabItem();
            ordersTab.Text = RibbonOrderManager.GetOrdersTabText();
            ordersTab.Style = eDotNetBarStyle.Metro;
            // The tab is published to ToolbarView before any of its content exists; later
            // assignments fill it in through the same object.
            ToolbarView.OrdersTab = ordersTab;

            // Setting ordersTab.Panel links the panel to the tab, which is what lets
            // ordersTab.Panel be used below to add the bars.
            RibbonPanel ordersPanel = new RibbonPanel();
            ordersPanel.Dock = DockStyle.Fill;
            ordersTab.Panel = ordersPanel;

            // Bars and containers both use 4 as ItemSpacing, so buttons inside a bar and the
            // containers themselves are spaced alike.
            RibbonBar managersBar = new RibbonBar();
            managersBar.Name = RibbonWatchlist.GetString(1162288600, 8, null);
            managersBar.Text = RibbonOrderManager.GetManagersBarText();
            managersBar.ItemSpacing = 4;

            ItemContainer managersContainer = new ItemContainer();
            managersContainer.ItemSpacing = 4;

            ButtonItem orderManagerButton = new ButtonItem();
            orderManagerButton.Text = RibbonOrderManager.GetOrderManagerText();
            orderManagerButton.ImagePosition = eImagePosition.Top;

            ButtonItem secondOrderManagerButton = new ButtonItem();
            secondOrderManagerButton.Text = RibbonOrderManager.GetSecondOrderManagerText();
            secondOrderManagerButton.ImagePosition = eImagePosition.Top;

            // Handlers are wired now but cannot fire yet, because both buttons are disabled just
            // below.
            orderManagerButton.Click += OnOrderManagerClick;
            secondOrderManagerButton.Click += OnSecondOrderManagerClick;

            // Both buttons leave this method disabled; nothing here enables them.
            orderManagerButton.Enabled = false;
            secondOrderManagerButton.Enabled = false;

            managersContainer.SubItems.Add(orderManagerButton);
            managersContainer.SubItems.Add(secondOrderManagerButton);
            managersBar.Items.Add(managersContainer);

            // Each icon has a normal Image and a HoverImage, each built from a folder string and a
            // file-name string passed to LoadImage.
            orderManagerButton.Image = LoadImage(
                WatchlistSettingsPanel.GetCachedString(0, null, typeof(RibbonWindow), 1626914457),
                SoundSettingsPanel.DecodeString(5, 683074848, 15L, ';'));
            orderManagerButton.HoverImage = LoadImage(
                WatchlistSettingsPanel.GetCachedString(7, null, typeof(OrderStatusFilterMenu), 1626914462),
                RibbonChart.GetString(6, 2076731219, null));
            secondOrderManagerButton.Image = LoadImage(
                WatchlistSettingsPanel.GetCachedString(1, null, typeof(ChartMenuState), 1626914456),
                FrmNotifyFeatureTriggerLevels.GetString(4, null, 352862847, null));
            secondOrderManagerButton.HoverImage = LoadImage(
                WatchlistSettingsPanel.GetCachedString(4, null, typeof(EvaluatorState), 1626914461),
                RibbonChartImages.GetString(5, 'Ô', 306867078));

            // RefreshButton receives the first order-manager button and ExportButton the second;
            // callers using these properties get these two items.
            ToolbarView.RefreshButton = orderManagerButton;
            ToolbarView.ExportButton = secondOrderManagerButton;

            // The managers bar goes in first, so it is placed before the filters bar added near
            // the end.
            ordersTab.Panel.Controls.Add(managersBar);

            RibbonBar filtersBar = new RibbonBar();
            filtersBar.Name = RibbonWatchlist.GetString(1162288599, 7, null);
            filtersBar.Text = RibbonOrderManager.GetFiltersBarText();
            filtersBar.ItemSpacing = 4;

            // One filter menu instance holds all six filter items and the toggle methods they
            // call, so its state is shared by every item below.
            OrderStatusFilterMenu filterMenu = new OrderStatusFilterMenu();
            filterMenu.Owner = this;

            ItemContainer filtersContainer = new ItemContainer();
            filtersContainer.ItemSpacing = 4;

            // AutoExpandOnClick makes a click open the dropdown of status items instead of acting
            // as a plain button.
            ButtonItem filterButton = new ButtonItem();
            filterButton.Text = RibbonOrderManager.GetFilterText();
            filterButton.ImagePosition = eImagePosition.Top;
            filterButton.AutoExpandOnClick = true;

            ButtonItem hedgingChartsButton = new ButtonItem();
            hedgingChartsButton.Text = RibbonOrderManager.GetHedgingChartsText();
            hedgingChartsButton.ImagePosition = eImagePosition.Top;

            // Unlike the five status items, the legend item is not put in the dropdown; it sits in
            // the container beside the filter button.
            ButtonItem legendItem = new ButtonItem();
            legendItem.Text = RibbonOrderManager.GetLegendText();
            legendItem.ImagePosition = eImagePosition.Top;
            // Each item is stored on filterMenu first, and later steps reach it through those
            // properties, so these assignments must come before the SubItems and Click lines.
            filterMenu.LegendMenuItem = legendItem;

            ButtonItem waitingItem = new ButtonItem();
            waitingItem.Text = RibbonOrderManager.GetWaitingText();
            filterMenu.WaitingMenuItem = waitingItem;

            ButtonItem partiallyFilledItem = new ButtonItem();
            partiallyFilledItem.Text = RibbonOrderManager.GetPartiallyFilledText();
            filterMenu.PartiallyFilledMenuItem = partiallyFilledItem;

            ButtonItem filledItem = new ButtonItem();
            filledItem.Text = RibbonOrderManager.GetFilledText();
            filterMenu.FilledMenuItem = filledItem;

            ButtonItem cancelledItem = new ButtonItem();
            cancelledItem.Text = RibbonOrderManager.GetCancelledText();
            filterMenu.CancelledMenuItem = cancelledItem;

            ButtonItem rejectedItem = new ButtonItem();
            rejectedItem.Text = RibbonOrderManager.GetRejectedText();
            filterMenu.RejectedMenuItem = rejectedItem;

            // Order of these adds sets the dropdown order: Waiting, Partially filled, Filled,
            // Cancelled, Rejected.
            filterButton.SubItems.Add(filterMenu.WaitingMenuItem);
            filterButton.SubItems.Add(filterMenu.PartiallyFilledMenuItem);
            filterButton.SubItems.Add(filterMenu.FilledMenuItem);
            filterButton.SubItems.Add(filterMenu.CancelledMenuItem);
            filterButton.SubItems.Add(filterMenu.RejectedMenuItem);

            // Each status item calls its own toggle method on the same filterMenu, so the menu
            // tracks which statuses are on.
            filterMenu.WaitingMenuItem.Click += filterMenu.ToggleWaiting;
            filterMenu.PartiallyFilledMenuItem.Click += filterMenu.TogglePartiallyFilled;
            filterMenu.FilledMenuItem.Click += filterMenu.ToggleFilled;
            filterMenu.CancelledMenuItem.Click += filterMenu.ToggleCancelled;
            filterMenu.RejectedMenuItem.Click += filterMenu.ToggleRejected;

            hedgingChartsButton.Click += OnHedgingChartsClick;
            filterMenu.LegendMenuItem.Click += filterMenu.ToggleLegend;

            filtersContainer.SubItems.Add(filterButton);
            filtersContainer.SubItems.Add(hedgingChartsButton);
            filtersContainer.SubItems.Add(filterMenu.LegendMenuItem);
            filtersBar.Items.Add(filtersContainer);

            // ReloadButton holds the Waiting item, ColumnsButton the Partially filled item,
            // SortButton the Filled item, ShowLegendButton the Cancelled item,
            // RejectedFilterButton the Rejected item and LegendButton the legend item.
            ToolbarView.ReloadButton = filterMenu.WaitingMenuItem;
            ToolbarView.ColumnsButton = filterMenu.PartiallyFilledMenuItem;
            ToolbarView.SortButton = filterMenu.FilledMenuItem;
            ToolbarView.ShowLegendButton = filterMenu.CancelledMenuItem;
            ToolbarView.RejectedFilterButton = filterMenu.RejectedMenuItem;
            ToolbarView.LegendButton = filterMenu.LegendMenuItem;

            filterButton.Image = LoadImage(
                WatchlistSettingsPanel.GetCachedString(3, null, typeof(SettingsPanel2.DateSelectors), 1626914458),
                FrmNotifyFeatureTriggerLevels.GetString(8, null, 352862807, null));
            filterButton.HoverImage = LoadImage(
                WatchlistSettingsPanel.GetCachedString(5, null, typeof(AlertsPanel), 1626914460),
                RibbonChartImages.GetString(5, '\u009E', 306867119));
            hedgingChartsButton.Image = LoadImage(
                WatchlistSettingsPanel.GetCachedString(0, null, typeof(ctlOptimizationEstimate), 1626914457),
                CtlSettingsSpeech.GetString(775825799, 4L, 5));
            hedgingChartsButton.HoverImage = LoadImage(
                WatchlistSettingsPanel.GetCachedString(6, null, typeof(OrderConfirmationPanel), 1626914463),
                WatchlistSettingsPanel.GetCachedString(1, null, typeof(SettingsPanel2), 1626913294));
            filterMenu.LegendMenuItem.Image = LoadImage(
                WatchlistSettingsPanel.GetCachedString(7, null, typeof(SupportFiles), 1626914462),
                CtlSettingsSpeech.GetString(775826237, 8L, 2));
            filterMenu.LegendMenuItem.HoverImage = LoadImage(
                WatchlistSettingsPanel.GetCachedString(2, null, typeof(FormLayoutState), 1626914459),
                FrmNotifyFeatureTriggerLevels.GetString(8, null, 352862635, null));

            ordersTab.Panel.Controls.Add(filtersBar);
            // The panel goes into ribbonControl.Controls and the tab into Items; ordersTab.Panel
            // ties them together.
            ribbonControl.Controls.Add(ordersTab.Panel);
            ribbonControl.Items.Add(ordersTab);
        }
    }
}
