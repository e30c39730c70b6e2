/*
 * Manages the editor form's docking tabs: it creates tabs that wrap a control in a panel, maps
 * between tabs and their hosted controls, and keeps activeEditor, secondaryEditor and the editor
 * enabled state in step with tab activation and closing. A tab's client control is always the
 * first child of its PanelDockContainer, and every lookup relies on that. Searches walk each Bar
 * known to the style manager. context.dockContainer remembers the last active tab so the active
 * control can still be found when the style manager reports none.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Linq;
using beeUI;
using FastColoredTextBoxNS;
using beeImportExport;
using jallaLix.Resources.Forms;

namespace jallaLix
{
    public partial class frmEditor : RibbonForm
    {
        public void SelectDockingTabFromClientControl(Control ctl)
        {
            // The tab is selected in the ribbon host only, even if it sits in another bar.
            ImageItem tab = GetDockingTabFromClientControl(ctl);
            if (tab == null || !(tab is DockContainerItem)) return;
            if (context.ribbonBarHost.SelectedDockContainerItem != (DockContainerItem)tab)
                context.ribbonBarHost.SelectedDockContainerItem = (DockContainerItem)tab;
        }

        private Control GetActiveTabControl()
        {
            // Falls back to the tab stored by OnActiveDockContainerChanged when the style manager
            // has no active item.
            ImageItem tabSelected = context.styleManager.ActiveDockContainerItem ?? context.dockContainer;
            return GetTabControl((DockContainerItem)tabSelected);
        }

        private static Control GetTabControl(DockContainerItem item)
        {
            if (item == null) return null;
            var panel = item.Control as PanelDockContainer;
            // A tab whose panel has no children counts as having no client control.
            if (panel == null || panel.Controls.Count < 1) return null;
            return panel.Controls[0];
        }

        public Control GetClientControlByType(Type controlType)
        {
            if (controlType == null)
                return null;
            foreach (var el in context.styleManager.Bars)
            {
                if (el is Bar && (el as Bar).Items != null)
                    foreach (DockContainerItem item in (el as Bar).Items)
                    {
                        if (item == null) continue;
                        Control tabclient = GetTabControl(item);
                        if (tabclient == null) continue;
                        // Only an exact type matches, not a subclass, and the first match in bar
                        // order wins.
                        if (tabclient.GetType().Equals(controlType))
                            return tabclient;
                    }
            }
            return null;
        }

        public DockContainerItem GetDockingTabFromClientControl(Control ctl)
        {
            if (ctl == null) return null;
            foreach (var el in context.styleManager.Bars)
            {
                if (el is Bar && (el as Bar).Items != null)
                    foreach (DockContainerItem item in (el as Bar).Items)
                    {
                        if (item == null) continue;
                        // Compares by reference against the panel's first child.
                        if (GetTabControl(item) == ctl)
                            return item;
                    }
            }
            return null;
        }

        private beeDockContainerItem CreateEditorTab(Control control, string text, int imageIndex, Guid id)
        {
            beeDockContainerItem tab = null;

            var panel = new PanelDockContainer();
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                panel.Controls.Add(control);
            }
            tab = new beeDockContainerItem(id);
            tab.Text = text;
            tab.Control = panel;
            tab.ImageIndex = imageIndex;
            // The new tab joins the bar of the active tab, or the ribbon host when there is none.
            Bar bar = null;
            if (context.styleManager.ActiveDockContainerItem != null)
                bar = context.styleManager.GetItemBar(context.styleManager.ActiveDockContainerItem);
            if (bar == null)
                bar = context.ribbonBarHost;

            bar.Items.Add(tab);
            bar.Visible = true;
            bar.RecalcLayout();

            // Selecting after RecalcLayout makes the new tab the visible one.
            bar.SelectedDockContainerItem = tab;
            panel.Focus();
            return tab;
        }

        private void OnActiveDockContainerChanged(object sender, ActiveDockContainerChangedEventArgs e)
        {
            if (context.styleManager.ActiveDockContainerItem == null)
            {
                // With no active item, tabs are counted across all bars; if any remain, the method
                // returns and keeps the current editors.
                int count = 0;
                foreach (Bar bar in context.styleManager.Bars)
                {
                    if (bar != null && bar.Items != null)
                        count += bar.Items.Count;
                }
                if (count != 0) return;
                // Only when every bar is empty is the stored tab cleared, so GetActiveTabControl
                // gets null, activeEditor becomes null and the editors are disabled.
                context.dockContainer = null;
            }
            else
                context.dockContainer = context.styleManager.ActiveDockContainerItem;

            Control control = GetActiveTabControl();
            if (control != null)
                UpdateRibbonForControl(control);
            else
                activeEditor = null;

            // secondaryEditor follows the active editor whenever there is one.
            if (activeEditor != null)
                secondaryEditor = activeEditor;
            SetEditorsEnabled(activeEditor != null);
        }

        private void OnDockTabClosing(object sender, DockTabClosingEventArgs e)
        {
            if (e == null || e.DockContainerItem == null) return;
            var editor = GetTabControl(e.DockContainerItem) as IEditor;
            if (editor == null) return;
            // The editor is asked to save only when IsSaveRequired is set.
            if (IsSaveRequired)
                editor.CheckSave();
            if (editor == secondaryEditor)
                secondaryEditor = null;
            // Closing a tab that is not the active editor leaves the active editor
            // alone.
            if (editor != activeEditor) return;
            // Closing the active editor clears both references and disables the editors until
            // another tab becomes active.
            activeEditor = null;
            secondaryEditor = null;
            SetEditorsEnabled(false);
        }
    }
}
