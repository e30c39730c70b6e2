/*
 * Collects a security's open positions for import and hands them to an ImportContext that performs
 * the import on the UI thread. Each non-empty position whose broker account equals the
 * underlying's account is matched by CompareForRealtime against, in order, the underlying itself,
 * the futures chain and the option chain, and becomes one ImportPosition. A progress form tracks
 * the loop and is closed before context.ImportPositions is invoked. The callback gets
 * ImportAction.None when there is nothing to import and ImportAction.Cancelled when the control is
 * already disposed.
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
using DevComponents.DotNetBar.Metro;
using IxroLio.UI;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Controls.Views;
using StrategyResources = IxroLio.Strategy.Resources;
using FormResources = IxroLio.Strategy.Resources.Forms;

namespace StrategyPanels
{
    internal sealed partial class PositionImportControl : AbstractPartControl
    {
        #region Metodí

        /// <summary>
        /// Importa le posizioni aperte del sottostante, collegandole al sottostante stesso,
        /// ai futures della catena o alle opzioni della catena.
        /// </summary>
        private void ImportPositions(bool obscureAsRelativeMoney, IDataFeed datafeed, Underlying underlying, ConcurrentDictionary<SymbolSelection, OpenPosition> positions, Action<ImportAction> action)
        {
            // The context carries the callback and host so the later import can report back;
            // Overwrite is set to false further down, before any position is added.
            var context = new ImportContext();
            context.Callback = action;
            context.Host = this;
            context.UnderlyingSecurity = underlying;

            // A null or empty dictionary, or an underlying without a symbol, shows a dialog, logs
            // a warning and reports None without touching the data feed.
            if (positions == null || positions.Count < 1 || underlying == null || underlying.Symbol == null)
            {
                SecurityPickerForm.ShowTaskDialog(StrategyResources.ctlGeneral.GetLocalizedText10(), StrategyResources.ctlGeneral.GetLocalizedText09(), false, null);
                Logger.Iceberg.Warn(LocalizedTextStore.GetText(13, 1810030521, 5));
                action?.Invoke(ImportAction.None);
                return;
            }

            SymbolSelection underlyingSymbol = underlying.Symbol;

            // The reference account comes from the portfolio lookup and falls back to the basket
            // portfolio's account string; when the underlying has no BrokerOrderParameters it
            // stays String.Empty, so only positions whose account also resolves to an empty string
            // pass the filter below.
            string brokerAccount = String.Empty;
            if (underlyingSymbol.BrokerOrderParameters != null)
            {
                brokerAccount = FormResources.frmLoadFromPortfolio.GetPortfolio(underlyingSymbol.BrokerOrderParameters);
                if (String.IsNullOrEmpty(brokerAccount) && ctlBasket.ctlGetPortfolio(underlying) != null)
                    brokerAccount = ctlBasket.ctlGetPortfolio(underlying).GetAccountString(underlyingSymbol.BrokerOrderParameters);
            }

            // GetElementsAsList returns an object, so it is cast further down; if it is not a
            // List<OptionChainElement>, the method reports None and returns before the progress
            // form is shown, so nothing needs closing.
            object optionChain = ChainLayoutHelper.GetOptionChain(underlying).GetElementsAsList();
            var compatibleSymbols = new List<SymbolSelection>();

            FormResources.frmEnterWhatIfVolatilityMessage_it.EnsureInitialized();
            // The futures chain is fetched once and then scanned for every position.
            IList<SymbolSelection> futures = datafeed.GetFuturesChain(underlyingSymbol, false);
            if (futures != null)
                compatibleSymbols.AddRange(futures);

            context.Overwrite = false;
            List<OptionChainElement> options = optionChain as List<OptionChainElement>;
            if (options == null)
            {
                action?.Invoke(ImportAction.None);
                return;
            }

            context.Positions = new List<ImportPosition>();
            // The counter is advanced at the top of each iteration, skipped positions included, so
            // a later progress notification can jump, for example from 2 to 5 of 8.
            int iPosition = 0;
            int iPositions = positions.Count;

            MetroForm mfProgress = ctlTrades.ShowProgress(StrategyResources.ctlGeneral.GetLocalizedText10(), false, null);
            frmProgress progress = mfProgress as frmProgress;
            if (progress != null)
            {
                StrategyResources.ctlStrategy.SetProgressMaximum(progress, iPositions);
                ctlEquityChart.RefreshProgress(progress);
            }

            foreach (KeyValuePair<SymbolSelection, OpenPosition> symbolPosition in positions)
            {
                iPosition++;

                SymbolSelection symbol = symbolPosition.Key;
                OpenPosition position = symbolPosition.Value;

                if (symbol == null || position == null)
                    continue;
                // Positions whose absolute quantity is below double.Epsilon, such as 0, are
                // treated as closed and dropped.
                if (Math.Abs(position.Quantity) < double.Epsilon)
                    continue;

                string account = symbol.BrokerOrderParameters != null
                    ? FormResources.frmLoadFromPortfolio.GetPortfolio(symbol.BrokerOrderParameters)
                    : String.Empty;

                // When the portfolio lookup gives nothing, the account is read from the symbol's
                // own data feed and stored back into its BrokerOrderParameters for later lookups.
                if (String.IsNullOrEmpty(account) && StrategyResources.ctlTrades.GetDataFeed(symbol) is IDataFeed symbolFeed)
                {
                    account = symbolFeed.GetAccountString(symbol.BrokerOrderParameters);
                    if (symbol.BrokerOrderParameters != null)
                        FormResources.frmPendingOrdersWarning_it.SetAccount(symbol.BrokerOrderParameters, account);
                }

                // The ordinal string comparison keeps only positions held in the underlying's
                // account; others are logged with both accounts and skipped.
                if (account != brokerAccount)
                {
                    Logger.Iceberg.InfoFormat(IxroLio.Strategy.Properties.Resources.DecodeString(2, 2042501850, 3), brokerAccount, account, ImportPosition.ParseSymbolSelectionBundleName(symbol), StrategyResources.ctlGeneral.GetSymbolSelectionName(symbol), position.Quantity.ToString(FormResources.frmPendingOrdersWarning.GetNumberFormat()), position.AveragePrice.ToString(FormResources.frmPendingOrdersWarning.GetNumberFormat()));
                    continue;
                }

                Logger.Iceberg.InfoFormat(PendingOrdersForm.DecodeString(611512888, 4, 13L, 4), ImportPosition.ParseSymbolSelectionBundleName(symbol), StrategyResources.ctlGeneral.GetSymbolSelectionName(symbol), position.Quantity.ToString(FormResources.frmPendingOrdersWarning.GetNumberFormat()), position.AveragePrice.ToString(FormResources.frmPendingOrdersWarning.GetNumberFormat()));

                bool hasOption = false;

                //Posizione sul sottostante
                if (symbol.CompareForRealtime(underlyingSymbol) == 0)
                {
                    context.Positions.Add(new ImportPosition
                    {
                        Datafeed = datafeed,
                        ChainElement = null,
                        Position = position,
                        Security = underlying,
                        Future = null
                    });

                    Logger.Iceberg.InfoFormat(ContextHelpers.DecodeString(null, 4, 327068184), ImportPosition.ParseSymbolSelectionBundleName(symbol), StrategyResources.ctlGeneral.GetSymbolSelectionName(symbol), position.Quantity.ToString(FormResources.frmPendingOrdersWarning.GetNumberFormat()), position.AveragePrice.ToString(FormResources.frmPendingOrdersWarning.GetNumberFormat()));
                    continue;
                }

                //Positions for futures
                foreach (SymbolSelection stockSymbol in compatibleSymbols)
                {
                    if (stockSymbol == null)
                        continue;
                    if (stockSymbol.CompareForRealtime(symbol) != 0)
                        continue;

                    var futurePosition = new ImportPosition
                    {
                        Datafeed = datafeed,
                        ChainElement = null,
                        Position = position,
                        Security = null,
                        Future = stockSymbol
                    };
                    if (position.BrokerParameters != null)
                        futurePosition.Future.BrokerOrderParameters = position.BrokerParameters;
                    context.Positions.Add(futurePosition);

                    Logger.Iceberg.DebugFormat(LocalizedTextStore.GetText(0, 1810030185, 5), ImportPosition.ParseSymbolSelectionBundleName(symbol), StrategyResources.ctlGeneral.GetSymbolSelectionName(symbol), position.Quantity.ToString(FormResources.frmPendingOrdersWarning.GetNumberFormat()), position.AveragePrice.ToString(CultureInfo.InvariantCulture));

                    hasOption = true;
                    break;
                }

                if (!hasOption)
                {
                    // The first matching chain element wins; FindOption resolves the concrete
                    // option, and the as cast leaves Security null when the result is not an
                    // Option.
                    foreach (OptionChainElement element in options)
                    {
                        if (element == null)
                            continue;
                        if (element.Symbol == null)
                            continue;
                        if (element.Symbol.CompareForRealtime(symbol) != 0)
                            continue;

                        object security = strategy.FindOption(underlying, element.TradingClass, element.Series, element.Strike, element.Expiry);
                        context.Positions.Add(new ImportPosition { Datafeed = datafeed, ChainElement = element, Position = position, Security = security as Option, Future = null });

                        Logger.Iceberg.DebugFormat(PendingOrdersForm.DecodeString(611512986, 1, 3L, 25), symbol.Identifier, symbol.Name, position.Quantity.ToString(CultureInfo.InvariantCulture), position.AveragePrice.ToString(CultureInfo.InvariantCulture));

                        hasOption = true;
                        break;
                    }
                }

                // A position that matched neither a future nor an option adds no ImportPosition
                // but still reaches this notification; the pattern test only yields the name
                // because symbol was already checked for null.
                if (progress != null)
                    progress.NotifyProgress(iPosition, iPositions, symbol is SymbolSelection selection ? selection.Name : null);
            }

            // The progress form is closed before the import so it does not stay open while the
            // import runs.
            if (progress != null)
                progress.Close();

            // Invoke runs context.ImportPositions synchronously on the control's UI thread; if the
            // control is disposed or disposing, the collected positions are discarded and the
            // callback gets Cancelled.
            if (!IsDisposed && !Disposing)
                Invoke(new MethodInvoker(context.ImportPositions));
            else
                action?.Invoke(ImportAction.Cancelled);
        }

        #endregion
    }
}
