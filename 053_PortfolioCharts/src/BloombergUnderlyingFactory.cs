/*
 * Builds a priced underlying (future, index, bond or stock) from a Bloomberg option-series
 * snapshot and registers it with the strategy context. The type string resolved from the ticker
 * picks the branch. Each branch fills a SymbolSelection and wraps it in the matching Underlying
 * subtype. The shared tail adds the result to the context, sets precision, volatility defaults,
 * notional mode and currency. It then applies the first matching Bloomberg multiplier and
 * no-history rules when bloombergData is given. The caller's notionalMode is passed by ref and may
 * be changed for bonds before it is copied onto the underlying.
 */
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class BloombergUnderlyingFactory : SecurityBuilder
    {
        /// <summary>
        /// Returns null when the guard fails, when a future's expiry is already past, or when the
        /// built security is not an Underlying; otherwise returns the underlying after it has been
        /// added to context.
        /// </summary>
        public override galdaLio.Underlyings.Underlying CreateUnderlying(ref galdaLio.Strategies.StrategyContext context, string ticker, string description, ref OptionSeriesSnapshot snapshot, object source, ref NotionalMode notionalMode, FXPremiumConvention? premiumConvention, FXDeltaConvention? deltaConvention, DbBloombergData bloombergData, bool overwrite)
        {
            // Bails out before any work when there is no context or snapshot, or when the IsLocked
            // check on the context reports true.
            if (context == null || frmHedgeSettings.IsLocked<galdaLio.StrategyContext>(context, 52, 62) || snapshot == null)
            {
                ctlCashFlowByExpiryHistogram.WriteLog<zalneBex.Logger, object>(HedgeHistoryChartPart.GetLogger('ϝ', 'Ξ'), ControlTextResources.GetText(typeof(OptionSeriesSnapshot), 12, 3, 1164517675), 697, 766);
                return null;
            }

            galdaLio.Security security = null;
            // The resolved type string drives every branch below; any value matching none of the
            // first three comparisons falls through to the stock branch.
            string securityType = SecurityBuilder.ResolveTickerName(ref snapshot, ticker, description, source) as string;

            if (AlignmentHelper.AreEqual<string, string>(securityType, PortfolioChartControl2.DecodeString(1773932238, 8, 'o', ticker), 323, 289)
                || AlignmentHelper.AreEqual<string, string>(securityType, ResourceLookup.GetString('p', 5, typeof(SecurityBuilder), 1188598089), 301, 335))
            {
                // Future branch: point value starts as the snapshot's underlying price and may be
                // swapped for the snapshot weight by the rules that follow.
                DateTime expiry = snapshot.LastTradeDate;
                double pointValue = snapshot.UnderlyingPrice;
                bool useWeight = false;

                // One description value always selects the weight; a second one selects it only
                // when the weight is a valid number and an import rule says to avoid notional
                // delta.
                if (AlignmentHelper.AreEqual<string, string>(snapshot.Description, ControlTextResources.GetText(typeof(RegionNames), 0, 2, 1164517713), 417, 451))
                {
                    useWeight = true;
                }
                else if (AlignmentHelper.AreEqual<string, string>(snapshot.Description, PortfolioView2.DecodeString(8, 12, 5, 499292231), 472, 442)
                    && ctlGreeksHistogram.IsValidNumber(snapshot.Weight, 604, 526))
                {
                    bool keepPrice = true;
                    // Scans the import rules in order, skipping null rules and rules without a
                    // regex; the first rule that has AvoidNotionalDelta set to nonzero and whose
                    // regex matches the snapshot comment switches to the weight. A null comment
                    // never matches.
                    if (bloombergData != null && SeriesAccessor.GetImports<DbBloombergData>(bloombergData, 32, 47) != null)
                    {
                        DbBloombergImport[] imports = SeriesAccessor.GetImports<DbBloombergData>(bloombergData, 174, 161) as DbBloombergImport[];
                        for (int i = 0; imports != null && i < imports.Length; i++)
                        {
                            DbBloombergImport import = imports[i];
                            if (import == null || PortfolioSettingsPanel3.GetImportRegex<DbBloombergImport>(import, 660, 'ʲ') == null)
                            {
                                continue;
                            }
                            bool avoidNotionalDelta = false;
                            if (import.AvoidNotionalDelta.HasValue)
                            {
                                avoidNotionalDelta = import.AvoidNotionalDelta.Value != 0;
                            }
                            if (avoidNotionalDelta && snapshot.Comment != null && BloombergImportApplier.MatchesPattern<Regex, string>(PortfolioSettingsPanel3.GetImportRegex<DbBloombergImport>(import, 54, '\u0010'), snapshot.Comment, 953, 966))
                            {
                                keepPrice = false;
                                break;
                            }
                        }
                    }
                    // keepPrice stays true when no import rule matched, so the underlying price is
                    // kept.
                    useWeight = !keepPrice;
                }

                // Once the weight is chosen, only the first multiplier rule whose regex matches
                // the comment is consulted; if its UseDeltaRatio is 0 the price is restored,
                // otherwise the weight stays.
                if (useWeight)
                {
                    pointValue = snapshot.Weight;
                    if (bloombergData != null)
                    {
                        DbBloombergMultipliers[] multipliers = ctlSimulationSummary.GetMultipliers<DbBloombergData>(bloombergData, 'Ě', 'ť') as DbBloombergMultipliers[];
                        for (int i = 0; multipliers != null && i < multipliers.Length; i++)
                        {
                            DbBloombergMultipliers multiplierRule = multipliers[i];
                            if (multiplierRule == null || PortfolioSettingsPanel3.GetMultipliersRegex<DbBloombergMultipliers>(multiplierRule, 'Ƣ', 475) == null)
                            {
                                continue;
                            }
                            if (snapshot.Comment == null || !BloombergImportApplier.MatchesPattern<Regex, string>(PortfolioSettingsPanel3.GetMultipliersRegex<DbBloombergMultipliers>(multiplierRule, 'ͅ', 828), snapshot.Comment, 196, 187))
                            {
                                continue;
                            }
                            if (RenameOptions.GetUseDeltaRatio<DbBloombergMultipliers>(multiplierRule, 'Ê', 'Ú') == 0)
                            {
                                pointValue = snapshot.UnderlyingPrice;
                            }
                            break;
                        }
                    }
                }

                // Both stay NaN in Notional mode and are still stored on the symbol as
                // ImportMultiplier and ImportContractSize.
                double contractSize = double.NaN;
                double multiplier = double.NaN;
                // Outside Notional mode the point value is scaled by |multiplier| / |contractSize|
                // when both are valid and nonzero, e.g. price 100, Last 50, Volume 1000 gives 100
                // * 50 / 1000 = 5.
                if (notionalMode != NotionalMode.Notional)
                {
                    contractSize = snapshot.Volume;
                    multiplier = snapshot.Last;
                    if (!ctlStrategiesQuickAlerts.IsInvalidNumber(contractSize, 546, 520)
                        && !ctlStrategiesQuickAlerts.IsInvalidNumber(multiplier, 300, 262)
                        && PortfolioSettingsForm.ComputeAbsoluteValue(contractSize, 383, 370) > double.Epsilon
                        && PortfolioSettingsForm.ComputeAbsoluteValue(multiplier, 703, 690) > double.Epsilon)
                    {
                        pointValue = pointValue * PortfolioSettingsForm.ComputeAbsoluteValue(multiplier, 476, 465) / PortfolioSettingsForm.ComputeAbsoluteValue(contractSize, 898, 911);
                    }
                }

                DateTime today = DateHelper.GetToday('ŏ', 319);
                // An invalid point value is logged against the snapshot label and replaced by 1 so
                // the symbol still gets a usable value.
                if (!ctlGreeksHistogram.IsValidNumber(pointValue, 507, 425))
                {
                    ctlSimulationSummary.WriteWarning<zalneBex.Logger, object, string>(HedgeHistoryChartPart.GetLogger('μ', 'Ͽ'), HistogramSettingsControl.DecryptString(14, 3, 388007717), snapshot.Label, 'Ż', 'ķ');
                    pointValue = 1d;
                }

                // A future whose last trade date is before today is rejected after a warning and
                // nothing is added to the context.
                if (ctlCommitmentPieChart.IsBefore(expiry, today, 862, ';'))
                {
                    ctlSimulationSummary.WriteWarning<zalneBex.Logger, object, string>(HedgeHistoryChartPart.GetLogger(';', '̽'), PortfolioView2.DecodeString(0, 11, 14, 499291914), snapshot.Label, 'ʙ', '˕');
                    return null;
                }

                SymbolSelection futureSymbol = new SymbolSelection();
                SecurityBuilder.SetSymbolName<SymbolSelection, string>(futureSymbol, ticker, 'ɉ', 'ɢ');
                futureSymbol.LotSize = 1d;
                // The stored point value is the absolute value, so a negative weight or price
                // gives a positive point value.
                futureSymbol.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(pointValue, 879, 866);
                futureSymbol.ImportTicker = ticker;
                futureSymbol.ImportMultiplier = multiplier;
                futureSymbol.ImportContractSize = contractSize;

                UnderlyingFuture future = new UnderlyingFuture();
                BloombergCurrencyForm2.SetSecurityName<string, galdaLio.Security>(future, ticker, 'Σ', 899);
                GridAccessor.SetExpiryDate<galdaLio.Security>(future, expiry, 669, 750);
                // Sets the contract factor to 4 and links the future to the context's main
                // underlying, which the context must already provide.
                PayoffSettingsPanel.SetContractFactor<UnderlyingFuture>(future, 4d, 389, 'ƨ');
                SeriesAccessor.SetSymbol<galdaLio.Security, SymbolSelection>(future, futureSymbol, 610, 'ə');
                PortfolioViewSettingsPanel.SetUnderlying<UnderlyingFuture, galdaLio.Underlying>(future, HistogramSettingsControl.GetMainUnderlying<galdaLio.StrategyContext>(context, 'υ', 'ϩ'), 'Ŏ', 'ĥ');
                security = future;
            }
            else if (AlignmentHelper.AreEqual<string, string>(securityType, HistogramSettingsControl.DecryptString(13, 3, 388007901), 170, 200))
            {
                // Index branch: fixed point value and lot size of 1, with the ticker used as name,
                // symbol and import ticker.
                SymbolSelection indexSymbol = new SymbolSelection();
                SecurityBuilder.SetSymbolName<SymbolSelection, string>(indexSymbol, ticker, 'Ɵ', 'ƴ');
                indexSymbol.Symbol = ticker;
                indexSymbol.PointValue = 1d;
                indexSymbol.LotSize = 1d;
                indexSymbol.ImportTicker = ticker;

                UnderlyingIndex index = new UnderlyingIndex();
                SeriesAccessor.SetSymbol<galdaLio.Security, SymbolSelection>(index, indexSymbol, 787, '̨');
                security = index;
            }
            else if (AlignmentHelper.AreEqual<string, string>(securityType, PortfolioChartControl2.DecodeString(1773930833, 8, '¿', null), 758, 660))
            {
                // Bond branch: the coupon comes from OpenInterest when that is a valid number,
                // otherwise from the last space-separated word of the description.
                double coupon = 0d;
                double openInterest = snapshot.OpenInterest;
                if (!ctlStrategiesQuickAlerts.IsInvalidNumber(openInterest, 580, 622))
                {
                    coupon = openInterest;
                }
                else if (!JsonSerializerAdapter.IsBlankOrShutdown<string>(description, 862, 'ͮ'))
                {
                    // The last word is tried with two number formats in turn; if both fail the
                    // coupon is reset to 0, e.g. a description ending in 4.25 gives a coupon of
                    // 4.25 when either format accepts it.
                    string[] parts = MontecarloSettingsPanel.SplitString<string>(description, new char[] { ' ' }, StringSplitOptions.None, 334, 378) as string[];
                    if (parts != null && parts.Length != 0
                        && !OptionsDialog.TryParseDouble<IFormatProvider, string>(parts[parts.Length - 1], NumberStyles.Any, ctlStrategiesGrid.GetNumberFormat(762, 'ˤ'), ref coupon, 887, 849)
                        && !OptionsDialog.TryParseDouble<IFormatProvider, string>(parts[parts.Length - 1], NumberStyles.Any, GallalorImport.GetNumberFormat(406, 'ǎ'), ref coupon, 226, 196))
                    {
                        coupon = 0d;
                    }
                }

                // The snapshot label is preferred as import ticker, falling back to the ticker
                // when the label is blank.
                string importTicker = snapshot.Label;
                if (JsonSerializerAdapter.IsBlankOrShutdown<string>(importTicker, 188, '\u008C'))
                {
                    importTicker = ticker;
                }

                double bondPointValue = snapshot.UnderlyingPrice;
                // Same multiplier/contract-size scaling as the future branch, but these locals are
                // not stored on the bond symbol.
                if (notionalMode != NotionalMode.Notional)
                {
                    double contractSize = snapshot.Volume;
                    double multiplier = snapshot.Last;
                    if (!ctlStrategiesQuickAlerts.IsInvalidNumber(contractSize, 535, 573)
                        && !ctlStrategiesQuickAlerts.IsInvalidNumber(multiplier, 947, 921)
                        && PortfolioSettingsForm.ComputeAbsoluteValue(contractSize, 137, 132) > double.Epsilon
                        && PortfolioSettingsForm.ComputeAbsoluteValue(multiplier, 477, 464) > double.Epsilon)
                    {
                        bondPointValue = bondPointValue * PortfolioSettingsForm.ComputeAbsoluteValue(multiplier, 984, 981) / PortfolioSettingsForm.ComputeAbsoluteValue(contractSize, 796, 785);
                    }
                }
                // The bond point value is then scaled by 0.01, e.g. a scaled value of 5 becomes
                // 0.05.
                bondPointValue *= 0.01;

                SymbolSelection bondSymbol = new SymbolSelection();
                SecurityBuilder.SetSymbolName<SymbolSelection, string>(bondSymbol, ticker, 'Ī', 'ā');
                bondSymbol.Symbol = ticker;
                bondSymbol.PointValue = bondPointValue;
                bondSymbol.LotSize = 1d;
                bondSymbol.ImportTicker = importTicker;

                UnderlyingBond bond = new UnderlyingBond();
                bond.Symbol = bondSymbol;
                bond.Coupon = coupon;
                security = bond;
                // When the bond is an Underlying the caller's ref notionalMode is switched to
                // Percent, and that value is what the shared tail applies below.
                if (security is galdaLio.Underlying)
                {
                    notionalMode = NotionalMode.Percent;
                }
            }
            else
            {
                // Stock branch, the fallback for any unmatched type: every field is the ticker or
                // 1.
                SymbolSelection stockSymbol = new SymbolSelection
                {
                    Name = ticker,
                    Symbol = ticker,
                    PointValue = 1d,
                    LotSize = 1d,
                    ImportTicker = ticker
                };
                UnderlyingStock stock = new UnderlyingStock();
                stock.Symbol = stockSymbol;
                security = stock;
            }

            galdaLio.Underlying underlying = security as galdaLio.Underlying;
            // Anything not deriving from Underlying is dropped here, before it is added to the
            // context.
            if (underlying == null)
            {
                return null;
            }

            // The download thread is aborted before the underlying is added to the context and
            // given fixed precision of 8 decimals with a matching 1e-08 tick.
            underlying.AbortDownloadThread();
            context.AddSecurity(underlying);
            underlying.SetFixedPriceDecimalDigits(8);
            underlying.SetFixedMinTick(1e-08);

            // Default standard deviation is 0.5, or 5% of the last price when that price is valid,
            // e.g. Last 200 gives 10; the NoHistory rule below may overwrite it.
            double standardDeviation = 0.5;
            if (calneVo.Extensions.IsValidPrice(underlying.Last))
            {
                standardDeviation = underlying.Last * 0.05;
            }
            underlying.SetHistoricalVolatilityStandardDeviation(20d, standardDeviation);
            underlying.NotionalMode = notionalMode;

            // The currency code is taken from Tag, else from Underlying, and applied only when
            // RegionNames resolves a currency symbol for it; otherwise the symbol's currency is
            // left untouched.
            string currency = snapshot.Tag;
            if (string.IsNullOrEmpty(currency))
            {
                currency = snapshot.Underlying;
            }
            string currencySymbol;
            if (!string.IsNullOrEmpty(currency) && RegionNames.TryGetName(currency, out currencySymbol))
            {
                underlying.Symbol.CurrencySymbol = currencySymbol;
                underlying.Symbol.Currency = currency;
            }

            // Without Bloomberg data the underlying is returned with only the defaults above.
            if (bloombergData == null)
            {
                return underlying;
            }

            if (bloombergData.Multipliers != null)
            {
                // The first multiplier entry, in dictionary enumeration order, whose regex matches
                // the snapshot comment sets the vega multiplier; a null comment skips all of them.
                foreach (KeyValuePair<string, DbBloombergMultipliers> entry in bloombergData.Multipliers)
                {
                    if (entry.Value != null && entry.Value.Regex != null && snapshot.Comment != null && entry.Value.Regex.IsMatch(snapshot.Comment))
                    {
                        underlying.VegaMultiplier = entry.Value.VegaMultiplier;
                        break;
                    }
                }
            }

            if (bloombergData.NoHistory != null)
            {
                // No-history rules match against the symbol name rather than the comment, and the
                // first match replaces the volatility settings made above.
                foreach (KeyValuePair<string, DbBloombergNoHistory> entry in bloombergData.NoHistory)
                {
                    if (entry.Value != null && entry.Value.Regex != null && entry.Value.Regex.IsMatch(underlying.Symbol.Name))
                    {
                        underlying.SetHistoricalVolatilityStandardDeviation(entry.Value.HistoricalVolatility, entry.Value.StandardDeviation);
                        break;
                    }
                }
            }

            return underlying;
        }
    }
}
