/*
 * Builds exotic FX options from an OptionPanelState, attaches them to the given Underlying and
 * returns them, or returns null when the input is rejected. Both methods follow the same path:
 * check the underlying and state, build a number format from the underlying's price digits,
 * compose a name, build a SymbolSelection, then configure the option and copy the underlying's
 * premium, delta and payment conventions onto it. CreateEmptySecurity produces a binary call or
 * put at a single level. CreateNullSecurityWithBuffer produces a double touch or double no-touch
 * between two levels, and it writes those levels back into the state in sorted order.
 */
using System;
using DataFeed;
using galdaLio;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Options;
using galdaLio.Options.FX;

namespace PortfolioCharts
{
    internal sealed partial class SecurityFactory : SecurityPricer
    {
        /// <summary>
        /// Chooses the option type from state.Series, with CALL giving FXOptionBinaryCall and any
        /// other series except NONE giving FXOptionBinaryPut. StepSize becomes the single price
        /// level and LowerBound becomes the payout.
        /// </summary>
        public override Security CreateEmptySecurity(ref Underlying underlying, ref OptionPanelState state)
        {
            // A missing underlying, or one the helper reports as disposed, produces no option and
            // leaves the underlying unchanged.
            if (underlying == null || HedgeChartControl.IsSecurityDisposed<Security>(underlying, 767, 677))
            {
                return null;
            }
            // A series of NONE cannot be mapped to a call or a put, so it is rejected here, before
            // any other work.
            if (state == null || state.Series == OptionSeries.NONE)
            {
                return null;
            }
            DateTime today = PortfolioTabsControl.GetTimestamp(271, 'ģ');
            // StepSize is used as the strike and both barriers, and LowerBound is used as the
            // payout, so either one failing the number check ends the request.
            if (!ctlGreeksHistogram.IsValidNumber(state.StepSize, 599, 627) || !ctlGreeksHistogram.IsValidNumber(state.LowerBound, 365, 329))
            {
                return null;
            }
            // Rejects the request when the helper's comparison of EndDate with the current
            // timestamp holds.
            if (BloombergImportForm.CompareDates(state.EndDate, today, 796, 860))
            {
                return null;
            }

            string format = frmHedgeSettings.DecodeString(7, 1271193170, null, typeof(StrategyChartPart.LabelFormatters));
            // When the underlying has price digits, the format gets one more '#' than that count,
            // so 4 digits adds "#####" and the level in the name keeps one extra decimal.
            if (StrategyChartPart.GetPriceDecimalDigits<Security>(underlying, 893, 806) > 0)
            {
                format = BloombergImportForm.JoinValues<string, string, string>(format, ctlGreeksHistogram.DecodeString(29, 5, 456479468), new string('#', StrategyChartPart.GetPriceDecimalDigits<Security>(underlying, 177, 234) + 1), 'Ȥ', 'ȑ');
            }

            Option option;
            string name;
            if (state.Series == OptionSeries.CALL)
            {
                // Both names are formatted with the invariant culture, so the level text does not
                // depend on the machine's locale.
                name = PortfolioSettingsPanel3.FormatText<string, object, object>(ChartPartControl3.DecodeString(2, typeof(SecurityPricer.BarListHolder), typeof(CsvImport), 1105045491), state.StepSize.ToString(format, PortfolioChartControl2.GetInvariantCulture('~', 78)), CollectionHelpers.FormatDate<string>(ref state.EndDate, TextDecoder.LookupString(1020528885, 9, 0), '\u00AD', 150), 41, 122);
                option = new FXOptionBinaryCall();
            }
            else
            {
                name = PortfolioSettingsPanel3.FormatText<string, object, object>(ChartPartControl2.DecodeString(2, 1813050927, typeof(BloombergImportForm), 11L), state.StepSize.ToString(format, PortfolioChartControl2.GetInvariantCulture('¨', 152)), CollectionHelpers.FormatDate<string>(ref state.EndDate, TextDecoder.LookupString(1020528883, 12, 6), '\u000C', 55), 467, 384);
                option = new FXOptionBinaryPut();
            }

            SymbolSelection symbol = new SymbolSelection();
            PortfolioSettingsPanel4.SetSymbolName<string, SymbolSelection>(symbol, name, 524, 622);
            // The lot size is fixed at 1. PointValue is derived from LowerBound through
            // ComputeAbsoluteValue, while the signed LowerBound is used below as the payout.
            symbol.LotSize = 1.0;
            symbol.PointValue = SecurityPricer.ComputeAbsoluteValue(state.LowerBound, 457, 392);
            symbol.ImportTicker = state.Label;

            AxisAccess.SetUnderlyingPrice<Option>(option, CurrencyRateControl.GetLastPrice<Security>(underlying, 'Ͱ', 786), 825, 805);
            ChartElementHelper.SetName<Security, string>(option, name, 655, 720);
            // The strike and both barriers are set to the same StepSize, so the binary option has
            // one trigger level.
            option.Strike = state.StepSize;
            option.ExpiryDate = state.EndDate;
            option.Exotic = true;
            option.UpperBarrier = state.StepSize;
            option.LowerBarrier = state.StepSize;
            option.ExoticPayout_AssetCurrency = state.LowerBound;
            option.Symbol = symbol;
            // Eight fixed decimal digits match the 1e-8 minimum tick, which is one unit in the
            // eighth decimal place.
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(1.0E-08);
            option.OptionPremiumConvention = underlying.OptionPremiumConvention;
            option.OptionDeltaConvention = underlying.OptionDeltaConvention;
            option.OptionPaymentForeignDomestic = underlying.OptionPaymentForeignDomestic;
            // The option is added to the underlying before it is returned, so the caller receives
            // an instance that is already registered.
            underlying.AddOption(ref option);
            return option;
        }

