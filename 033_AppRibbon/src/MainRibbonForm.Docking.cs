// Not in the source: the closed-tab handler and the chart
// subscription the start's constructor, RefreshDockItems, LoadRibbonCharts and OpenChart call, and
// the counters and tab list RefreshDockItems and OnDockTabClosing2 use. Their bodies stand only in other
// versions' pieces (MainRibbonForm.53.3.cs DockTabClosing, 57.4.cs OnDockTabClosing, 61.2.cs
// WireChartEvents); here they use the start's names.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    /// <summary>
    /// The work still running on docked tabs (read before a tab is torn down), the tabs that
    /// RefreshDockItems has asked to close and that the closed-tab handler has not yet released,
    /// and the ids of the docked tabs in the order they were last active (OnDockTabClosing2 drops
    /// a closed tab's id and returns to the last one).
    /// </summary>
    internal static class AppCounters
    {
        internal static long PendingOperations;

        internal static readonly ConcurrentDictionary<DockContainerItem, int> PendingCloses = new ConcurrentDictionary<DockContainerItem, int>();

        internal static readonly List<Guid> ActiveDockIds = new List<Guid>();
    }

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Runs once a docked tab is closed: the tab leaves its bar (an emptied bar other than
        /// ribbonBar is removed), its panel is disposed and its pending close is released.
        /// </summary>
        private void OnDockTabClosing(object sender, DockTabClosingEventArgs e)
        {
            try
            {
                if (e == null || e.DockContainerItem == null)
                {
                    return;
                }
                Bar emptyBar = null;
                foreach (Bar bar in barManager.Bars)
                {
                    if (bar.Items == null || !bar.Items.Contains(e.DockContainerItem))
                    {
                        continue;
                    }
                    int index = bar.Items.IndexOf(e.DockContainerItem);
                    if (index == bar.Items.Count - 1)
                    {
                        index--;
                    }
                    bar.Items.Remove(e.DockContainerItem);
                    if (bar.Items.Count == 0 && bar != ribbonBar)
                    {
                        emptyBar = bar;
                        break;
                    }
                    if (index >= 0)
                    {
                        bar.SelectedDockTab = index;
                    }
                    break;
                }
                if (emptyBar != null)
                {
                    barManager.RemoveBar(emptyBar);
                }
                PanelDockContainer panel = e.DockContainerItem.Control as PanelDockContainer;
                if (panel != null)
                {
                    panel.Dispose();
                }
                e.DockContainerItem.Control = null;
                int pending;
                AppCounters.PendingCloses.TryRemove(e.DockContainerItem, out pending);
                e.DockContainerItem.Dispose();
            }
            finally
            {
                OnActiveDockContainerChanged(this, null);
            }
        }

        /// <summary>
        /// One ChartEventHandlers per chart; each of its handlers is hooked to the chart event its
        /// work answers (title, ribbon items, group selection, order manager, history loaded).
        /// </summary>
        private static void SubscribeChartEvents(beeChart.ctlChart2 chart)
        {
            ChartEventHandlers handlers = new ChartEventHandlers();
            handlers.Chart = chart;
            if (handlers.Chart == null)
            {
                return;
            }
            handlers.Chart.OnChangeChartTitle += new System.EventHandler(handlers.OnChartRefresh);
            handlers.Chart.OnShowRibbonItems += new System.EventHandler(handlers.OnChartLayoutChanged);
            handlers.Chart.OnChartGroupChanged += new System.EventHandler(handlers.OnChartSelectionChanged);
            handlers.Chart.OnCreateOrderManager += new System.EventHandler(handlers.OnChartClosed);
            handlers.Chart.OnAfterHistoryDownload += new System.EventHandler(handlers.OnChartActivated);
        }
    }
}
