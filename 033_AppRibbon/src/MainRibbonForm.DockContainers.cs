#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;

#endregion

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Static Methods

        /// <summary>
        ///     Returns the first control hosted by the panel of a dock container item.
        /// </summary>
        /// <param name="item">The dock container item.</param>
        /// <returns>The hosted control, or null.</returns>
        internal static Control FindDockContainerControl(DockContainerItem item)
        {
            if (item == null)
            {
                return null;
            }

            PanelDockContainer panel = item.Control as PanelDockContainer;
            if (panel == null)
            {
                return null;
            }

            if (panel.Controls.Count < 1)
            {
                return null;
            }

            // Only the first child counts. Other controls in the same panel are never matched by
            // the lookups here.
            return panel.Controls[0];
        }

        /// <summary>
        ///     Brings the dock item that hosts the control to the front of its owner form.
        /// </summary>
        /// <param name="control">The hosted control.</param>
        public static void DetachControl(Control control)
        {
            // A null owner form is accepted here because AttachControl returns early on null.
            AttachControl(FindOwnerForm(control), control);
        }

        /// <summary>
        ///     Selects, in its bar, the dock item of the form that hosts the control.
        /// </summary>
        /// <param name="form">The owner form.</param>
        /// <param name="control">The hosted control.</param>
        public static void AttachControl(MainRibbonForm form, Control control)
        {
            if (form == null)
            {
                return;
            }

            if (control == null)
            {
                return;
            }

            DockContainerItem item = form.FindDockContainerItem(control);
            if (item == null)
            {
                return;
            }

            foreach (Bar bar in form.barManager.Bars)
            {
                if (bar == null)
                {
                    continue;
                }

                // The first bar that contains the item wins, and later bars are not checked.
                if (bar.Items.Contains(item))
                {
                    bar.SelectedDockContainerItem = item;
                    return;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Sets the text and tooltip of the dock item that hosts the control.
        /// </summary>
        /// <param name="control">The hosted control.</param>
        /// <param name="text">The new text.</param>
        public void SetItemText(Control control, string text)
        {
            // Either guard returning true leaves the item unchanged. Both run before the thread
            // switch, so they are evaluated on the calling thread.
            if (TradingSettingsPanel.IsControlReady<Control>(this, 1003, 1009))
            {
                return;
            }

            if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, 'Ğ', 311))
            {
                return;
            }

            if (InvokeRequired)
            {
                // Invoke blocks until the delegate has run on the UI thread. The re-entered call
                // then sees InvokeRequired as false, so the lookup and the text change always
                // happen on the UI thread.
                Invoke(new MethodInvoker(() => SetItemText(control, text)));
                return;
            }

            DockContainerItem item = FindDockContainerItem(control);
            if (item == null)
            {
                return;
            }

            item.Text = text;
            // The tooltip always mirrors the tab text.
            item.Tooltip = text;
        }

        /// <summary>
        ///     Returns the first docked control of the given type.
        /// </summary>
        /// <param name="type">The control type.</param>
        /// <returns>The docked control, or null.</returns>
        public Control GetControlByType(Type type)
        {
            if (type == null)
            {
                return null;
            }

            foreach (Bar bar in barManager.Bars)
            {
                if (bar == null || bar.Items == null)
                {
                    continue;
                }

                // The typed foreach casts every entry, so each one in bar.Items must be a
                // DockContainerItem or the loop throws.
                foreach (DockContainerItem item in bar.Items)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    Control control = FindDockContainerControl(item);
                    if (control == null)
                    {
                        continue;
                    }

                    // Only an exact type match counts, so a subclass of the given type is not
                    // returned.
                    if (control.GetType() == type)
                    {
                        return control;
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///     Returns the dock item that hosts the control.
        /// </summary>
        /// <param name="control">The hosted control.</param>
        /// <returns>The dock item, or null.</returns>
        public DockContainerItem FindDockContainerItem(Control control)
        {
            if (control == null)
            {
                return null;
            }

            // The as-cast yields null for any other collection type, and then nothing is found
            // even when the control is docked.
            List<DockContainerItem> items = GetDockItems() as List<DockContainerItem>;
            if (items == null)
            {
                return null;
            }

            foreach (DockContainerItem item in items)
            {
                if (item == null)
                {
                    continue;
                }

                // This compares references, so only the very same control instance matches.
                if (FindDockContainerControl(item) == control)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        ///     Returns the dock item with the given id.
        /// </summary>
        /// <param name="id">The dock item id.</param>
        /// <returns>The dock item, or null.</returns>
        public beeDockContainerItem FindDockContainerByGuid(Guid id)
        {
            foreach (Bar bar in barManager.Bars)
            {
                if (bar == null || bar.Items == null)
                {
                    continue;
                }

                // As above, every entry must be a beeDockContainerItem for the cast in this loop
                // to succeed.
                foreach (beeDockContainerItem item in bar.Items)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    // The first item whose id matches is returned. Duplicate ids in later bars are
                    // never reached.
                    if (StrategyForm.GetDockGuid(item, 674, 'ˇ') == id)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        #endregion
    }
}
