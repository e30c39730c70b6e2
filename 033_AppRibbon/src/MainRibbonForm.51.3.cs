/*
 * Tracks which docked content is active in the ribbon form. A static helper selects the dock tab
 * whose Guid matches, searching every open form. Content lookup runs on the UI thread and falls
 * back to the last remembered dock item. The change handler deactivates the previous strategy
 * control, remembers the new item, and queues a chart sync.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private static void RestoreLayouts(Guid id)
        {
            // An empty Guid means nothing to restore, so no scan happens.
            if (id == Guid.Empty)
                return;

            foreach (MainRibbonForm form in OpenForms.Keys)
            {
                foreach (Bar bar in form.ribbonControl.barManager.Bars)
                {
                    foreach (object element in bar.Items)
                    {
                        beeDockContainerItem item = element as beeDockContainerItem;
                        if (item == null || item.Guid != id)
                            continue;

                        bar.SelectedDockContainerItem = item;
                        // Stops at the first match, so any later duplicates in other bars or forms
                        // are left unselected.
                        return;
                    }
                }
            }
        }

        #region Method Instance

        private Control ResolveContent()
        {
            if (IsDisposed || Disposing)
                return null;

            if (InvokeRequired)
            {
                Control found = null;
                // Invoke blocks until the recursive call has run on the UI thread, so found is set
                // before it is returned.
                this.Invoke(new MethodInvoker(delegate
                    {
                        found = ResolveContent();
                    }));
                return found;
            }

            DockContainerItem item = ribbonControl.barManager.ActiveDockContainerItem;
            if (item == null)
                item = activeDockItem;

            return FindDockedControl(item);
        }

        private void OnActiveDockContainerChanged(object sender, ActiveDockContainerChangedEventArgs e)
        {
            try
            {
                ctlStrategy strategy = FindDockedControl(activeDockItem) as ctlStrategy;
                if (strategy != null && !activeDockItem.IsDisposed)
                    strategy.Deactivate();

                // With nothing active, the remembered item is cleared only when no bar holds any
                // items; otherwise ResolveContent can still fall back to it.
                if (ribbonControl.barManager.ActiveDockContainerItem == null)
                {
                    int count = 0;
                    foreach (Bar bar in ribbonControl.barManager.Bars)
                    {
                        if (bar != null && bar.Items != null)
                            count += bar.Items.Count;
                    }

                    if (count == 0)
                        activeDockItem = null;
                    return;
                }

                activeDockItem = ribbonControl.barManager.ActiveDockContainerItem;

                if (!this.IsDisposed && !this.Disposing)
                    base.BeginInvoke(new MethodInvoker(SyncChartWithStrategy));
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the event never throws.
                Logger.Main.Error(ex);
            }
        }
        #endregion Method Instance
    }
}
