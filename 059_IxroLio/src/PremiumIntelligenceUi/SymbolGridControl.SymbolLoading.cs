/*
 * Fills one grid of symbol definitions from three sources (the data feed, a binary file the user
 * picks, or a given list), removes the rows of selected cells, writes the rows back to a binary
 * file, and queues text messages for the window. Each definition travels into the grid through
 * AddSymbolRow and is read back from the row's tag, so loading, removal and saving all work on the
 * same tagged rows. Every bulk change first calls ClearGridSorting, then closes with EndDataUpdate
 * or EndGridUpdate. Most of these changes then auto-size the columns. The two additive loaders
 * build the set of names already in the grid once, and every AddSymbolRow call in the loop shares
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using AppResources = IxroLio.Tools.Properties.Resources;
using PremiumTexts = IxroLio.Tools.Resources.CtlPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    /// <summary>
    /// Control partial: loading, saving and removing the symbols shown in the grid.
    /// </summary>
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary> Fills the grid with the symbols offered by the data feed. </summary>
        public void LoadSymbolGrid()
        {
            IDataFeed feed = AddOptionToStrategyEventArgs.ResolveDataFeed(frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceData), 7, 518045203), 869, '\u03D9');
            // The two flags are combined, so both securities and index leaders are requested; with
            // no feed, the null-conditional call yields null instead of throwing.
            List<SymbolSelection> list_found = feed?.SelectSymbols(SymbolSelectionFlags.Securities | SymbolSelectionFlags.IndexLeaders, null, null);
            // A null or empty result leaves the grid as it is, and sorting is not cleared.
            if (list_found == null || list_found.Count < 1)
                return;
            // This set is built once before the loop and handed to every AddSymbolRow call, so its
            // contents come from the grid as it was before these rows were added.
            HashSet<string> knownSymbols = CollectSymbolNames();
            ctlVolatilityCalculator.ClearGridSorting(formContext.Grid.PrimaryGrid, 756, 699);
            foreach (var n in list_found)
            {
                // Each feed symbol gets a new definition with a fixed strike count of 17.
                var sd = new SymbolDefinition()
                {
                    Symbol = n,
                    NumStrikes = 17
                };
                this.AddSymbolRow(sd, knownSymbols);
            }
            // This loader finishes with EndGridUpdate, while the other loaders call EndDataUpdate
            // directly on the grid.
            AddOptionToStrategyEventArgs.EndGridUpdate(formContext.Grid.PrimaryGrid, 'r', 32);
            beeUI.GridStyle.AutoSizeColumns(formContext.Grid.PrimaryGrid, formContext.Grid.Font);
        }

        /// <summary> Removes the rows of the selected cells from the grid. </summary>
        public void CollectCheckedRows()
        {
            // Rows are gathered first and removed in a second loop, so the grid's rows do not
            // change while the selected cells are still being walked.
            var rows = new List<GridRow>();
            foreach (object element in ctlMarketStrategy.GetSelectedCells(formContext.Grid.PrimaryGrid, 311, 360))
            {
                // Selected elements that are not cells become null here, and cells without a row
                // are skipped.
                var cell = element as GridCell;
                if (cell != null && IxroLio.Tools.SerializationSupport.GetGridRow(cell, 2, 38) != null)
                    rows.Add(IxroLio.Tools.SerializationSupport.GetGridRow(cell, 447, 411));
            }
            ctlVolatilityCalculator.ClearGridSorting(formContext.Grid.PrimaryGrid, 67, 12);
            foreach (GridRow row in rows)
            {
                // The tag holds the definition that AddSymbolRow attached; the cache entry for its
                // symbol is dropped before the row leaves the grid.
                var definition = ctlOptionEvaluatorChart3D.GetElementTag(row, 'w', 125) as SymbolDefinition;
                PremiumControl?.RemoveSymbolCache(definition?.Symbol);
                IxroLio.Tools.SerializationSupport.GetGridRows(formContext.Grid.PrimaryGrid, '\u0265', 522).Remove(row);
            }
            formContext.Grid.PrimaryGrid.EndDataUpdate();
            beeUI.GridStyle.AutoSizeColumns(formContext.Grid.PrimaryGrid, formContext.Grid.Font);
        }

        /// <summary> Lets the user pick a saved symbol list and adds its symbols to the grid. </summary>
        public void LoadSymbolsFromFile()
        {
            string folder = CtlPremiumIntelligence.GetDocumentsFolder(958, 930);
            // The folder under the documents folder is resolved and then created if it is missing,
            // so the picker below always opens on an existing directory.
            folder = CtlAnalysisChartSettingsAxis.ResolvePath(folder, ProbabilityMapCalculator.DecodeString(438895436, null, 2, null), ctlMontecarlo.GetCachedString(2, 6, 300327753), '\u0378', 824);
            AppResources.EnsureDirectory(folder, 705, '\u02BC');
            string file = CtlAnalysisChartSettingsAxis.ResolvePath(ctlMontecarlo.GetCachedString(5, 11, 300327719), folder, frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Resources.ctlStrategyEvaluator), 2, 518045206), '\u0238', 633);
            // A null path ends the method before anything in the grid changes.
            if (file == null)
                return;

            Exception error;
            // The error is not inspected; a missing list or symbol set simply ends the method.
            var list = SymbolDefinitionList.LoadFromFileBinary(file, true, out error);
            HashSet<SymbolDefinition> symbols = list?.Symbols;
            if (symbols == null)
                return;

            HashSet<string> knownSymbols = CollectSymbolNames();
            ctlVolatilityCalculator.ClearGridSorting(formContext.Grid.PrimaryGrid, 189, 242);
            foreach (SymbolDefinition definition in symbols)
            {
                // Entries without a symbol would give a row with no name, so they are passed over.
                if (definition == null || definition.Symbol == null)
                    continue;
                AddSymbolRow(definition, knownSymbols);
            }
            formContext.Grid.PrimaryGrid.EndDataUpdate();
            beeUI.GridStyle.AutoSizeColumns(formContext.Grid.PrimaryGrid, formContext.Grid.Font);
        }

        /// <summary> Lets the user pick a file and saves the symbols of the grid to it. </summary>
        public void SaveSymbolsToFile()
        {
            string folder = CtlPremiumIntelligence.GetDocumentsFolder(293, 313);
            folder = CtlAnalysisChartSettingsAxis.ResolvePath(folder, ProbabilityMapCalculator.DecodeString(438895432, null, 6, null), ctlMontecarlo.GetCachedString(8, 5, 300327747), '\u0318', 856);
            AppResources.EnsureDirectory(folder, 224, '\u009D');
            string file = FrmExportSettings.ShowSaveDialog(ctlMontecarlo.GetCachedString(5, 16, 300327719), folder, frmVolatilityCalculator.LookupString(typeof(frmAnalysisChartSettings.Ⴗ), 6, 518045202), '\u0314', 837);
            if (file == null)
                return;

            // The saved set is exactly what GetSymbolDefinitions reads from the row tags, so rows
            // without a definition tag are not written.
            var list = new SymbolDefinitionList() { Symbols = GetSymbolDefinitions() };
            // A false return is the only failure signal used, and it is shown to the user as a
            // task error.
            if (!list.SaveToFileBinary(file, false))
                beeUI.beeDialogs.ShowTaskError(PremiumTexts.LookupString023(), PremiumTexts.LookupString024(), true, null);
        }

        /// <summary> Returns the symbol definitions attached to the grid rows. </summary>
        public HashSet<SymbolDefinition> GetSymbolDefinitions()
        {
            // A HashSet is used, so definitions that compare equal are kept only once; elements
            // that are not rows, and rows without a definition tag, are skipped.
            var definitions = new HashSet<SymbolDefinition>();
            foreach (GridElement element in IxroLio.Tools.SerializationSupport.GetGridRows(formContext.Grid.PrimaryGrid, '\u0096', 249))
            {
                var row = element as GridRow;
                if (row == null)
                    continue;
                var definition = ctlOptionEvaluatorChart3D.GetElementTag(row, 'r', 120) as SymbolDefinition;
                if (definition != null)
                    definitions.Add(definition);
            }
            return definitions;
        }

        /// <summary> Replaces the grid content with the given symbol definitions. </summary>
        public void ShowSymbolDefinitions(SymbolDefinitionList list)
        {
            // An empty or missing list returns early and leaves the current rows in place, so
            // nothing is cleared in that case.
            if (list == null || list.Symbols == null || list.Symbols.Count == 0)
                return;

            ctlVolatilityCalculator.ClearGridSorting(formContext.Grid.PrimaryGrid, 1019, 948);
            DpdCalculator.ClearContainerRows(formContext.Grid.PrimaryGrid, 509, 412);
            // The rows were just cleared, so an empty set stands in for the names already in the
            // grid; unlike the other loaders, this one does not auto-size columns afterwards.
            var knownSymbols = new HashSet<string>();
            foreach (SymbolDefinition definition in list.Symbols)
            {
                if (definition == null || definition.Symbol == null)
                    continue;
                AddSymbolRow(definition, knownSymbols);
            }
            formContext.Grid.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// Queues a message and notifies the window that a message is waiting.
        /// </summary>
        public void EnqueueMessage(string s)
        {
            // The text is queued before the post, so it is already waiting when the window handles
            // the posted message.
            pendingMessages.Enqueue(s);
            SkewCalculator.PostWindowMessage(formContext.WindowHandle, 1025u, '\u02FE', 671);
        }
    }
}
