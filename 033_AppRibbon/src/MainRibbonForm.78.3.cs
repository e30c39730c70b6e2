/*
 * Handles the main ribbon form's commands. The handlers export cointegration filters, send a chart
 * selection to the main form, add a symbol to the watchlist, open tool forms, act on connected
 * Interactive Brokers or Saxo Bank data feeds, and re-save a loaded workspace under a new name.
 * They also reload every open main form and adjust the quick access toolbar customize dialog. Most
 * handlers reach the main form through MainRibbonForm.FindInstance, and none of them keeps state
 * of its own between calls. The workspace handler sets the static ChartTemplate conversion flag
 * only while the file is loading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;

using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class ClickHandlers
        {
            internal void ExportFilters(lorriTix.ctlCointegrationResult result)
            {
                // A null result ends the call before any file name is computed.
                if (result == null)
                    return;

                // The returned string is built with the filters folder among its inputs and
                // becomes the target of SaveFilters.
                string fileName = RibbonIcebergStrategyFinderResults.ႥႭ<string, string, string>(
                    RibbonStockScanner.Ⴅ<object, string>(frmMainImages.ႰႰ(4, 1137878756, null), RibbonOverSpreadScanner.ႼႰ(), 'Ů', 353),
                    calneVo.brameDorFolders.filtersFolder, ctlWelcome.Ⴗ(844014591, null, 4, 10), 268, 334);

                // When this check on the file name returns true, nothing is saved.
                if (RibbonIcebergStrategyPlanning.Ⴀ<string>(fileName, 'Ö', '\u0080'))
                    return;

                result.SaveFilters(fileName);
            }

            internal void BroadcastChartSelection(DataFeed.ChartSelection selection)
            {
                // If no main form instance is found, the selection is dropped; otherwise a chart
                // is created with a null second argument and an empty Guid.
                MainRibbonForm.FindInstance()?.CreateChart(selection, null, Guid.Empty);
            }

            internal void AddSymbolToWatchlist(DataFeed.ChartSelection selection)
            {
                // When this check on the selection returns true, the handler stops before looking
                // up any form.
                if (ctlSidebarAlerts.Ⴜ<DataFeed.ChartSelection, DataFeed.ChartSelection>(selection, null, 19, 34))
                    return;

                MainRibbonForm owner = MainRibbonForm.FindInstance();

                if (owner == null)
                    return;

                // An existing watchlist control on the main form is reused; a new one is created
                // only when the lookup finds none.
                var wl = owner.FindControlByType(typeof(dalmeRel.ctlWatchlist)) as dalmeRel.ctlWatchlist;

                if (wl == null)
                    wl = owner.CreateWatchlistControl();

                // The null-conditional call covers the case where CreateWatchlistControl also
                // returns null.
                wl?.AddSingleSymbol(selection, ctlWelcome.Ⴗ(844014588, null, 7, 6));
            }

            /// <summary>
            /// Does exactly what OnReloadClick2 does: both open the script editor.
            /// </summary>
            internal void OnResetClick2(object sender, EventArgs e)
            {
                MainRibbonForm.ShowScriptEditor();
            }

            internal void OnQuickCalculatorClick(object sender, EventArgs e)
            {
                chartBacktest.Ⴀ<Control>(new brameDor.frmCalcoliRapidi(), 'Ϡ', 922);
            }

            internal void OnOpenHelpLinkClick(object sender, EventArgs e)
            {
                System.Diagnostics.Process.Start(RibbonIcebergVolatilityFinder_it.Ⴓ<string, string>(ctlSidebarAlerts.Ⴀ(557, 615), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493963693, 0, 'e'), 415, 'ǐ'));
            }

            internal void OnReloadClick2(object sender, EventArgs e)
            {
                MainRibbonForm.ShowScriptEditor();
            }

            internal void OnVolatilityCalculatorClick2(object sender, EventArgs e)
            {
                // The calculator opens only when the check given permission value 67 returns true.
                if (!ctlSidebarStrategy.Ⴍ((calneVo.UserPermissions)67, 480, 'ǿ'))
                    return;
                new IxroLio.Tools.Forms.frmVolatilityCalculator().Show();
            }

            internal void OnExpertGeneratorClick(object sender, EventArgs e)
            {
                // The expert generator opens only when this check returns true.
                if (!RibbonWindow.ႰႥ('ʓ', 726))
                    return;
                new beeExpertGenerator.Forms.FrmExpertGenerator().Show();
            }

            internal void OnOverSpreadWatchlistClick(object sender, EventArgs e)
            {
                RibbonOverSpreadWatchlist.Ⴐ(1023, 916);
            }

            internal void OnStaticCommandClick(object sender, EventArgs e)
            {
                MainRibbonForm.ႥႣႼ();
            }

            internal void OnOverSpreadWatchlistAltClick(object sender, EventArgs e)
            {
                RibbonOverSpreadWatchlist.Ⴐ(70, 42);
            }

            internal void OnInteractiveBrokersAction(object sender, EventArgs e)
            {
                DataFeed.IDataFeed df;

                // The data feed is looked up by key among the connected feeds; a missing key
                // leaves df null, so the cast below yields null and nothing runs.
                if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(RibbonWindow.Ⴍ(typeof(RibbonTPO), 2043846154, 6), out df))
                    df = null;

                IB.IBDataFeed ib = df as IB.IBDataFeed;

                // Only an Interactive Brokers feed is acted on; a connected feed of any other type
                // under this key is ignored.
                if (ib != null)
                    RibbonIcebergStrategyVolatilityIndex.ႨႷ<IB.IBDataFeed>(ib, '̌', 866);
            }

            internal void OnSaxoBankAction(object sender, EventArgs e)
            {
                DataFeed.IDataFeed df;

                if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(frmOptimizeParameter.Ⴓ(265560874, null, 6), out df))
                    df = null;

                SaxoBank.SaxoBank saxo = df as SaxoBank.SaxoBank;

                // As with the IB handler, the action runs only when the feed under this key is a
                // SaxoBank instance.
                if (saxo != null)
                    brameDor.FormGlobalLayout.ႷႷ<SaxoBank.SaxoBank>(saxo, 'Ρ', 'Λ');
            }

            internal void OnSaveWorkspaceClick2(object sender, EventArgs e)
            {
                try
                {
                    string sessionFile = string.Empty;
                    string current = RibbonStockScanner.Ⴅ<object, string>(frmMainImages.Ⴍ(6, 5, 323202279, 16), frmMain.ႳႭႳ(), 'l', 99);
                    string open = RibbonStockScanner.Ⴅ<object, string>(frmMain.Ⴍ(']', 869899212, 0), frmMain.ႳႭႰ(), 'Ŷ', 377);
                    string save = RibbonStockScanner.Ⴅ<object, string>(ResourceLookup.Ⴐ(2, typeof(MainRibbonForm.PanelKey), 2, 1178899941), frmMain.ႳႭႷ(), 'Η', 920);

                    // The three strings above are formatted into one text that is passed with the
                    // workspace folder; the returned string names the workspace file to load.
                    sessionFile = WatchlistSettingsPanel.ShowOpenDialog<string, string, string>(
                        WatchlistSettingsPanel.FormatText<object, object, object, string>(frmOptimizeParameter.Ⴓ(265561080, null, 5), current, open, save, 829, 857),
                        calneVo.brameDorFolders.workspaceFolder, ctlWelcome.Ⴗ(844014591, null, 4, 2), 219, 'É');

                    if (RibbonIcebergStrategyPlanning.Ⴀ<string>(sessionFile, '¿', 'é'))
                        return;

                    brameDor.GlobalWorkspace globalWorkspace = null;
                    try
                    {
                        // The conversion flag is on only for the duration of LoadFromFile, and the
                        // finally block turns it off again even when loading throws.
                        miraFen.ChartTemplate.TemplateConversionFromChart2ToRegularChartDX = true;
                        globalWorkspace = brameDor.GlobalWorkspace.LoadFromFile(sessionFile);
                    }
                    catch
                    {
                        // A load failure is swallowed here, so a file that can't be read ends the
                        // handler without a message.
                        globalWorkspace = null;
                    }
                    finally
                    {
                        miraFen.ChartTemplate.TemplateConversionFromChart2ToRegularChartDX = false;
                    }

                    if (globalWorkspace == null)
                        return;

                    // Scans all main windows for at least one non-null chart. For example, with
                    // two windows where the first has null ChartsDX and the second holds one
                    // non-null chart, the flag becomes true on that chart and both loops exit.
                    bool chartChartLike = false;

                    foreach (var w in globalWorkspace.MainWindows)
                    {
                        if (w.Value?.ChartsDX == null)
                            continue;

                        foreach (var c in w.Value.ChartsDX)
                        {
                            if (c.Value == null)
                                continue;

                            chartChartLike = true;
                            break;
                        }

                        if (chartChartLike == true)
                            break;
                    }

                    // A workspace with no charts in any window is not re-saved.
                    if (chartChartLike == false)
                        return;

                    string newFileName = beeUI.Globals.SaveDialog(
                        RibbonStockScanner.Ⴅ<object, string>(frmMainImages.Ⴍ(3, 2, 323202274, 12), frmMain.ႳႭႳ(), 'ɑ', 606),
                        calneVo.brameDorFolders.workspaceFolder, ctlWelcome.Ⴗ(844014585, null, 2, 11));

                    // A null or empty name from the save dialog cancels the save.
                    if (string.IsNullOrEmpty(newFileName))
                        return;

                    globalWorkspace.SaveToFile(newFileName);
                }
                catch (Exception ex)
                {
                    // Any other exception in the handler is logged and not rethrown, so the ribbon
                    // click never fails outward.
                    zalneBex.Logger.Main.Error(ex);
                }
            }

            internal void RefreshAllForms()
            {
                // The keys are copied into a list first, so changes to OpenForms during a reload
                // do not affect this loop.
                List<MainRibbonForm> forms = new List<MainRibbonForm>(MainRibbonForm.OpenForms.Keys);

                foreach (MainRibbonForm f in forms)
                {
                    // IsLoaded is held true only while the dock containers reload and the
                    // following call runs, then set false, whatever its value was before.
                    f.IsLoaded = true;
                    f.ReloadDockContainers();
                    brameDor.MethodExtensions.Ⴀ<Form>(f, 656, 712);
                    f.IsLoaded = false;
                }
            }

            internal void OnShowGlobalLayoutClick(object sender, EventArgs e)
            {
                // The using block disposes the layout form once the call that receives it returns.
                using (brameDor.FormGlobalLayout frm = new brameDor.FormGlobalLayout())
                {
                    RibbonChart.Ⴈ<Form>(frm, 'ɛ', 545);
                }
            }

            internal void OnQatCustomizeDialogShowing(object sender, QatCustomizeDialogEventArgs e)
            {
                // Only a QatCustomizeDialog is adjusted; any other dialog type passes through
                // untouched.
                QatCustomizeDialog dialog = e.Dialog as QatCustomizeDialog;

                if (dialog == null)
                    return;

                brameDor.Forms.Subviews.CtlSettingsMessages.ႥႥ<RibbonForm>(dialog, false, 504, 466);
            }

            internal int GetOrderRank(MainRibbonForm form, int index)
            {
                // Every form and index get rank 1, so both parameters have no effect on the
                // result.
                return 1;
            }
        }
    }
}
