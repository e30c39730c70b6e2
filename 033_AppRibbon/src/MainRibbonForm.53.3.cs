/*
 * This partial form holds the ribbon's panel and group objects, a static set of open forms and
 * per-form dock state. It handles dock tab closing, restyles every bar, finds a watchlist's tab
 * title and creates objects by type name through reflection. When a tab closes, its item leaves
 * the bar holding it, an emptied bar other than the status bar is removed, and the hosted panel
 * and the item are disposed. RefreshOpenForms reloads every registered form and then rebuilds the
 * first one in its snapshot.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using calneVo;
using brameDor;
using dalmeRel;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal MainRibbonForm.ChartPanel3 ChartHost;

        internal MainRibbonForm.ChartPanel4 ChartPanel;

        internal MainRibbonForm.ChartTabState ComparisonPanel;

        internal MainRibbonForm.AccountsGroup OrderBar;

        internal MainRibbonForm.WatchlistPanel AccountsPanel;

        internal MainRibbonForm.SettingsGroup ScannerPanel;

        internal MainRibbonForm.AboutGroup AboutPanel;

        internal MainRibbonForm.BasketRibbonItems ActiveTab;

        internal MainRibbonForm.ChartButtonType ActiveBar;

        internal MainRibbonForm.VolatilityPanelState ToolbarItems;

        internal MainRibbonForm.AlertGroup ActiveButton;

        internal MainRibbonForm.ConnectionState AccountPanel;

        internal MainRibbonForm.ExportPanel2 ExportHost;

        internal MainRibbonForm.AccountBarGroup AccountBar;

        internal MainRibbonForm.DataHost Data;

        private MainRibbonForm.AlertPanel2 activePanel;

        internal MainRibbonForm.AccountSection AccountMenu;

        internal MainRibbonForm.ReportGroup ActiveTool;

        internal MainRibbonForm.AlertBarState LayoutPanel;

        internal MainRibbonForm.AccountPanelItem ActiveTabs;

        internal MainRibbonForm.ChartAxisState ConnectionPanel;

        internal static readonly ThreadSafeObject<string> SharedStatus;

        /// <summary>
        /// Only the keys are read here, so this acts as a set of live forms; the int values are not
        /// used in this code.
        /// </summary>
        internal static readonly ConcurrentDictionary<MainRibbonForm, int> OpenForms;

        internal static MainRibbonForm Instance;

        private Guid instanceId;

        private Control activeControl;

        internal bool IsLoaded;

        private bool isLoaded2;

        private int retryCount;

        private int lastIndex;

        /// <summary>
        /// The entry for a dock item is removed when its tab closes, before the item is disposed.
        /// </summary>
        private readonly ConcurrentDictionary<DockContainerItem, int> dockItemCounts;

        private Nevron.UI.WinForm.Controls.NCalculatorDropDown calculatorDropDown;

        private ApplicationButton appButton;

        private ComboItem selectedItem;

        private Bar mainBar;

        private Bar statusBar;

        private MainWindow.AppState ribbonControl;

        /// <summary>
        /// The finally block runs OnActiveDockContainerChanged even on the early return for null
        /// arguments or when a step throws.
        /// </summary>
        private void DockTabClosing(object p, DockTabClosingEventArgs @as)
        {
            try
            {
                if (@as == null || @as.DockContainerItem == null)
                    return;

                // The empty bar is kept and removed after the loop, not inside the foreach over
                // Bars.
                Bar emptyBar = null;
                foreach (Bar bar in ribbonControl.barManager.Bars)
                {
                    if (bar.Items == null || !bar.Items.Contains(@as.DockContainerItem))
                        continue;

                    // If the closed item is last, the index moves back one: closing item 2 of 3
                    // gives 1, the new last item. Closing item 0 of 3 keeps 0, which then points
                    // at the next item. Closing the only item gives -1.
                    int index = bar.Items.IndexOf(@as.DockContainerItem);
                    if (index == bar.Items.Count - 1)
                        index--;
                    bar.Items.Remove(@as.DockContainerItem);

                    // The status bar stays even when empty, so its emptying falls through to the
                    // index check.
                    if (bar.Items.Count == 0 && bar != statusBar)
                    {
                        emptyBar = bar;
                        break;
                    }

                    // At -1, which happens only when the emptied bar is the status bar, the call
                    // is skipped and the loop goes on to later bars; otherwise the adjusted index
                    // is passed on and the search stops.
                    if (index >= 0)
                    {
                        brameDor.Resources.Forms.Ribbon.RibbonBroker.ႰႰ<Bar>(bar, index, 40, 54);
                        break;
                    }
                }

                if (emptyBar != null)
                    ribbonControl.barManager.RemoveBar(emptyBar);

                // Only a PanelDockContainer control is disposed here. The item's Control is then
                // cleared, and the item itself is disposed last.
                PanelDockContainer panel = @as.DockContainerItem.Control as PanelDockContainer;
                if (panel != null)
                    panel.Dispose();

                @as.DockContainerItem.Control = null;
                int @do;
                dockItemCounts.TryRemove(@as.DockContainerItem, out @do);
                @as.DockContainerItem.Dispose();
                MainForm.ScheduleKeepAlive();
            }
            finally
            {
                OnActiveDockContainerChanged(this, null);
            }
        }

        /// <summary>
        /// Every bar gets the same calls in a fixed order, then style-manager styling, tab
        /// navigation without a tab stop, wrapping, and one shared image list for small, medium and
        /// large images.
        /// </summary>
        private void ApplyBarStyling(object p, EventArgs @as)
        {
            foreach (Bar bar in ribbonControl.barManager.Bars)
            {
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ႠႼ<Bar>(bar, true, 627, 633);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.ႭႭ<Bar>(bar, false, 'ǲ', 414);
                PowerSavingsPanel.SetBarOptions<Bar>(bar, true, 489, 'ƪ');
                brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႠႭ<Bar>(bar, false, 51, 122);
                MainTabbedForm.ApplyBarSettings<Bar>(bar, true, 850, 772);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ႠႼ<Bar>(bar, true, 257, 266);
                StreamExtensions.SetDockTabAlignment<Bar>(bar, eTabStripAlignment.Top, 392, 424);
                brameDor.frmConnectDataFeed.ႳႳ<Bar>(bar, true, 'Ι', 910);
                brameDor.Forms.Subviews.CtlSettingsMessages.ႥႠ<Bar>(bar, eDoubleClickBarBehavior.Auto, 5, 40);
                PowerSavingsPanel.SetBarOptions<Bar>(bar, false, 582, 'Ȃ');
                brameDor.frmConnectDataFeed.ႳႰ<Bar>(bar, eLayoutType.DockContainer, 780, 876);
                MainTabbedForm.ApplyBarSettings<Bar>(bar, true, 750, 697);
                bar.Style = eDotNetBarStyle.StyleManagerControlled;
                bar.TabNavigation = true;
                bar.TabStop = false;
                bar.Images = ribbonControl.iconImageList;
                bar.ImagesLarge = ribbonControl.iconImageList;
                bar.ImagesMedium = ribbonControl.iconImageList;
                bar.WrapItemsDock = true;
            }
        }

        /// <summary>
        /// Returns an empty string for a null control or when no DockContainerItem hosts it;
        /// otherwise returns that item's tab text.
        /// </summary>
        public string GetWatchlistTitle(ctlWatchlist p)
        {
            if (p == null)
                return string.Empty;

            DockContainerItem item = FindDockItemForControl(p) as DockContainerItem;
            if (item == null)
                return string.Empty;

            return item.Text;
        }

        /// <summary>
        /// Type.GetType with an unqualified name searches only the calling assembly and the core
        /// library, so each loaded assembly is tried next. Returns null if no match is found;
        /// Activator.CreateInstance needs a public parameterless constructor.
        /// </summary>
        private static object CreateInstanceByName(string p)
        {
            Type type = Type.GetType(p);
            if (type != null)
                return Activator.CreateInstance(type);

            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            for (int df = 0; df < assemblies.Length; df++)
            {
                type = assemblies[df].GetType(p);
                if (type != null)
                    return Activator.CreateInstance(type);
            }
            return null;
        }

        public static void RefreshOpenForms()
        {
            // The keys are copied to a list so that forms added or removed during the loop do not
            // affect it; the order of ConcurrentDictionary keys is not defined, so which form is
            // first is not fixed.
            List<MainRibbonForm> forms = new List<MainRibbonForm>(OpenForms.Keys);
            if (forms.Count < 1)
                return;

            MainRibbonForm first = forms[0];
            foreach (MainRibbonForm form in forms)
            {
                form.IsLoaded = true;
                form.ReloadDockContainers();
                // Every form is marked loaded and reloaded; only the forms after the first get
                // this extra call.
                if (form != first)
                    brameDor.MethodExtensions.Ⴀ<Form>(form, 716, 660);
            }

            // The first form alone is marked not loaded again, rebuilds its docked panels and
            // takes a new title.
            first.IsLoaded = false;
            first.RebuildDockedPanels();
            first.Text = brameDor.Resources.Forms.frmMain.ႨႣ();
        }

        /// <summary>
        /// Sends the message at debug level to the logger that the call returns.
        /// </summary>
        private static void LogDebug(string p)
        {
            brameDor.Resources.Forms.Ribbon.RibbonTools.ႳႰ(685, 703).Debug(p);
        }
    }
}
