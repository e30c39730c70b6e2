/*
 * Turns a folder tree into nested ribbon menus and collects the "most used" entries into their own
 * submenu. RefreshMenus rebuilds three such menus on the matching thread; from any other thread it
 * hands ReloadLayout to the form's thread instead. FindOwnerForm finds which open form hosts a
 * control, running the lookup on the main form's thread when it has to. ShowDockContainer brings
 * an existing welcome view forward or creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using jallaLix;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Recursive: each folder level adds its sorted sub-folders first, as submenus, and then
        /// its sorted files, as clickable items. Names that count as most used are added to the
        /// shared mostUsed list through every level.
        /// </summary>
        private static void AddStrategyItems(ButtonItem p, ButtonItem parentItem, EventHandler clickHandler, bool includeAll, string folder, bool beginGroup, ref List<string> mostUsed)
        {
            if (parentItem == null)
            {
                return;
            }

            // Both lists are sorted with the default string comparer, so the menu order does not
            // depend on the order the lookups return.
            string[] subFolders = RibbonIcebergStrategyHedgingCharts.GetDirectories<string>(folder, 690, 721) as string[];
            string[] files = (string[])RibbonIcebergStrategyVolatilitySkew.GetFiles<string, string>(folder, frmStrategySettings.DecodeString(6, 2, 182109436, folder), 547, 'Ɍ');
            Array.Sort<string>(subFolders);
            Array.Sort<string>(files);

            foreach (string subFolder in subFolders)
            {
                string name = global::App.Ribbon.SettingsPanel.GetStrategyName<string>(subFolder, 711, 702) as string;
                // When includeAll is false, a sub-folder is skipped, along with everything beneath
                // it, if its name matches the decoded text after two normalization passes.
                if (!includeAll && ResourceLookup.TextEquals<string, string>(RibbonOverSpreadScanner.Normalize<string>(RibbonOverSpreadScanner.Normalize<string>(name, 679, 'ʮ'), 627, 'ɹ'), frmOptimizeParameter.DecodeString(7, null, 826342989, 13L), 636, 'Ƀ'))
                {
                    continue;
                }

                ButtonItem folderItem = new ButtonItem();
                folderItem.Text = name;
                RibbonOrderManager.SetBeginGroup<BaseItem>(folderItem, beginGroup, 357, 382);
                // Only the first folder item added at a level starts a group. Clearing the flag
                // before the recursive call keeps nested levels and later siblings from starting
                // groups too. If a level has no sub-folders, no item there begins a group.
                beginGroup = false;
                parentItem.SubItems.Add(folderItem);
                AddStrategyItems(p, folderItem, clickHandler, includeAll, subFolder, beginGroup, ref mostUsed);
            }

            foreach (string file in files)
            {
                string name = global::App.Ribbon.SettingsPanel.GetStrategyName<string>(file, 911, 1014) as string;
                ButtonItem fileItem = new ButtonItem();
                fileItem.Text = name;
                // Only file items get the click handler. Folder items act purely as submenus.
                fileItem.Click += clickHandler;
                parentItem.SubItems.Add(fileItem);
                // A name found in several folders is added once for each occurrence, so the
                // most-used submenu can show duplicates.
                if (IndicatorsGroups.IsMostUsed(name) && mostUsed != null)
                {
                    mostUsed.Add(name);
                }
            }
        }

        /// <summary>
        /// Strips untagged items from p, remembers the item whose tag matches the decoded key, then
        /// appends the folder tree and refills that item with the sorted most-used names.
        /// </summary>
        public static void BuildIndicatorMenu(ButtonItem p, EventHandler clickHandler, bool includeAll)
        {
            ButtonItem mostUsedItem = null;
            for (int index = 0; index < p.SubItems.Count; index++)
            {
                BaseItem subItem = p.SubItems[index];
                if (subItem.Tag == null || string.IsNullOrEmpty(Common.ToText<object>(subItem.Tag, '¼', 'Ý')))
                {
                    p.SubItems.Remove(subItem);
                    // Setting index to -1 makes the loop's increment restart the scan at 0,
                    // because removing an item shifts every later index down. For example, after
                    // removing item 2, the old item 3 becomes item 2 and would otherwise be
                    // skipped.
                    index = -1;
                }
                else if (ResourceLookup.TextEquals<string, string>(Common.ToText<object>(subItem.Tag, 'į', 'Ŏ'), frmMain_it.DecodeString(1083110159, 7, 8), 554, 'ȕ'))
                {
                    mostUsedItem = subItem as ButtonItem;
                }
            }

            List<string> mostUsed = new List<string>();
            AddStrategyItems(mostUsedItem, p, clickHandler, includeAll, brameDorFolders.indicatorFolder, true, ref mostUsed);
            // Without a tagged most-used item, the collected names are discarded. The folder items
            // added above stay in the menu.
            if (mostUsedItem == null)
            {
                return;
            }

            // Clearing first means repeated rebuilds replace the earlier entries instead of adding
            // to them.
            mostUsedItem.SubItems.Clear();
            mostUsed.Sort();
            foreach (string name in mostUsed)
            {
                ButtonItem item = new ButtonItem();
                item.Text = name;
                item.Click += clickHandler;
                mostUsedItem.SubItems.Add(item);
            }
        }

        public void RefreshMenus()
        {
            // The rebuild runs only when the current thread's id equals RefreshCount. Only the
            // third menu lists every folder and sends clicks to the backtest handler.
            if (SuperGridPanel.GetThreadId<System.Threading.Thread>(frmOldFileFormatNotification.GetCurrentThread(134, 'ô'), 320, 325) == RefreshCount)
            {
                BuildIndicatorMenu(AddItem.ZoomButton, new EventHandler(miraFen.ctlChart.BtnIndicator_Click), false);
                BuildIndicatorMenu(AlertsPanel.MiscButton, new EventHandler(beeChart.ctlChart2.BtnIndicator_Click), false);
                BuildIndicatorMenu(AccountMenu.SummaryButton, new EventHandler(OnBacktestClick), true);
                return;
            }

            // On any other thread, nothing happens if the form is disposed or closing. Otherwise
            // ReloadLayout is passed to the form's thread.
            if (RibbonIcebergStrategyGeneral.IsControlDisposed<Control>(this, 173, 209))
            {
                return;
            }

            if (!RibbonTPO.IsClosing<Control>(this, 434, 438))
            {
                frmOptimizeParameter.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(ReloadLayout), 777, 849);
            }
        }

        /// <summary>
        /// The sender and arguments go straight to the backtest, but only while a watchlist control
        /// is present.
        /// </summary>
        private void OnBacktestClick(object p, EventArgs e)
        {
            if (GetWatchlistControl() != null)
            {
                chartBacktest.RunBacktest<EventArgs, object>(p, e, 'Ĕ', 'ď');
            }
        }

        internal static MainRibbonForm FindOwnerForm(Control p)
        {
            // The resolver holds both the control and the result, so the delegate run on the main
            // form's thread can hand the owner back.
            OwnerResolver resolver = new OwnerResolver();
            resolver.control = p;
            if (resolver.control == null)
            {
                return null;
            }

            if (RibbonIcebergVolatilityFinder_it.GetMainForm(176, 177) != null
                && RibbonIcebergStrategy3DAnalysis.RequiresInvoke<Control>(RibbonIcebergVolatilityFinder_it.GetMainForm(547, 546), 481, 413))
            {
                // If the main form has no handle or is disposed, the lookup returns null rather
                // than invoking on it.
                if (!frmMainImages.HasHandle<Control>(RibbonIcebergVolatilityFinder_it.GetMainForm(996, 997), 35, '\u0019'))
                {
                    return null;
                }

                if (RibbonIcebergStrategyVolatilityIndex.IsControlDisposed<Control>(RibbonIcebergVolatilityFinder_it.GetMainForm(105, 104), 720, 767))
                {
                    return null;
                }

                resolver.owner = null;
                RibbonHelp.InvokeOnControl<Control, Delegate>(RibbonIcebergVolatilityFinder_it.GetMainForm(713, 712), new MethodInvoker(resolver.ResolveOwner), 'Ŏ', 306);
                return resolver.owner;
            }

            // Without a cross-thread call, the first registered form with a dock item for the
            // control is returned.
            foreach (MainRibbonForm form in InstanceCounts.Keys)
            {
                if (form.FindDockItem(resolver.control) != null)
                {
                    return form;
                }
            }

            return null;
        }

        private void OnIdleUpdate(object p, EventArgs e)
        {
            // A non-empty status text triggers ToggleTradingRoom with null sender and arguments.
            if (!string.IsNullOrEmpty(this.StatusLabel.Text))
            {
                this.ToggleTradingRoom(null, null);
            }
        }

        public void ShowDockContainer()
        {
            foreach (DockContainerItem item in this.GetDockItems())
            {
                // Null dock items and items showing other content are skipped. The first welcome
                // view found ends the search, whether or not its panel could be shown.
                if (item == null || !(GetDockedContent(item) is WelcomeView))
                {
                    continue;
                }

                PanelDockContainer panelDockContainer = item.Control as PanelDockContainer;
                if (panelDockContainer != null)
                {
                    RibbonIcebergStrategyHedgingCharts.ShowControl<Control>(panelDockContainer, 26, 10);
                }
                return;
            }

            // A new welcome document is created only when no existing item holds a welcome view.
            // Guid.Empty is passed as its identifier.
            this.CreateDockItem(new WelcomeView(this), frmMain.GetWelcomeCaption(), ViewMode.Document, Guid.Empty);
        }
    }
}
