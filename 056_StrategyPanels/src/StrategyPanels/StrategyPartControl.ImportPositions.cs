/*
 * Sorts the broker's open positions into three kinds for the strategy: the underlying itself, a
 * contract from its futures chain, or an element of its option chain. Each match is gathered into
 * an ImportClosure, along with the callback and the underlying. Positions are skipped when their
 * entry is null, their quantity is zero, or their account differs from the strategy's account. A
 * progress dialog runs during the scan. After it, closure.Import runs on the control's thread,
 * unless the control is disposed or disposing, in which case the callback receives Cancelled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using zalneBex;

using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Options;

using beeUI;

using DataFeed;

using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Resources;
using IxroLio.UI;


namespace StrategyPanels
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        /// <summary>
        /// The callback is stored on the closure as OnImported, and it is also called directly on
        /// each early exit.
        /// </summary>
        private void ImportPositions(bool bWhatIf, IDataFeed dataFeed, Underlying security, ConcurrentDictionary<SymbolSelection, OpenPosition> positions, Action<CompletionCallbackArgs> callback)
        {
            ImportClosure closure = new ImportClosure();
            closure.OnImported = callback;
            closure.Owner = this;
            closure.Underlying = security;

            // No positions, or an underlying without a symbol, shows a modal dialog and reports
            // None before any progress window opens.
            if ((positions == null) || (positions.Count < 1) || (security == null) || (security.Symbol == null))
            {
                IxroLio.Strategy.Properties.Resources.ShowModalDialog(ctlGeneral.GetLocalizedText10(), ctlGeneral.GetLocalizedText09(), false, null);
                callback?.Invoke(CompletionCallbackArgs.None);
                return;
            }

            // The strategy account comes from the underlying's broker parameters, falling back to
            // the data feed's account string when it is empty. It stays empty when there are no
            // broker parameters, so then only positions whose account also resolves to empty pass
            // the comparison below.
            string account = string.Empty;

            if (security.Symbol.BrokerOrderParameters != null)
            {
                account = security.Symbol.BrokerOrderParameters.Account;

                if (string.IsNullOrEmpty(account) && (security.DataFeed != null))
                    account = security.DataFeed.GetAccountString(security.Symbol.BrokerOrderParameters);
            }

            // The option chain elements are matched only against positions that hit neither the
            // underlying nor a future.
            List<OptionChainElement> _elements = security.OptionsChain.GetElementsAsList();

            List<SymbolSelection> symbols = new List<SymbolSelection>();

            // The as cast leaves the futures list empty when the feed returns anything other than
            // an IList of SymbolSelection.
            IList<SymbolSelection> futures = dataFeed.GetFuturesChain(security.Symbol, false) as IList<SymbolSelection>;

            if (futures != null)
                symbols.AddRange(futures);

            closure.IsImported = false;

            // A null element list ends the import with None and shows no dialog.
            if (_elements == null)
            {
                callback?.Invoke(CompletionCallbackArgs.None);
                return;
            }

            closure.ImportPositions = new List<ImportPosition>();

            // nStep counts every entry, including skipped ones, but progress is reported only at
            // the end of the loop body. For example, if the second of five entries is skipped, the
            // dialog jumps from step 1 to step 3.
            Int32 nStep = 0;
            Int32 nCount = positions.Count;

            frmProgress progress = new frmProgress(ctlGeneral.GetLocalizedText10(), false, null);

            progress.NotifySetup(nCount);
            progress.Show();
            progress.Refresh();

            foreach (KeyValuePair<SymbolSelection, OpenPosition> kv in positions)
            {
                ++nStep;

                SymbolSelection symbol = kv.Key;

                OpenPosition position = kv.Value;

                if (symbol == null)
                    continue;

                if (position == null)
                    continue;

                // Comparing against double.Epsilon skips only an exact zero quantity (or a
                // subnormal one), so a flat position is not imported.
                if (Math.Abs(position.Quantity) < double.Epsilon)
                    continue;

                string positionAccount;

                if (symbol.BrokerOrderParameters != null)
                    positionAccount = symbol.BrokerOrderParameters.Account;
                else
                    positionAccount = string.Empty;

                // An empty account is resolved through the feed that owns the symbol. The result
                // is written back onto the symbol's broker parameters, which changes the
                // dictionary key object itself.
                if (string.IsNullOrEmpty(positionAccount))
                {
                    IDataFeed feed = AvailableDataFeeds.GetBySymbolSelection(symbol);

                    if (feed != null)
                    {
                        positionAccount = feed.GetAccountString(symbol.BrokerOrderParameters);

                        if (symbol.BrokerOrderParameters != null)
                            symbol.BrokerOrderParameters.Account = positionAccount;
                    }
                }

                // A position is imported only when its account equals the strategy account
                // exactly, with an ordinal string comparison.
                if (positionAccount != account)
                {
                    Logger.Iceberg.DebugFormat("Trying to import positions from account {0} while strategy account is {1} for symbol {2} id {3}, quantity {4}, price {5}", account, positionAccount, symbol.Identifier, symbol.Name, position.Quantity.ToString(CultureInfo.InvariantCulture), position.AveragePrice.ToString(CultureInfo.InvariantCulture));
                    continue;
                }

                Logger.Iceberg.DebugFormat("Trying to import positions for symbol {0} id {1}, quantity {2}, price {3}", symbol.Identifier, symbol.Name, position.Quantity.ToString(CultureInfo.InvariantCulture), position.AveragePrice.ToString(CultureInfo.InvariantCulture));

                bool _found = false;

                // An underlying match records the underlying as Security, with no chain element or
                // future. The continue here skips the futures and options search and also this
                // entry's progress notification.
                if (symbol.CompareForRealtime(security.Symbol) == 0)
                {
                    closure.ImportPositions.Add(new ImportPosition
                    {
                        Datafeed = dataFeed,
                        ChainElement = null,
                        Position = position,
                        Security = security,
                        Future = null,
                    });
                    Logger.Iceberg.DebugFormat("Position for symbol {0} id {1}, quantity {2} , price {3}", symbol.Identifier, symbol.Name, position.Quantity.ToString(CultureInfo.InvariantCulture), position.AveragePrice.ToString(CultureInfo.InvariantCulture));
                    continue;
                }

                foreach (SymbolSelection s in symbols)
                {
                    if (s == null)
                        continue;

                    // The first future in the chain that matches wins. The position's broker
                    // parameters then replace those on that chain SymbolSelection.
                    if (s.CompareForRealtime(symbol) == 0)
                    {
                        _found = true;

                        ImportPosition _temp = new ImportPosition
                        {
                            Datafeed = dataFeed,
                            ChainElement = null,
                            Position = position,
                            Security = null,
                            Future = s,
                        };

                        if (position.BrokerParameters != null)
                        {
                            _temp.Future.BrokerOrderParameters = position.BrokerParameters;
                        }

                        closure.ImportPositions.Add(_temp);
                        Logger.Iceberg.DebugFormat("Future for symbol {0} id {1}, quantity {2} , price {3}", symbol.Identifier, symbol.Name, position.Quantity.ToString(CultureInfo.InvariantCulture), position.AveragePrice.ToString(CultureInfo.InvariantCulture));
                        break;
                    }
                }

                // The option chain is searched only when no future matched, and only the first
                // element whose symbol matches is used.
                if (!_found)
                {
                    foreach (object obj in _elements)
                    {
                        if (!(obj is OptionChainElement))
                            continue;

                        Object o = obj;

                        if ((o as OptionChainElement).Symbol == null)
                            continue;

                        if ((o as OptionChainElement).Symbol.CompareForRealtime(symbol) != 0)
                            continue;

                        // The strategy's option is looked up by trading class, series, strike and
                        // expiry. The as cast makes Security null when the result is not an
                        // Option.
                        var _option = strategy.FindOption(security, (o as OptionChainElement).TradingClass, (o as OptionChainElement).Series, (o as OptionChainElement).Strike, (o as OptionChainElement).Expiry);

                        ImportPosition _temp = new ImportPosition
                        {
                            Datafeed = dataFeed,
                            ChainElement = o as OptionChainElement,
                            Position = position,
                            Security = _option as Option,
                            Future = null,
                        };

                        closure.ImportPositions.Add(_temp);

                        Logger.Iceberg.DebugFormat("Option for symbol {0} id {1}, quantity {2} , price {3}", symbol.Identifier, symbol.Name, position.Quantity.ToString(CultureInfo.InvariantCulture), position.AveragePrice.ToString(CultureInfo.InvariantCulture));

                        _found = true;
                        break;
                    }
                }

                // Entries that matched nothing still reach this point and advance the dialog, but
                // they add nothing to the closure.
                progress.NotifyProgress(nStep, nCount, symbol.Name);
            }

            if (progress != null)
            {
                progress.Close();
            }

            // The control is checked after the dialog closes, because calling Invoke on a disposed
            // or disposing control cannot run the import. Such cases report Cancelled instead.
            if (IsDisposed)
            {
                callback?.Invoke(CompletionCallbackArgs.Cancelled);
                return;
            }
            if (this.Disposing)
            {
                callback?.Invoke(CompletionCallbackArgs.Cancelled);
                return;
            }

            // Invoke runs the import synchronously on the control's UI thread. It still runs when
            // no position matched and ImportPositions is empty.
            this.Invoke(new MethodInvoker(closure.Import));
        }
    }
}
