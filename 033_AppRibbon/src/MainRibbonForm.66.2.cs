/*
 * Finds docked panels inside the ribbon form's dock bars and acts on them. GetDockedContent
 * unwraps a dock item to the first child control of its PanelDockContainer. The lookup methods use
 * it to map a control type or a control instance back to its dock item, and
 * FindDockContainerByGuid finds an item by Guid instead. Found items are then relabeled with text
 * and tooltip, or made the selected item of the bar that holds them. SetItemLabel runs its update
 * on the UI thread through Invoke when called from another thread, and does nothing once the form
 * is disposed or disposing.
 */
using beeUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal ChartPanel3 ChartTab;

        internal ChartPanel4 HomeTab;

        internal AlertsPanel3 AlertsPanel;

        internal OptionsPanel3 OptionsTab;

        internal WhatIfPanel StatusPanel;

        internal AlertsPanel2 ChartPanel;

        private SettingsPanel settingsPanel;

        internal StatusPanel2 statusPanel2;

        internal AlertHost Alerts;

        internal AlertsListControl AlertsList;

        internal AlertNotifier Tabs;

        private static string DefaultTitle;

        internal AlertControls AlertPanel;

        internal AlertsTabPanel AlertsTab;

        private AlertPanel2 activeDockTarget;

        internal ActiveSearchType ActiveSearch;

        internal AccountTabSection WatchlistPanel;

        internal AccountPanel statusBar;

        internal AccountMenuGroup AccountMenu;

        internal static MainRibbonForm Instance2;

        private bool isLoaded2;

        private DockContainerItem dockItem;

        /// <summary>
        /// Its Manager.Bars collection is what ResolveControlForType, FindDockContainerByGuid and
        /// RebindControlItem walk, scanning each bar's Items in order, so the first match in bar
        /// order wins.
        /// </summary>
        private ChartTimers.BarManagerHost ribbonControl;

        /// <summary>
        /// Returns null unless p is non-null, its Control is a PanelDockContainer, and that
        /// container has at least one child; only the child at index 0 counts as the docked
        /// content.
        /// </summary>
        internal static Control GetDockedContent(DockContainerItem p)
        {
            PanelDockContainer panelDockContainer = null;
            if (p != null)
            {
                panelDockContainer = p.Control as PanelDockContainer;
                if (panelDockContainer != null)
                {
                    if (panelDockContainer.Controls.Count >= 1)
                    {
                        return panelDockContainer.Controls[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public void SetItemLabel(Control p, string s)
        {
            // The disposal checks come first, so a label update that arrives during shutdown is
            // dropped instead of touching the form or calling Invoke on it.
            if (IsDisposed)
            {
                return;
            }
            if (Disposing)
            {
                return;
            }

            // A local function lets the same lookup and assignment run either directly or through
            // Invoke; if p has no dock item, nothing changes.
            void ApplyLabel()
            {
                if (FindDockItem(p) is DockContainerItem containerItem)
                {
                    containerItem.Text = s;
                    containerItem.Tooltip = s;
                }
            }

            if (InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has applied the label, so the text
                // is already set when SetItemLabel returns.
                Invoke(new MethodInvoker(ApplyLabel));
            }
            else
            {
                ApplyLabel();
            }
        }

        public Control ResolveControlForType(Type p)
        {
            if (p != null)
            {
                foreach (Bar bar in ribbonControl.Manager.Bars)
                {
                    if (bar == null || bar.Items == null)
                    {
                        continue;
                    }
                    foreach (DockContainerItem containerItem in bar.Items)
                    {
                        // The match uses the exact runtime type, so an instance of a subclass of p
                        // does not match; the first hit in bar order is returned.
                        if (containerItem is DockContainerItem && GetDockedContent(containerItem) is Control control && control.GetType() == p)
                        {
                            return control;
                        }
                    }
                }

                return null;
            }
            else
            {
                return null;
            }
        }

        public DockContainerItem FindDockItem(Control p)
        {
            if (p != null)
            {
                // The result rests on GetDockItems returning a List<DockContainerItem>; otherwise
                // it is null. Items are compared by reference against their docked content.
                if (GetDockItems() is List<DockContainerItem> containerItemList)
                {
                    foreach (DockContainerItem containerItem in containerItemList)
                    {
                        if (containerItem != null && GetDockedContent(containerItem) == p)
                        {
                            return containerItem;
                        }
                    }

                    return null;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public beeDockContainerItem FindDockContainerByGuid(Guid p)
        {
            foreach (Bar bar in ribbonControl.Manager.Bars)
            {
                if (bar == null || bar.Items == null)
                {
                    continue;
                }
                foreach (beeDockContainerItem containerItem in bar.Items)
                {
                    // Null items are skipped, and if several items share a Guid, the first in bar
                    // order is returned.
                    if (containerItem != null && containerItem.Guid == p)
                    {
                        return containerItem;
                    }
                }
            }

            return null;
        }

        public static void RefreshControlOwner(Control p)
        {
            // If FindOwnerForm yields null, RebindControlItem does nothing.
            RebindControlItem(FindOwnerForm(p), p);
        }

        public static void RebindControlItem(MainRibbonForm p, Control s)
        {
            // Proceeds only when both arguments are non-null and s is the docked content of one of
            // p's dock items.
            if (p != null && s != null && p.FindDockItem(s) is DockContainerItem containerItem)
            {
                foreach (Bar bar in p.ribbonControl.Manager.Bars)
                {
                    // Only the first bar whose Items contains the item gets it selected, and the
                    // early return leaves later bars untouched; if no bar contains it, nothing is
                    // selected.
                    if (bar is Bar && bar.Items.Contains(containerItem))
                    {
                        bar.SelectedDockContainerItem = containerItem;
                        return;
                    }
                }
            }
        }

    }
}
