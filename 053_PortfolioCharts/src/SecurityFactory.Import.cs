/*
 * Turns one imported row into a priced position. It finds or builds a Security for the row, copies
 * rates and multipliers onto it, sets its quotes, and books a buy or sell whose quantity comes
 * from the row's size. The steps run in a fixed order because later steps read values that earlier
 * ones rewrite. LowerBound is rescaled by notional mode before it sizes the trade. PointValue may
 * be scaled by a matching multiplier entry before the lot value is taken. Delta and Volatility are
 * converted in place before they become the trade price and the quotes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using galdaLio;
using galdaLio.BloombergImport;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio.Trades;

namespace PortfolioCharts
{
    internal sealed partial class SecurityFactory : SecurityPricer
    {
        /// <summary>
        /// Several row fields are rewritten in place (LowerBound, Delta, Volatility, StartDate), so
        /// running this twice on the same row would apply the scaling twice. The method logs with
        /// the row's Label and returns without trades in these cases: the first checks fail,
        /// LowerBound is NaN, a present Delta is rejected, or no Security can be found or built.
        /// </summary>
        public override void ProcessSecurityImport(ref StrategyContext Context, ref Underlying underlying, string valueType, ref OptionPanelState row, DataFeed.NotionalMode notionalMode, bool connectionConnected, DbBloombergData dbBloombergData)
        {
            if (Context == null || StrategyHelpers.IsInvalid(Context, '=', 13) || row == null)
            {
                ChartPartControl2.LogDebug(BloombergImportForm.GetDebugLogger(301, 264), ChartPartControl4.DecodeString(8, valueType, 1202622041, null), 'Ä', 242);
                return;
            }

            // Default quantity, kept when the lot value already equals the absolute size, that is,
            // when the row holds exactly one lot.
            int quantity = 1;

            // LowerBound carries the position size, and its sign later picks buy or sell, so a row
            // without it cannot be booked.
            if (double.IsNaN(row.LowerBound))
            {
                ColorSettingsControl.LogDebugMessage(BloombergImportForm.GetDebugLogger(936, 909), ChartElementHelper.DecodeString(14, 2, typeof(CashFlowChartPart.PlotContext), 27349769), row.Label, 733, 724);
                return;
            }

            // These stay NaN unless the notional mode is Value. They are still written to
            // ImportMultiplier and ImportContractSize further down, so other modes store NaN
            // there.
            double contractSize = double.NaN;
            double multiplier = double.NaN;

            // In Value mode the size is converted with Theta as multiplier and Rho as contract
            // size. For example, LowerBound 5, Theta 10 and Rho 50 give 5 * 100 * 10 / 50 = 100. A
            // NaN or zero in either leaves LowerBound unchanged.
            if (notionalMode == DataFeed.NotionalMode.Value)
            {
                contractSize = row.Rho;
                multiplier = row.Theta;

                if (!double.IsNaN(contractSize) && !double.IsNaN(multiplier)
                    && Math.Abs(contractSize) > double.Epsilon && Math.Abs(multiplier) > double.Epsilon)
                {
                    row.LowerBound = row.LowerBound * 100d * Math.Abs(multiplier) / Math.Abs(contractSize);
                }
            }
            else if (!double.IsNaN(row.Rho) && !double.IsNaN(row.Theta))
            {
                // Other modes scale by |Rho| / (100 * |Theta|): Rho 50 and Theta 2 give LowerBound
                // / 4. When |Rho / Theta| is 100 the factor would be 1, so nothing is changed.
                // When |Theta| is 1 the else branch uses 100 / |Rho| instead, so Rho 50 doubles
                // the size.
                if (Math.Abs(Math.Abs(row.Theta) - 1d) > double.Epsilon)
                {
                    if (Math.Abs(Math.Abs(row.Rho / row.Theta) - 100d) > double.Epsilon)
                        row.LowerBound = Math.Abs(row.Rho) * row.LowerBound / (100d * Math.Abs(row.Theta));
                }
                else
                {
                    row.LowerBound = 100d * row.LowerBound / Math.Abs(row.Rho);
                }
            }

            // A NaN Delta passes this check and stays NaN; only a non-NaN value is tested here.
            if (!double.IsNaN(row.Delta) && !ctlGreeksHistogram.IsValidNumber(row.Delta, 'ė', 'Ğ'))
            {
                ColorSettingsControl.LogDebugMessage(BloombergImportForm.GetDebugLogger(821, 784), ctlGreeksHistogram.DecodeString(8, 3, 456479298), row.Label, 451, 458);
                return;
            }

            // Lookup by Label and Notes. The Description-based creation below runs only when this
            // does not return a Security.
            object found = SecurityPricer.FindSecurity(ref Context, row.Label, row.Notes);

            // Description picks the creator that builds the security, and several strings map to
            // the same creator. An unmatched Description leaves found as the lookup returned it,
            // which then ends the import at the null check.
            if (!(found is Security) && row.Description != null)
            {
                string securityType = row.Description;

                if (securityType == ctlGreeksHistogram.DecodeString(0, 8, 456479261)
                    || securityType == ChartPartControl3.DecodeString(8, typeof(ComparisonHelper), typeof(PortfolioChartControl.RateState), 1105045080)
                    || securityType == ChartPartControl3.DecodeString(0, typeof(ctlStrategiesGrid), typeof(SimulationChartPanel.CalculationScope), 1105045025)
                    || securityType == ChartPartControl2.DecodeString(6, 1813051374, typeof(PortfolioChartControl2.CutoffDateFilter), 7L)
                    || securityType == ctlGreeksHistogram.DecodeString(14, 2, 456479437)
                    || securityType == ctlGreeksHistogram.DecodeText(null, 1713409263, 2, 6)
                    || securityType == ChartPartControl2.DecodeString(8, 1813051333, typeof(ExposureSettingsView), 9L))
                {
                    found = CreateOptionSecurity(ref underlying, ref row, double.NaN);
                }
                else if (securityType == ChartPartControl3.DecodeString(8, typeof(ChartPartControl4), typeof(SimulationAnalysisView.TypeInitHelper), 1105045062)
                    || securityType == ChartElementHelper.DecodeString(8, 5, typeof(ChartPartControl3), 27349814))
                {
                    found = CreateNoSecurity(ref underlying, ref row);
                }
                else if (securityType == ctlGreeksHistogram.DecodeText(null, 1713409192, 2, 1))
                {
                    found = CreateEmptySecurity(ref underlying, ref row);
                }
                else if (securityType == ctlGreeksHistogram.DecodeText(null, 1713409032, 5, 1))
                {
                    found = CreateForwardSecurity(ref underlying, ref row);
                }
                else if (securityType == ctlGreeksHistogram.DecodeString(3, 5, 456479242)
                    || securityType == ctlGreeksHistogram.DecodeText(null, 1713409245, 3, 6))
                {
                    found = MaskTableEntry(ref underlying, ref row);
                }
                else if (securityType == ChartPartControl3.DecodeString(7, typeof(ctlIxroLioPortfolio.StateHolder), typeof(ChartPartControl3.DelegateCache), 1105045087)
                    || securityType == ChartPartControl2.DecodeString(1, 1813051386, typeof(CommitmentPieChartPart), 3L))
                {
                    found = CreateUnsupportedSecurity(ref underlying, ref row);
                }
                else if (securityType == ChartPartControl2.DecodeString(7, 1813051273, typeof(PayoffAnalysisControl.DelegateCache), 6L))
                {
                    found = CopyTableEntry(ref underlying, ref row);
                }
                else if (securityType == ChartElementHelper.DecodeString(11, 2, typeof(ChartPartControl4.LabelSelectors), 27349830))
                {
                    found = CreateNullSecurityWithBuffer(ref underlying, ref row);
                }
                else if (securityType == ctlGreeksHistogram.DecodeString(18, 4, 456479294))
                {
                    found = CreateStock(ref Context, ref underlying, ref row);
                }
                else if (securityType == ChartElementHelper.DecodeString(4, 6, typeof(ChartPartControl4.StrategyClosure), 27349843))
                {
                    found = CreateOption(ref underlying, ref row);
                }
                else if (securityType == ctlGreeksHistogram.DecodeString(27, 5, 456479276)
                    || securityType == ctlGreeksHistogram.DecodeText(null, 1713409229, 13, 7)
                    || securityType == ChartElementHelper.DecodeString(1, 1, typeof(CorrelationSettingsControl), 27349857))
                {
                    found = CreateFutureSecurity(ref underlying, ref row, false);
                }
                else if (securityType == ChartPartControl3.DecodeString(4, typeof(SecurityPricer.TempFileHolder), typeof(GridPartControl.ActionHandler), 1105045003))
                {
                    found = CreateEtfSecurity(ref Context, ref underlying, ref row);
                }
            }

            Security security = found as Security;

            if (security == null)
            {
                ColorSettingsControl.LogDebugMessage(BloombergImportForm.GetDebugLogger(193, 228), ctlGreeksHistogram.DecodeText(null, 1713408793, 12, 0), row.Label, 843, 834);
                return;
            }

            BloombergUnderlyingFactory.SetNotionalMode(security, notionalMode, 808, 823);

            // Multiplier and contract size are recorded only when the security has a symbol
            // selection.
            if (StrategyChartPart.GetSymbolSelection(security, 244, 250) != null)
            {
                StrategyChartPart.GetSymbolSelection(security, 569, 567).ImportMultiplier = multiplier;
                StrategyChartPart.GetSymbolSelection(security, 459, 453).ImportContractSize = contractSize;
            }

            Option option = security as Option;
            UnderlyingForward forward = security as UnderlyingForward;
            UnderlyingBond bond = security as UnderlyingBond;

            // For options, UpperBound sets the risk-free rate and MinValue the foreign rate; a NaN
            // skips that rate.
            if (option != null)
            {
                if (!double.IsNaN(row.UpperBound))
                    PortfolioTabsControl.SetRiskFreeRate(option, row.UpperBound, 182, 'þ');

                if (!double.IsNaN(row.MinValue))
                    ComponentDisposer.SetForeignRiskFreeRate(option, row.MinValue, 523, 577);
            }

            // For forwards, a non-NaN GetStrike value replaces row.Delta, which later becomes the
            // trade price. Forwards take the two rates in the same way as options.
            if (forward != null)
            {
                if (!double.IsNaN(HistoryChartForm.GetStrike(forward, 295, 300)))
                    row.Delta = HistoryChartForm.GetStrike(forward, 222, 213);

                if (!double.IsNaN(row.UpperBound))
                    ChartPartControl3.SetForwardRiskFreeRate(forward, row.UpperBound, 'ƣ', 419);

                if (!double.IsNaN(row.MinValue))
                    PortfolioSettingsPanel.SetForeignRiskFreeRate(forward, row.MinValue, 'ĕ', 'Đ');
            }

            // Bonds take their rate from row.Strike when it is not NaN.
            if (bond != null && !double.IsNaN(row.Strike))
            {
                GallalorImport.SetBondRate(bond, row.Strike, 11, 114);
            }

            // Stays 1 unless a multiplier entry matches. It scales both the quotes and the trade
            // price.
            double priceMultiplier = 1d;

            // Only the first entry whose pattern matches Category is applied, because of the
            // break. That entry scales PointValue, which feeds lotValue and so the quantity.
            // SetPriceMultiplier is called only on a match.
            if (dbBloombergData != null && !string.IsNullOrEmpty(row.Category))
            {
                DbBloombergMultipliers[] multipliers = PayoffSettingsPanel.GetBloombergMultipliers(dbBloombergData, 992, 1014) as DbBloombergMultipliers[];

                if (multipliers != null)
                {
                    for (int i = 0; i < multipliers.Length; i++)
                    {
                        DbBloombergMultipliers entry = multipliers[i];
                        if (entry == null)
                            continue;

                        Regex pattern = SecurityPricer.GetMultiplierRegex(entry, 93, 62);
                        if (pattern == null || !pattern.IsMatch(row.Category))
                            continue;

                        StrategyChartPart.GetSymbolSelection(security, 29, 19).PointValue = StrategyChartPart.GetSymbolSelection(security, 940, 930).PointValue * SecurityPricer.GetMultiplier(entry, 228, 254);

                        if (!double.IsNaN(CorrelationSettingsControl.GetPriceMultiplier(entry, 'ȹ', 620)))
                            priceMultiplier = CorrelationSettingsControl.GetPriceMultiplier(entry, 'ȓ', 582);

                        // With a nonzero adjustment mode the multiplier is further scaled by
                        // LowerBound / TotalValue, so 200 / 400 halves it. A 0 / 0 ratio is NaN
                        // and is skipped.
                        if (ctlStrategiesQuickAlerts.GetAdjustmentMode(entry, 305, 'đ') != 0
                            && !double.IsNaN(row.LowerBound) && !double.IsNaN(row.TotalValue))
                        {
                            double ratio = row.LowerBound / row.TotalValue;
                            if (!double.IsNaN(ratio))
                                priceMultiplier *= ratio;
                        }

                        GallalorImportPhysical.SetPriceMultiplier(security, priceMultiplier, 41, 19);
                        break;
                    }

                    // Analyses are checked only when the multipliers array exists. Unlike the loop
                    // above, every analysis whose pattern matches ImportTicker is applied, in
                    // array order.
                    if (!string.IsNullOrEmpty(StrategyChartPart.GetSymbolSelection(security, 210, 220).ImportTicker))
                    {
                        DbBloombergAnalysis[] analyses = PortfolioTabsControl.GetBloombergAnalyses(dbBloombergData, 'Α', 'Θ');

                        if (analyses != null)
                        {
                            for (int i = 0; i < analyses.Length; i++)
                            {
                                DbBloombergAnalysis analysis = analyses[i];
                                if (analysis == null)
                                    continue;

                                Regex pattern = CsvImport.GetAnalysisRegex(analysis, 22, 'Y');
                                if (pattern == null || !pattern.IsMatch(StrategyChartPart.GetSymbolSelection(security, 883, 893).ImportTicker))
                                    continue;

                                ctlCommitmentPieChart.SetPercentMode(security, PortfolioChartControl2.ReadPercentMode(analysis, '̃', 786) != 0, 59, 'G');
                                GallalorImportPhysical.ApplyAnalysisValue(security, CsvImport.GetAnalysisValue(analysis, 933, 922), 286, 361);
                            }
                        }
                    }
                }
            }

            // The forward quote is StepSize plus |Volatility| / 100 times the product of the
            // GetSign results for LowerBound and Volatility. For example, Volatility 25 adds 0.25
            // times that product. A NaN StepSize leaves Volatility as given.
            if (forward != null)
            {
                if (!double.IsNaN(row.StepSize))
                    row.Volatility = row.StepSize + CurrencyRateControl.GetSign(row.LowerBound, 'ɑ', 'ɧ') * CurrencyRateControl.GetSign(row.Volatility, '«', '\u009D') * Math.Abs(row.Volatility * 0.01);
            }
            else
            {
                // Non-forward quotes are read as percentages with the sign dropped: -250 becomes
                // 2.5.
                row.Volatility = Math.Abs(row.Volatility);
                row.Volatility = row.Volatility * 0.01;
            }

            // Bid, Ask and Last all get the same value, scaled by priceMultiplier. When the price
            // check fails, the fixed fallback constant is used instead.
            if (calneVo.Extensions.IsValidPrice(row.Volatility))
                security.Bid = security.Ask = security.Last = row.Volatility * priceMultiplier;
            else
                security.Bid = security.Ask = security.Last = 1e-323;

            // A zero Delta becomes StepSize for a forward when that is a valid price, and
            // double.Epsilon otherwise, so the trade price is not left at exactly zero.
            if (Math.Abs(row.Delta) < double.Epsilon)
            {
                if (forward != null && calneVo.Extensions.IsValidPrice(row.StepSize))
                    row.Delta = row.StepSize;
                else
                    row.Delta = double.Epsilon;
            }

            // Non-forward prices are percentages and are divided by 100. Forward prices are used
            // as they are.
            if (forward == null)
                row.Delta = row.Delta * 0.01;

            // PointValue here already includes any matched multiplier.
            double lotValue = security.PointValue * security.LotSize;

            // When both are set, StartDate moves to midnight of its day plus Duration. The shifted
            // value is then used for the trade times.
            if (row.StartDate != DateTime.MinValue && row.Duration != TimeSpan.Zero)
                row.StartDate = row.StartDate.Date.Add(row.Duration);

            // Quantity is the absolute size divided by the lot value, rounded by Math.Round's
            // default to-even rule. So 500 / 100 gives 5, and -250 / 100 gives 2.5, which rounds
            // to 2.
            if (Math.Abs(lotValue - Math.Abs(row.LowerBound)) > double.Epsilon)
                quantity = (int)Math.Round(Math.Abs(row.LowerBound) / lotValue);

            // Existing trades are cleared so the security holds only this row's position.
            if (security.Trades != null)
                security.Trades.Clear();

            List<Trade> trades;

            // A positive size buys; a zero or negative size sells. Both use the same quantity at a
            // custom price of Delta times priceMultiplier.
            if (row.LowerBound > double.Epsilon)
                trades = security.Buy(quantity, DataFeed.TradeLimitPrice.Custom, row.Delta * priceMultiplier, default(OrderSource));
            else
                trades = security.Sell(quantity, DataFeed.TradeLimitPrice.Custom, row.Delta * priceMultiplier, default(OrderSource));

            // Each returned trade is placed on paper. InterestRate becomes its exchange rate when
            // not NaN, and StartDate becomes its request and fill time when set.
            if (trades != null && trades.Count > 0)
            {
                foreach (Trade trade in trades)
                {
                    if (trade == null)
                        continue;

                    trade.PlacePaperTrading();

                    double exchangeRate = row.InterestRate;
                    if (!double.IsNaN(exchangeRate))
                        trade.FilledExchangeRate = exchangeRate;

                    if (row.StartDate != DateTime.MinValue)
                    {
                        trade.RequestDateTime = row.StartDate;
                        trade.FilledDateTime = row.StartDate;
                    }
                }
            }

            // OffsetValue prices the security's underlying. The type checks are separate ifs
            // rather than a chain, so every one that matches sets its underlying. All of this is
            // skipped when the security is the context's user-defined main underlying.
            if (security != Context.UserDefinedMainUnderlying && calneVo.Extensions.IsValidPrice(row.OffsetValue))
            {
                UnderlyingFuture future = security as UnderlyingFuture;
                if (future != null && future.Underlying != null)
                {
                    Security target = future.Underlying;
                    target.Ask = target.Bid = target.Last = row.OffsetValue;
                }

                if (forward != null && forward.Underlying != null)
                {
                    Security target = forward.Underlying;
                    target.Ask = target.Bid = target.Last = row.OffsetValue;
                }

                UnderlyingETF etf = security as UnderlyingETF;
                if (etf != null && etf.Underlying != null)
                {
                    Security target = etf.Underlying;
                    target.Ask = target.Bid = target.Last = row.OffsetValue;
                }

                if (option != null && option.Underlying != null)
                {
                    Security target = option.Underlying;
                    target.Ask = target.Bid = target.Last = row.OffsetValue;
                }
            }

            // A valid row.Multiplier switches the context's exchange info to a fixed rate with
            // that value, together with a fixed currency code.
            if (Context.MonetaryExchangeInfo != null && calneVo.Extensions.IsValidPrice(row.Multiplier))
            {
                Context.MonetaryExchangeInfo.ISOCurrencyCode = ctlGreeksHistogram.DecodeString(2, 8, 456479719);
                Context.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.FIXED;
                Context.MonetaryExchangeInfo.FixedRate = row.Multiplier;
            }
        }
    }
}
