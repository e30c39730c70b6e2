using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DataFeed;
using Nevron.GraphicsCore;
using IxroLio.UI;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The menu, legend and print handlers PortfolioChartControl5's designer (.InitializeComponent) and PrintChart (.ChartPaint) wire,
    // which no piece of this version holds; from the other version's twins in PortfolioChartControl5.8.cs. GetAllTimestamps
    // (INT_Redraw, .Redraw): the dates of every strategy's history at the chart's periodicity.
    internal sealed partial class PortfolioChartControl5
    {
        private HashSet<DateTime> GetAllTimestamps()
        {
            var timestamps = new HashSet<DateTime>();
            foreach (StrategyContext ctx in portfolio.Strategies.Values)
                if (ctx?.HistoryData?.GetDataFromPeriodicity(state.CurrentPP) is ConcurrentDictionary<DateTime, PortfolioHistoryData> data)
                    timestamps.UnionWith(data.Keys);
            return timestamps;
        }

        // Twin base_ContextMenu_BeforePopupShow: with no portfolio the menu is not shown.
        private void OnMenuOpening(object sender, CancelEventArgs e) => e.Cancel = portfolio == null;

        // Twin ToolStripMenuItem_History_Click: only the clicked periodicity item stays checked.
        private void OnPeriodicityChecked(object sender, EventArgs e)
        {
            if (!((sender as ToolStripMenuItem)?.Tag is PeriodicityPair pair)) return;
            foreach (ToolStripItem item in chartMenu.Items)
                if (item is ToolStripMenuItem menuItem && menuItem.Tag is PeriodicityPair) menuItem.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;
            SetPeriodicity(pair);
        }

        // The show/hide legend item.
        private void OnVisibleChanged(object sender, EventArgs e) => chart.Legends[0].Enabled = !chart.Legends[0].Enabled;

        // reading: resets the slider to the whole strategy range.
        private void OnResetClick(object sender, EventArgs e) => rangeSlider.Range = new NRange1DD(0, rangeSlider.Maximum);

        // Twin PrintReport: a dated title over the chart.
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle bounds = e.MarginBounds;
            using (Font font = new Font("Courier New", 12f, FontStyle.Bold))
            {
                string title = "Portfolio " + DateTime.Now.ToString("dd/MM/yyyy HH:mm");
                SizeF size = e.Graphics.MeasureString(title, font);
                e.Graphics.DrawString(title, font, Brushes.Black, bounds.X + (bounds.Width - size.Width) / 2f, bounds.Y);
                bounds.Y += (int)(size.Height * 1.5);
                bounds.Height -= (int)(size.Height * 1.5);
            }
            chart.Printing.PrintPaint(e.Graphics, bounds);
        }
    }
}
