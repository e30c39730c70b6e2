/*
 * Drives the premium-intelligence control. Loading a saved workspace rebinds each result to its
 * symbol definition, refills the entry grid and rebuilds the strategy's PremiumData cache with one
 * entry per symbol, optionally raising Changed. Calculate checks the strategy's running flag,
 * prepares the UI and cancellation source, then runs the symbol loop on a background task with a
 * completion callback. The remaining commands forward to the entry grid or read and remove
 * PremiumData entries, so that cache is the state these methods share.
 */
namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    

    using IxroLio.UI;
    using calneVo;
    using DataFeed;
    using beeUI;
    using elbeRen;
    using IxroLio.Tools.Forms;

    public partial class CtlPremiumIntelligence:UserControl {
        public void SetWorkspaceData(PremiumIntelligenceData data, bool withEvents=true) {
            if (data == null) return;

            // find symbol definition
            foreach (var item in data.Results) {
                // Results that already carry a definition keep it; only unbound results with an
                // underlying are matched.
                if (item.GetDefinition() != null) continue;

                if (item?.Underlying == null) continue;

                // Takes the first definition whose Symbol equals the result's underlying; with no
                // match FirstOrDefault yields null, which is passed on to SetDefinition.
                var symbolDefinition = data.SymbolDefinitions.Symbols.FirstOrDefault(s => s.Symbol == item.Underlying);
                item.SetDefinition(symbolDefinition);
            }

            primaryController.ShowSymbolDefinitions(data.SymbolDefinitions);
            entryGrid.ResetGrid();
            entryGrid.SetEntries(data.Results);

            strategy.SymbolText = data.FileName;
            // The cache is emptied before refilling so entries from a previously loaded workspace
            // don't survive.
            strategy.PremiumData.Clear();

            foreach (var o in data.SymbolDefinitions.Symbols) {
                if (o?.Symbol == null) continue;

                var id      = SymbolDefinitionList.GetIdentifier(o.Symbol, '\u0315', '\u0301');
                // Each cache entry holds one definition and only the results for that underlying;
                // for example, results on A, B, A give A's entry two results and B's entry one.
                var value   = new PremiumIntelligenceData() {
                    SymbolDefinitions = new SymbolDefinitionList() {
                        Symbols = new HashSet<SymbolDefinition>()
                    },
                    Results = data.Results.Where(l => l.Underlying == o.Symbol).ToList()
                };
                value.SymbolDefinitions.Symbols.Add(o);

                // The update delegate returns the new value, so a repeated identifier keeps the
                // last definition processed.
                strategy.PremiumData.AddOrUpdate(id, value, (key, old) => {
                    return value;
                });
            }

            // Callers passing false load the data without notifying Changed subscribers.
            if (!withEvents) return;

            strategy.Changed?.Invoke(this, EventArgs.Empty);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void LoadResultsLayoutFromFile() {
            entryGrid.LoadSignals();
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SaveResultsLayoutToFile() {
            entryGrid.ExportGridColumns();
        }
        public void Calculate() {
            var state = new CalculationState();
            state.Owner = this;

            // A false result means the run cannot start, so nothing else is touched.
            if (IxroLio.Tools.Resources.ctlMarketStrategy.AcquireFlag(strategy.IsRunning, false, true, '\u0137', '\u011E')==false) {  // block in case the PI is already running.
                return;
            }

            state.Symbols = primaryController.GetSymbolDefinitions();
            if(state.Symbols == null) {
                return;
            }
            // With no definitions there is nothing for the symbol loop to process, so the UI is
            // left unchanged.
            if (state.Symbols.Count == 0) {
                return;
            }

            SetControlEnabled(strategy.chartsButton, false, '\u0381', 929);
            SerializationSupport.SetControlVisibility(contentPanel, true, 710, 743);

            // A CancellationTokenSource cannot be un-cancelled, so a previously cancelled one is
            // disposed and replaced before the new run uses it.
            if (AddOptionToStrategyEventArgs.IsCancellationPending(cancellationSource, 768, 861)) {
                PremiumIntelligenceUi.PayoffChartPanel.DisposeSource(cancellationSource, 701, 660);
                cancellationSource = new CancellationTokenSource();
            }

            IxroLio.Tools.Properties.Resources.SetControlText(refreshButton, IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString061(), '\u0394', 1012);
            SetControlEnabled(refreshButton, true, '\u02A4', 644);
            IxroLio.Tools.Properties.Resources.SetControlText(dateLabel, IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString008(), '\u0230', 592);

            // Restarts the refresh timer with a 250 ms due time and period while the run is
            // active.
            if(strategy.RefreshTimer!=null) strategy.RefreshTimer.Change(250, 250);

            entryGrid.ResetGrid();
            // The symbol loop runs off the UI thread; OnTaskCompleted is chained with
            // ContinueWith, which by default runs whether the loop finished, faulted or was
            // cancelled.
            Task.Run(new Action(state.RunSymbolLoop)).ContinueWith(new Action<Task>(state.OnTaskCompleted));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ChooseProperties() {
            entryGrid.ChooseColumnCategories();
        }


        /// <summary>
        /// clears all internal caches, when it worked.
        /// </summary>
        public bool ClearAllCaches() {
            // Returns true only when there were entries to remove; an empty cache reports false.
            if(strategy.PremiumData.Count > 0) {
                strategy.PremiumData.Clear();
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CreateStrategy() {
            entryGrid.ApplyRowSettings();
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AddToStrategy() {
            entryGrid.ApplyFilteredRows();
        }

        /// <summary>
        /// returns the <see cref="DataFeed.OptionChain"/> of the first symbol definition matching <paramref name="underlying"/>.
        /// </summary>
        internal OptionChain GetOptionChain(SymbolSelection underlying) {
            if (underlying == null) return null;

            var symbols = primaryController.GetSymbolDefinitions();
            // Matches on the Symbol of each definition's selection; a null definition list or no
            // match returns null.
            var chains = symbols?.FirstOrDefault(i=>i.Symbol.Symbol == underlying.Symbol);

            if (chains == null) return null;
            return chains.Chain;
        }

        internal bool RemoveSymbolCache(SymbolSelection underlying)
        {
            if (underlying == null) return false;
            var id = SymbolDefinitionList.GetIdentifier(underlying, 'g', 's');
            // Returns false when no entry had this identifier.
            return strategy.PremiumData.TryRemove(id, out var _);
        }

        internal bool HasSymbolCache(SymbolSelection underlying)
        {
            if (underlying == null) return false;
            var id = SymbolDefinitionList.GetIdentifier(underlying, '\u0378', '\u036C');
            return strategy.PremiumData.ContainsKey(id);
        }
 

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnRecalculateRequested(object sender, EventArgs e) {
            // Event-handler form of Calculate, so requested recalculations go through the same
            // running-flag and empty-symbol checks.
            Calculate();
        }
    }
}
