using IxroLio.Portfolio.Properties;
using static IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Portfolio;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryPanel : AbstractPartControl
    {
        /// <summary>
        /// Ticks each menu item whose Tag holds a PeriodicityPair equal to the current
        /// periodicityPair and clears the rest; items with no PeriodicityPair tag are left as they
        /// are. Returns true only if at least one item ended up ticked.
        /// </summary>
        private bool SyncPeriodicityItems(List<ToolStripMenuItem> m)
        {
            if(periodicityPair == null || m == null)
                return false;

            // The comparison is done on the length in seconds, so two different PeriodicityPair objects
            // with the same period count as a match.
            int selPer = periodicityPair.Seconds;

            bool ret = false; //if false => tag param in control != table param

            foreach(ToolStripMenuItem btn in m)
            {
                if(btn == null) continue;

                object o = btn.Tag as PeriodicityPair;
                if(!(o is PeriodicityPair)) continue;

                btn.Checked = ((PeriodicityPair)o).Seconds == selPer;

                ret |= btn.Checked;
            }

            return ret;
        }

        private void OnPeriodicityItemClicked(object sender, EventArgs e)
        {
            ToolStripMenuItem ddi;
            if((ddi = sender as ToolStripMenuItem) == null) return;

            // a radiobutton changed checked state.
            // I must (re)check the one that changed and
            // uncheck all others in group

            PeriodicityPair o = ddi.Tag as PeriodicityPair;
            if(o == null) return;

            // All period items are cleared before the clicked one is ticked, so the clicked item
            // is the only one left checked.
            quickAlerts.dailyBtn.Checked = false;
            exportMenuItem.Checked = false;
            quickAlerts.weeklyBtn.Checked = false;
            fifteenMinuteItem.Checked = false;
            refreshMenuItem.Checked = false;
            clearMenuItem.Checked = false;
            quickAlerts.monthlyBtn.Checked = false;
            quickAlerts.squareBarsBtn.Checked = false;
            quickAlerts.squareDaysBtn.Checked = false;
            quickAlerts.squareWeeksBtn.Checked = false;

            ddi.Checked = true;
            // The period is applied only after the menu state is set.
            ApplyPeriodicity(o);
        }
    }
}
