/*
 * Turns one imported position row into a priced, traded security inside a strategy context. The
 * row is validated and its opening price is rescaled by the notional mode. A security is then
 * found by ticker and venue, or built from the row's category. Next, type-specific fields are
 * copied onto options, forwards and bonds, and multiplier and analysis rules from the Bloomberg
 * data are applied. Quotes are set, the security's trades are replaced by one buy or sell, and
 * quotes and a fixed exchange rate are pushed to the underlying and context. The row is rewritten
 * in place, so later steps read values that earlier steps changed, such as OpeningPrice, Bid, Rho
 * and ExpiryDate.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts
{
    internal partial class BloombergImportRule : UnderlyingSecurityFactory
    {
        /// <summary>
        /// Each early return happens after logging. A return after the notional step leaves the
        /// row's OpeningPrice already rescaled.
        /// </summary>
        public override void ApplyUnderlyingSettings(ref StrategyContext context, ref Underlying underlying, string source, ref OptionLegModel row, NotionalMode notionalMode, bool flag, DbBloombergData bloombergData)
        {
            // A null context or row, or a context rejected by the simulation check, ends the
            // method before anything is read or changed.
            if (context == null || Simulation.IsInvalidContext(context, 166, 233) || row == null)
            {
                HedgeSettingsPanel2.LogDebug<zalneBex.Logger, object>(GallalorImportPhysical.GetLogger(825, '\u0332'), ctlViewHistoryMesh.ResolveCachedText(6, 1365469753, typeof(StrategyPartControl.WorkflowGridPanel.ColumnKind)), '\u0275', '\u0259');
                return;
            }

            // One lot is the default. It is recomputed only when the lot value differs from the
            // absolute opening price.
            int lots = 1;
            // An opening price that fails the price check is logged with the row's session token
            // and stops the import.
            if (!JsonNetSerializer.CheckPrice(row.OpeningPrice, 351, 375))
            {
                BloombergRateEntry.LogErrorFormat<object, string, zalneBex.Logger>(GallalorImportPhysical.GetLogger(733, '\u02D6'), Simulation.DecodeText(2, 692730425, null, 5), row.SessionToken, 258, 345);
                return;
            }

            // These stay NaN unless FORMULA mode assigns them. Both are still written to the
            // symbol's import fields below, so NaN there means no formula values were taken.
            double contractSize = double.NaN;
            double multiplier = double.NaN;

            // notional translation
            if (notionalMode == NotionalMode.FORMULA)
            {
                // In FORMULA mode the row's Vega and Gamma fields carry the contract size and
                // multiplier.
                contractSize = row.Vega;
                multiplier = row.Gamma;
                if (!PortfolioPanel.IsInvalidValue(contractSize, '\u009A', 250)
                    && !PortfolioPanel.IsInvalidValue(multiplier, '\u03FE', 926)
                    && PortfolioPanel.ApplyMathFunction(contractSize, '\u01B7', 464) > double.Epsilon
                    && PortfolioPanel.ApplyMathFunction(multiplier, '\u0352', 821) > double.Epsilon)
                {
                    // With transformed multiplier m and contract size c, the price becomes price ×
                    // 100 × m / c. For example, price 2, m 50 and c 100 give 2 × 100 × 50 / 100 =
                    // 100.
                    row.OpeningPrice = row.OpeningPrice * 100d * PortfolioPanel.ApplyMathFunction(multiplier, '\u031D', 890) / PortfolioPanel.ApplyMathFunction(contractSize, '\u0255', 562);
                }
            }
            else if (JsonNetSerializer.CheckPrice(row.Vega, 94, 118) && JsonNetSerializer.CheckPrice(row.Gamma, 163, 139))
            {
                // Outside FORMULA mode, and only when Vega and Gamma both pass the price check,
                // the branch depends on Gamma's distance from 1, as measured through the math
                // function.
                if (PortfolioPanel.ApplyMathFunction(PortfolioPanel.ApplyMathFunction(row.Gamma, '\u008A', 237) - 1d, '\u017A', 285) > double.Epsilon)
                {
                    // The price is rescaled by Vega / (100 × Gamma) only when the Vega/Gamma ratio
                    // also passes the distance test against 100. Otherwise it is left as it is.
                    if (PortfolioPanel.ApplyMathFunction(PortfolioPanel.ApplyMathFunction(row.Vega / row.Gamma, '\u02BA', 733) - 100d, '\u03D3', 948) > double.Epsilon)
                        row.OpeningPrice = PortfolioPanel.ApplyMathFunction(row.Vega, '\u0296', 753) * row.OpeningPrice / (100d * PortfolioPanel.ApplyMathFunction(row.Gamma, '\u027A', 541));
                }
                else
                {
                    // The price is divided by the transformed Vega and multiplied by 100. For
                    // example, price 5 and Vega 50 give 100 × 5 / 50 = 10.
                    row.OpeningPrice = 100d * row.OpeningPrice / PortfolioPanel.ApplyMathFunction(row.Vega, '\u02BC', 731);
                }
            }

            // The range check runs only on a valid Bid, so an invalid Bid reaches the later steps
            // unchanged.
            if (!PortfolioPanel.IsInvalidValue(row.Bid, '\u014A', 298) && CsvImport.IsOutOfRange(row.Bid, '\u0201', 579))
            {
                BloombergRateEntry.LogErrorFormat<object, string, zalneBex.Logger>(GallalorImportPhysical.GetLogger(448, '\u01CB'), PortfolioRecord.DecodeString(null, 5, 491053526, '\u00AB'), row.SessionToken, 997, 958);
                return;
            }

            // ref portfolio and symbol info
            object securityObject = FindSecurityByTicker(ref context, row.SessionToken, row.Venue);
            // The ticker and venue lookup is tried first. Creation by category happens only when
            // the lookup returns no Security.
            if (!(securityObject is Security))
            {
                // The cast gives null for a non-string category.
                string category = row.Category as string;

                // Categories are compared in order and the first equal one picks the factory. Only
                // these factories differ in their extra inputs: two take the context, one takes a
                // false flag, and one takes a NaN strike.
                if (category == HedgeHistoryPanel.DecodeString(null, 3, 1728779811, 'Z'))
                    securityObject = CreateOptionSecurity(ref underlying, ref row);
                else if (category == PortfolioWorkspaceControl.LookupString(2016742498, 2, null, '\u0007'))
                    securityObject = CreateForwardSecurity(ref underlying, ref row);
                else if (category == PortfolioRecord.DecodeString(null, 5, 491053068, '('))
                    securityObject = CreateSecurityWithFlag(ref underlying, ref row, false);
                else if (category == HedgeHistoryPanel.DecodeString(null, 2, 1728779800, '6'))
                    securityObject = CreateFxSpotSecurity(ref underlying, ref row);
                else if (category == PortfolioWorkspaceControl.LookupStringB('d', 2, 864653110))
                    securityObject = CreateBondSecurity(ref underlying, ref row);
                else if (category == Simulation.DecodeText(5, 692730495, null, 4))
                    securityObject = CreateNdfSecurity(ref underlying, ref row);
                else if (category == PortfolioRecord.DecodeString(null, 1, 491053083, '\u00DE'))
                    securityObject = CreateSecurityFromContext(ref context, ref underlying, ref row);
                else if (category == HedgeHistoryPanel.DecodeString(null, 6, 1728779796, '\u00DF'))
                    securityObject = CreateSecurityWithStrike(ref underlying, ref row, double.NaN);
                else if (category == PortfolioWorkspaceControl.LookupString(2016742423, 5, null, 'z'))
                    securityObject = CreateDepositSecurity(ref underlying, ref row);
                else if (category == HedgeHistoryPanel.DecodeString(null, 3, 1728780012, '<'))
                    securityObject = CreateSecurityInContext(ref context, ref underlying, ref row);
            }

            // Covers both a category that matched no branch and a factory that returned something
            // other than a Security.
            Security security = securityObject as Security;
            if (security == null)
            {
                BloombergRateEntry.LogErrorFormat<object, string, zalneBex.Logger>(GallalorImportPhysical.GetLogger(393, '\u0182'), ItemPickerForm.LookUpString(null, 1379919605, null, 5), row.SessionToken, 266, 337);
                return;
            }

            // The notional mode is recorded on the security before its symbol receives the import
            // fields.
            ChartPartControl.SetNotionalMode<Security>(security, notionalMode, 864, 792);
            if (SimulationOptions.GetSecuritySymbol<Security>(security, 591, '\u026D') != null)
            {
                // The symbol's import multiplier and contract size get the values from the
                // notional step, including NaN outside FORMULA mode.
                SimulationOptions.GetSecuritySymbol<Security>(security, 567, '\u0215').ImportMultiplier = multiplier;
                SimulationOptions.GetSecuritySymbol<Security>(security, 914, '\u03B0').ImportContractSize = contractSize;
            }

            // Each cast is null unless the security is of that type. The blocks below test them
            // independently.
            Option option = security as Option;
            UnderlyingForward forward = security as UnderlyingForward;
            UnderlyingBond bond = security as UnderlyingBond;

            // For options, four optional row fields each pass the price check on their own:
            // ClosingPrice sets the reference price, Underlying sets the foreign rate, LowPrice
            // sets target theta and UpperBound sets target vega.
            if (option != null)
            {
                if (JsonNetSerializer.CheckPrice(row.ClosingPrice, 933, 909))
                    CastHelper.SetReferencePrice<Security>(option, row.ClosingPrice, 397, 413);
                if (JsonNetSerializer.CheckPrice(row.Underlying, 243, 219))
                    PortfolioGridControl.SetForeignRiskFreeRate<Security>(option, row.Underlying, '\u0357', 777);
                if (JsonNetSerializer.CheckPrice(row.LowPrice, 814, 774))
                    option.TargetPositionTheta = row.LowPrice;
                if (JsonNetSerializer.CheckPrice(row.UpperBound, 735, 759))
                    option.TargetPositionVega = row.UpperBound;
            }

            if (forward != null)
            {
                // The forward's strike, when it passes the price check, overwrites the row's Bid.
                // The trade below is therefore priced from the strike rather than the imported
                // bid.
                if (JsonNetSerializer.CheckPrice(PortfolioGridControl.GetStrike<UnderlyingForward>(forward, 68, 24), 399, 423))
                    row.Bid = PortfolioGridControl.GetStrike<UnderlyingForward>(forward, 986, 902);
                if (JsonNetSerializer.CheckPrice(row.ClosingPrice, 162, 138))
                    CastHelper.SetReferencePrice<Security>(forward, row.ClosingPrice, 203, 219);
                if (JsonNetSerializer.CheckPrice(row.Underlying, 372, 348))
                    PortfolioGridControl.SetForeignRiskFreeRate<Security>(forward, row.Underlying, '6', 104);
            }

            // Bonds take their fixed minimum tick value from the row's Theta field.
            if (bond != null && JsonNetSerializer.CheckPrice(row.Theta, 547, 523))
                SecurityAdjuster.SetFixedMinTickValue<Security>(bond, row.Theta, 'P', 112);

            // import multipliers and analyses
            double priceMultiplier = 1d;
            // Both rule loops need Bloomberg data, a non-empty Strategy and a non-null multiplier
            // array. The analysis loop is nested here, so it shares these conditions.
            if (bloombergData != null
                && !CorrelationSettingsControl.IsNullOrEmptyString<string>(row.Strategy, 623, '\u0239')
                && PortfolioSettingsControl.GetBloombergMultipliers<DbBloombergData>(bloombergData, 84, '\u0019') != null)
            {
                DbBloombergMultipliers[] multipliers = PortfolioSettingsControl.GetBloombergMultipliers<DbBloombergData>(bloombergData, 95, '\u0012');
                // Null entries and entries without a pattern are skipped. The first entry whose
                // pattern matches Strategy is applied, and then the loop breaks.
                for (int i = 0; i < multipliers.Length; i++)
                {
                    DbBloombergMultipliers entry = multipliers[i];
                    if (entry == null)
                        continue;

                    string pattern = ctlCommitmentPieChart.GetTickerPattern<DbBloombergMultipliers>(entry, 939, 1014);
                    if (pattern == null || !HedgeSettingsPanel.MatchesPattern<string, Regex>(pattern, row.Strategy, '\u032A', 875))
                        continue;

                    // PointValue is scaled by the entry's multiplier unconditionally. The price
                    // multiplier takes that value only if it passes the price check.
                    SimulationOptions.GetSecuritySymbol<Security>(security, 897, '\u03A3').PointValue = SimulationOptions.GetSecuritySymbol<Security>(security, 59, '\u0019').PointValue * PortfolioRecord.GetMultiplier<DbBloombergMultipliers>(entry, 529, 544);

                    if (JsonNetSerializer.CheckPrice(PortfolioRecord.GetMultiplier<DbBloombergMultipliers>(entry, 670, 684), 131, 171))
                        priceMultiplier = PortfolioRecord.GetMultiplier<DbBloombergMultipliers>(entry, 277, 295);

                    // With the delta ratio on, the multiplier is also scaled by OpeningPrice /
                    // Volume, using the already rescaled opening price. For example, multiplier 2,
                    // opening price 500 and volume 250 give 2 × 2 = 4.
                    if (ItemPickerForm.GetUseDeltaRatio<DbBloombergMultipliers>(entry, '\u01E1', 501) != 0
                        && JsonNetSerializer.CheckPrice(row.OpeningPrice, 875, 835)
                        && JsonNetSerializer.CheckPrice(row.Volume, 20, 60))
                    {
                        double ratio = row.OpeningPrice / row.Volume;
                        if (JsonNetSerializer.CheckPrice(ratio, 647, 687))
                            priceMultiplier *= ratio;
                    }

                    // Only the matching entry stores its price multiplier on the security.
                    PortfolioSettingsControl.SetImportPriceMultiplier<Security>(security, priceMultiplier, 685, 660);
                    break;
                }

                // Analysis rules match against the symbol's ImportTicker, not the row's Strategy.
                if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(SimulationOptions.GetSecuritySymbol<Security>(security, 621, '\u024F').ImportTicker, 310, '\u0160')
                    && PortfolioRecord.GetBloombergAnalyses<DbBloombergData>(bloombergData, '\u0142', 286) != null)
                {
                    DbBloombergAnalysis[] analyses = PortfolioRecord.GetBloombergAnalyses<DbBloombergData>(bloombergData, '\u0103', 351);
                    for (int i = 0; i < analyses.Length; i++)
                    {
                        DbBloombergAnalysis analysis = analyses[i];
                        if (analysis == null)
                            continue;

                        // There is no break here, so every matching analysis is applied, and the
                        // last match's enabled flag and price multiplier stay in effect.
                        string pattern = CastHelper.GetAnalysisTickerPattern<DbBloombergAnalysis>(analysis, 1023, 954);
                        if (pattern == null || !HedgeSettingsPanel.MatchesPattern<string, Regex>(pattern, SimulationOptions.GetSecuritySymbol<Security>(security, 435, '\u0191').ImportTicker, '\u02B4', 757))
                            continue;

                        // The analysis is enabled when its percent setting is non-zero.
                        Simulation.SetAnalysisEnabled<Security>(security, PortfolioChartControl3.GetPercentSetting<DbBloombergAnalysis>(analysis, 154, '\u00EA') != 0, '\u034E', 890);
                        HistogramSettingsView.SetPriceMultiplier<Security>(security, IxroLio.Portfolio.Resources.Import.GetPriceMultiplier<DbBloombergAnalysis>(analysis, 514, 555), 279, 319);
                    }
                }
            }

            // prices
            if (forward != null && JsonNetSerializer.CheckPrice(row.HighPrice, 325, 365))
                row.Rho = row.HighPrice + PortfolioSettingsControl.GetSign(row.OpeningPrice, 173, '\u00F6') * PortfolioSettingsControl.GetSign(row.Rho, 47, 't') * PortfolioPanel.ApplyMathFunction(row.Rho * 0.01, '\u025C', 571);
            // For forwards with a valid HighPrice, Rho has just been rebuilt as HighPrice plus a
            // signed 1% of Rho. Every security's Rho then goes through the math function, and
            // non-forwards are scaled by 0.01. For example, 250 becomes 2.5.
            row.Rho = PortfolioPanel.ApplyMathFunction(row.Rho, '\u020B', 620);
            if (forward == null)
                row.Rho = row.Rho * 0.01;

            // An invalid Rho yields 1e-323 rather than zero, and the price multiplier applies only
            // to a valid Rho. Last, ask and bid all get the same value.
            double price = calneVo.Extensions.IsValidPrice(row.Rho) ? row.Rho * priceMultiplier : 1e-323;
            security.Last = price;
            security.Ask = price;
            security.Bid = price;

            // A zero bid is replaced, for forwards by a valid HighPrice and otherwise by
            // double.Epsilon.
            if (Math.Abs(row.Bid) < double.Epsilon)
            {
                if (forward != null && calneVo.Extensions.IsValidPrice(row.HighPrice))
                    row.Bid = row.HighPrice;
                else
                    row.Bid = double.Epsilon;
            }
            // Non-forward bids get the same 0.01 scaling as Rho, applied after the zero
            // replacement. Forward bids from the strike or HighPrice stay unscaled.
            if (forward == null)
                row.Bid = row.Bid * 0.01;

            #region alignTrades and notional

            // Uses PointValue after any multiplier-rule scaling.
            double lotValue = security.PointValue * security.LotSize;

            // When both are set, the expiry's time of day is replaced by TimeToExpiry.
            if (row.ExpiryDate != DateTime.MinValue && row.TimeToExpiry != TimeSpan.Zero)
                row.ExpiryDate = row.ExpiryDate.Date.Add(row.TimeToExpiry);

            // Math.Round uses banker's rounding. For example, lot value 50 and opening price 225
            // give 4.5, which becomes 4 lots, while −275 gives 5.5, which becomes 6.
            if (Math.Abs(lotValue - Math.Abs(row.OpeningPrice)) > double.Epsilon)
                lots = (int)Math.Round(Math.Abs(row.OpeningPrice) / lotValue);

            // Existing trades are cleared, so the security ends with only this import's trade.
            if (security.Trades != null)
                security.Trades.Clear();

            object trades;
            // The sign of the opening price picks buy or sell, while the lot count uses its
            // absolute value. Zero or a value within epsilon above zero sells.
            if (row.OpeningPrice > double.Epsilon)
                trades = security.Buy((double)lots, TradeLimitPrice.Custom, row.Bid * priceMultiplier, default(OrderSource));
            else
                trades = security.Sell((double)lots, TradeLimitPrice.Custom, row.Bid * priceMultiplier, default(OrderSource));

            // The result is used only when it is a List<Trade>.
            List<Trade> tradeList = trades as List<Trade>;
            if (tradeList != null && tradeList.Count > 0)
            {
                foreach (Trade trade in tradeList)
                {
                    if (trade == null)
                        continue;

                    // Each trade becomes a paper trade. It takes Premium as the filled exchange
                    // rate unless Premium is NaN, and it takes the expiry as both request and fill
                    // time when an expiry is set.
                    trade.PlacePaperTrading();
                    double fillExRate = row.Premium;
                    if (double.IsNaN(fillExRate) == false)
                        trade.FilledExchangeRate = fillExRate;
                    if (row.ExpiryDate != DateTime.MinValue)
                    {
                        trade.RequestDateTime = row.ExpiryDate;
                        trade.FilledDateTime = row.ExpiryDate;
                    }
                }
            }

            #endregion

            // underlying quotes
            if (security != context.UserDefinedMainUnderlying && calneVo.Extensions.IsValidPrice(row.LowerBound))
            {
                // Skipped for the context's main underlying. A valid LowerBound becomes last, bid
                // and ask on the underlying of a future, forward, ETF or option, with each case
                // checked separately.
                UnderlyingFuture future = security as UnderlyingFuture;
                if (future != null && future.Underlying != null)
                {
                    Underlying futureUnderlying = future.Underlying;
                    futureUnderlying.Last = row.LowerBound;
                    futureUnderlying.Bid = row.LowerBound;
                    futureUnderlying.Ask = row.LowerBound;
                }

                if (forward != null && forward.Underlying != null)
                {
                    Underlying forwardUnderlying = forward.Underlying;
                    forwardUnderlying.Last = row.LowerBound;
                    forwardUnderlying.Bid = row.LowerBound;
                    forwardUnderlying.Ask = row.LowerBound;
                }

                UnderlyingETF etf = security as UnderlyingETF;
                if (etf != null && etf.Underlying != null)
                {
                    Underlying etfUnderlying = etf.Underlying;
                    etfUnderlying.Last = row.LowerBound;
                    etfUnderlying.Bid = row.LowerBound;
                    etfUnderlying.Ask = row.LowerBound;
                }

                if (option != null && option.Underlying != null)
                {
                    Underlying optionUnderlying = option.Underlying;
                    optionUnderlying.Last = row.LowerBound;
                    optionUnderlying.Bid = row.LowerBound;
                    optionUnderlying.Ask = row.LowerBound;
                }
            }

            // When exchange info exists and Multiplier is valid, the context switches to a fixed
            // rate equal to the row's Multiplier, under a decoded currency code.
            if (context.MonetaryExchangeInfo != null && calneVo.Extensions.IsValidPrice(row.Multiplier))
            {
                context.MonetaryExchangeInfo.ISOCurrencyCode = HedgeSettingsPanel.DecryptString(1272593418, 4, typeof(StrategyGridForm.GridColumnId));
                context.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.Fixed;
                context.MonetaryExchangeInfo.FixedRate = row.Multiplier;
            }
        }
    }
}
