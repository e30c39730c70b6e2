/*
 * Keeps the form's record of the active docked panel in step with the DotNetBar dock manager, and
 * hands out that panel's control to callers on any thread. ClearSessionDockItems walks every form
 * in InstanceCounts, then each form's bars and their dock items, to find the item for a session.
 * ResolveActiveControl falls back to settingsPanel.DockItem when no container is active.
 * OnActiveDockContainerChanged updates settingsPanel.DockItem and then queues
 * ApplyChartSelectionToStrategy, so that field is the state the two paths share.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using Nevron.UI.WinForm.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region # Members

        #endregion

        #region # Docking

        /// <summary>
        /// Selects the docked item that belongs to the given session in any open form.
        /// </summary>
        private static void ClearSessionDockItems(Guid sessionGuid)
        {
            // A session GUID that the comparison treats as equal to Guid.Empty ends the search
            // before any form is scanned.
            if (ViewControlHelpers.AreGuidsEqual(sessionGuid, Guid.Empty, 223, '\u00B2'))
            {
                return;
            }

            // Null forms, bars and items are skipped, so one bad entry does not stop the scan.
            foreach (MainRibbonForm form in InstanceCounts.Keys)
            {
                if (form == null)
                {
                    continue;
                }

                foreach (Bar bar in form.barManager.Bars)
                {
                    if (bar == null)
                    {
                        continue;
                    }

                    foreach (beeDockContainerItem item in brameDor.frmConnectDataFeed.GetBarItems<Bar>(bar, 883, '\u0334'))
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        // The search ends at the first match in the first form that has one, so at
                        // most one item is selected even if several forms hold the same session.
                        if (ViewControlHelpers.AreGuidsEqual(StrategyForm.GetDockGuid<beeDockContainerItem>(item, 219, '\u00BE'), sessionGuid, 425, '\u01C4'))
                        {
                            RibbonApps.SetSelectedItem<Bar, DockContainerItem>(bar, item, '\u029E', 695);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cross-thread safe method to return the control of the active docked panel.
        /// </summary>
        private Control ResolveActiveControl()
        {
            var finder = new ContentControlFinder();
            finder.Form = this;

            // A disposing or disposed form has no panel control to hand out, so the caller gets null
            // (as its twin ResolveActiveControl in MainRibbonForm.55.4.cs).
            if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, '\u03CE', 999))
            {
                return null;
            }

            if (TradingSettingsPanel.IsControlReady<Control>(this, 683, 689))
            {
                return null;
            }

            // Off the UI thread, the lookup runs on the form's thread through finder, which stores
            // its result in finder.Control. That field is reset first, so the caller reads only
            // what this call found.
            if (InvokeRequired)
            {
                finder.Control = null;
                RibbonNewsReader.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(finder.FindContentControl), '\u0360', 777);
                return finder.Control;
            }

            // When no container is active, the item last recorded in settingsPanel.DockItem is
            // used instead.
            DockContainerItem item = (DockContainerItem)RibbonIcebergStrategyVolatilityCone.GetActiveDockContainer<DotNetBarManager>(barManager, 279, 347);
            if (item == null)
            {
                item = settingsPanel.DockItem;
            }

            return FindDockContainerControl(item);
        }

        private void OnActiveDockContainerChanged(object sender, ActiveDockContainerChangedEventArgs e)
        {
            try
            {
                // The strategy control of the previously recorded item is read before
                // settingsPanel.DockItem is overwritten below.
                ctlStrategy strategy = FindDockContainerControl(settingsPanel.DockItem) as ctlStrategy;
                if (strategy != null && !RibbonIcebergStrategyGridAnalysis.IsDisplayed<BaseItem>(settingsPanel.DockItem, 42, 95))
                {
                    RibbonIcebergStrategyComparison.ApplyStrategyCommand<ctlStrategy>(strategy, '\u0385', 1011);
                }

                if (RibbonIcebergStrategyVolatilityCone.GetActiveDockContainer<DotNetBarManager>(barManager, 535, 603) != null)
                {
                    settingsPanel.DockItem = RibbonIcebergStrategyVolatilityCone.GetActiveDockContainer<DotNetBarManager>(barManager, 475, 407) as DockContainerItem;
                }
                else
                {
                    // Items are summed across all bars, skipping bars whose item collection is
                    // null. For example, bars with 0 and 3 items give 3, so the handler returns,
                    // keeps the old DockItem and queues nothing. Only a total of 0 clears it.
                    int count = 0;
                    foreach (Bar bar in barManager.Bars)
                    {
                        if (bar == null)
                        {
                            continue;
                        }

                        if (brameDor.frmConnectDataFeed.GetBarItems<Bar>(bar, 257, '\u0146') == null)
                        {
                            continue;
                        }

                        count += ProgressPanel.CountItems(brameDor.frmConnectDataFeed.GetBarItems<Bar>(bar, 575, '\u0278'), 986, 1008);
                    }

                    if (count != 0)
                    {
                        return;
                    }

                    settingsPanel.DockItem = null;
                }

                // BeginInvoke fails on a disposed or disposing control, so scheduling is skipped
                // in that case.
                if (IsDisposed || Disposing)
                {
                    return;
                }

                // BeginInvoke queues the call to run after this handler returns, not inside it.
                BeginInvoke(new MethodInvoker(ApplyChartSelectionToStrategy));
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so it does not escape into the dock
                // manager that raised the event.
                zalneBex.Logger.Main.Error(ex);
            }
        }

        #endregion
    }
}
