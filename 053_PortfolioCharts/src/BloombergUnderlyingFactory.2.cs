/*
 * Turns one option-series snapshot row into a priced security in the strategy context and books an
 * opening paper trade for it. The method first checks its inputs. It then works out a signed
 * quantity from the snapshot. Next it finds the security by ticker, or builds one by picking a
 * factory from the snapshot's Description. It sets rates, currency and multipliers, using the
 * regex tables in the Bloomberg data matched against the snapshot's Comment or the security's
 * ImportTicker. It then sizes the lots and places a buy or sell. The snapshot is changed in place
 * along the way (rates, Delta, Strike and ExpiryDate), so callers see the adjusted values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using zalneBex;
using galdaLio;
using galdaLio.BloombergImport;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Simulation.Views;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class BloombergUnderlyingFactory : SecurityBuilder
    {
        /// <summary>
        /// Passing context, underlying and snapshot by ref lets the lookup and factory helpers
        /// receive them by reference. The snapshot's InterestRate, Theta, Delta, Strike and
        /// ExpiryDate are overwritten, so one snapshot should not be applied twice unless those
        /// changes are wanted.
        /// </summary>
        public override void ApplyUnderlying(ref StrategyContext context, ref Underlying underlying, string area, ref OptionSeriesSnapshot snapshot, DataFeed.NotionalMode notionalMode, bool swapRates, DbBloombergData bloombergData)
        {
            // With no context, the method logs and returns before reading anything else.
            if (context == null)
            {
                ctlCashFlowByExpiryHistogram.WriteLog<Logger, object>(HedgeHistoryChartPart.GetLogger('Ȝ', 'ɟ'), SecurityBuilder.BuildLookupText(998336909, 2, 6), 376, 319);
                return;
            }

            // A read-only context is skipped with no log entry, unlike the other early returns.
            if (frmHedgeSettings.IsReadOnly<StrategyContext>(context, 54, 60))
                return;

            if (snapshot == null)
                return;

            // The quantity starts as the snapshot's UnderlyingPrice and keeps its sign, which
            // later chooses buy or sell. tradeCount stays 1 when one lot already equals the
            // absolute quantity.
            double quantity = snapshot.UnderlyingPrice;
            int tradeCount = 1;
            // When there is no usable quantity, the method logs with the snapshot label and stops,
            // so no security is created.
            if (!ctlGreeksHistogram.HasValue(quantity, 989, 911))
            {
                ctlSimulationSummary.WriteLogFormat<Logger, object, string>(HedgeHistoryChartPart.GetLogger('ϲ', 'α'), ResourceLookup.GetText('\0', 6, typeof(ChartPanel), 1188598141), snapshot.Label, 'à', '¬');
                return;
            }

            // Volume and Last are also copied onto the symbol selection later, whether or not the
            // scaling below runs.
            double contractSize = snapshot.Volume;
            double importMultiplier = snapshot.Last;
            // Scaling needs both values present and non-zero, and it uses their magnitudes so the
            // quantity's sign is kept. Example: a quantity of 10, Last 100 and Volume -50 gives 10
            // * 100 / 50 = 20.
            if (!ctlStrategiesQuickAlerts.IsMissing(contractSize, 762, 720)
                && !ctlStrategiesQuickAlerts.IsMissing(importMultiplier, 747, 705)
                && PortfolioSettingsForm.ComputeAbsoluteValue(contractSize, 157, 144) > double.Epsilon
                && PortfolioSettingsForm.ComputeAbsoluteValue(importMultiplier, 769, 780) > double.Epsilon)
            {
                quantity = quantity * PortfolioSettingsForm.ComputeAbsoluteValue(importMultiplier, 912, 925) / PortfolioSettingsForm.ComputeAbsoluteValue(contractSize, 597, 600);
            }

            // A missing or infinite strike ends the method. A zero strike is allowed here and is
            // replaced further down.
            if (ctlStrategiesQuickAlerts.IsMissing(snapshot.Strike, 368, 346) || PayoffSettingsPanel.IsInfinite(snapshot.Strike, 236, 186))
            {
                ctlSimulationSummary.WriteLogFormat<Logger, object, string>(HedgeHistoryChartPart.GetLogger('\u0018', '['), PortfolioView2.DecodeString(6, 4, 15, 499292191), snapshot.Label, 'ʀ', 'ˌ');
                return;
            }

            // In Notional mode the quantity is multiplied by Dividend, for example 20 * 1.5 = 30.
            if (notionalMode == DataFeed.NotionalMode.Notional && ctlGreeksHistogram.HasValue(snapshot.Dividend, 558, 636))
                quantity *= snapshot.Dividend;

            // The swap writes back into the snapshot, so the option and forward setup below reads
            // Theta as the domestic rate and InterestRate as the foreign rate.
            if (swapRates)
            {
                double rate = snapshot.InterestRate;
                snapshot.InterestRate = snapshot.Theta;
                snapshot.Theta = rate;
            }

            // A security found by ticker is reused as it is, and only the quantity may change.
            // Otherwise a factory is picked from the Description, and an unmatched or null
            // Description leaves security null.
            Security security = SecurityBuilder.FindSecurityByTicker(ref context, snapshot.Label, snapshot.Source);
            if (security != null)
            {
                string description = snapshot.Description;
                // For these two descriptions, the snapshot's Weight can replace the quantity
                // worked out above.
                if (AlignmentHelper.AreEqual<string, string>(description, ControlTextResources.GetText(typeof(PortfolioView), 3, 8, 1164517723), 913, 1011)
                    || AlignmentHelper.AreEqual<string, string>(description, PortfolioView2.DecodeString(1, 8, 14, 499292238), 968, 938))
                {
                    // Only the first import whose regex matches the Comment decides. Weight is
                    // used when no import matches, or when the matching one has a non-zero
                    // AvoidNotionalDelta. A null or zero value turns Weight off.
                    if (ctlGreeksHistogram.HasValue(snapshot.Weight, 815, 893))
                    {
                        bool useWeight = true;
                        if (bloombergData != null && SeriesAccessor.GetImports<DbBloombergData>(bloombergData, 279, 280) != null)
                        {
                            DbBloombergImport[] imports = SeriesAccessor.GetImports<DbBloombergData>(bloombergData, 563, 572);
                            for (int i = 0; i < imports.Length; i++)
                            {
                                DbBloombergImport import = imports[i];
                                if (import == null
                                    || PortfolioSettingsPanel3.GetImportRegex<DbBloombergImport>(import, 939, '\u038D') == null
                                    || !BloombergImportApplier.MatchesPattern<Regex, string>(PortfolioSettingsPanel3.GetImportRegex<DbBloombergImport>(import, 214, 'ð'), snapshot.Comment, 194, 189))
                                    continue;

                                bool avoidNotionalDelta = false;
                                if (import.AvoidNotionalDelta.HasValue)
                                    avoidNotionalDelta = import.AvoidNotionalDelta.Value != 0;
                                if (!avoidNotionalDelta)
                                    useWeight = false;
                                break;
                            }
                        }

                        if (useWeight)
                        {
                            // Weight replaces the quantity and drops the Last/Volume and Dividend
                            // scaling. If the first multipliers entry matching the Comment has
                            // UseDeltaRatio 0, the quantity goes back to the raw, unscaled
                            // UnderlyingPrice.
                            quantity = snapshot.Weight;
                            if (bloombergData != null && ctlSimulationSummary.GetMultipliers<DbBloombergData>(bloombergData, '\u009C', 'ã') != null)
                            {
                                DbBloombergMultipliers[] multipliers = ctlSimulationSummary.GetMultipliers<DbBloombergData>(bloombergData, '\u0004', '{');
                                for (int i = 0; i < multipliers.Length; i++)
                                {
                                    DbBloombergMultipliers entry = multipliers[i];
                                    if (entry == null
                                        || PortfolioSettingsPanel3.GetMultipliersRegex<DbBloombergMultipliers>(entry, 'ʯ', 726) == null
                                        || !BloombergImportApplier.MatchesPattern<Regex, string>(PortfolioSettingsPanel3.GetMultipliersRegex<DbBloombergMultipliers>(entry, '˅', 700), snapshot.Comment, 92, 35))
                                        continue;

                                    if (RenameOptions.GetUseDeltaRatio<DbBloombergMultipliers>(entry, 'ʈ', 'ʘ') == 0)
                                        quantity = snapshot.UnderlyingPrice;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A null Description falls through to the null-security log below.
                string description = snapshot.Description;
                if (description != null)
                {
                    if (AlignmentHelper.AreEqual<string, string>(description, PortfolioView2.DecodeString(1, 2, 0, 499292212), 331, 297)
                        || AlignmentHelper.AreEqual<string, string>(description, ControlTextResources.GetText(512695000, 10L, 12, 4), 233, 139)
                        || AlignmentHelper.AreEqual<string, string>(description, ControlTextResources.GetText(typeof(AnalysisChartControl.DelegateCache), 0, 6, 1164517746), 2, 96))
                    {
                        // This is the only factory that receives the quantity, so the scaled value
                        // affects how the security is built.
                        security = CreateScaledSecurity(ref underlying, ref snapshot, quantity);
                    }
                    else if (AlignmentHelper.AreEqual<string, string>(description, ControlTextResources.GetText(512695038, 10L, 15, 3), 130, 224))
                    {
                        security = CreateForward(ref underlying, ref snapshot);
                    }
                    else if (AlignmentHelper.AreEqual<string, string>(description, ControlTextResources.GetText(typeof(ChartPanel.LabelSelectors), 2, 0, 1164519092), 961, 931))
                    {
                        security = CreateSwaption(ref underlying, ref snapshot);
                    }
                    else if (AlignmentHelper.AreEqual<string, string>(description, ControlTextResources.GetText(typeof(BloombergCurrencyForm2.DeserializerCache), 7, 0, 1164519129), 206, 172))
                    {
                        security = CreateStock(ref underlying, ref snapshot);
                    }
                    else if (AlignmentHelper.AreEqual<string, string>(description, ControlTextResources.GetText(512695020, 0L, 27, 7), 891, 793))
                    {
                        security = CreateDeposit(ref underlying, ref snapshot);
                    }
                    else if (AlignmentHelper.AreEqual<string, string>(description, PortfolioView2.DecodeString(6, 3, 5, 499292246), 638, 540)
                        || AlignmentHelper.AreEqual<string, string>(description, AlignmentHelper.GetText(typeof(RegionNames.Selectors), 7L, 1, 785072126), 426, 456))
                    {
                        // This factory also takes the context, because it resolves the new
                        // security against existing legs.
                        security = CreateSecurityByLeg(ref context, ref underlying, ref snapshot);
                    }
                    else if (AlignmentHelper.AreEqual<string, string>(description, PortfolioView2.DecodeString(2, 15, 3, 499292259), 156, 254)
                        || AlignmentHelper.AreEqual<string, string>(description, ResourceLookup.GetText('\u0001', 7, typeof(BloombergCurrencyForm2.CurrencyLoadContext), 1188598443), 983, 949)
                        || AlignmentHelper.AreEqual<string, string>(description, PortfolioView2.DecodeString(2, 11, 6, 499291943), 885, 791))
                    {
                        // Both barrier branches share one factory. The boolean separates this
                        // group from the one below, which passes true.
                        security = CreateBarrier(ref underlying, ref snapshot, false);
                    }
                    else if (AlignmentHelper.AreEqual<string, string>(description, ControlTextResources.GetText(typeof(PortfolioChartControl2.DateFilterClosure), 6, 2, 1164517713), 514, 608)
                        || AlignmentHelper.AreEqual<string, string>(description, PortfolioView2.DecodeString(2, 13, 13, 499292237), 925, 1023))
                    {
                        // This repeats the Weight rule from the existing-security path. Both
                        // copies must be changed together, or found and newly created barriers
                        // will be sized differently.
                        if (ctlGreeksHistogram.HasValue(snapshot.Weight, 414, 460))
                        {
                            bool useWeight = true;
                            if (bloombergData != null && SeriesAccessor.GetImports<DbBloombergData>(bloombergData, 204, 195) != null)
                            {
                                DbBloombergImport[] imports = SeriesAccessor.GetImports<DbBloombergData>(bloombergData, 400, 415);
                                for (int i = 0; i < imports.Length; i++)
                                {
                                    DbBloombergImport import = imports[i];
                                    if (import == null
                                        || PortfolioSettingsPanel3.GetImportRegex<DbBloombergImport>(import, 809, '\u030F') == null
                                        || !BloombergImportApplier.MatchesPattern<Regex, string>(PortfolioSettingsPanel3.GetImportRegex<DbBloombergImport>(import, 1022, 'Ϙ'), snapshot.Comment, 663, 744))
                                        continue;

                                    bool avoidNotionalDelta = false;
                                    if (import.AvoidNotionalDelta.HasValue)
                                        avoidNotionalDelta = import.AvoidNotionalDelta.Value != 0;
                                    if (!avoidNotionalDelta)
                                        useWeight = false;
                                    break;
                                }
                            }

                            if (useWeight)
                            {
                                quantity = snapshot.Weight;
                                if (bloombergData != null && ctlSimulationSummary.GetMultipliers<DbBloombergData>(bloombergData, '\u0349', '\u0336') != null)
                                {
                                    DbBloombergMultipliers[] multipliers = ctlSimulationSummary.GetMultipliers<DbBloombergData>(bloombergData, '\u008C', 'ó');
                                    for (int i = 0; i < multipliers.Length; i++)
                                    {
                                        DbBloombergMultipliers entry = multipliers[i];
                                        if (entry == null
                                            || PortfolioSettingsPanel3.GetMultipliersRegex<DbBloombergMultipliers>(entry, 'Ε', 1004) == null
                                            || !BloombergImportApplier.MatchesPattern<Regex, string>(PortfolioSettingsPanel3.GetMultipliersRegex<DbBloombergMultipliers>(entry, 'ɍ', 564), snapshot.Comment, 895, 768))
                                            continue;

                                        if (RenameOptions.GetUseDeltaRatio<DbBloombergMultipliers>(entry, 'ρ', 'ϑ') == 0)
                                            quantity = snapshot.UnderlyingPrice;
                                        break;
                                    }
                                }
                            }
                        }

                        security = CreateBarrier(ref underlying, ref snapshot, true);
                    }
                }
            }

            // When no security was found or built, the method logs and returns, so no trade is
            // booked.
            if (security == null)
            {
                ctlSimulationSummary.WriteLogFormat<Logger, object, string>(HedgeHistoryChartPart.GetLogger('ˡ', 'ʢ'), ControlTextResources.GetText(typeof(SecurityBuilder.BarAccumulator), 3, 8, 1164517740), snapshot.Label, 'Ğ', 'Œ');
                return;
            }

            SetNotionalMode<Security>(security, notionalMode, 954, 940);
            // The import multiplier and contract size are recorded only when the security has a
            // symbol selection, and they keep their signs.
            if (!PortfolioSettingsPanel3.AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(PortfolioSettingsPanel.GetSymbolSelection<Security>(security, 309, 328), null, '˒', 'ʠ'))
            {
                PortfolioSettingsPanel.GetSymbolSelection<Security>(security, 725, 680).ImportMultiplier = importMultiplier;
                PortfolioSettingsPanel.GetSymbolSelection<Security>(security, 516, 633).ImportContractSize = contractSize;
                // The currency is looked up by the Underlying name. FirstOrDefault returns a
                // default pair with a null Value when nothing matches. The name must also pass
                // AreEqual before CurrencyID is set, so a filter-only match leaves the currency
                // unchanged.
                if (!JsonSerializerAdapter.IsBlankOrShutdown<string>(snapshot.Underlying, 74, 'z'))
                {
                    CurrencyFilter filter = new CurrencyFilter();
                    filter.TargetName = snapshot.Underlying;
                    KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> currency = SymbolManagerConnector.Connection.currencies.FirstOrDefault(new Func<KeyValuePair<int, SymbolManagerConnector.CurrencyDescription>, bool>(filter.MatchesCurrencyName));
                    if (currency.Value != null && AlignmentHelper.AreEqual<string, string>(currency.Value.Name, filter.TargetName, 565, 599))
                        PortfolioSettingsPanel.GetSymbolSelection<Security>(security, 539, 614).CurrencyID = currency.Key;
                }
            }

            // The security may be none of these types, in which case the rate, coupon and forward
            // steps below are skipped.
            Option option = security as Option;
            UnderlyingForward forward = security as UnderlyingForward;
            UnderlyingBond bond = security as UnderlyingBond;

            // The rates come from the snapshot after any swap. Notional mode also clears the
            // option's notional flag.
            if (option != null)
            {
                if (ctlGreeksHistogram.HasValue(snapshot.InterestRate, 674, 752))
                    BloombergCurrencyForm2.SetRiskFreeRate<Option>(option, snapshot.InterestRate, 852, '\u033C');
                if (ctlGreeksHistogram.HasValue(snapshot.Theta, 176, 226))
                    PortfolioHistogramControl.SetForeignRiskFreeRate<Option>(option, snapshot.Theta, 753, 706);
                if (notionalMode == DataFeed.NotionalMode.Notional)
                    ControlBinder.SetNotionalFlag<Option>(option, false, 'Ɩ', 453);
            }

            if (forward != null)
            {
                if (ctlGreeksHistogram.HasValue(snapshot.InterestRate, 566, 612))
                    RenameDialog.SetRiskFreeRate<UnderlyingForward>(forward, snapshot.InterestRate, 125, 66);
                if (ctlGreeksHistogram.HasValue(snapshot.Theta, 408, 458))
                    BloombergCurrencyForm.SetForeignRiskFreeRate<UnderlyingForward>(forward, snapshot.Theta, 'ʕ', 745);
            }

            // For bonds, the coupon is read from the snapshot's OpenInterest.
            if (bond != null && ctlGreeksHistogram.HasValue(snapshot.OpenInterest, 410, 456))
                BloombergImportApplier.SetCoupon<Security>(bond, snapshot.OpenInterest, 'ɰ', 'ȓ');

            // This multiplier scales the quoted Bid/Ask/Last and the trade limit price. It stays 1
            // when no multipliers entry matches.
            double priceMultiplier = 1d;
            if (bloombergData != null)
            {
                // Only the first entry matching the Comment applies, and SetImportPriceMultiplier
                // is not called when none matches. The PointValue scaling here runs before
                // lotValue is computed, so it changes the trade count.
                if (!JsonSerializerAdapter.IsBlankOrShutdown<string>(snapshot.Comment, 729, '˩')
                    && ctlSimulationSummary.GetMultipliers<DbBloombergData>(bloombergData, '\u0306', '\u0379') != null)
                {
                    DbBloombergMultipliers[] multipliers = ctlSimulationSummary.GetMultipliers<DbBloombergData>(bloombergData, 'Ŷ', 'ĉ');
                    for (int i = 0; i < multipliers.Length; i++)
                    {
                        DbBloombergMultipliers entry = multipliers[i];
                        if (entry == null
                            || PortfolioSettingsPanel3.GetMultipliersRegex<DbBloombergMultipliers>(entry, 'F', 63) == null
                            || !BloombergImportApplier.MatchesPattern<Regex, string>(PortfolioSettingsPanel3.GetMultipliersRegex<DbBloombergMultipliers>(entry, 'Ȫ', 595), snapshot.Comment, 174, 209))
                            continue;

                        if (ctlGreeksHistogram.HasValue(ctlPortfolio.GetPointValueMultiplier<DbBloombergMultipliers>(entry, 'ș', 'Ɍ'), 941, 1023))
                            PortfolioSettingsPanel.GetSymbolSelection<Security>(security, 309, 328).PointValue = PortfolioSettingsPanel.GetSymbolSelection<Security>(security, 826, 839).PointValue * ctlPortfolio.GetPointValueMultiplier<DbBloombergMultipliers>(entry, 'Ǉ', 'ƒ');

                        if (ctlGreeksHistogram.HasValue(PortfolioView2.GetPriceMultiplier<DbBloombergMultipliers>(entry, 173, 'È'), 629, 551))
                            priceMultiplier = PortfolioView2.GetPriceMultiplier<DbBloombergMultipliers>(entry, 642, '˧');

                        // Example: a price multiplier of 2, with UnderlyingPrice 300 and Weight
                        // 100, gives 2 * 3 = 6. If the entry has no price multiplier, the ratio
                        // applies to 1.
                        if (RenameOptions.GetUseDeltaRatio<DbBloombergMultipliers>(entry, '˺', '˪') != 0
                            && ctlGreeksHistogram.HasValue(snapshot.UnderlyingPrice, 531, 577)
                            && ctlGreeksHistogram.HasValue(snapshot.Weight, 660, 710))
                        {
                            double ratio = snapshot.UnderlyingPrice / snapshot.Weight;
                            if (ctlGreeksHistogram.HasValue(ratio, 805, 887))
                                priceMultiplier *= ratio;
                        }

                        PayoffChartSettingsControl.SetImportPriceMultiplier<Security>(security, priceMultiplier, 358, 319);
                        break;
                    }
                }

                // Analysis entries are matched against the security's ImportTicker rather than the
                // Comment, and the first match sets both analysis values.
                if (!JsonSerializerAdapter.IsBlankOrShutdown<string>(PortfolioSettingsPanel.GetSymbolSelection<Security>(security, 290, 351).ImportTicker, 296, 'Ę')
                    && PortfolioTabView.GetBloombergAnalysis<DbBloombergData>(bloombergData, '˟', 764) != null)
                {
                    DbBloombergAnalysis[] analyses = PortfolioTabView.GetBloombergAnalysis<DbBloombergData>(bloombergData, 'ɡ', 578);
                    for (int i = 0; i < analyses.Length; i++)
                    {
                        DbBloombergAnalysis entry = analyses[i];
                        if (entry == null
                            || FormRenameStrategy.GetAnalysisRegex<DbBloombergAnalysis>(entry, 682, 'ʵ') == null
                            || !BloombergImportApplier.MatchesPattern<Regex, string>(FormRenameStrategy.GetAnalysisRegex<DbBloombergAnalysis>(entry, 200, '×'), PortfolioSettingsPanel.GetSymbolSelection<Security>(security, 277, 360).ImportTicker, 1020, 899))
                            continue;

                        frmHedgeSettings.SetAnalysisEnabled<Security>(security, ControlTextResources.GetAnalysisFlag<DbBloombergAnalysis>(entry, 106, 'q') != 0, 613, 630);
                        HedgeHistoryChartPart.SetAnalysisPriceMultiplier<Security>(security, RenameOptions.GetPriceMultiplier<DbBloombergAnalysis>(entry, 'à', 213), 'ƭ', 'Ƶ');
                        break;
                    }
                }
            }

            // For forwards with a valid Dividend, Delta becomes Dividend plus 1% of Delta, signed
            // by quantity times Delta, then divided by the time term. Example: Dividend 1.10 and
            // Delta 50 give 1.60 for a long or 0.60 for a short. The time term uses DateTime.Now,
            // so the result depends on the time of the call.
            if (forward != null)
            {
                if (calneVo.Extensions.IsValidPrice(snapshot.Dividend))
                {
                    snapshot.Delta = snapshot.Dividend + Math.Sign(quantity) * Math.Sign(snapshot.Delta) * Math.Abs(snapshot.Delta * 0.01);
                    double timeRiskTerm = UnderlyingForward.CalculateTheoreticalTimeRiskTerm(DateTime.Now, forward.ExpiryDate, forward.RiskFreeRate, forward.ForeignRiskFreeRate);
                    snapshot.Delta = snapshot.Delta / timeRiskTerm;
                }
            }
            else
            {
                // Other securities take the magnitude of Delta as their price.
                snapshot.Delta = Math.Abs(snapshot.Delta);
            }

            // When the price is invalid, Bid, Ask and Last are set to the tiny positive value
            // 1e-323 rather than zero.
            if (calneVo.Extensions.IsValidPrice(snapshot.Delta))
                security.Bid = security.Ask = security.Last = snapshot.Delta * priceMultiplier;
            else
                security.Bid = security.Ask = security.Last = 1e-323;

            // A zero strike becomes the forward's Dividend when that is valid, otherwise
            // double.Epsilon. Strike times priceMultiplier is the trade's limit price.
            if (Math.Abs(snapshot.Strike) < double.Epsilon)
            {
                if (forward != null && calneVo.Extensions.IsValidPrice(snapshot.Dividend))
                    snapshot.Strike = snapshot.Dividend;
                else
                    snapshot.Strike = double.Epsilon;
            }

            // lotValue reflects any PointValue scaling applied from a multipliers entry above.
            double lotValue = security.PointValue * security.LotSize;
            // The expiry keeps only its date and adds Lifetime, so 10:30 with a 16-hour Lifetime
            // becomes 16:00 that day. This needs both values set.
            if (snapshot.ExpiryDate != DateTime.MinValue && snapshot.Lifetime != TimeSpan.Zero)
                snapshot.ExpiryDate = snapshot.ExpiryDate.Date.Add(snapshot.Lifetime);

            // When one lot is worth more than the quantity, PointValue shrinks so that one lot
            // equals it. Example: PointValue 100, LotSize 1 and quantity 25 give PointValue 25 and
            // one trade. Otherwise the count is rounded: 250 / 100 rounds to 2 under Math.Round's
            // default to-even rule.
            if (Math.Abs(lotValue - Math.Abs(quantity)) > double.Epsilon)
            {
                if (lotValue > Math.Abs(quantity))
                {
                    double ratio = Math.Abs(quantity) / lotValue;
                    security.Symbol.PointValue = security.PointValue * ratio;
                    lotValue = security.PointValue * security.LotSize;
                }

                tradeCount = (int)Math.Round(Math.Abs(quantity) / lotValue);
                if (tradeCount == 0)
                    tradeCount = Math.Sign(quantity);
            }

            // Clearing here makes a reused security end up with only this import's trades, instead
            // of adding them to the earlier ones.
            if (security.Trades != null)
                security.Trades.Clear();

            object trades = null;
            // A quantity of zero or below sells. The count is the lot number, and the direction
            // comes only from this choice.
            if (quantity > double.Epsilon)
                trades = security.Buy(tradeCount, DataFeed.TradeLimitPrice.Custom, snapshot.Strike * priceMultiplier, OrderSource.Manual);
            else
                trades = security.Sell(tradeCount, DataFeed.TradeLimitPrice.Custom, snapshot.Strike * priceMultiplier, OrderSource.Manual);

            // Only a List<Trade> result is stamped. Any other return value leaves the trades
            // unplaced here.
            List<Trade> tradeList = trades as List<Trade>;
            if (tradeList != null && tradeList.Count > 0)
            {
                foreach (Trade trade in tradeList)
                {
                    if (trade == null)
                        continue;

                    // Each trade is placed as a paper trade. A non-NaN Vega becomes its filled
                    // exchange rate, and the adjusted expiry sets both its request and fill times.
                    trade.PlacePaperTrading();
                    double exchangeRate = snapshot.Vega;
                    if (!double.IsNaN(exchangeRate))
                        trade.FilledExchangeRate = exchangeRate;
                    if (snapshot.ExpiryDate != DateTime.MinValue)
                    {
                        trade.RequestDateTime = snapshot.ExpiryDate;
                        trade.FilledDateTime = snapshot.ExpiryDate;
                    }
                }
            }

            // The base security is resolved with later checks overriding earlier ones, so an
            // option's Underlying wins. The main user-defined underlying itself is never seeded.
            if (security != context.UserDefinedMainUnderlying && calneVo.Extensions.IsValidPrice(snapshot.Moneyness))
            {
                Security baseSecurity = null;
                UnderlyingFuture future = security as UnderlyingFuture;
                if (future != null && future.Underlying != null)
                    baseSecurity = future.Underlying;
                if (forward != null && forward.Underlying != null)
                    baseSecurity = forward.Underlying;
                UnderlyingETF etf = security as UnderlyingETF;
                if (etf != null && etf.Underlying != null)
                    baseSecurity = etf.Underlying;
                if (option != null && option.Underlying != null)
                    baseSecurity = option.Underlying;

                Underlying baseUnderlying = baseSecurity as Underlying;
                // The Moneyness price is written only when at least one of Ask, Bid or Last is
                // invalid, and then all three are overwritten.
                if (baseUnderlying != null
                    && (!calneVo.Extensions.IsValidPrice(baseUnderlying.Ask)
                        || !calneVo.Extensions.IsValidPrice(baseUnderlying.Bid)
                        || !calneVo.Extensions.IsValidPrice(baseUnderlying.Last)))
                {
                    baseUnderlying.Ask = baseUnderlying.Bid = baseUnderlying.Last = snapshot.Moneyness;
                }
            }

            // A valid Multiplier switches the context to a fixed exchange rate equal to that
            // value, along with the decoded currency code.
            if (context.MonetaryExchangeInfo != null && calneVo.Extensions.IsValidPrice(snapshot.Multiplier))
            {
                context.MonetaryExchangeInfo.ISOCurrencyCode = PortfolioChartControl2.DecodeString(1773930758, 1, 'Ï', null);
                context.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.Fixed;
                context.MonetaryExchangeInfo.FixedRate = snapshot.Multiplier;
            }
        }
    }
}
