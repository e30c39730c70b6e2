/*
 * Manages the docked tab windows of the main ribbon form and the set of open main forms.
 * OnDockTabClosing finds the bar in the active group that holds the closing item. It removes the
 * item, selects a neighbouring tab or drops a bar left empty, and then disposes the item's panel
 * and the item itself. ApplyBarStyles gives every bar in the active group's manager the same fixed
 * settings. CreateTypeInstance builds an object from a type name, and RefreshAllWindows refreshes
 * every tracked form and then closes all but the first.
 */
#region

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using dalmeRel;
using brameDor.Resources.Forms;

#endregion


namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Private Members
        private void OnDockTabClosing(object sender, DockTabClosingEventArgs e)
        {
            try
            {
                if (e != null && e.DockContainerItem != null)
                {
                    Bar barToRemove = null;

                    foreach (Bar bar in this.ActiveGroupState.barManager.Bars)
                    {
                        if (bar is Bar)
                        {
                            if (bar.Items == null || !bar.Items.Contains(e.DockContainerItem))
                            {
                                continue;
                            }

                            // The index is read before removal; if the closing tab is last, the
                            // previous tab is chosen instead. With 3 tabs, closing index 2 selects
                            // 1, which is still valid once 2 tabs remain. Closing the only tab
                            // gives -1, which the check below skips.
                            int index = bar.Items.IndexOf(e.DockContainerItem);

                            if (index == bar.Items.Count - 1)
                            {
                                index--;
                            }

                            bar.Items.Remove(e.DockContainerItem);

                            // An emptied bar other than bottomBar is only remembered here and
                            // removed after the loop, not while Bars is being enumerated.
                            if (bar.Items.Count == 0 && bar != this.ActiveGroupState.bottomBar)
                            {
                                barToRemove = bar;
                                break;
                            }

                            if (index >= 0)
                            {
                                bar.SelectedDockTab = index;
                            }

                            break;
                        }
                    }

                    if (barToRemove != null)
                    {
                        this.ActiveGroupState.barManager.RemoveBar(barToRemove);
                    }

                    // Only a PanelDockContainer control is disposed; any other control type is
                    // just detached below.
                    Control container = e.DockContainerItem.Control as PanelDockContainer;

                    if (container != null)
                    {
                        ((PanelDockContainer)container).Dispose();
                    }

                    e.DockContainerItem.Control = null;
                    int removed;

                    // TryRemove does nothing for an item with no count entry, and the removed
                    // value is discarded.
                    this.ActiveGroupState.dockCounts.TryRemove(e.DockContainerItem, out removed);
                    e.DockContainerItem.Dispose();
                    FormFactory.RefreshWindowList();
                }
            }
            finally
            {
                // Runs even when e is null or a step above throws, so the active-container handler
                // always runs after a close attempt.
                this.OnActiveDockContainerChanged(this, null);
            }
        }

        private void ApplyBarStyles(object sender, EventArgs e)
        {

                foreach (Bar bar in this.ActiveGroupState.barManager.Bars)
                {

                    if (bar != null)
                    {

                        bar.AlwaysDisplayDockTab = true;
                        bar.CanCustomize = false;
                        bar.AutoSyncBarCaption = true;
                        bar.CanAutoHide = false;
                        // DockTabCloseButtonVisible is assigned three times below; the last
                        // assignment, false, is the one that takes effect.
                        bar.CloseSingleTab = true;
                        bar.DockTabCloseButtonVisible = true;
                        bar.DockTabAlignment = eTabStripAlignment.Top;
                        bar.DockTabCloseButtonVisible = true;
                        bar.DoubleClickBehavior = eDoubleClickBarBehavior.Default;
                        bar.DockTabCloseButtonVisible = false;
                        bar.LayoutType = eLayoutType.DockContainer;
                        bar.Stretch = true;
                        bar.Style = eDotNetBarStyle.OfficeMobile2014;
                        bar.TabNavigation = true;
                        bar.TabStop = false;
                        bar.Images = this.iconList;
                        bar.ImagesLarge = this.iconList;
                        bar.ImagesMedium = this.iconList;
                        bar.WrapItemsDock = true;
                    }
                }
        }



        /// <summary>
        /// Type.GetType is tried first, then each loaded assembly in order, and the first match is
        /// created. It returns null if no assembly defines the name, and creation needs a public
        /// parameterless constructor.
        /// </summary>
        private static object CreateTypeInstance(string _typeName)
        {
            
            Type type = Type.GetType(_typeName);

            if (type != null)
            {
                return Activator.CreateInstance(type);
            }

            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

            for (int i = 0; i < assemblies.Length; i++)
            {
                type = assemblies[i].GetType(_typeName);
                if (type != null)
                {
                    return Activator.CreateInstance(type);
                }
            }

            return null;

        }
        #endregion

        public static void RefreshAllWindows()
        {           
            // Works on a snapshot of the FormRefCounts keys, so the loop uses a fixed list even
            // while forms are being closed.
            List<MainRibbonForm> forms = new List<MainRibbonForm>(FormRefCounts.Keys);

            if(forms.Count < 1)
            {
                return;
            }

            // The first form in the snapshot survives; every other non-null form is refreshed and
            // then closed.
            MainRibbonForm frm = forms[0];

            foreach (MainRibbonForm form in forms)
            {
                if (form != null)
                {
                    form.IsLoaded = true;
                    form.RefreshDockContainers();


                    if (form != frm)
                    {
                        form.Close();
                    }
                }
            }
            if (frm != null)
            {
                // IsLoaded is reset to false on the surviving form before its dock panel is shown
                // and its title is refreshed.
                frm.IsLoaded = false;
                frm.ShowDockPanel();

                ((RibbonForm)frm).Text = frmMain.GetTitle();
            }
        }

        /// <summary>
        /// Writes the message at debug level through the logger returned by
        /// frmStrategySettings.GetLogger.
        /// </summary>
        private static void LogDebug(string message)
        {
            brameDor.Resources.UserControls.Sidebar.frmStrategySettings.GetLogger().Debug((object)message);
        }

    }
}
