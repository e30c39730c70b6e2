/*
 * Manages dock tabs, which are items in the bars of the ribbon's bar manager. New content is
 * wrapped in a filling panel and added as a tab to the focused bar or the status bar. Closing a
 * tab selects a neighbouring tab and reactivates content. A reload marks every tab in
 * dockItemCounts, closes it, and then pumps messages until the marks are gone; ResetOpenForms runs
 * this reload for each open form.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using System.Drawing.Drawing2D;
using System.Threading;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// The foreach casts each item, so an item of another type throws; the error is logged and
        /// only the items gathered before it are returned.
        /// </summary>
        internal List<DockContainerItem> LoadDockContainers()
        {
            List<DockContainerItem> list = new List<DockContainerItem>();
            try
            {
                foreach (DevComponents.DotNetBar.Bar daybar in ribbonControl.barManager.Bars)
                {
                    if (daybar == null || daybar.Items == null)
                        continue;

                    foreach (DockContainerItem witem in daybar.Items)
                    {
                        list.Add(witem);
                    }

                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            return list;
        }

        internal void ReloadDockContainers()
        {
            // Waits, pumping window messages, while lastTicks is positive, but gives up after
            // 60000 ms so the reload still proceeds.
            int start = Environment.TickCount;
            while (Interlocked.Read(ref ribbonControl.lastTicks) >= 1 && Environment.TickCount - start <= 60000)
            {
                Application.DoEvents();
            }

            // The caller's layout suspension state is saved so the finally block can restore it
            // instead of leaving layout suspended.
            bool suspendLayout = ribbonControl.barManager.SuspendLayout;

            try
            {
                ribbonControl.barManager.SuspendLayout = true;
                List<DockContainerItem> dock = LoadDockContainers();
                if (dock == null)
                    return;

                foreach (DockContainerItem p in dock)
                {
                    if (p == null)
                        continue;
                    // Marks each closing tab with 1, and a duplicate entry is simply reset to 1;
                    // the wait below depends on these marks.
                    dockItemCounts.AddOrUpdate(p, 1, (t, old) => 1);
                    statusBar.CloseDockTab(p);
                }

                // Ends only once entries are removed from dockItemCounts outside this method;
                // pumping messages lets that close handling run.
                while (dockItemCounts.Count > 0)
                {
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            finally
            {
                ribbonControl.barManager.SuspendLayout = suspendLayout;
            }
        }

        internal void SelectDockContainer(DockContainerItem p)
        {
            if (p == null)
                return;
            foreach (DevComponents.DotNetBar.Bar bar in ribbonControl.barManager.Bars)
            {
                if (bar == null || bar.Items == null)
                    continue;
                if (!bar.Items.Contains(p))
                    continue;

                // Picks the tab that slides into p's slot, or the previous tab when p is last.
                // With three tabs and p at index 2, index 1 is selected; a lone tab gives -1, so
                // nothing is selected.
                int selectedIndex = bar.Items.IndexOf(p);
                if (selectedIndex == bar.Items.Count - 1)
                    --selectedIndex;
                bar.CloseDockTab(p);

                // Removing the bar changes the Bars collection being enumerated, which is why the
                // loop breaks here.
                if (bar.Items.Count == 0 && bar != statusBar)
                {
                    ribbonControl.barManager.RemoveBar(bar);
                    break;
                }

                if (selectedIndex >= 0)
                    bar.SelectedDockTab = selectedIndex;
            }

            // Content is activated again whether or not p was found in any bar.
            ActivateContent(ResolveContent(), true);
        }

        internal static void ResetOpenForms()
        {
            int count = 0;
            // The keys are copied first so a reload that changes OpenForms cannot break the
            // enumeration. IsLoaded stays true during the reload, and every form after the first
            // gets its window refreshed.
            foreach (MainRibbonForm form in new List<MainRibbonForm>(OpenForms.Keys))
            {
                form.IsLoaded = true;
                form.ReloadDockContainers();
                form.IsLoaded = false;
                if (count != 0)
                    brameDor.MethodExtensions.RefreshWindow(form);
                count++;
            }
        }

        internal beeUI.beeDockContainerItem CreateDockContainer(Control form, string titleForm, ChartDisplayMode type, Guid id)
        {
            int itemType = (int)type;
            var panel = new PanelDockContainer();
            if (form != null)
            {
                form.Dock = DockStyle.Fill;
                panel.Controls.Add(form);
            }
            beeUI.beeDockContainerItem itemBase = new beeUI.beeDockContainerItem(id);
            itemBase.Text = titleForm;
            itemBase.Control = panel;
            itemBase.Tag = itemType;
            itemBase.Name = titleForm;
            itemBase.MouseUp += ShowDockMenuOnClick;
            DevComponents.DotNetBar.Bar bar = null;
            // Falls back to the status bar when nothing has focus or the focused item has no bar.
            if (ribbonControl.barManager.GetFocusItem() != null)
                bar = ribbonControl.barManager.GetItemBar(ribbonControl.barManager.GetFocusItem());
            if (bar == null)
                bar = statusBar;
            bar.Items.Add(itemBase);
            bar.Visible = true;
            bar.ShowToolTips = true;
            bar.RecalcLayout();
            bar.SelectedDockContainerItem = itemBase;
            panel.Focus();
            return itemBase;
        }

        internal static void AttachControlToContainer(Control control, beeUI.beeDockContainerItem item)
        {
            if (control == null)
                return;
            if (item == null)
                return;

            // Leaves the panel unchanged if it already holds the control; otherwise the control
            // replaces all of the panel's children.
            PanelDockContainer panel = item.Control as PanelDockContainer;
            if (panel == null)
            {
                panel = new PanelDockContainer();
                item.Control = panel;
            }

            if (panel.Controls.Contains(control))
                return;

            panel.Controls.Clear();
            panel.Controls.Add(control);
        }
    }
}
