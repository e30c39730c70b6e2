/*
 * Maps hosted controls to the dock items of the ribbon form's active bar manager, and back again.
 * A dock item's control is the first child of its panel. Items are found by that control, by the
 * control's exact type, or by the item's id. ApplyItemText and RefreshBars use the control lookup
 * to retitle an item or to select it in its bar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns the first control hosted by the panel of a dock item.
        /// </summary>
        internal static Control GetDockedControl(DockContainerItem di)
        {
            if (di == null)
                return null;

            var dpc = di.Control as PanelDockContainer;
            if (dpc == null)
                return null;

            // Only the first child counts, so a panel holding several controls is matched through
            // its first one alone.
            if (dpc.Controls.Count < 1)
                return null;

            return dpc.Controls[0];
        }

        /// <summary>
        /// Sets the title and tooltip of the dock item that hosts the control.
        /// </summary>
        public void ApplyItemText(Control mc, string wTitle)
        {
            // Marshalling to a form that is being torn down would fail, so the call is dropped.
            if (IsDisposed || Disposing)
                return;

            // A call from another thread runs again synchronously on the UI thread, where this
            // check then passes.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { ApplyItemText(mc, wTitle); }));
                return;
            }

            // If no dock item hosts mc, the call changes nothing.
            var di = FindDockItem(mc);
            if (di is DockContainerItem)
            {
                ((DockContainerItem)di).Text = wTitle;
                ((DockContainerItem)di).Tooltip = wTitle;
            }
        }

        /// <summary>
        /// Returns the docked control whose type is exactly the given type.
        /// </summary>
        public Control FindControlOfType(Type t)
        {
            if (t == null)
                return null;

            foreach (Bar bar in ActiveGroupState.barManager.Bars)
            {
                if (bar == null)
                    continue;
                if (bar.Items == null)
                    continue;

                foreach (BaseItem i in bar.Items)
                {
                    if (!(i is DockContainerItem))
                        continue;

                    var c = GetDockedControl(i as DockContainerItem);
                    if (!(c is Control))
                        continue;

                    // The type must match exactly, so subclasses of t are not returned. The first
                    // match in bar and item order wins.
                    if (c.GetType() == t)
                        return c;
                }
            }

            return null;
        }

        /// <summary>
        /// This will find the dockContainer by the control being used
        /// </summary>
        public DockContainerItem FindDockItem(Control p)
        {
            if (p == null)
                return null;

            // If the result is not a List<DockContainerItem>, the cast gives null and no item is
            // found.
            var dockItems = LoadDockContainers() as List<DockContainerItem>;
            if (dockItems == null)
                return null;

            foreach (var di in dockItems)
            {
                if (di == null)
                    continue;

                // This compares references, so only the very instance hosted by the item matches.
                if (GetDockedControl(di) == p)
                    return di;
            }

            return null;
        }

        /// <summary>
        /// Finds the dock item with the given window id.
        /// </summary>
        public beeUI.beeDockContainerItem FindDockItemById(Guid p)
        {
            foreach (Bar bar in ActiveGroupState.barManager.Bars)
            {
                if (bar == null)
                    continue;
                if (bar.Items == null)
                    continue;

                foreach (BaseItem i in bar.Items)
                {
                    // Items that are not this derived dock type are skipped, and the first item
                    // with a matching id is returned.
                    var di = i as beeUI.beeDockContainerItem;
                    if (di == null)
                        continue;

                    if (di.ContainerGuid == p)
                        return di;
                }
            }

            return null;
        }

        public static void RefreshControl(Control p)
        {
            // RefreshBars returns without effect when either the owner form or the control is
            // null.
            RefreshBars(FindOwnerForm(p), p);
        }

        public static void RefreshBars(MainRibbonForm p, Control c)
        {
            if (p == null || c == null) return;

            var di = p.FindDockItem(c);

            if (!(di is DockContainerItem))
                return;

            foreach (Bar bar in p.ActiveGroupState.barManager.Bars)
            {
                if (!(bar is Bar)) continue;

                // The item becomes the selected tab of the first bar that contains it, and the
                // search stops there.
                if (bar.Items.Contains(di))
                {
                    bar.SelectedDockContainerItem = di;
                    return;
                }
            }
        }
    }
}
