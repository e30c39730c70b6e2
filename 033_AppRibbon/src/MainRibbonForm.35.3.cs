/*
 * Builds one "Orders" ribbon tab at runtime with two groups: order actions (Approve, Reject) and
 * order view (a Filter drop-down, Chart, Legend). Each button is created, wired to a click handler
 * on this form or on an OrderFilterHandler, and placed in an ItemContainer inside a RibbonBar.
 * Each is then given images from the Images folder under the application base directory and handed
 * to ExportView properties. The tab and its panel are attached to ribbonControl only at the end,
 * after both groups are filled.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void InitializeRibbon()
        {
            // Images are resolved against the application's base directory rather than the working
            // directory, so they load wherever the process was started; Image.FromFile throws if a
            // file is missing, which stops the rest of this method.
            string image_Dir = AppDomain.CurrentDomain.BaseDirectory;

            #region Tabs
            var btnOrdersTabPage = new RibbonTabItem { Text = "Orders", Style = eDotNetBarStyle.OfficeMobile2014 };
            // ExportView receives the tab object before it is filled in, so it refers to the same
            // tab that gets the panel and groups below.
            ExportView.OrderTab = btnOrdersTabPage;

            #region OrdersPanel
            RibbonPanel panel = new RibbonPanel
            {
                Dock = DockStyle.Fill,
            };

            // The panel holds the RibbonBars added below and is what the tab shows when selected.
            btnOrdersTabPage.Panel = panel;

            #region group Order actions
            RibbonBar groupOrderActions = new RibbonBar
            {
                Text = "Order actions",
                Name = "groupOrderActions",
                ItemSpacing = 4,
            };

            //***********************************
            ItemContainer itemcontainerOrderActions = new ItemContainer { ItemSpacing = 4 };

            ButtonItem btnApprove = new ButtonItem { Text = "Approve", ImagePosition = eImagePosition.Top };
            ButtonItem btnReject = new ButtonItem { Text = "Reject", ImagePosition = eImagePosition.Top };

            btnApprove.Click += new EventHandler(RunOverSpreadScan);
            btnReject.Click += new EventHandler(RunHedgingCharts);

            // Both action buttons start disabled; nothing in this method enables them, and
            // ExportView receives references to them further down.
            btnApprove.Enabled = false;
            btnReject.Enabled = false;

            //***********************************
            itemcontainerOrderActions.SubItems.Add(btnApprove);
            itemcontainerOrderActions.SubItems.Add(btnReject);

            groupOrderActions.Items.Add(itemcontainerOrderActions);

            // The second argument, true, makes FromFile apply the color management information
            // embedded in the image.
            btnApprove.Image = Image.FromFile(Path.Combine(image_Dir, "Images", "Approve.png"), true);
            btnApprove.HoverImage = Image.FromFile(Path.Combine(image_Dir, "Images", "Approve_hover.png"), true);
            btnReject.Image = Image.FromFile(Path.Combine(image_Dir, "Images", "Reject.png"), true);
            btnReject.HoverImage = Image.FromFile(Path.Combine(image_Dir, "Images", "Reject_hover.png"), true);

            ExportView.ApproveButton = btnApprove;
            ExportView.RejectButton = btnReject;

            btnOrdersTabPage.Panel.Controls.Add(groupOrderActions);
            #endregion group Order actions

            #region group Order view
            RibbonBar groupOrderView = new RibbonBar
            {
                Text = "View",
                Name = "groupOrderView",
                ItemSpacing = 4,
            };

            // A single handler instance serves the five status items and the Legend button; Form
            // gives it a reference back to this form.
            var filterHandler = new OrderFilterHandler();
            filterHandler.Form = this;

            //***********************************
            ItemContainer itemcontainerOrderView = new ItemContainer { ItemSpacing = 4 };

            // AutoExpandOnClick makes a click on Filter open its drop-down of status items.
            ButtonItem btnFilter = new ButtonItem { Text = "Filter", ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };
            ButtonItem btnChart = new ButtonItem { Text = "Chart", ImagePosition = eImagePosition.Top };

            filterHandler.ExtraItemFour = new ButtonItem { Text = "Legend", ImagePosition = eImagePosition.Top };
            filterHandler.WaitingItem = new ButtonItem { Text = "Waiting" };
            filterHandler.PartialItem = new ButtonItem { Text = "Partially filled" };
            filterHandler.ExtraItemOne = new ButtonItem { Text = "Filled" };
            filterHandler.CancelledButton = new ButtonItem { Text = "Cancelled" };
            filterHandler.ExtraItemThree = new ButtonItem { Text = "Rejected" };

            // The order of these calls sets the drop-down order: Waiting, Partially filled,
            // Filled, Cancelled, Rejected.
            btnFilter.SubItems.Add(filterHandler.WaitingItem);
            btnFilter.SubItems.Add(filterHandler.PartialItem);
            btnFilter.SubItems.Add(filterHandler.ExtraItemOne);
            btnFilter.SubItems.Add(filterHandler.CancelledButton);
            btnFilter.SubItems.Add(filterHandler.ExtraItemThree);

            filterHandler.WaitingItem.Click += new EventHandler(filterHandler.ToggleWaitingFilter);
            filterHandler.PartialItem.Click += new EventHandler(filterHandler.TogglePartialFilter);
            filterHandler.ExtraItemOne.Click += new EventHandler(filterHandler.ApplyFilledStatus);
            filterHandler.CancelledButton.Click += new EventHandler(filterHandler.ApplyCancelledStatus);
            filterHandler.ExtraItemThree.Click += new EventHandler(filterHandler.ApplyRejectedStatus);
            btnChart.Click += new EventHandler(RunChartIt);
            filterHandler.ExtraItemFour.Click += new EventHandler(filterHandler.ApplyLegendVisibility);

            //***********************************
            itemcontainerOrderView.SubItems.Add(btnFilter);
            itemcontainerOrderView.SubItems.Add(btnChart);
            // Legend sits beside Filter and Chart as a top-level button, not inside the drop-down.
            itemcontainerOrderView.SubItems.Add(filterHandler.ExtraItemFour);

            groupOrderView.Items.Add(itemcontainerOrderView);

            // ExportView properties receive the handler's items under their own names; for example
            // ShowOrdersButton gets the Waiting item and CancelButton gets the Partially filled
            // item.
            ExportView.ShowOrdersButton = filterHandler.WaitingItem;
            ExportView.CancelButton = filterHandler.PartialItem;
            ExportView.FilterButton = filterHandler.ExtraItemOne;
            ExportView.StatusButton = filterHandler.CancelledButton;
            ExportView.RejectedFilterItem = filterHandler.ExtraItemThree;
            ExportView.LegendButton = filterHandler.ExtraItemFour;

            btnFilter.Image = Image.FromFile(Path.Combine(image_Dir, "Images", "Filter.png"), true);
            btnFilter.HoverImage = Image.FromFile(Path.Combine(image_Dir, "Images", "Filter_hover.png"), true);
            btnChart.Image = Image.FromFile(Path.Combine(image_Dir, "Images", "Chart.png"), true);
            btnChart.HoverImage = Image.FromFile(Path.Combine(image_Dir, "Images", "Chart_hover.png"), true);
            filterHandler.ExtraItemFour.Image = Image.FromFile(Path.Combine(image_Dir, "Images", "Legend.png"), true);
            filterHandler.ExtraItemFour.HoverImage = Image.FromFile(Path.Combine(image_Dir, "Images", "Legend_hover.png"), true);

            btnOrdersTabPage.Panel.Controls.Add(groupOrderView);
            #endregion group Order view
            #endregion OrdersPanel

            #region Make it all visible
            // The panel goes into the ribbon control's Controls and the tab into its Items; until
            // these two lines run, the tab built above is not part of the ribbon.
            ribbonControl.ribbonControl.Controls.Add(btnOrdersTabPage.Panel);
            ribbonControl.ribbonControl.Items.Add(btnOrdersTabPage);
            #endregion Make it all visible
            #endregion Tabs
        }
    }
}