        /// <summary>
        /// Builds a double-barrier option with Gamma and Vega as its barriers and LowerBound as its
        /// payout. StepSize and Series are not read here.
        /// </summary>
        public override Security CreateNullSecurityWithBuffer(ref Underlying underlying, ref OptionPanelState state)
        {
            if (underlying == null || HedgeChartControl.IsSecurityDisposed<Security>(underlying, 901, 991))
            {
                return null;
            }
            if (state == null)
            {
                return null;
            }
            DateTime today = PortfolioTabsControl.GetTimestamp(951, 'Λ');
            if (!ctlGreeksHistogram.IsValidNumber(state.LowerBound, 42, 14))
            {
                return null;
            }
            if (BloombergImportForm.CompareDates(state.EndDate, today, 254, 190))
            {
                return null;
            }
            // Gamma and Vega become the two barrier levels, so both must pass the number check.
            if (!ctlGreeksHistogram.IsValidNumber(state.Gamma, 159, 187) || !ctlGreeksHistogram.IsValidNumber(state.Vega, 580, 608))
            {
                return null;
            }

            ExoticKind kind = ExoticKind.Unknown;
            // The kind is chosen only when both the normalized Subtitle and the normalized Symbol
            // match their decoded constants. A match on one field alone leaves the kind Unknown.
            if (ComparisonHelper.AreEqual<string, string>(BloombergImportForm.NormalizeText<string>(state.Subtitle, 452, 455), ChartPartControl4.DecodeString(3, null, 1202622120, null), '͕', 848)
                && ComparisonHelper.AreEqual<string, string>(BloombergImportForm.NormalizeText<string>(state.Symbol, 934, 933), ChartPartControl4.DecodeString(5, null, 1202622126, null), '\u009D', 152))
            {
                kind = ExoticKind.DoubleTouch;
            }
            else if (ComparisonHelper.AreEqual<string, string>(BloombergImportForm.NormalizeText<string>(state.Subtitle, 203, 200), ChartPartControl4.DecodeString(8, null, 1202622126, null), 'ς', 967)
                && ComparisonHelper.AreEqual<string, string>(BloombergImportForm.NormalizeText<string>(state.Symbol, 427, 424), ChartPartControl4.DecodeString(8, null, 1202622126, null), 'Ƚ', 568))
            {
                kind = ExoticKind.DoubleNoTouch;
            }
            // When neither pairing matches and both Subtitle and Symbol are empty, the kind
            // defaults to DoubleTouch. Any other unmatched text returns null below.
            if (kind == ExoticKind.Unknown
                && ctlExpositionByExpiryHistogram.IsEmpty<string>(state.Subtitle, '͇', '̒')
                && ctlExpositionByExpiryHistogram.IsEmpty<string>(state.Symbol, 'g', '2'))
            {
                kind = ExoticKind.DoubleTouch;
            }
            if (kind == ExoticKind.Unknown)
            {
                return null;
            }

            // Sorts the barriers so that Gamma holds the lower value. For example, Gamma 1.30 and
            // Vega 1.20 become 1.20 and 1.30. The swap writes into the state object itself, so the
            // caller sees the sorted values. Equal values are swapped too, which changes nothing.
            if (state.Gamma >= state.Vega)
            {
                double lower = state.Gamma;
                state.Gamma = state.Vega;
                state.Vega = lower;
            }

            string format = frmHedgeSettings.DecodeString(1, 1271193172, null, typeof(PayoffAnalysisControl.ExportCleanupState));
            if (StrategyChartPart.GetPriceDecimalDigits<Security>(underlying, 946, 1001) > 0)
            {
                format = BloombergImportForm.JoinValues<string, string, string>(format, ctlGreeksHistogram.DecodeString(20, 4, 456479469), new string('#', StrategyChartPart.GetPriceDecimalDigits<Security>(underlying, 874, 817) + 1), 'ț', 'Ȯ');
            }

            // The name combines a kind-specific label, both barrier levels and the expiry, and
            // each number uses the digit format built above.
            string name = GreeksSettingsPanel.FormatText<string>(ChartPartControl4.DecodeString(5, null, 1202622105, null), new object[]
            {
                kind == ExoticKind.DoubleTouch ? ChartElementHelper.DecodeString(13, 7, typeof(StrategyChartPart.ChartStage), 27349129) : TextDecoder.LookupString(1020529807, 12, 8),
                state.Gamma.ToString(format, PortfolioChartControl2.GetInvariantCulture('Β', 930)),
                state.Vega.ToString(format, PortfolioChartControl2.GetInvariantCulture('\u0378', 840)),
                CollectionHelpers.FormatDate<string>(ref state.EndDate, TextDecoder.LookupString(1020528885, 15, 0), 'ϑ', 1002)
            }, 'ƌ', 455);

            SymbolSelection symbol = new SymbolSelection();
            PortfolioSettingsPanel4.SetSymbolName<string, SymbolSelection>(symbol, name, 917, 1015);
            symbol.LotSize = 1.0;
            symbol.PointValue = SecurityPricer.ComputeAbsoluteValue(state.LowerBound, 185, 248);
            symbol.ImportTicker = state.Label;

            Option option;
            if (kind == ExoticKind.DoubleTouch)
            {
                option = new FXOptionDoubleTouch();
            }
            else
            {
                option = new FXOptionDoubleNoTouch();
            }

            option.Name = name;
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = state.EndDate;
            option.Exotic = true;
            // The strike is the midpoint of the sorted barriers, so barriers of 1.20 and 1.30 give
            // a strike of 1.25.
            option.Strike = (state.Gamma + state.Vega) / 2.0;
            option.LowerBarrier = state.Gamma;
            option.UpperBarrier = state.Vega;
            option.ExoticPayout_AssetCurrency = state.LowerBound;
            option.Symbol = symbol;
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(1.0E-08);
            option.OptionPremiumConvention = underlying.OptionPremiumConvention;
            option.OptionDeltaConvention = underlying.OptionDeltaConvention;
            option.OptionPaymentForeignDomestic = underlying.OptionPaymentForeignDomestic;
            // As in the binary case, the option is registered on the underlying before the caller
            // receives it.
            underlying.AddOption(ref option);
            return option;
        }
    }
}
