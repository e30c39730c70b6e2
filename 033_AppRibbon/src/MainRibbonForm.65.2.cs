/*
 * Manages the ribbon form's docked panels: it collects the dock container items from every bar,
 * and it creates, fills, removes and refreshes them. GetDockItems feeds RefreshDockItems, which
 * marks each item in dockIndexes, detaches it from DockBar and then pumps messages until that map
 * is emptied elsewhere. RemoveDockItem and RefreshAllInstances both end by rebuilding the ribbon.
 * CreateDockItem wraps a control in a PanelDockContainer and places it on the bar of the focused
 * item, or on DockBar if there is none.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns the DockContainerItem entries of all bars in bar order; if enumeration throws,
        /// the error is logged and the items found so far are returned.
        /// </summary>
        internal List<DockContainerItem> GetDockItems()
        {
            var dockMenus = new List<DockContainerItem>();
            try
            {
                foreach (Bar bar in ribbonControl.BarManager.Bars)
                {
                    if (bar as Bar == null) continue;
                    if (bar.Items == null) continue;
                    foreach (object item in bar.Items)
                    {
                        if (item is DockContainerItem)
                            dockMenus.Add(item as DockContainerItem);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }

            return dockMenus;
        }

        internal void RefreshDockItems()
        {
            var startingTicks = Environment.TickCount;
            // Pumps messages while lastUpdateTicks is positive, giving up after 60000 ms; int
            // subtraction of TickCount keeps the elapsed time correct across wraparound.
            while (Interlocked.Read(ref lastUpdateTicks) >= 1)
            {
                if (Environment.TickCount - startingTicks > 60000)
                    break;
                Application.DoEvents();
            }

            // The prior SuspendLayout value is kept so the finally block restores it rather than
            // forcing false.
            var Suspended = ribbonControl.BarManager.SuspendLayout;
            try
            {
                ribbonControl.BarManager.SuspendLayout = true;

                var items = this.GetDockItems();
                if (items is List<DockContainerItem>)
                {
                    foreach (var item in items as List<DockContainerItem>)
                    {
                        if (item is DockContainerItem DockItem)
                        {
                            // Every item is set to 1 whether or not it was already present.
                            dockIndexes.AddOrUpdate(DockItem, 1, (I, _) => 1);
                            ribbonControl.DockBar.Items.Remove(DockItem);
                        }
                    }

                    // Nothing here removes entries, so this loop ends only when other code drains
                    // dockIndexes, and it has no time limit.
                    while (dockIndexes.Count > 0)
                    {
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            finally
            {
                ribbonControl.BarManager.SuspendLayout = Suspended;
            }
        }

        internal void RemoveDockItem(DockContainerItem p)
        {
            if (p == null) return;

            // Iterates over a copy because RemoveBar changes the Bars collection.
            var bars = ribbonControl.BarManager.Bars.Cast<Bar>().ToList();

            foreach (Bar bar in bars)
            {
                if (bar as Bar == null) continue;
                if (bar.Items == null) continue;
                if (!bar.Items.Contains(p)) continue;

                int DockTabIndex = bar.Items.IndexOf(p);
                // If the last tab is removed, the one before it is selected. For example, with
                // three tabs and p at index 2, tab 1 is selected; a sole tab gives -1 and nothing
                // is selected.
                if (DockTabIndex == bar.Items.Count - 1) DockTabIndex--;

                bar.Items.Remove(p);

                // An emptied bar is dropped unless it is DockBar, which always stays.
                if (bar.Items.Count == 0 && bar != ribbonControl.DockBar)
                {
                    ribbonControl.BarManager.RemoveBar(bar);
                    continue;
                }

                if (DockTabIndex >= 0) bar.SelectedDockTab = DockTabIndex;
            }

            this.ApplyRibbonTabs(this.CreateRibbonControl(), true);
        }

        internal static void RefreshAllInstances()
        {
            int count = 0;
            List<MainRibbonForm> forms = InstanceCounts.Keys.ToList();
            foreach (var _form in forms)
            {
                // isLoaded3 is true only for the duration of that form's refresh.
                _form.isLoaded3 = true;
                _form.RefreshDockItems();

                _form.isLoaded3 = false;

                // Only the first form in key order stays open; every later one is closed after it
                // is refreshed.
                if (count != 0)
                    _form.Close();

                count++;
            }
        }

        internal beeDockContainerItem CreateDockItem(Control p, string name, ViewMode TabPosition, Guid guid)
        {
            int iTabPosition = (int)TabPosition;

            PanelDockContainer PnlDock = new PanelDockContainer();
            if (p != null)
                p.Dock = DockStyle.Fill;
            PnlDock.Controls.Add(p);

            var ret = new beeDockContainerItem(guid);
            ret.Name = name;
            ret.Control = PnlDock;
            ret.SetTabPosition(iTabPosition);
            ret.Text = name;

            ret.MouseMove += OnContextMenuOpening;

            // The new item joins the bar that holds the focused item, falling back to DockBar.
            Bar targetBar = null;
            var activeItem = ribbonControl.BarManager.FocusedItem;
            if (activeItem != null)
                targetBar = activeItem.ContainerControl as Bar;
            if (targetBar == null)
                targetBar = ribbonControl.DockBar;

            targetBar.Items.Add(ret);
            targetBar.Visible = true;

            targetBar.ShowToolTips = true;
            targetBar.RecalcLayout();
            // The item is selected after the layout is recalculated so that its tab is shown.
            targetBar.SelectedDockContainerItem = ret;

            PnlDock.Focus();
            return ret;
        }

        internal static void SetDockContent(Control p, beeDockContainerItem item)
        {
            if (p == null || item == null)
                return;

            var dockContainer = item.Control as PanelDockContainer;
            if (dockContainer == null)
            {
                dockContainer = new PanelDockContainer();
                item.Control = dockContainer;
            }

            // If p is already hosted here, the panel is left untouched; otherwise any existing
            // content is replaced.
            if (dockContainer.Controls.Contains(p))
                return;

            dockContainer.Controls.Clear();
            dockContainer.Controls.Add(p);
        }
    }
}
