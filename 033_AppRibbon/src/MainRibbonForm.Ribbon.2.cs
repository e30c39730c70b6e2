/*
 * Finds dock container items on this form's ribbon bar manager and the controls docked in them,
 * then uses those lookups to retitle a docked control's tab or select it in its bar.
 * FindDockedControl maps an item to its docked control, and the other lookups build on it.
 * FindControlByType and FindDockItemById walk every bar's items directly, while
 * FindDockItemForControl searches the list from LoadDockContainers. ReloadDockState resolves the
 * owner form through FindOwnerForm before selecting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Returns the first child of the item's PanelDockContainer, or null if the item is null,
        /// its Control is not a PanelDockContainer, or that panel has no children.
        /// </summary>
        internal static Control FindDockedControl(DockContainerItem p)
        {
            Object item = null;
            if (p == null) return null;
            item = (p.Control as PanelDockContainer);
            if (item == null) return null;
            if ((item as PanelDockContainer).Controls.Count<1) return null;
            return ((PanelDockContainer)item).Controls[0];
        }

        public void SetItemTextOnUi(Control ctrl, string _itemName)
        {
            // Leaves early while the form is disposed or disposing, so no Invoke is attempted on a
            // form that is going away.
            if (this.IsDisposed) return;
            if (this.Disposing) return;
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread runs this same method, which then takes the
                // else branch.
                this.Invoke(new MethodInvoker(delegate { SetItemTextOnUi(ctrl, _itemName); }));
            }
            else
            {
                var controlToItem = FindDockItemForControl(ctrl);
                if (controlToItem is DockContainerItem)
                {
                    DockContainerItem item = (controlToItem as DockContainerItem);
                    item.Text = _itemName;
                    item.Tooltip = _itemName;
                }
            }
        }

        public Control FindControlByType(Type p)
        {
            if (p == null) return null;

            foreach (Bar ribbonBarItem in this.ribbonControl.barManager.Bars)
            {
                if (ribbonBarItem == null) continue;
                if (ribbonBarItem.Items == null) continue;

                // The typed foreach casts each bar item to DockContainerItem, so every item in a
                // bar must be one.
                foreach (DockContainerItem item_ribbonPanelItem in ribbonBarItem.Items)
                {
                    if (item_ribbonPanelItem == null) continue;
                    var Control_ribbonPanelItem_foreach = FindDockedControl(item_ribbonPanelItem);
                    if (Control_ribbonPanelItem_foreach == null) continue;
                    // Matches the exact runtime type only, so a subclass of p is skipped; the
                    // first match in bar order wins.
                    if (Control_ribbonPanelItem_foreach.GetType() != p) continue;
                    return Control_ribbonPanelItem_foreach;
                }
            }
            return null;
        }

        public DockContainerItem FindDockItemForControl(Control p)
        {
            if (p == null) return null;

            // If LoadDockContainers returns anything but a List<DockContainerItem>, the cast
            // yields null and nothing is found.
            var containerList = LoadDockContainers() as List<DockContainerItem>;
            if (containerList == null) return null;

            foreach (var item_ribbonPanelItem in containerList)
            {
                if (item_ribbonPanelItem == null) continue;
                var Control_ribbonPanelItem_foreach = FindDockedControl(item_ribbonPanelItem);
                // Compares by reference, so only the very control instance docked in the item
                // matches.
                if (Control_ribbonPanelItem_foreach != p) continue;
                return item_ribbonPanelItem;
            }
            return null;
        }

        public beeDockContainerItem FindDockItemById(Guid p)
        {
            foreach (Bar ribbonBarItem in this.ribbonControl.barManager.Bars)
            {
                if (ribbonBarItem == null) continue;
                if (ribbonBarItem.Items == null) continue;

                // Each bar item must be a beeDockContainerItem for this typed loop's cast to
                // succeed.
                foreach (beeDockContainerItem item_ribbonPanelItem in ribbonBarItem.Items)
                {
                    if (item_ribbonPanelItem == null) continue;
                    if (item_ribbonPanelItem.Id != p) continue;
                    return item_ribbonPanelItem;
                }
            }
            return null;
        }

        public static void ReloadDockState(Control ctrl)
        {
            RefreshDockContainers(FindOwnerForm(ctrl), ctrl);
        }

        public static void RefreshDockContainers(MainRibbonForm p, Control ctrl)
        {
            if (p == null) return;
            if (ctrl == null) return;
            var containeItem = p.FindDockItemForControl(ctrl);
            if (!(containeItem is DockContainerItem)) return;
            foreach (Bar item_ribbonBar in p.ribbonControl.barManager.Bars)
            {
                if (item_ribbonBar == null) continue;
                if (!item_ribbonBar.Items.Contains(containeItem)) continue;
                // Only the first bar holding the item gets it selected; the loop then stops.
                item_ribbonBar.SelectedDockContainerItem = containeItem;
                return;
            }
        }
    }
}
