/*
 * Reconciles the form's dock containers and bars with a saved workspace object. It drops
 * containers that have an empty GUID or no docked control. It then selects the workspace's chosen
 * document and gives untitled containers a text. For workspaces converted from old file formats,
 * it removes the IDs of containers already loaded from the workspace's collections. It finishes by
 * running a ClearBarsRunner pass, repeating it once against another bar if the first pass leaves
 * the status bar empty while BarTotal is above zero. Any exception is logged and swallowed, so a
 * failed restore leaves the form as far as it got.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using zalneBex;
using brameDor;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void ApplyWorkspace(MainWindowWorkspace w)
        {
            // The runner is bound to this form before anything else, and the same instance is
            // reused for both ClearBars passes at the end so BarTotal can be checked between them.
            var clearBarsRunner = new ClearBarsRunner();
            clearBarsRunner.Form = this;
            try
            {
                if (w == null)
                    return;

                // Matches are gathered first and removed in a second loop, so statusBar.Items is
                // not changed while LoadDockContainers' result is being enumerated.
                List<beeDockContainerItem> l;
                l = new List<beeDockContainerItem>();
                foreach (beeDockContainerItem c in LoadDockContainers())
                {
                    if (c == null)
                        continue;
                    if (c.GUID == Guid.Empty)
                        l.Add(c);
                }
                foreach (beeDockContainerItem c in l)
                    statusBar.Items.Remove(c);

                // An empty SelectedDocumentID means no document is to be selected, and the bar
                // search is skipped entirely.
                if (w.SelectedDocumentID != Guid.Empty)
                {
                    foreach (Bar item in ribbonControl.BarManager.Bars)
                    {
                        if (!(item is Bar))
                            continue;
                        if (item.Items == null)
                            continue;

                        // Records whether this bar held the selected document, so the outer loop
                        // can stop at the first bar with a match and leave later bars untouched.
                        bool b;
                        b = false;
                        foreach (beeDockContainerItem i in item.Items)
                        {
                            if (i == null)
                                continue;

                            if (i.GUID != w.SelectedDocumentID)
                                continue;

                            // The match becomes the bar's selected tab and is made visible, so a
                            // container hidden earlier still shows once chosen.
                            item.SelectedDockContainerItem = i;
                            i.Visible = true;

                            b = true;
                            break;
                        }

                        if (!b)
                            continue;

                        break;
                    }
                }

                // A container whose FindDockedControl returns null is treated as empty and taken
                // off the status bar, so no blank panel is left after the restore.
                var emptyContainers = new List<DockContainerItem>();
                foreach (DockContainerItem c in LoadDockContainers())
                {
                    if (FindDockedControl(c) != null)
                        continue;
                    emptyContainers.Add(c);
                }

                foreach (var c in emptyContainers)
                    statusBar.Items.Remove(c);

                // Pending window messages are processed here, after the removals and before titles
                // are assigned.
                Application.DoEvents();

                foreach (DockContainerItem c in LoadDockContainers())
                {
                    int index = 0;
                    // Containers that already have a text are left as they are; only untitled ones
                    // get one.
                    if (!string.IsNullOrEmpty(c.Text))
                        continue;

                    index++;
                    var control = FindDockedControl(c);
                    // A container whose docked item is not a Control keeps its empty text.
                    if (!(control is Control))
                        continue;

                    if (control is dalmeRel.ctlWatchlist)
                        c.Text = string.Format("{0}", index);
                    else if (control is IxroLio.Strategy.Controls.ctlStrategy)
                        c.Text = string.Format("{0}", index);
                    else if (control is IxroLio.Portfolio.ctlIxroLioPortfolio)
                        c.Text = string.Format("{0}", index);
                    else if (control is WelcomePanel)
                        c.Text = string.Format("{0}", index);
                    else if (control is miraFen.ctlChart)
                        c.Text = string.Format("{0}", index);
                    else if (control is beeChart.ctlChart2)
                        c.Text = string.Format("{0}", index);
                    else if (control is garraTra.ctlScanner)
                        c.Text = string.Format("{0}", index);
                    else if (control is DataFeed.ctlBaseOrderManager)
                        c.Text = string.Format("{0}", index);
                    else if (control is garraTra.NewsReader)
                        c.Text = string.Format("{0}", index);
                    else if (control is TradingRoom.ctlTradingRoom)
                        c.Text = string.Format("{0}", index);
                    else if (control is IxroLio.Tools.ctlDPD)
                        c.Text = string.Format("{0}", index);
                    else if (control is IxroLio.Tools.ctlMarketStrategy)
                        c.Text = string.Format("{0}", index);
                    else if (control is velroLio.TPOChart)
                        c.Text = string.Format("{0}", index);
                    else if (control is lorriTix.ctlCointegrationResult && !(control is lorriTix.ctlCointegrationMonitor))
                        c.Text = string.Format("{0}", index);
                    else if (control is lorriTix.ctlCointegrationMonitor)
                        c.Text = string.Format("{0}", index);
                    else if (control is lorriTix.ctlSpreadViewControl)
                        c.Text = string.Format("{0}", index);
                    else if (control is IxroLio.Volatility.Controls.Charts.ctlImpliedCompare)
                        c.Text = string.Format("{0}", index);
                    else if (control is IxroLio.Tools.ctlOptionEvaluator)
                        c.Text = string.Format("{0}", index);
                    else
                        c.Text = string.Format("{0}", index);
                }

                // Only workspaces marked as converted from old file formats go through this
                // pruning step.
                if (w.ConvertedFromOldFileFormats)
                {
                    w.WelcomeID = Guid.Empty;
                    // GUIDs are copied out first so the workspace collections can be edited
                    // without holding the container enumeration open.
                    var a = new List<Guid>();
                    foreach (var c in LoadDockContainers())
                    {
                        if (!(c is beeDockContainerItem))
                            continue;
                        a.Add((c as beeDockContainerItem).GUID);
                    }
                    // Each loaded container's GUID is removed from every per-type collection, so
                    // those IDs are no longer listed in the workspace.
                    foreach (var c in a)
                    {
                        w.Charts.Remove(c);
                        w.ChartGroupAssociations.Remove(c);
                        w.Watchlists.Remove(c);
                        w.WatchlistsVirtual.Remove(c);
                        w.Scanners.Remove(c);
                        w.PriceDistributionCharts.Remove(c);
                        w.DPDs.Remove(c);
                        w.MarketStrategyTools.Remove(c);
                        w.OrderManagers.Remove(c);
                        w.Portfolios.Remove(c);
                        w.OverSpreadScannersMonitors.Remove(c);
                        w.OptionsPortfolios.Remove(c);
                        w.OptionsStrategies.Remove(c);
                        w.OptionsStrategiesFileNames.Remove(c);
                        w.IVComparisons.Remove(c);
                    }
                }

                // BarTotal is reset before the first pass, so the later check sees only what this
                // run of ClearBars produced.
                clearBarsRunner.BarTotal = 0;
                Action deleteDocumentsAndRestoreWorkspace = new Action(clearBarsRunner.ClearBars);
                deleteDocumentsAndRestoreWorkspace();

                // The retry is needed only when the status bar ended up with no items and BarTotal
                // is above zero; in any other case the method stops here.
                if (statusBar.Items.Count != 0)
                    return;
                if (clearBarsRunner.BarTotal <= 0)
                    return;

                // Takes the first bar, other than the current status bar, whose Items is not null
                // and makes it the new statusBar field, so the second ClearBars pass runs against
                // that bar.
                foreach (Bar bar in ribbonControl.BarManager.Bars)
                {
                    if (!(bar is Bar))
                        continue;
                    if (bar.Items == null)
                        continue;
                    if (bar == statusBar)
                        continue;
                    statusBar = bar;
                    break;
                }

                deleteDocumentsAndRestoreWorkspace();
            }
            catch (Exception ex)
            {
                // Errors are logged instead of rethrown, so a bad workspace cannot break the
                // caller.
                Logger.Main.Error(ex);
            }
        }
    }
}
