/*
 * Tracks which docked item is active across ribbon form instances and removes a dock item by guid
 * from any open form's bars. ClearBarsForGuid walks every form in InstanceCounts' keys,
 * CreateRibbonControl returns the active item's content on the UI thread, and the change handler
 * updates dockItem and then queues SyncChartSelection.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private static void ClearBarsForGuid(System.Guid guid)
        {
            // An empty guid is treated as nothing to remove.
            if (guid == System.Guid.Empty)
                return;
            foreach (MainRibbonForm form in InstanceCounts.Keys)
            {
                if (form == null)
                    continue;
                DevComponents.DotNetBar.DotNetBarManager manager = form.ribbonControl.BarManager;
                foreach (DevComponents.DotNetBar.Bar bar in manager.Bars)
                {
                    if (bar == null)
                        continue;
                    foreach (beeUI.beeDockContainerItem item in bar.Items)
                    {
                        if (item == null)
                            continue;
                        if (item.Guid != guid)
                            continue;
                        // Only the first match across all forms is removed, and returning at once
                        // stops enumerating the collection that was just modified.
                        bar.Items.Remove(item);
                        return;
                    }
                }
            }
        }

        private System.Windows.Forms.Control CreateRibbonControl()
        {
            if (IsDisposed || Disposing)
                return null;
            // Invoke blocks until the call finishes on the UI thread, so control is set before it
            // is returned.
            if (InvokeRequired)
            {
                System.Windows.Forms.Control control = null;
                Invoke(new System.Windows.Forms.MethodInvoker(() => control = CreateRibbonControl()));
                return control;
            }
            // Falls back to the last remembered dockItem when the manager reports no active item.
            DevComponents.DotNetBar.DockContainerItem activeItem = ribbonControl.BarManager.ActiveDockContainerItem ?? dockItem;
            return GetDockedContent(activeItem);
        }

        private void OnActiveDockContainerChanged(object sender, DevComponents.DotNetBar.ActiveDockContainerChangedEventArgs e)
        {
            try
            {
                // The outgoing strategy is deactivated before dockItem is replaced.
                if (GetDockedContent(dockItem) is IxroLio.Strategy.Controls.ctlStrategy strategy && !dockItem.IsDisposed)
                    strategy.OnDeactivated();
                if (ribbonControl.BarManager.ActiveDockContainerItem != null)
                {
                    dockItem = ribbonControl.BarManager.ActiveDockContainerItem;
                }
                else
                {
                    // With no active item, dockItem is cleared only if every bar is empty; bars
                    // holding 0 and 3 items give a count of 3, so dockItem is kept.
                    int count = 0;
                    foreach (DevComponents.DotNetBar.Bar bar in ribbonControl.BarManager.Bars)
                    {
                        if (bar == null || bar.Items == null)
                            continue;
                        count += bar.Items.Count;
                    }
                    if (count == 0)
                        dockItem = null;
                }
                if (IsDisposed || Disposing)
                    return;
                // Queued so that SyncChartSelection runs after this handler returns.
                BeginInvoke(new System.Windows.Forms.MethodInvoker(SyncChartSelection));
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
