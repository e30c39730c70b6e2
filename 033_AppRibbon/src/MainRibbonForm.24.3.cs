/*
 * Builds two ribbon tabs, a tools tab and a chart tab, and adds them to the form's ribbon control.
 * Each method follows the same steps: resolve an icon directory, create a tab with a fill-docked
 * panel, and let BuildRibbonTab prepare it. It then adds a named RibbonBar holding one
 * ItemContainer and registers both the panel and the tab with the ribbon control. The chart tab
 * also gets a periodicity drop-down, with one entry per available time frame, handled through a
 * shared PeriodEntry.
 */
namespace App.Ribbon {
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm {
        private void BuildRibbonTabs3() {
            // Resolves the folder that icons for this tab are loaded from; the same path is passed
            // to both BuildRibbonTab and BuildRibbonMenu.
            var ribbonDirectory = OrderConfirmationOptions.GetRibbonDir(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(82, '_'));
            var strategyTab = new RibbonTabItem();
            {
                strategyTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႰႣ();
                strategyTab.Style = eDotNetBarStyle.StyleManagerControlled;
            }
            // The tab is exposed to ChartTabHost before its panel and bar exist, so code reading
            // ToolsTab sees the same object that is later filled in.
            ChartTabHost.ToolsTab = strategyTab;
            var strategyPanel = new RibbonPanel();
            {
                strategyPanel.Dock = DockStyle.Fill;
                strategyTab.Panel = strategyPanel;
            }
            BuildRibbonTab(this, strategyTab, ribbonDirectory, true, false, false);
            var strategyBar = new RibbonBar();
            {
                strategyBar.Name = ResourceLookup.Ⴐ(4, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults), 8, 1178898564);
                strategyBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႨႼ();
                strategyBar.ItemSpacing = 4;
            }
            var strategyContainer = new ItemContainer();
            {
                strategyContainer.ItemSpacing = 4;
            }
            strategyBar.Items.Add(strategyContainer);
            // BuildRibbonMenu fills the container only after it has been added to the bar, so the
            // items it adds appear under this bar.
            BuildRibbonMenu(this, strategyContainer, ribbonDirectory);
            strategyTab.Panel.Controls.Add(strategyBar);
            // The panel is added as a child control of the ribbon control and the tab as an item;
            // DotNetBar shows a tab's panel only if it is hosted this way.
            ribbonControl.ribbonControl.Controls.Add(strategyTab.Panel);
            ribbonControl.ribbonControl.Items.Add(strategyTab);
        }

        private void BuildPersonalizedMenu() {
            // One PeriodEntry is shared by the periodicity button and every ChartTabMarker created
            // below, so all entries report to the same owner.
            var periodEntry = new MainRibbonForm.PeriodEntry();
            {
                periodEntry.Owner = this;
            }
            var ribbonDirectory = OrderConfirmationOptions.GetRibbonDir(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(406, 'ƛ'));
            var chartTab = new RibbonTabItem();
            {
                chartTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.ႨႼ();
                chartTab.Style = eDotNetBarStyle.StyleManagerControlled;
            }
            // AccountItem is given this form and the chart tab, so the chart tab doubles as its
            // home tab.
            AccountItem.ParentForm = this;
            AccountItem.HomeTab = chartTab;
            var chartPanel = new RibbonPanel();
            {
                chartPanel.Dock = DockStyle.Fill;
                chartTab.Panel = chartPanel;
            }
            BuildRibbonTab(this, chartTab, ribbonDirectory, true, false, false);
            var chartBar = new RibbonBar();
            {
                chartBar.Name = ResourceLookup.Ⴐ(0, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D), 0, 1178898572);
                chartBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.ႨႥ();
                chartBar.ItemSpacing = 4;
            }
            var chartContainer = new ItemContainer();
            {
                chartContainer.ItemSpacing = 4;
            }
            chartBar.Items.Add(chartContainer);
            var periodicityButton = new ButtonItem();
            {
                periodicityButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.ႨႣ();
                periodicityButton.ImagePosition = eImagePosition.Top;
                periodicityButton.ButtonStyle = eButtonStyle.ImageAndText;
                periodicityButton.AutoExpandOnClick = true;
                periodEntry.PeriodicityMenu = periodicityButton;
            }
            chartContainer.SubItems.Add(periodEntry.PeriodicityMenu);
            DataFeed.PeriodicityPair[] timeFrames = galdaLio.MultiTimeframeHistoryConstants.AvailableTimeFrames;
            var index = 0;
            // Walks the time frames in array order, so the menu lists them in that same order.
            while (index < timeFrames.Length) {
                var marker = new MainRibbonForm.ChartTabMarker();
                {
                    marker.Owner = periodEntry;
                    marker.Periodicity = timeFrames[index];
                }
                // Null entries in the time-frame array get no menu item, so the menu can have
                // fewer entries than the array.
                if (marker.Periodicity != null) {
                    var periodicityItem = new ButtonItem();
                    {
                        periodicityItem.Text = marker.Periodicity.ToString();
                        periodicityItem.ButtonStyle = eButtonStyle.TextOnlyAlways;
                        periodicityItem.Tag = marker.Periodicity;
                    }
                    // Each item's click goes to its own marker, which carries the periodicity it
                    // was built for, rather than to a handler shared by every item.
                    periodicityItem.Click += marker.ShowStrategyAnalysis;
                    marker.Owner.PeriodicityMenu.SubItems.Add(periodicityItem);
                }
                index++;
            }
            // Image.FromFile throws if the file is missing, so a missing icon under the ribbon
            // directory stops the chart tab from being built.
            periodEntry.PeriodicityMenu.Image = Image.FromFile(Path.Combine(ribbonDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('\u0093', 869900182, 6), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964867, 4, 'T')), true);
            periodEntry.PeriodicityMenu.HoverImage = Image.FromFile(Path.Combine(ribbonDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('\u001A', 869900176, 0), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(0, 8, 1871524144)), true);
            // The handler runs whenever the periodicity drop-down expands or collapses, after all
            // of its entries have been added.
            periodEntry.PeriodicityMenu.ExpandChange += periodEntry.OnPeriodicityMenuOpening;
            chartTab.Panel.Controls.Add(chartBar);
            ribbonControl.ribbonControl.Controls.Add(chartTab.Panel);
            ribbonControl.ribbonControl.Items.Add(chartTab);
        }
    }
}
