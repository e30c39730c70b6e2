/*
 * Saves a grid entry as a one-option strategy file, remembers each saved path under the entry's
 * underlying identifier, and lets the user pick among those files. It also raises a request to add
 * an entry's option to a chosen strategy, collects the grid's selected rows, and stops the refresh
 * timer. SaveStrategyFile fills SymbolGroups, which FindStrategyFileName then reads.
 * SaveStrategyFile may also look up and store the entry's ChainElement, which
 * RaiseAddOptionRequest requires. The timer, window handle and event handlers come from the shared
 * calculatorState.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid : UserControl
    {
        /// <summary>
        /// Timer callback. Setting both due time and period to Timeout.Infinite stops further
        /// ticks. PostMessage returns without waiting, so the stored window's thread handles what
        /// follows.
        /// </summary>
        private void StopTimerAndNotify(object state)
        {
            calculatorState.refreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            UIExtensions.PostMessage(calculatorState.handleReference, 0x401u, IntPtr.Zero, IntPtr.Zero);
        }
        
        /// <summary>
        /// Returns without saving when the entry, its underlying, its option symbol, the created
        /// underlying, the chain element or the option is missing. Any exception is logged rather
        /// than thrown. The finally block disposes the strategy on every path, including early
        /// returns.
        /// </summary>
        private void SaveStrategyFile(PIEntry entry, int index)
        {
            StrategyContext strategy = null;
            try
            {
                if (entry is null)
                    return;
                if (entry.Underlying == null)
                    return;
                if (entry.OptionSymbol == null)
                    return;
                strategy = new StrategyContext();
                var underlying = StrategyContext.CreateUnderlying(AvailableDataFeeds.GetBySymbolSelection(entry.Underlying), entry.Underlying);
                if (underlying is null)
                    return;
                strategy.AddSecurity(underlying);
                // Tries the exact expiry first and then the effective expiry. The match is stored
                // on the entry, so later saves and add-option requests skip this lookup.
                if (entry.ChainElement is null)
                {
                    var chain = PremiumIntelligenceView?.GetOptionChain(entry.Underlying);
                    if (chain != null)
                    {
                        entry.ChainElement = chain.GetElement(entry.OptionSymbol.TradingClass, entry.OptionSymbol.Expiry, entry.OptionSymbol.Strike, entry.Series);
                        if (entry.ChainElement is null)
                            entry.ChainElement = chain.GetElement(entry.OptionSymbol.TradingClass, entry.OptionSymbol.EffectiveExpiry, entry.OptionSymbol.Strike, entry.Series);
                    }
                    if (entry.ChainElement is null)
                        return;
                }
                // The entry's quotes are copied onto the option before PrepareOption runs.
                Option option = strategy.AddOption(underlying, entry.ChainElement, true, false);
                if (option is null)
                    return;
                option.Bid = entry.Bid;
                option.Ask = entry.Ask;
                option.Last = entry.Last;
                ctlOptionEvaluator.PrepareOption(underlying, ref option);
                // A long candidate buys one contract and a short candidate sells one. Any other
                // signal leaves the option in the strategy with no trade.
                if (entry.Signal == PremiumIntelligenceSignal.LongCandidate)
                    option.Buy(1, TradeLimitPrice.Hidden, 0, OrderSource.HistoricalOData);
                else if (entry.Signal == PremiumIntelligenceSignal.ShortCandidate)
                    option.Sell(1, TradeLimitPrice.Hidden, 0, OrderSource.HistoricalOData);
                var now = DateTime.Now;
                // The name is built from a looked-up format string, filled with the underlying
                // name, the current time twice, the view title or an empty string, and the index.
                // A looked-up replacement and suffix are then applied.
                var fileName = string.Format(PremiumIntelligenceData.LookupString(6, 4, 2000925507), underlying.Name, now, PremiumIntelligenceView?.Title ?? string.Empty, now, index.ToString());
                fileName = fileName.Replace(PremiumIntelligenceData.LookupString(29, 5, 2000925369), ProbabilityMapCalculator.DecodeString(438895228, null, 8, null))
                    + frmVolatilityCalculator.LookupString(typeof(SkewCalculator.PriceSelectors), 6, 518045202);
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), ProbabilityMapCalculator.DecodeString(438895432, null, 6, null), SymbolDefinitionList.DecodeString(6, null, 235148485));
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(folder);
                var path = Path.Combine(folder, fileName);
                strategy.Name = Path.GetFileNameWithoutExtension(path);
                strategy.SaveToFile(path, false, true, true);
                calculatorState.textChanged?.Invoke(this, path);
                // Creates an empty set for a new identifier and replaces a stored null with a
                // fresh set. Because it is a HashSet, saving the same path twice records it once.
                SymbolGroups.AddOrUpdate(entry.Underlying.Identifier, new HashSet<string>(), (_, set) => set ?? new HashSet<string>())?.Add(path);
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
            finally
            {
                strategy?.Dispose();
            }
        }
        
        /// <summary>
        /// Returns null for an empty identifier, an unknown identifier, or no recorded files. A
        /// single file is returned without asking. With several files a dialog is shown, and
        /// cancelling it gives null.
        /// </summary>
        private string FindStrategyFileName(string underlyingSymbolIdentifier)
        {
            if (string.IsNullOrEmpty(underlyingSymbolIdentifier))
                return null;
            if (!SymbolGroups.TryGetValue(underlyingSymbolIdentifier, out HashSet<string> files))
                return null;
            if (files is null)
                return null;
            if (files.Count < 1)
                return null;
            if (files.Count == 1)
                return files.FirstOrDefault();
            using var frm = new SelectionDialog(files);
            return frm.ShowDialog() == DialogResult.OK ? frm.SelectedKey : null;
        }
        
        private void RaiseAddOptionRequest(string strategyFileName, PIEntry entry)
        {
            if (string.IsNullOrEmpty(strategyFileName))
                return;
            if (entry is null)
                return;
            if (entry.Underlying == null)
                return;
            if (entry.ChainElement is null)
                return;
            // Quantity stays 0 for signals other than long or short, so the request still goes out
            // with no position size.
            double quantity = 0;
            switch (entry.Signal)
            {
                case PremiumIntelligenceSignal.LongCandidate:
                    quantity = 1;
                    break;
                case PremiumIntelligenceSignal.ShortCandidate:
                    quantity = -1;
                    break;
            }
            var args = new AddOptionToStrategyEventArgs
            {
                StrategyFileName = strategyFileName,
                UnderlyingSymbolIdentifier = entry.Underlying.Identifier,
                ChainElement = entry.ChainElement,
                Quantity = quantity,
                Bid = entry.Bid,
                Ask = entry.Ask,
                Last = entry.Last
            };
            // If no handler is attached, nothing happens.
            calculatorState.optionAddedHandler?.Invoke(this, args);
        }

        /// <summary>
        /// A row counts whether it is selected itself or through any of its cells. The HashSet
        /// keeps a row once when both apply.
        /// </summary>
        private HashSet<GridRow> CollectSelectedRows()
        {
            var result = new HashSet<GridRow>();
            foreach (var element in superGrid.PrimaryGrid.GetSelectedRows())
            {
                if (element is GridRow gridRow)
                    result.Add(gridRow);
            }
            foreach (var element in superGrid.PrimaryGrid.GetSelectedCells())
            {
                if (!(element is GridCell c))
                    continue;
                if (c.GridRow is null)
                    continue;
                result.Add(c.GridRow);
            }
            return result;
        }
        
    }
}
