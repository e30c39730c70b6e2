/*
 * Rebuilds the main form's docking workspace from a loaded MainWindowWorkspace. Document
 * containers with a non-empty DocumentID and containers with no docked control are bound to the
 * active group's SidebarStrategies bar. The saved selected document is then reselected. Unnamed
 * containers get a caption chosen by the type of their docked control. For workspaces converted
 * from old file formats, per-document entries for every open container are dropped. Finally
 * ExportState.RemoveStrategyBars runs, and runs again if the strategy sidebar is left empty and
 * another bar has to stand in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using beeUI;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    #region "Form"
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region new ribbon

        /// <summary>
        /// Returns at once when p is null. Any exception thrown during the rebuild is logged
        /// through Logger.Main and swallowed, so a failure partway leaves whatever steps already
        /// ran in place.
        /// </summary>
        private void ResetWorkspace(MainWindowWorkspace p)
        {
            // The state object is bound to this form here and used only near the end, where its
            // RemoveStrategyBars method and count field are read.
            ExportState exportState = new ExportState();
            exportState.owner = this;

            if (p == null) return;

            try
            {
                // Document containers are gathered first and bound afterwards, so the bind calls
                // do not run while LoadDockContainers' result is still being enumerated.
                List<beeUI.beeDockContainerItem> subitems = new List<beeUI.beeDockContainerItem>();

                foreach (DockContainerItem item in LoadDockContainers())
                {
                    if (item is beeDockContainerItem)
                    {
                        // Containers whose DocumentID is Guid.Empty are not treated as documents
                        // and are not bound here.
                        if ((item as beeDockContainerItem).DocumentID == Guid.Empty)
                            continue;

                        subitems.Add(item as beeDockContainerItem);
                    }

                }

                foreach (object con in subitems)
                {
                    ctlSidebarStrategy.BindContainerItemToBar(this.ActiveGroupState.SidebarStrategies, (beeDockContainerItem)con);
                }

                // Restores the saved selection by searching each docking-layout bar for a
                // container with the matching DocumentID. Nothing is selected when the saved ID is
                // Guid.Empty.
                if (p.SelectedDocumentID != Guid.Empty)
                {
                    foreach (Bar bar in this.ActiveGroupState.DockingLayouts.Bars)
                    {
                        if (bar == null)
                            continue;

                        if (bar.Items == null)
                            continue;

                        // found lets the outer loop stop as soon as the inner loop succeeds, so
                        // only the first matching container in the first matching bar is selected
                        // and made visible.
                        bool found = false;
                        foreach (beeDockContainerItem con in bar.Items)
                        {
                            if (con == null)
                                continue;

                            if (p.SelectedDocumentID != con.DocumentID)
                                continue;

                            bar.SelectedDockContainerItem = con;
                            con.Visible = true;
                            found = true;

                            break;
                        }

                        if (found == true)
                            break;
                    }
                }

                // A second pass collects the containers that have no docked control and binds them
                // to the same strategy sidebar bar.
                List<DockContainerItem> tool_items = new List<DockContainerItem>();

                foreach (DockContainerItem item in LoadDockContainers())
                {
                    if (GetDockedControl(item) != null)
                        continue;

                    tool_items.Add(item);
                }

                foreach (DockContainerItem con in tool_items)
                {
                    ctlSidebarStrategy.BindContainerItemToBar(this.ActiveGroupState.SidebarStrategies, con);
                }

                // Refreshes the ribbon layout after the bindings above and before captions are
                // assigned.
                RibbonTPO.UpdateRibbonLayout('ɧ', 638);

                foreach (DockContainerItem item in LoadDockContainers())
                {
                    int number = 0;

                    // Only containers with an empty or null Text are captioned; containers that
                    // already have text keep it.
                    if (!string.IsNullOrEmpty(item.Text))
                        continue;

                    number++;

                    Control control = GetDockedControl(item) as Control;

                    // The first matching branch wins, so order matters. A null control gets its
                    // own caption, and any unrecognised control type gets the final fallback
                    // format. Some formats take a module caption from frmMain as argument {0}
                    // followed by the number, while others take only the number.
                    if (control == null)
                        item.Text = string.Format(RibbonChartImages.DecodeString(4, '%', 306866718), number);
                    else if (control is dalmeRel.ctlWatchlist)
                        item.Text = string.Format(brameDor.Resources.Forms.frmMain.GetWatchlistCaption(), number);
                    else if (control is IxroLio.Strategy.Controls.ctlStrategy)
                        item.Text = string.Format(RibbonChart.DecodeString(7, 2076730994, null), number);
                    else if (control is IxroLio.Portfolio.ctlIxroLioPortfolio)
                        item.Text = string.Format(RibbonIcebergStrategyVolatilityCone.DecodeString(1, 655004275, null, null), number);
                    else if (control is WelcomeControl)
                        item.Text = string.Format(RibbonIcebergStrategyWhatIf.DecodeString(6, 10L, 1538806295, 11), brameDor.Resources.Forms.frmMain.GetWelcomeCaption(), number);
                    else if (control is miraFen.ctlChart)
                        item.Text = string.Format(RibbonChartImages.DecodeString(7, '¬', 306866702), number);
                    else if (control is beeChart.ctlChart2)
                        item.Text = string.Format(RibbonChartImages.DecodeString(4, '\r', 306866701), number);
                    else if (control is garraTra.ctlScanner)
                        item.Text = string.Format(RibbonIcebergStrategyWhatIf.DecodeString(3, 1L, 1538806290, 19), brameDor.Resources.Forms.frmMain.GetScannerCaption(), number);
                    else if (control is DataFeed.ctlBaseOrderManager)
                        item.Text = string.Format(RibbonIcebergStrategyWhatIf.DecodeString(2, 6L, 1538806291, 22), brameDor.Resources.Forms.frmMain.GetOrderManagerCaption(), number);
                    else if (control is garraTra.NewsReader)
                        item.Text = string.Format(RibbonIcebergStrategyWhatIf.DecodeString(7, 12L, 1538806294, 13), brameDor.Resources.Forms.frmMain.GetNewsReaderCaption(), number);
                    else if (control is TradingRoom.ctlTradingRoom)
                        item.Text = string.Format(RibbonIcebergStrategyWhatIf.DecodeString(5, 15L, 1538806292, 30), brameDor.Resources.Forms.frmMain.GetTradingRoomCaption(), number);
                    else if (control is IxroLio.Tools.ctlDPD)
                        item.Text = string.Format(brameDor.Resources.Forms.frmMain.GetDpdCaption(), number);
                    else if (control is IxroLio.Tools.ctlMarketStrategy)
                        item.Text = string.Format(brameDor.Resources.Forms.frmMain.GetMarketStrategyCaption(), number);
                    else if (control is velroLio.TPOChart)
                        item.Text = string.Format(SoundSettingsPanel.DecodeString(0, 683074672, 2L, 'Ó'), number);
                    else if (control is lorriTix.ctlCointegrationResult && !(control is lorriTix.ctlCointegrationMonitor))
                        item.Text = string.Format(WatchlistSettingsPanel.GetCachedString(7, null, typeof(AssemblyNames.ReferenceMarker), 1626912307), number);
                    else if (control is lorriTix.ctlCointegrationMonitor)
                        item.Text = string.Format(RibbonChart.DecodeString(8, 2076730994, null), number);
                    else if (control is lorriTix.ctlSpreadViewControl)
                        item.Text = string.Format(RibbonIcebergStrategyVolatilityCone.DecodeString(5, 655004167, null, null), number);
                    else if (control is IxroLio.Volatility.Controls.Charts.ctlImpliedCompare)
                        item.Text = string.Format(RibbonOpen.DecodeString(5, 1269776965, null), number);
                    else if (control is IxroLio.Tools.ctlOptionEvaluator)
                        item.Text = string.Format(RibbonIcebergStrategyWhatIf.DecodeString(7, 15L, 1538809717, 24), number);
                    else
                        item.Text = string.Format(RibbonChartImages.DecodeString(1, '\u008E', 306866715), number);
                }

                // Converted workspaces have their WelcomeID cleared. The DocumentIDs of all
                // current document containers are then collected and removed from each
                // per-document collection in p, so none of those entries stay attached to these
                // IDs.
                if (p.ConvertedFromOldFileFormats == true)
                {
                    p.WelcomeID = Guid.Empty;

                    List<System.Guid> docs_tbr = new List<System.Guid>();

                    // IDs are gathered into a list before any removal, so the removals run
                    // separately from the enumeration of the containers.
                    foreach (object item in LoadDockContainers())
                    {
                        beeDockContainerItem dock = item as beeDockContainerItem;

                        if (dock == null)
                            continue;

                        docs_tbr.Add(dock.DocumentID);
                    }

                    foreach (System.Guid id in docs_tbr)
                    {
                        // The same ID is removed from charts, watchlists, scanners, tools,
                        // portfolios, options collections and IV comparisons alike; each
                        // collection handles an ID it does not hold on its own terms.
                        p.Charts.Remove(id);
                        p.ChartGroupAssociations.Remove(id);
                        p.Watchlists.Remove(id);
                        p.WatchlistsVirtual.Remove(id);
                        p.Scanners.Remove(id);
                        p.PriceDistributionCharts.Remove(id);

                        p.DPDs.Remove(id);
                        p.MarketStrategyTools.Remove(id);
                        p.OrderManagers.Remove(id);
                        p.Portfolios.Remove(id);

                        p.OverSpreadScannersMonitors.Remove(id);
                        p.OptionsPortfolios.Remove(id);
                        p.OptionsStrategies.Remove(id);
                        p.OptionsStrategiesFileNames.Remove(id);
                        p.IVComparisons.Remove(id);
                    }
                }

                // count is reset before each run so the check below reads only what this run of
                // RemoveStrategyBars left in it.
                exportState.count = 0;
                Action invokation = exportState.RemoveStrategyBars;
                invokation();

                // If the strategy sidebar ended up with no items while count is positive, another
                // bar becomes SidebarStrategies. It is the first bar that is non-null, has a
                // non-null Items collection and is not the current sidebar. RemoveStrategyBars
                // then runs once more.
                if ((this.ActiveGroupState.SidebarStrategies.Items.Count == 0) && (exportState.count > 0))
                {
                    foreach (Bar bar in this.ActiveGroupState.DockingLayouts.Bars)
                    {
                        if (bar == null)
                            continue;

                        if (bar.Items == null)
                            continue;

                        if (bar == this.ActiveGroupState.SidebarStrategies)
                            continue;

                        // Only this one reassignment is made; if no other bar qualifies,
                        // SidebarStrategies is unchanged when the second call runs.
                        this.ActiveGroupState.SidebarStrategies = bar;
                        break;
                    }

                    invokation();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so callers cannot tell whether the
                // workspace reset finished.
                Logger.Main.Error(ex);
            }

        }

        #endregion
    }
    #endregion
}
