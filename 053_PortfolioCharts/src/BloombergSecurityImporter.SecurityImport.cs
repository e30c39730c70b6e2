/*
 * Turns one imported row, held in an OptionPanelState, into a priced Security with an opening
 * paper trade inside a StrategyContext. The method checks the context and the row, then derives a
 * signed quantity from LowerBound. It either reuses a security found by label and notes, or builds
 * a new one by matching the Description string against a chain of decoded type names. The import,
 * multiplier and analysis tables in bloombergData are each scanned in order, matched by regex
 * against Category or ImportTicker, and only the first match in each table is applied. The
 * security then gets its rates, price, point value and lot count, and its trades are replaced by
 * one buy or sell. Last, an underlying's missing prices and the context's fixed exchange rate may
 * be filled in; several fields of sender are overwritten along the way.
 */
using zalneBex;
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.Options;
using BloombergImport = galdaLio.BloombergImport;


namespace PortfolioCharts
{
    internal sealed partial class BloombergSecurityImporter : SecurityPricer
    {
        /// <summary>
        /// ctx, underlying and sender are handed by reference to FindSecurity and the Create
        /// helpers, so those calls may replace them. Every exit before the trade step returns
        /// without changing the security, and all of them except the readiness check log the row's
        /// Label or a fixed message first.
        /// </summary>
        public override void ProcessSecurityImport(ref StrategyContext ctx, ref Underlying underlying,
            string command, ref OptionPanelState sender, NotionalMode mode, bool bForce, BloombergImport.DbBloombergData bloombergData)
        {
            // Every later step reads ctx, so a null context stops the import at once, before
            // sender is touched.
            if (ctx == null)
            {
                ChartPartControl2.LogDebug<Logger, object>(BloombergImportForm.GetDebugLogger(258, 295), ChartPartControl4.DecodeString(7, null, 1202622038, null), 'E', 115);
                return;
            }

            // A context that fails the readiness check ends the import silently, with no log
            // entry, unlike the other early exits.
            if (!StrategyHelpers.IsReady(ctx, '\u018A', 442))
                return;

            // This logs the same message as the null-context case, so the two cases cannot be told
            // apart in the log.
            if (sender == null)
            {
                ChartPartControl2.LogDebug<Logger, object>(BloombergImportForm.GetDebugLogger(258, 295), ChartPartControl4.DecodeString(7, null, 1202622038, null), 'E', 115);
                return;
            }

            // Quantity starts as LowerBound and keeps its sign; the sign later picks buy or sell.
            // lots stays 1 when one lot is already worth exactly the quantity.
            double quantity = sender.LowerBound;
            int lots = 1;

            // A quantity that fails IsValidValue stops the import, and the log entry names the
            // row's Label.
            if (!ctlGreeksHistogram.IsValidValue(quantity, 583, 611))
            {
                ColorSettingsControl.LogDebugMessage<string, Logger, object>(BloombergImportForm.GetDebugLogger(864, 837),
                    ChartElementHelper.DecodeString(13, 3, typeof(ChartPartControl.ChartCacheContext), 27349768), sender.Label, 158, 151);
                return;
            }

            // Both values are stored on the symbol later even when they stay NaN or zero, so they
            // must start as NaN rather than 0.
            double ref_multiplier = double.NaN;
            double ref_contractsize = double.NaN;

            ref_contractsize = sender.Rho;
            ref_multiplier = sender.Theta;

            // Scaling happens only when both values are real and nonzero, and it uses their
            // absolute values, so the sign of quantity is kept. For example, LowerBound 10, Theta
            // 100 and Rho 50 give a quantity of 20.
            if (!double.IsNaN(ref_contractsize) && !double.IsNaN(ref_multiplier)
                && Math.Abs(ref_contractsize) > double.Epsilon && Math.Abs(ref_multiplier) > double.Epsilon)
                quantity = quantity * Math.Abs(ref_multiplier) / Math.Abs(ref_contractsize);

            // Delta is later used as the trade price, so a NaN or negative Delta rejects the row.
            // A zero Delta passes here and is replaced further down.
            if (double.IsNaN(sender.Delta) || ComparisonHelper.IsNegative(sender.Delta, ')', ' '))
            {
                ColorSettingsControl.LogDebugMessage<string, Logger, object>(BloombergImportForm.GetDebugLogger(232, 205),
                    ctlGreeksHistogram.DecodeString(28, 7, 456479302), sender.Label, 772, 781);
                return;
            }

            // In MultipleByRate mode a valid StepSize scales the quantity again. A quantity of 20
            // with a StepSize of 1.5 becomes 30.
            if (mode == NotionalMode.MultipleByRate && ctlGreeksHistogram.IsValidValue(sender.StepSize, 322, 358))
                quantity *= sender.StepSize;

            // UpperBound and MinValue are read later as the option rate and dividend yield, or as
            // the forward's two rates, so forcing swaps which value fills which role.
            if (bForce)
            {
                double swap = sender.UpperBound;
                sender.UpperBound = sender.MinValue;
                sender.MinValue = swap;
            }

            // The lookup uses Label and Notes. Its result is typed IDisposable, and anything that
            // is not a Security falls through to the creation branch.
            IDisposable item = FindSecurity(ref ctx, sender.Label, sender.Notes);

            // For a security that already exists, only the quantity can change in this branch; the
            // security itself is not rebuilt.
            if (item is Security)
            {
                string securityType = sender.Description;

                // Only these two decoded Description values let TotalValue replace the quantity.
                if (securityType == ctlGreeksHistogram.DecodeString(null, 1713409229, 3, 7)
                    || securityType == ctlGreeksHistogram.DecodeString(26, 7, 456479240))
                {
                    if (ctlGreeksHistogram.IsValidValue(sender.TotalValue, 909, 937))
                    {
                        // The first import entry whose regex matches Category decides the outcome.
                        // If its AvoidNotionalDelta is missing or zero, TotalValue is not used,
                        // and a nonzero value keeps it. With no matching entry, TotalValue is
                        // used.
                        bool useNotional = true;

                        if (bloombergData != null && ChartHelper.GetImports(bloombergData, 432, 416) != null)
                        {
                            DbBloombergImport[] imports = ChartHelper.GetImports(bloombergData, 150, 134);

                            for (int n = 0; n < imports.Length; n++)
                            {
                                DbBloombergImport import = imports[n];
                                if (import == null)
                                    continue;

                                Regex regex = CurrencyRateControl.GetRegex(import, 449, '\u01E9');
                                if (regex == null || !regex.IsMatch(sender.Category))
                                    continue;

                                bool avoidNotionalDelta = false;

                                if (import.AvoidNotionalDelta.HasValue)
                                    avoidNotionalDelta = (import.AvoidNotionalDelta.Value != 0);

                                if (avoidNotionalDelta == false)
                                    useNotional = false;
                                // Stopping at the first matching entry means that later entries,
                                // even ones whose regex also matches, are ignored.
                                break;
                            }
                        }

                        if (useNotional)
                        {
                            // TotalValue replaces the quantity outright, which drops the earlier
                            // Theta/Rho scaling and the StepSize factor.
                            quantity = sender.TotalValue;

                            if (bloombergData != null && PayoffSettingsPanel.GetBloombergMultipliers(bloombergData, 950, 928) != null)
                            {
                                DbBloombergMultipliers[] multipliers = PayoffSettingsPanel.GetBloombergMultipliers(bloombergData, 92, 74) as DbBloombergMultipliers[];

                                for (int n = 0; n < multipliers.Length; n++)
                                {
                                    DbBloombergMultipliers multiplier = multipliers[n];
                                    if (multiplier == null)
                                        continue;

                                    Regex regex = GetMultiplierRegex(multiplier, 842, 809);
                                    if (regex == null || !regex.IsMatch(sender.Category))
                                        continue;

                                    // When the first matching multiplier entry has a notional flag
                                    // of zero, the quantity goes back to the raw LowerBound,
                                    // without the earlier scaling.
                                    if (ctlStrategiesQuickAlerts.GetNotionalFlag(multiplier, 205, '\u00ED') == 0)
                                        quantity = sender.LowerBound;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The security type is chosen by exact, case-sensitive equality on Description. A
                // null Description, or one matching no branch, leaves item as the lookup result,
                // which then fails the Security check below.
                string securityType = sender.Description;

                if (securityType != null)
                {
                    if (securityType == ctlGreeksHistogram.DecodeString(1, 7, 456479250))
                        item = CreateUnsupportedSecurity(ref underlying, ref sender);
                    else if (securityType == ChartPartControl3.DecodeString(6, typeof(PortfolioChartControl), typeof(StrategyChartPart), 1105045064))
                        item = CreateNoSecurity(ref underlying, ref sender);
                    else if (securityType == ctlGreeksHistogram.DecodeString(null, 1713409185, 0, 8))
                        item = CreateOption(ref underlying, ref sender);
                    else if (securityType == ctlGreeksHistogram.DecodeString(null, 1713409033, 12, 0))
                        item = CreateForwardSecurity(ref underlying, ref sender);
                    else if (securityType == ChartPartControl3.DecodeString(5, typeof(RateRow), typeof(GreeksSettingsPanel), 1105045085))
                        item = CreateEmptySecurity(ref underlying, ref sender);
                    else if (securityType == ChartPartControl2.DecodeString(2, 1813051276, typeof(StrategyChartPart.ChartStage), 6L))
                        item = CopyTableEntry(ref underlying, ref sender);
                    else if (securityType == ChartElementHelper.DecodeString(7, 2, typeof(GridPartControl.AlertGridPanel.ItemHolderTen), 27349830))
                        item = CreateEtfSecurity(ref ctx, ref underlying, ref sender);
                    else if (securityType == ctlGreeksHistogram.DecodeString(0, 1, 456479291))
                        item = CreateNullSecurityWithBuffer(ref underlying, ref sender);
                    else if (securityType == ChartPartControl3.DecodeString(1, typeof(GridPartControl.FilterPredicates), typeof(PayoffSettingsPanel), 1105045073)
                        || securityType == ChartPartControl2.DecodeString(1, 1813051369, typeof(ctlViewHistoryMesh.HistoryMeshState), 7L)
                        || securityType == ChartPartControl3.DecodeString(6, typeof(PieChartSettingsPanel), typeof(GridPartControl.AlertGridPanel.AlertItemHolder2), 1105045031))
                        item = CreateEtfSecurity(ref ctx, ref underlying, ref sender);
                    else if (securityType == ChartPartControl2.DecodeString(5, 1813051390, typeof(ItemPickerForm.IdentitySelector), 15L)
                        || securityType == ChartElementHelper.DecodeString(10, 8, typeof(ColorSettingsControl), 27349853))
                        item = CreateStock(ref ctx, ref underlying, ref sender);
                    else if (securityType == ctlGreeksHistogram.DecodeString(null, 1713409231, 10, 5)
                        || securityType == ctlGreeksHistogram.DecodeString(18, 5, 456479242))
                    {
                        // The same notional rules as in the existing-security branch decide here
                        // whether TotalValue replaces the quantity, before the future is built.
                        if (ctlGreeksHistogram.IsValidValue(sender.TotalValue, 218, 254))
                        {
                            bool useNotional = true;

                            if (bloombergData != null && ChartHelper.GetImports(bloombergData, 394, 410) != null)
                            {
                                DbBloombergImport[] imports = ChartHelper.GetImports(bloombergData, 619, 635);

                                for (int n = 0; n < imports.Length; n++)
                                {
                                    DbBloombergImport import = imports[n];
                                    if (import == null)
                                        continue;

                                    Regex regex = CurrencyRateControl.GetRegex(import, 778, '\u0322');
                                    if (regex == null || !regex.IsMatch(sender.Category))
                                        continue;

                                    bool avoidNotionalDelta = false;

                                    if (import.AvoidNotionalDelta.HasValue)
                                        avoidNotionalDelta = (import.AvoidNotionalDelta.Value != 0);

                                    if (avoidNotionalDelta == false)
                                        useNotional = false;
                                    break;
                                }
                            }

                            if (useNotional)
                            {
                                quantity = sender.TotalValue;

                                if (bloombergData != null && PayoffSettingsPanel.GetBloombergMultipliers(bloombergData, 600, 590) != null)
                                {
                                    DbBloombergMultipliers[] multipliers = PayoffSettingsPanel.GetBloombergMultipliers(bloombergData, 748, 762) as DbBloombergMultipliers[];

                                    for (int n = 0; n < multipliers.Length; n++)
                                    {
                                        DbBloombergMultipliers multiplier = multipliers[n];
                                        if (multiplier == null)
                                            continue;

                                        Regex regex = GetMultiplierRegex(multiplier, 14, 109);
                                        if (regex == null || !regex.IsMatch(sender.Category))
                                            continue;

                                        if (ctlStrategiesQuickAlerts.GetNotionalFlag(multiplier, 841, '\u0369') == 0)
                                            quantity = sender.LowerBound;
                                        break;
                                    }
                                }
                            }
                        }

                        // The future is built with true whatever the notional step decided. The
                        // next pair of type names builds it with false and skips the notional step
                        // entirely.
                        item = CreateFutureSecurity(ref underlying, ref sender, true);
                    }
                    else if (securityType == ctlGreeksHistogram.DecodeString(25, 6, 456479279)
                        || securityType == ctlGreeksHistogram.DecodeString(3, 4, 456482150))
                        item = CreateFutureSecurity(ref underlying, ref sender, false);
                    else if (securityType == ChartElementHelper.DecodeString(13, 8, typeof(GridPartControl.AlertGridPanel.ItemHolderTen), 27349864))
                        item = CreateOption(ref underlying, ref sender);
                    else if (securityType == ctlGreeksHistogram.DecodeString(15, 4, 456479435)
                        || securityType == ChartPartControl3.DecodeString(0, typeof(SuspendedContextPair), typeof(SecurityPricer.FxVolatilityWorker), 1105045007)
                        || securityType == ctlGreeksHistogram.DecodeString(null, 1713409259, 11, 2)
                        || securityType == ChartPartControl2.DecodeString(7, 1813051338, typeof(SimulationAnalysisView.CallbackCache), 2L))
                        item = CreateOptionSecurity(ref underlying, ref sender, quantity);
                    else if (securityType == ChartElementHelper.DecodeString(2, 1, typeof(GridPartControl.AlertGridPanel.ItemHolderThirteen), 27349882))
                        item = CreateEmptySecurity(ref underlying, ref sender);
                }
            }

            // A null here means the lookup and every creation branch both failed to yield a
            // Security, so the row is logged by Label and skipped.
            Security security = item as Security;

            if (security == null)
            {
                ColorSettingsControl.LogDebugMessage<string, Logger, object>(BloombergImportForm.GetDebugLogger(484, 449),
                    ctlGreeksHistogram.DecodeString(null, 1713408792, 13, 1), sender.Label, 482, 491);
                return;
            }

            // The notional mode is applied to every security, whether it was found or newly
            // created.
            BloombergUnderlyingFactory.SetNotionalMode(security, mode, 89, 70);

            // The raw Theta and Rho read from the row are stored, even when they are NaN, not the
            // derived quantity.
            if (security.Symbol != null)
            {
                security.Symbol.ImportMultiplier = ref_multiplier;
                security.Symbol.ImportContractSize = ref_contractsize;
            }

            // The first currency whose filter matches is taken. The name comparison also rejects
            // the default pair that FirstOrDefault returns when nothing matches, whose Value is
            // null, so CurrencyID changes only on an exact name match.
            if (!string.IsNullOrEmpty(sender.Currency))
            {
                CurrencyMatchFilter currencyFilter = new CurrencyMatchFilter();
                currencyFilter.CurrencyName = sender.Currency;

                KeyValuePair<int, CurrencyDescription> currency = Connection.currencies
                    .FirstOrDefault(new Func<KeyValuePair<int, CurrencyDescription>, bool>(currencyFilter.Matches));

                if (currency.Value != null && currency.Value.Name == currencyFilter.CurrencyName)
                    security.Symbol.CurrencyID = currency.Key;
            }

            // These casts are independent, so a security may be none of the three types and then
            // skip all the rate steps.
            Option option = security as Option;
            UnderlyingForward forward = security as UnderlyingForward;
            UnderlyingBond bond = security as UnderlyingBond;

            if (option != null)
            {
                // For options, UpperBound becomes the risk-free rate and MinValue the dividend
                // yield, each only when it passes IsValidValue.
                if (ctlGreeksHistogram.IsValidValue(sender.UpperBound, 405, 433))
                    PortfolioTabsControl.SetRiskFreeRate(option, sender.UpperBound, 522, '\u0242');

                if (ctlGreeksHistogram.IsValidValue(sender.MinValue, 780, 808))
                    ComponentDisposer.SetDividendYield(option, sender.MinValue, 524, 582);

                // In MultipleByRate mode, simulated greeks are turned off for options.
                if (mode == NotionalMode.MultipleByRate)
                    OptionPanelState.SetUseSimulatedGreeks(option, false, '\u02CD', 750);
            }

            if (forward != null)
            {
                // The forward's two rates are set here, before the forward price step below reads
                // the forward's rates.
                if (ctlGreeksHistogram.IsValidValue(sender.UpperBound, 569, 541))
                    ChartPartControl3.SetForwardRiskFreeRate(forward, sender.UpperBound, '\u0313', 787);

                if (ctlGreeksHistogram.IsValidValue(sender.MinValue, 397, 425))
                    PortfolioSettingsPanel.SetForeignRiskFreeRate(forward, sender.MinValue, '\u03A8', '\u03AD');
            }

            // For bonds, the row's Strike is passed on as the bond value.
            if (bond != null && ctlGreeksHistogram.IsValidValue(sender.Strike, 143, 171))
                GallalorImport.SetBondValue<Security>(bond, sender.Strike, 458, 435);

            // priceFactor stays 1 unless a multiplier entry matches. It scales both the quoted
            // prices and the trade price.
            double priceFactor = 1d;

            if (bloombergData != null && !string.IsNullOrEmpty(sender.Category)
                && PayoffSettingsPanel.GetBloombergMultipliers(bloombergData, 756, 738) != null)
            {
                DbBloombergMultipliers[] multipliers = PayoffSettingsPanel.GetBloombergMultipliers(bloombergData, 579, 597) as DbBloombergMultipliers[];

                // Only the first entry whose regex matches Category is applied. It scales
                // PointValue and sets priceFactor, and a nonzero notional flag multiplies
                // priceFactor by LowerBound over TotalValue. A price multiplier of 0.01 with
                // LowerBound 500 and TotalValue 1000 gives 0.005.
                for (int n = 0; n < multipliers.Length; n++)
                {
                    DbBloombergMultipliers multiplier = multipliers[n];
                    if (multiplier == null)
                        continue;

                    Regex regex = GetMultiplierRegex(multiplier, 107, 8);
                    if (regex == null || !regex.IsMatch(sender.Category))
                        continue;

                    if (ctlGreeksHistogram.IsValidValue(GetMultiplier(multiplier, 909, 919), 871, 835))
                        security.Symbol.PointValue = security.Symbol.PointValue * GetMultiplier(multiplier, 15, 21);

                    if (ctlGreeksHistogram.IsValidValue(CorrelationSettingsControl.GetPriceMultiplier(multiplier, '\u01E9', 444), 10, 46))
                        priceFactor = CorrelationSettingsControl.GetPriceMultiplier(multiplier, '\u0244', 529);

                    if (ctlStrategiesQuickAlerts.GetNotionalFlag(multiplier, 940, '\u038C') != 0
                        && ctlGreeksHistogram.IsValidValue(sender.LowerBound, 930, 902)
                        && ctlGreeksHistogram.IsValidValue(sender.TotalValue, 568, 540))
                    {
                        double ratio = sender.LowerBound / sender.TotalValue;

                        if (ctlGreeksHistogram.IsValidValue(ratio, 427, 399))
                            priceFactor *= ratio;
                    }

                    // The position factor is set only when an entry matches; with no match it is
                    // left untouched.
                    GallalorImportPhysical.SetPositionFactor(security, priceFactor, 813, 791);
                    break;
                }
            }

            // Analysis entries are matched against the symbol's ImportTicker, not Category. The
            // first match sets percent mode and the analysis value.
            if (!string.IsNullOrEmpty(security.Symbol.ImportTicker) && bloombergData != null
                && PortfolioTabsControl.GetBloombergAnalyses(bloombergData, '\u03E0', '\u03E9') != null)
            {
                DbBloombergAnalysis[] analyses = PortfolioTabsControl.GetBloombergAnalyses(bloombergData, 'z', 's');

                for (int n = 0; n < analyses.Length; n++)
                {
                    DbBloombergAnalysis analysis = analyses[n];
                    if (analysis == null)
                        continue;

                    Regex regex = CsvImport.GetAnalysisRegex(analysis, 790, '\u0359');
                    if (regex == null || !regex.IsMatch(security.Symbol.ImportTicker))
                        continue;

                    ctlCommitmentPieChart.SetPercentMode(security, PortfolioChartControl2.ReadPercentMode(analysis, '\u027C', 621) != 0, 653, '\u02F1');
                    GallalorImportPhysical.SetAnalysisValue(security, CsvImport.GetAnalysisValue(analysis, 337, 366), 810, 861);
                    break;
                }
            }

            // For forwards, Volatility is used as a price: one hundredth of the value read in is
            // added to StepSize when quantity and Volatility have the same sign. With a StepSize
            // of 1.10, Volatility of 50 and a positive quantity the price is 1.60, which is then
            // divided by the time-risk term.
            if (forward != null)
            {
                if (calneVo.Extensions.IsValidPrice(sender.StepSize))
                {
                    sender.Volatility = sender.StepSize + Math.Sign(quantity) * Math.Sign(sender.Volatility) * Math.Abs(sender.Volatility * 0.01);

                    // The time-risk term is measured from DateTime.Now, so the same row priced at
                    // a different time gives a different forward price.
                    double theoreticalForward = UnderlyingForward.CalculateTheoreticalTimeRiskTerm(DateTime.Now, forward.ExpiryDate,
                        forward.RiskFreeRate, forward.ForeignRiskFreeRate);

                    sender.Volatility = sender.Volatility / theoreticalForward;
                }
            }
            else
                sender.Volatility = Math.Abs(sender.Volatility);

            // Non-forward prices use the absolute Volatility. When no valid price results, bid,
            // ask and last are all set to the fixed value 1e-323 instead of being left as they
            // were.
            if (calneVo.Extensions.IsValidPrice(sender.Volatility))
                security.Bid = security.Ask = security.Last = sender.Volatility * priceFactor;
            else
                security.Bid = security.Ask = security.Last = 1e-323;

            // Delta passed the earlier check, so here it can only be zero. A forward with a valid
            // StepSize then uses StepSize as the trade price, and every other type uses
            // double.Epsilon, so the trade price is not built from an exact zero.
            if (Math.Abs(sender.Delta) < double.Epsilon)
            {
                if (forward != null && calneVo.Extensions.IsValidPrice(sender.StepSize))
                    sender.Delta = sender.StepSize;
                else
                    sender.Delta = double.Epsilon;
            }

            double ipPointValue = security.PointValue * security.LotSize;

            // StartDate is moved to midnight of its day plus Duration, and only when both are set.
            // A 10:30 start with a Duration of 16 hours becomes 16:00 on the same day, and this
            // time later stamps the trades.
            if (sender.StartDate != DateTime.MinValue && sender.Duration != TimeSpan.Zero)
                sender.StartDate = sender.StartDate.Date.Add(sender.Duration);

            // When one lot is worth more than the quantity, PointValue is shrunk so that one lot
            // equals the quantity. A point value of 1000 and a quantity of 250 give a point value
            // of 250 and one lot. The comparison uses the size of the quantity, so its sign does
            // not matter.
            if (Math.Abs(ipPointValue - Math.Abs(quantity)) > double.Epsilon)
            {
                if (ipPointValue > Math.Abs(quantity))
                {
                    double scale = Math.Abs(quantity) / ipPointValue;
                    security.Symbol.PointValue = security.PointValue * scale;

                    ipPointValue = security.PointValue * security.LotSize;
                }

                // lots is the size of the quantity in lot values, rounded with Math.Round. A
                // quantity of 2600 against a lot value of 1000 gives 3 lots. If rounding gives 0,
                // lots takes the sign of quantity.
                lots = (int)Math.Round(Math.Abs(quantity) / ipPointValue);

                if (lots == 0)
                    lots = Math.Sign(quantity);
            }

            // Clearing the existing trades makes a repeated import replace the position rather
            // than add to it.
            if (security.Trades != null)
                security.Trades.Clear();

            object trades = null;
            // A quantity above double.Epsilon buys and anything else sells. Either way the order
            // is placed at Delta times priceFactor as a custom limit price.
            if (quantity > double.Epsilon)
                trades = security.Buy(lots, TradeLimitPrice.Custom, sender.Delta * priceFactor, OrderSource.MANUAL);
            else
                trades = security.Sell(lots, TradeLimitPrice.Custom, sender.Delta * priceFactor, OrderSource.MANUAL);

            // Only a List<Trade> result gets the paper-trading, exchange-rate and date steps; any
            // other result skips them.
            List<Trade> tradeList = trades as List<Trade>;

            if (tradeList != null && tradeList.Count > 0)
            {
                foreach (var trade in tradeList)
                {
                    if (trade == null)
                        continue;

                    // Each trade is placed as a paper trade first. It then takes InterestRate as
                    // its fill exchange rate when that is not NaN, and StartDate as both its
                    // request and fill time when StartDate is set.
                    trade.PlacePaperTrading();

                    double exchangeRate = sender.InterestRate;

                    if (!double.IsNaN(exchangeRate))
                        trade.FilledExchangeRate = exchangeRate;

                    if (sender.StartDate != DateTime.MinValue)
                    {
                        trade.RequestDateTime = sender.StartDate;
                        trade.FilledDateTime = sender.StartDate;
                    }
                }
            }

            // This step skips the context's main underlying and needs a valid OffsetValue. The
            // checks run in order and each later one overrides the earlier, so an option's
            // underlying wins over the others.
            if (security != ctx.UserDefinedMainUnderlying && calneVo.Extensions.IsValidPrice(sender.OffsetValue))
            {
                Security target = null;

                var future = security as UnderlyingFuture;
                if (future != null && future.Underlying != null)
                    target = future.Underlying;

                if (forward != null && forward.Underlying != null)
                    target = forward.Underlying;

                var etf = security as UnderlyingETF;
                if (etf != null && etf.Underlying != null)
                    target = etf.Underlying;

                if (option != null && option.Underlying != null)
                    target = option.Underlying;

                Underlying u = target as Underlying;

                // The underlying's prices are overwritten only when at least one of ask, bid or
                // last is invalid, and then all three take OffsetValue.
                if (u != null && (!calneVo.Extensions.IsValidPrice(u.Ask)
                    || !calneVo.Extensions.IsValidPrice(u.Bid)
                    || !calneVo.Extensions.IsValidPrice(u.Last)))
                    u.Ask = u.Bid = u.Last = sender.OffsetValue;
            }

            // The context's exchange settings change only when they exist and Multiplier is a
            // valid price. They then switch to fixed mode, with Multiplier as the rate and a
            // decoded currency code.
            if (ctx.MonetaryExchangeInfo == null)
                return;

            if (!calneVo.Extensions.IsValidPrice(sender.Multiplier))
                return;

            ctx.MonetaryExchangeInfo.ISOCurrencyCode = ctlGreeksHistogram.DecodeString(21, 4, 456479723);
            ctx.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.FIXED;
            ctx.MonetaryExchangeInfo.FixedRate = sender.Multiplier;
        }
    }
}
