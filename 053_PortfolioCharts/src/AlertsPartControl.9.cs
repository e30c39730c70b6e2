/*
 * Handles menu actions on a list of SuspendedStrategy entries: opening each strategy, saving
 * copies of them into the strategy folder, and setting the full-redraw flag. Each menu handler
 * reads menuBundle.Entries, calls ClearState, then handles each item. Items with a live context go
 * to OpenStrategyByContext or SaveStrategyAs, while items with only a file path in Note are opened
 * directly or copied by OpenStrategyFromPath. Both copy paths build a base name, then probe
 * Global.strategyFolder with a copy-name format and a rising index until a free name is found, and
 * finally raise FireOnOpenStrategy for the new file. Exceptions inside the per-strategy helpers
 * are caught and logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using calneVo;
using zalneBex;
using galdaLio;
using beeUI;

using IxroLio.UI;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Simulation.Views;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : AbstractPartControl
    {
        /// <summary>
        /// Looks up the portfolio key whose value is this exact context instance, by reference
        /// comparison, and raises an open request for that key; if no key matches, it logs the
        /// strategy name and stops.
        /// </summary>
        private void OpenStrategyByContext(StrategyContext strategy)
        {
            try
            {
                if (strategy == null) return;

                string strategyKey = string.Empty;
                // Iterates over a copy of portfolio.Strategies, so a change to the portfolio's
                // dictionary during the loop cannot invalidate the enumerator.
                var strategies = new Dictionary<string, StrategyContext>(portfolio.Strategies);
                foreach (KeyValuePair<string, StrategyContext> entry in strategies)
                {
                    if (entry.Value == strategy)
                    {
                        strategyKey = entry.Key;
                        break;
                    }
                }

                // strategyKey stays empty when no entry matched, and this check catches that case.
                if (JsonSerializerAdapter.IsBlankOrShutdown<string>(strategyKey, 343, 'ŧ'))
                {
                    ctlSimulationSummary.LogFormat<Logger, object, string>(GallalorImportPhysical.GetLogger(765, 752), BloombergRateRow.DecodeString(1526011869, null, 3, typeof(AlertGridPanel.ItemHolder13)), CsvImport.GetStrategyName<StrategyContext>(strategy, 346, 325), 'ɐ', 'ț');
                    return;
                }

                // The sender is null here, whereas the copy paths pass the parent form.
                GlobalEvents.FireOnOpenStrategy(null, strategyKey, true);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Saves a copy of a loaded strategy under a unique name in Global.strategyFolder and opens
        /// it. The base name is the strategy name if it is not blank; otherwise the underlying
        /// security name plus a separator and the formatted current time; otherwise a fixed prefix
        /// plus the formatted current time.
        /// </summary>
        private void SaveStrategyAs(StrategyContext strategy)
        {
            try
            {
                if (strategy == null) return;

                string filePath = string.Empty;
                // A strategy name that passes this check is used directly as the base name.
                if (!JsonSerializerAdapter.IsBlankOrShutdown<string>(CsvImport.GetStrategyName<StrategyContext>(strategy, 788, 779), 992, 'ϐ'))
                {
                    filePath = CsvImport.GetStrategyName<StrategyContext>(strategy, 330, 341);
                }
                else
                {
                    Security security = PayoffSettingsPanel.GetUnderlyingSecurity<StrategyContext>(strategy, 955, 933);
                    Underlying underlying = (Underlying)security;
                    // A null security falls through to the prefix-and-time name below.
                    if (underlying != null)
                    {
                        string securityName = JsonSerializerAdapter.GetSecurityName<Security>(underlying, 352, 374);
                        string separator = PortfolioView2.DecodeString(0, 14, 9, 499293492);
                        DateTime now = CharConverter.CurrentTime('\r', 125);
                        filePath = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Concat<string, string, string>(securityName, separator, PortfolioWorkspaceControl.FormatDate<string>(ref now, BloombergRateRow.DecodeString(1526011339, null, 3, typeof(SecurityBuilder.BarAccumulator)), 953, 955), 663, 732);
                    }
                    else
                    {
                        string prefix = ResourceLookup.DecodeString('E', 6, typeof(GallalorImport.ImportEntry), 1188597889);
                        DateTime now = CharConverter.CurrentTime('Ǎ', 445);
                        filePath = AlignmentHelper.Concat<string, string>(prefix, JsonSerializerAdapter.FormatDate<string>(ref now, PortfolioView2.DecodeString(0, 9, 2, 499293798), 916, 918), 945, 'υ');
                    }
                }

                // The chosen name is reduced by GetBaseName, and a fixed suffix is appended before
                // the uniqueness search.
                filePath = AlignmentHelper.Concat<string, string>(ControlBinder.GetBaseName<string>(filePath, 'Ά', 908), ColorReader.DecodeString(512695211, 11L, 14, 1), 100, '\u0010');

                // Index 1 uses the plain copy format, and 2 and above use the numbered format. For
                // example, if the first two candidates already exist, copyIndex reaches 3 and the
                // third name is used. The loop only ends when a candidate file does not exist.
                int copyIndex = 1;
                string candidatePath;
                while (true)
                {
                    string candidateName = copyIndex == 1
                        ? ExecutionHelper.FormatText<object, string>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.CopyNameFormat(), filePath, 'Ϗ', 'Ϥ')
                        : SuspendedStrategy.FormatText<string, object, object>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.NumberedCopyNameFormat(), copyIndex.ToString(), filePath, 502, 429);
                    candidatePath = HedgeHistoryChartPart.CombinePath<string, string>(Global.strategyFolder, candidateName, 935, 'ύ');
                    if (!ctlViewHistoryMesh.FileExists<string>(candidatePath, 521, 599)) break;
                    copyIndex++;
                }
                filePath = candidatePath;

                IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.LogInfo<Logger, object>(GallalorImportPhysical.GetLogger(136, 133), AlignmentHelper.Concat<string, string>(ResourceLookup.DecodeString('"', 2, typeof(PortfolioHistoryForm), 1188597937), filePath, 245, '\u0081'), 915, 980);

                // Name and ID are swapped only for the write, so the file gets a fresh name and
                // identity while the in-memory strategy keeps its original name and ID.
                Guid originalId = strategy.ID;
                string originalName = strategy.Name;
                strategy.Name = Path.GetFileNameWithoutExtension(filePath);
                strategy.ID = Guid.NewGuid();
                bool saved = strategy.SaveToFile(filePath, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                strategy.Name = originalName;
                strategy.ID = originalId;

                // On a failed save, the last LoadSave exception is logged and an error dialog is
                // shown; the copy is not opened.
                if (!saved)
                {
                    Logger.Iceberg.Error((object)IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299650, null, ' ', 1), LoadSave.GetLastException());
                    beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.SaveFailedText(), IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.SaveFailedCaption(), true, this);
                    return;
                }

                // The copy is only opened when the control is hosted in a form.
                object form = FindForm();
                if (form != null) GlobalEvents.FireOnOpenStrategy(form, filePath, true);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Copies a strategy file that is not loaded into a uniquely named file in the strategy
        /// folder, stamps the copy with a new name and ID, and opens it. A blank path or a missing
        /// file returns without doing anything.
        /// </summary>
        private void OpenStrategyFromPath(string sourcePath)
        {
            try
            {
                if (JsonSerializerAdapter.IsBlankOrShutdown<string>(sourcePath, 295, 'ė')) return;
                if (!ctlViewHistoryMesh.FileExists<string>(sourcePath, 100, 58)) return;

                string targetPath = ControlBinder.GetBaseName<string>(sourcePath, '˱', 760);
                // Same base-name and suffix construction as in SaveStrategyAs, so both paths
                // produce matching copy names.
                targetPath = AlignmentHelper.Concat<string, string>(ControlBinder.GetBaseName<string>(targetPath, 'ǖ', 476), ColorReader.DecodeString(512695202, 2L, 31, 8), 910, 'Ϻ');

                int copyIndex = 1;
                string candidatePath;
                while (true)
                {
                    string candidateName = copyIndex == 1
                        ? ExecutionHelper.FormatText<object, string>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.CopyNameFormat(), targetPath, '͚', 'ͱ')
                        : SuspendedStrategy.FormatText<string, object, object>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.NumberedCopyNameFormat(), copyIndex.ToString(), targetPath, 841, 786);
                    candidatePath = HedgeHistoryChartPart.CombinePath<string, string>(Global.strategyFolder, candidateName, 492, 'Ɔ');
                    if (!ctlViewHistoryMesh.FileExists<string>(candidatePath, 767, 673)) break;
                    copyIndex++;
                }
                targetPath = candidatePath;

                IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.LogInfo<Logger, object>(GallalorImportPhysical.GetLogger(770, 783), AlignmentHelper.Concat<string, string>(ResourceLookup.DecodeString('^', 4, typeof(PortfolioHistogramControl), 1188597943), targetPath, 1021, 'Ή'), 814, 873);

                ChartPartControl2.CopyFile<string, string>(sourcePath, targetPath, true, 382, 350);
                // The copy is opened only to rewrite its name, taken from the new file name, and
                // to give it a new ID. It is saved back and then closed so it is not left loaded.
                StrategyContext strategy = StrategiesManagement.OpenStrategyFile(targetPath, false);
                if (strategy != null)
                {
                    strategy.AbortDownloadData();
                    strategy.Name = Path.GetFileNameWithoutExtension(targetPath);
                    strategy.ID = Guid.NewGuid();
                    strategy.SaveToFile(targetPath, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                    StrategiesManagement.CloseStrategyFile(strategy);
                }

                object form = FindForm();
                if (form != null) GlobalEvents.FireOnOpenStrategy(form, targetPath, true);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Opens every entry. Live contexts are opened by their portfolio key. The other entries
        /// are opened by the file path in Note, provided that path is not blank, the file exists
        /// and a parent form is found.
        /// </summary>
        private void ProcessStrategyItems(object sender, EventArgs e)
        {
            object entries = menuBundle.Entries;
            // ClearState runs after Entries has been read, so the list captured above is the one
            // processed.
            this.ClearState();
            if (!(entries is List<SuspendedStrategy>)) return;

            foreach (SuspendedStrategy item in (List<SuspendedStrategy>)entries)
            {
                if (item == null) continue;

                if (item.Context() != null)
                {
                    OpenStrategyByContext(item.Context());
                    continue;
                }

                if (JsonSerializerAdapter.IsBlankOrShutdown<string>(item.Note, 219, 'ë')) continue;
                if (!ctlViewHistoryMesh.FileExists<string>(item.Note, 255, 161)) continue;

                object form = PortfolioView2.FindParentForm<Control>(this, 155, 249);
                if (form == null) continue;

                // Unlike OpenStrategyByContext, this opens the file at Note itself, not a copy.
                PortfolioSettingsPanel3.RaiseOpenStrategy<string, object>(form, item.Note, true, 'ǻ', 'ƕ');
            }
        }

        /// <summary>
        /// Creates a copy of every entry: live contexts through SaveStrategyAs, and the others
        /// through OpenStrategyFromPath with Note as the source path. Each helper catches its own
        /// exceptions, so one failing entry does not stop the rest.
        /// </summary>
        private void SaveAllStrategies(object sender, EventArgs e)
        {
            object entries = menuBundle.Entries;
            this.ClearState();
            if (!(entries is List<SuspendedStrategy>)) return;

            foreach (SuspendedStrategy item in (List<SuspendedStrategy>)entries)
            {
                if (item == null) continue;

                if (item.Context() != null) SaveStrategyAs(item.Context());
                else OpenStrategyFromPath(item.Note);
            }
        }

        /// <summary>
        /// Sets m_fullRedrawRequired when at least one entry has a live context that fails the
        /// CheckStrategyState test and a Note for which IsBlankOrShutdown returns true.
        /// </summary>
        private void UpdateRedrawFlag(object sender, EventArgs e)
        {
            object entries = menuBundle.Entries;
            this.ClearState();
            var items = (List<SuspendedStrategy>)entries;
            if (items == null) return;

            bool redraw = false;
            foreach (SuspendedStrategy item in items)
            {
                if (item == null || item.Context() == null) continue;
                if (IxroLio.Portfolio.Resources.Controls.Simulation.CheckStrategyState<StrategyContext>(item.Context(), '\\', 14)) continue;
                // The |= keeps the flag true once any entry has matched; the loop still visits
                // every entry.
                redraw |= JsonSerializerAdapter.IsBlankOrShutdown<string>(item.Note, 770, '̳');
            }

            // The flag is only ever set here, never cleared.
            if (redraw) m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Sets m_fullRedrawRequired when any entry with non-null Data has a Note for which
        /// IsStrategyResumed returns true; entries without Data are skipped.
        /// </summary>
        private void RefreshRedrawFlag(object sender, EventArgs e)
        {
            object entries = menuBundle.Entries;
            this.ClearState();
            if (!(entries is List<SuspendedStrategy>)) return;

            bool redraw = false;
            foreach (SuspendedStrategy item in (List<SuspendedStrategy>)entries)
            {
                if (item == null || item.Data() == null) continue;
                redraw |= PortfolioChartControl4.IsStrategyResumed<string>(item.Note, 17, '8');
            }

            if (redraw) m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Resets state and then re-runs the column property selection.
        /// </summary>
        private void RefreshStrategyView(object sender, EventArgs e)
        {
            this.ClearState();
            ChooseColumnProperties();
        }
    }
}
