/*
 * Keeps periodicity menu items in step with the chart state's current periodicity, and changes the
 * periodicity when one of them is clicked. UpdateMenuItems checks each item whose tagged
 * PeriodicityPair hashes the same as state.Periodicity. HandleMenuItemClick clears a fixed set of
 * other menu items, checks the clicked item and passes its pair to SetPeriodicity.
 */
using DataFeed;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PortfolioCharts
{
  internal sealed partial class ChartPartControl2 : AbstractPartControl
  {
    private bool UpdateMenuItems(List<ToolStripMenuItem> menuItems)
    {
      // With no periodicity set or no list given, no item is touched and false is returned.
      if (this.state.Periodicity == null || menuItems == null)
      {
        return false;
      }
      // Items are matched by comparing hashes, not references, so a separate pair instance with
      // the same hash still counts as current.
      int current = ComparisonHelper.GetHash<PeriodicityPair>(this.state.Periodicity, 762, 651);
      bool result = false;
      foreach (ToolStripMenuItem toolStripMenuItem in menuItems)
      {
        // Null entries, and items whose tag is not a PeriodicityPair, keep their check state.
        if (toolStripMenuItem == null)
        {
          continue;
        }
        PeriodicityPair periodicityPair = HedgeSettingsForm.GetToolStripItemTag<ToolStripItem>(toolStripMenuItem, 39, '~') as PeriodicityPair;
        if (periodicityPair != null)
        {
          HedgeChartControl.SetMenuItemChecked<ToolStripMenuItem>(toolStripMenuItem, ComparisonHelper.GetHash<PeriodicityPair>(periodicityPair, 935, 982) == current, '\u0147', 359);
          // The result is true once any tagged item reports checked, so false means no listed item
          // matched the current periodicity.
          result |= ChartElementHelper.IsChecked<ToolStripMenuItem>(toolStripMenuItem, 426, 507);
        }
      }
      return result;
    }

    private void HandleMenuItemClick(object sender, EventArgs e)
    {
      ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
      if (toolStripMenuItem == null)
      {
        return;
      }
      PeriodicityPair periodicityPair = HedgeSettingsForm.GetToolStripItemTag<ToolStripItem>(toolStripMenuItem, 300, '\u0175') as PeriodicityPair;
      // A click on an item without a PeriodicityPair tag changes nothing.
      if (periodicityPair == null)
      {
        return;
      }
      // These check marks are cleared before the clicked item is checked, so the clicked item is
      // the only one of them left checked.
      HedgeChartControl.SetMenuItemChecked<ToolStripMenuItem>(this.state.ZoomInMenuItem, false, '\u018C', 428);
      HedgeChartControl.SetMenuItemChecked<ToolStripMenuItem>(this.contextMenuItem, false, '>', 30);
      HedgeChartControl.SetMenuItemChecked<ToolStripMenuItem>(this.state.ZoomOutMenuItem, false, '\u0178', 344);
      HedgeChartControl.SetMenuItemChecked<ToolStripMenuItem>(this.state.ResetZoomMenuItem, false, '\u0398', 952);
      HedgeChartControl.SetMenuItemChecked<ToolStripMenuItem>(this.state.ExportMenuItem, false, '\u021F', 575);
      HedgeChartControl.SetMenuItemChecked<ToolStripMenuItem>(this.state.PrintMenuItem, false, '\u03D1', 1009);
      this.state.SettingsMenuItem.Checked = false;
      this.hideMenuItem.Checked = false;
      this.menuDaily.Checked = false;
      this.exportMenuItem.Checked = false;
      toolStripMenuItem.Checked = true;
      this.SetPeriodicity(periodicityPair);
    }
  }
}
