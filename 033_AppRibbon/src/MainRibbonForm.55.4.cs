/*
 * Tracks docked container items across ribbon forms: it finds and hands off a bar item matching a
 * Guid, resolves the control shown by the active dock item, and reacts when the active dock
 * container changes. ReleaseDockedBars walks each form in FormRefCounts, each bar of that form's
 * bar manager and each item in turn. The other two methods read ActiveGroupState.barManager and
 * share the dockContainerItem field, which the change handler updates and ResolveActiveControl
 * falls back to.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private static void ReleaseDockedBars(System.Guid p)
        {
            // An empty Guid returns at once, so no form is scanned.
            if (p == System.Guid.Empty)
            {
                return;
            }
            foreach (MainRibbonForm form in FormRefCounts.Keys)
            {
                if (form == null)
                {
                    continue;
                }
                foreach (DevComponents.DotNetBar.Bar bar in form.ActiveGroupState.barManager.Bars)
                {
                    if (bar == null)
                    {
                        continue;
                    }
                    foreach (beeUI.beeDockContainerItem item in bar.Items)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        if (p.Equals(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႥႠ<beeUI.beeDockContainerItem>(item, 886, 776)))
                        {
                            brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႳႷ<DevComponents.DotNetBar.DockContainerItem, DevComponents.DotNetBar.Bar>(bar, item, 707, 'ʗ');
                            // Returning here means at most one item across all forms is passed to
                            // ႳႷ, the first whose ႥႠ result equals p.
                            return;
                        }
                    }
                }
            }
        }

        private System.Windows.Forms.Control ResolveActiveControl()
        {
            // MethodInvoker returns nothing, so the capture object carries the owner in and the
            // resolved control back out.
            MainRibbonForm.ActiveControlCapture capture = new MainRibbonForm.ActiveControlCapture();
            capture.owner = this;
            if (base.IsDisposed || base.Disposing)
            {
                return null;
            }
            if (base.InvokeRequired)
            {
                // Cleared first so that null comes back if the marshalled call does not set it.
                capture.activeControl = null;
                WatchlistSettingsPanel.InvokeControl<System.Windows.Forms.Control, System.Delegate>(this, new System.Windows.Forms.MethodInvoker(capture.CaptureActiveControl), 85, 121);
                return capture.activeControl;
            }
            DevComponents.DotNetBar.DockContainerItem item = ActiveGroupState.barManager.ActiveDockContainerItem;
            if (item == null)
            {
                // When the manager reports no active item, the last item remembered by the change
                // handler is used instead.
                item = dockContainerItem;
            }
            return GetDockedControl(item);
        }

        private void OnActiveDockContainerChanged(object p, DevComponents.DotNetBar.ActiveDockContainerChangedEventArgs @as)
        {
            try
            {
                IxroLio.Strategy.Controls.ctlStrategy strategy = (object)GetDockedControl(dockContainerItem) as IxroLio.Strategy.Controls.ctlStrategy;
                // The strategy control is handed to Ⴜ only when its item is not displayed.
                if (strategy != null && !CommissionCalculatorForm.IsItemDisplayed<DevComponents.DotNetBar.BaseItem>(dockContainerItem, 195, 249))
                {
                    brameDor.GlobalWorkspace.Ⴜ<IxroLio.Strategy.Controls.ctlStrategy>(strategy, 171, 'Ê');
                }
                if (ActiveGroupState.barManager.ActiveDockContainerItem != null)
                {
                    dockContainerItem = ActiveGroupState.barManager.ActiveDockContainerItem;
                }
                else
                {
                    // The remembered item is cleared only when no bar holds any item; otherwise
                    // the previous item is kept.
                    int count = 0;
                    foreach (DevComponents.DotNetBar.Bar bar in ActiveGroupState.barManager.Bars)
                    {
                        if (bar != null && bar.Items != null)
                        {
                            count += bar.Items.Count;
                        }
                    }
                    if (count == 0)
                    {
                        dockContainerItem = null;
                    }
                }
                if (base.IsDisposed || base.Disposing)
                {
                    return;
                }
                // Queues ProcessDockContainerItem to run after this handler returns, and is
                // skipped once the form is disposing.
                base.BeginInvoke(new System.Windows.Forms.MethodInvoker(ProcessDockContainerItem));
            }
            catch (System.Exception ex)
            {
                // Errors are logged rather than rethrown, so the event source is not interrupted.
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
