/*
 * Builds one ribbon tab with a fill-docked panel and passes it, with the window's tab caption, to
 * the BuildRibbonTab, BuildMenuItems and BuildStrategyRibbonBar helpers. A ribbon bar holding a
 * single item container, filled by BuildMenuItems, goes on the panel, and the finished panel and
 * tab are then added to ribbonControl.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void InitializeRibbon6()
        {
            string caption = RibbonWindow.TabCaption;

            var ribbonTab = new RibbonTabItem();
            ribbonTab.Name = RibbonIcebergStrategyVolatilitySmile.TabName;
            ribbonTab.Style = eDotNetBarStyle.OfficeMobile2014;
            AboutTabPanel.ChartTab = ribbonTab;

            var ribbonPanel = new RibbonPanel();
            ribbonPanel.Dock = DockStyle.Fill;
            // The panel must be attached here, since the following steps reach it through
            // ribbonTab.Panel.
            ribbonTab.Panel = ribbonPanel;

            BuildRibbonTab(this, ribbonTab, caption, true, false, false);

            var ribbonBar = new RibbonBar();
            ribbonBar.Text = RibbonIcebergOptionsEvaluator2D.BarTitle;
            ribbonBar.Name = RibbonIcebergStrategyVolatilitySmile.BarName;
            ribbonBar.ItemSpacing = 4;

            var container = new ItemContainer();
            container.ItemSpacing = 4;
            ribbonBar.Items.Add(container);

            BuildMenuItems(this, container, caption);
            // The bar is added only after BuildMenuItems has filled its container.
            ribbonTab.Panel.Controls.Add(ribbonBar);

            BuildStrategyRibbonBar(this, ribbonTab, caption, false, false, false, out _, false, out _);

            // The panel and the tab are added to ribbonControl last, once the tab is fully built.
            ribbonControl.Controls.Add(ribbonTab.Panel);
            ribbonControl.Items.Add(ribbonTab);
        }
    }
}
