/*
 * Provides the single-asset chart source's settings: it changes the time frame and profit/loss
 * price type, stores and returns bars, and builds names, titles and currency text for the chart.
 * Most methods share one pattern: they catch any exception, log it and return false, an empty
 * string or null. Shared state is Selection2, barSerie, m_historicalContextID and
 * cancelOrdersState. SetTimeFrame writes Selection2 and restarts the subscription only while
 * history is active, and IsLoading and SetProfitLossPriceType both read the same cancelOrdersState
 * flag.
 */
using System;
using System.Collections.Generic;
using calneVo;
using DataFeed.Resources;
using DataFeed.Selections;
using App.Charting;

namespace DataFeed.ChartSources
{
    public partial class SingleAsset : IChartSource
    {
        /// <summary>
        /// Returns true only when a history context exists (its id is not Guid.Empty) and the flag
        /// that IsLoading reports is off. In every other case, including a thrown exception,
        /// nothing changes and the result is false.
        /// </summary>
        public override bool SetProfitLossPriceType(ProfitLossPrice priceType)
        {
            try
            {
                if (m_historicalContextID != Guid.Empty && !cancelOrdersState.Active.Value)
                {
                    HistoryContextManager.SetProfitLossPriceType(m_historicalContextID, priceType);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Checks the requested time frame against the features of the selection's data feed before
        /// it changes anything. A null time frame or a null selection returns false.
        /// </summary>
        public override bool SetTimeFrame(PeriodicityPair timeFrame)
        {
            try
            {
                if (timeFrame != null && Selection2 != null)
                {
                    // Asking for the periodicity and interval already in use counts as success,
                    // with no feed lookup and no resubscription.
                    if (Selection2.Periodicity == timeFrame.Periodicity && Selection2.Interval == timeFrame.Interval)
                    {
                        return true;
                    }

                    var dataFeed = AvailableDataFeeds.GetBySymbolSelection(Selection2.SymbolSelection);
                    if (dataFeed == null)
                    {
                        return false;
                    }

                    var features = dataFeed.CONFIG.Features;
                    // Periodicity 0, Contracts and ContractsDays need the TickHistoricalData
                    // feature. For example, asking for Contracts on a feed without that flag
                    // returns false and leaves Selection2 unchanged.
                    if ((timeFrame.Periodicity == 0
                         || timeFrame.Periodicity == Periodicity.Contracts
                         || timeFrame.Periodicity == Periodicity.ContractsDays)
                        && !features.HasFlag(DatafeedFeatures.TickHistoricalData))
                    {
                        return false;
                    }

                    if (timeFrame.Periodicity == Periodicity.Monthly
                        && !features.HasFlag(DatafeedFeatures.MonthlyHistoricalData))
                    {
                        return false;
                    }

                    // Selection2 is written only after every feature check has passed, so a
                    // rejected request never leaves a half-updated selection. The new values are
                    // in place before SubscribeAndStart is called.
                    Selection2.Periodicity = timeFrame.Periodicity;
                    Selection2.Interval = timeFrame.Interval;

                    // When history is not active, the new time frame is only stored and the call
                    // reports success.
                    if (!IsHistoryActive())
                    {
                        return true;
                    }
                    return SubscribeAndStart();
                }
                return false;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return false;
            }
        }

        public override bool NeedIntradayXAxisLabels()
        {
            try
            {
                // Casts the enum to int and compares it with 3, so the result depends on the
                // numeric order of the Periodicity members. A null selection gives false.
                return Selection2 != null && (int)Selection2.Periodicity < 3;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates a settings control and binds it to this source. If the constructor or Initialize
        /// throws, the caller gets null.
        /// </summary>
        public override IChartSourceAssetsSettingsControl GetAssetsSettingsControl()
        {
            object settingsControl;
            try
            {
                settingsControl = new SingleAssetSettingsControl();
                if (settingsControl is SingleAssetSettingsControl)
                {
                    ((SingleAssetSettingsControl)settingsControl).Initialize(this);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                settingsControl = null;
            }
            return (IChartSourceAssetsSettingsControl)settingsControl;
        }

        /// <summary>
        /// Has no try/catch, unlike the methods around it. The result is false when no feed matches
        /// the selection or when the feed lacks the HistoricalDataMayDifferFromBroker flag.
        /// </summary>
        public override bool CanHaveHistoricalDataDifferencesFromBroker()
        {
            bool retVal = false;

            var dataFeed = AvailableDataFeeds.GetByChartSelection(Selection2);
            if (dataFeed != null
                && dataFeed.CONFIG.Features.HasFlag(DatafeedFeatures.HistoricalDataMayDifferFromBroker))
            {
                retVal = true;
            }
            return retVal;
        }

        public override BarSerie GetBars()
        {
            return barSerie;
        }

        public override bool IsLoading()
        {
            return cancelOrdersState.Active.Value;
        }

        /// <summary>
        /// Needs a selection and at least one bar. The list is passed by ref, so any reference the
        /// selection's SaveHistory assigns also reaches the caller. A true result means only that
        /// the call did not throw.
        /// </summary>
        public override bool SaveHistory(ref List<Bar> bars)
        {
            try
            {
                if (Selection2 == null)
                {
                    return false;
                }
                else if (bars == null || bars.Count<1)
                {
                    return false;
                }

                Selection2.SaveHistory(ref bars);
                return true;
            }
            catch(Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// A null or empty list leaves the current barSerie untouched and returns false.
        /// </summary>
        public override bool SetHistoricalDataFromList(List<Bar> bars)
        {
            try
            {
                if (bars == null || bars.Count <1)
                {
                    return false;
                }
                // A new instance is assigned rather than the old one refilled, so a BarSerie that
                // GetBars returned earlier is not changed by this call.
                barSerie = new BarSerie();
                barSerie.SetFromList(bars);
                return true;
            }

            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return false;
            }

        }

        public override string GetChartName(bool displaySymbol)
        {
            return GetSymbolText(displaySymbol);
        }

        /// <summary>
        /// With no Symbols set, the result is just the data feed name for Selection2, or empty when
        /// no feed matches. Otherwise it joins the feed name, account and symbol with looked-up
        /// separators and formats the result into the resource caption.
        /// </summary>
        public override string GetChartSubName(bool displaySymbol, bool displayAccount)
        {
            try
            {
                if (Symbols == null)
                {
                    var exchangeSession = AvailableDataFeeds.GetByChartSelection(Selection2);
                    if (exchangeSession == null)
                    {
                        return string.Empty;
                    }
                    return exchangeSession.DataFeedName;
                }

                string dataFeedName = string.Empty;
                string account = string.Empty;
                var symbolSelectionManager = AvailableDataFeeds.GetBySymbolSelection(Symbols);
                if (symbolSelectionManager != null)
                {
                    dataFeedName = symbolSelectionManager.DataFeedName;
                    if (displayAccount)
                    {
                        // The account text is fetched only when displayAccount is true and a feed
                        // was found.
                        account = symbolSelectionManager.GetAccountString(Symbols.BrokerOrderParameters);
                    }
                }

                // displaySymbol picks the symbol code; otherwise the display name is used.
                string symbol = displaySymbol ? Symbols.Symbol : Symbols.Name;

                if (!string.IsNullOrEmpty(account))
                {
                    // The account is prepended first and the feed name second, so the order is
                    // feed, separator, account, separator, symbol.
                    symbol = account + OrderSideStringConverter.LookupString(7, 1357625444, 5, typeof(ChartOrderParameters.QuantityInputHolder)) + symbol;
                }

                if (!string.IsNullOrEmpty(dataFeedName))
                {
                    symbol = dataFeedName + OrderSideStringConverter.LookupString(11, 1357625446, 7, typeof(Periodicity)) + symbol;
                }

                // Empty text returns empty rather than a caption with an empty placeholder.
                if (string.IsNullOrEmpty(symbol))
                {
                    return string.Empty;
                }
                return string.Format(global::DataFeed.Resources.ChartSources.SingleAsset.GetChartDataItemCaptionText(), symbol);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// String.Replace swaps every occurrence of the first looked-up string in the symbol for
        /// the second. A null Symbol throws, and the catch turns that into an empty key.
        /// </summary>
        public override string GetChartSymbolKey()
        {
            try
            {
                if (Selection2 != null && Selection2.SymbolSelection != null)
                {
                    return Selection2.SymbolSelection.Symbol.Replace(
                        OpenInterestByExpiry.ChartDataItem.ResolveString(10, 1632378591, null, 5),
                        OpenInterestExport.ChartDataItem.LookupString(4, 241598105, 26));
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return string.Empty;
            }
        }
      
        public override string GetDocumentTitle()
        {
            return BuildChartTitle();
        }

        public override string DisplayAmount(double amount)
        {
            try
            {
                var symbolSelection = GetSymbolSelection();
                // With no symbol selection, the amount is formatted with an empty currency symbol;
                // the catch uses the same fallback.
                if (symbolSelection == null) return amount.ToCurrencyString(string.Empty);
                return amount.ToCurrencyString(symbolSelection.CurrencySymbol);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return amount.ToCurrencyString(string.Empty);
            }
        }

        public override OrdersFeatures GetSupportedOrdersFeatures()
        {
            // The same fixed set of order features is returned whatever the selection or feed.
            return OrdersFeatures.OCO | OrdersFeatures.BRACKETS | OrdersFeatures.SMART_MOVE | OrdersFeatures.MARGINS | OrdersFeatures.KIDS;
        }
    }
}
