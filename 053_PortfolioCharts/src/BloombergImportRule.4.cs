/*
 * Turns an imported option leg into an FX exotic option attached to its underlying: one method
 * builds window barrier options, the other binary calls and puts. Both check the underlying and
 * the leg first and return null on any rejected input. They then build a display name using a
 * price format sized to the underlying's decimal digits and wrap it in a SymbolSelection with lot
 * size 1. Strike, expiry and barrier levels are copied from the leg, precision is fixed at eight
 * decimals, and the underlying's premium, delta and payment conventions are copied across. The
 * finished option is registered with the underlying through AddOption before it is returned.
 */
using System;
using System.Globalization;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio;
using DataFeed;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts
{
    internal partial class BloombergImportRule : UnderlyingSecurityFactory
    {
        /// <summary>
        /// Builds a window barrier option whose direction and in/out style are chosen by the
        /// normalized leg.Exchange text. HighPrice becomes the strike, LastUpdate the expiry, and
        /// Ask both barrier levels.
        /// </summary>
        public override galdaLio.Security CreateSwapSecurity(ref galdaLio.Underlyings.Underlying underlying, ref OptionLegModel leg)
        {
            // Each guard returns null instead of throwing, so callers must treat null as a leg
            // that was not imported. A leg whose Series is None never gets past this point.
            if (underlying == null) return null;
            if (PortfolioSettingsControl2.IsSecurityDisposed<galdaLio.Security>(underlying, '\u02DC', 656)) return null;
            if (leg == null) return null;
            if (leg.Series == DataFeed.OptionSeries.None) return null;

            // This timestamp is only used to test LastUpdate: a leg for which IsEarlierDate
            // reports true is skipped.
            DateTime today = PortfolioPanel3.GetTimestamp('\u02FB', '\u02FC');
            // HighPrice, OpeningPrice and Ask must each pass CheckPrice, and a failure on any one
            // of them drops the whole leg.
            if (!JsonNetSerializer.CheckPrice(leg.HighPrice, 865, 841)) return null;
            if (!JsonNetSerializer.CheckPrice(leg.OpeningPrice, 907, 931)) return null;
            if (GreeksSettingsControl.IsEarlierDate(leg.LastUpdate, today, 783, '\u032C')) return null;
            if (!JsonNetSerializer.CheckPrice(leg.Ask, 229, 205)) return null;

            // The cleaned text is written back onto the leg object itself, so the caller sees the
            // normalized Exchange even when this method later returns null. The barrier
            // comparisons below use this uppercased, trimmed form.
            leg.Exchange = leg.Exchange.Replace('&', ' ')
                .Replace(PortfolioRecord.DecodeString(null, 8, 491053182, '\u001C'), HedgeSettingsPanel.DecryptString(1272593942, 8, typeof(CashFlowChartControl.DelegateCache)))
                .Trim()
                .ToUpper();

            Option option = null;
            object label = string.Empty;
            DataFeed.OptionSeries series = leg.Series;
            // Only Call and Put are handled. Any other series, or exchange text matching none of
            // the four barrier codes, leaves option null.
            if (series == DataFeed.OptionSeries.Call)
            {
                string barrier = leg.Exchange;
                if (barrier == IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(0, 692730557, null, 6))
                {
                    option = new galdaLio.Options.FX.FXOptionCallWindowBarrierDownIn();
                    label = PortfolioWorkspaceControl.LookupString(2016742360, 8, null, '?');
                }
                else if (barrier == HedgeHistoryPanel.DecodeString(null, 5, 1728779995, '2'))
                {
                    option = new galdaLio.Options.FX.FXOptionCallWindowBarrierDownOut();
                    label = HedgeSettingsPanel.DecryptString(1272593408, 8, typeof(StrategyPartControl.WorkflowGridPanel.ItemHolderL));
                }
                else if (barrier == PortfolioWorkspaceControl.LookupStringB('\u00C0', 0, 864651483))
                {
                    option = new galdaLio.Options.FX.FXOptionCallWindowBarrierUpIn();
                    label = PortfolioWorkspaceControl.LookupString(2016742357, 5, null, '~');
                }
                else if (barrier == PortfolioRecord.DecodeString(null, 7, 491053179, '\u0011'))
                {
                    option = new galdaLio.Options.FX.FXOptionCallWindowBarrierUpOut();
                    label = HedgeSettingsPanel.DecryptString(1272593417, 1, typeof(ChartSettingsHelper));
                }
            }
            else if (series == DataFeed.OptionSeries.Put)
            {
                string barrier = leg.Exchange;
                if (barrier == IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(29, 692730556, null, 7))
                {
                    option = new galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn();
                    label = PortfolioWorkspaceControl.LookupString(2016742352, 0, null, '~');
                }
                else if (barrier == HedgeHistoryPanel.DecodeString(null, 2, 1728779996, '\u00DB'))
                {
                    option = new galdaLio.Options.FX.FXOptionPutWindowBarrierDownOut();
                    label = HedgeSettingsPanel.DecryptString(1272593416, 0, typeof(StrategyPartControl.WorkflowGridPanel.AlertRowState));
                }
                else if (barrier == PortfolioWorkspaceControl.LookupStringB('\u00D1', 6, 864651485))
                {
                    option = new galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn();
                    label = PortfolioWorkspaceControl.LookupString(2016742357, 5, null, '\u0086');
                }
                else if (barrier == PortfolioRecord.DecodeString(null, 0, 491053180, '\u001B'))
                {
                    option = new galdaLio.Options.FX.FXOptionPutWindowBarrierUpOut();
                    label = HedgeSettingsPanel.DecryptString(1272593421, 5, typeof(PortfolioSettingsForm));
                }
            }
            // At this point a null option means nothing was added to the underlying, and null is
            // returned.
            if (option == null) return option;

            string format = CorrelationPartControl.ResolveText(19, null, 1, 659709732);
            // When the underlying reports more than zero decimal digits, the format gains a
            // further fragment plus digits+1 '#' placeholders. For example, 4 digits gives five
            // '#', so up to five decimals show and trailing zeros are dropped. With zero digits
            // the base format is used unchanged.
            if (HedgeSettingsPanel.GetPriceDecimalDigits<galdaLio.Security>(underlying, 1004, 952) > 0)
                format = string.Concat(format, PortfolioRecord.DecodeString(null, 3, 491053160, '\u0083'), new string('#', HedgeSettingsPanel.GetPriceDecimalDigits<galdaLio.Security>(underlying, 281, 333) + 1));

            // Strike and barrier are formatted with the invariant culture so they do not vary with
            // locale. The expiry format is passed without a culture, so the current culture
            // applies to the date.
            string name = string.Format(ItemPickerForm.LookUpString(null, 1379919542, null, 7),
                leg.Series == DataFeed.OptionSeries.Call ? PortfolioRecord.DecodeString(null, 7, 491053184, '\u00BF') : CorrelationPartControl.ResolveText(28, null, 2, 659709704),
                leg.HighPrice.ToString(format, CultureInfo.InvariantCulture),
                leg.LastUpdate.ToString(ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(PayoffAnalysisControl.AnalysisInputs))),
                label as string,
                leg.Ask.ToString(format, CultureInfo.InvariantCulture));

            // PointValue is derived from OpeningPrice through ApplyMathFunction, and SessionToken
            // becomes the symbol's import ticker.
            var symbol = new DataFeed.SymbolSelection();
            symbol.Symbol = name;
            symbol.LotSize = 1;
            symbol.PointValue = PortfolioPanel.ApplyMathFunction(leg.OpeningPrice, '\u00DC', 187);
            symbol.ImportTicker = leg.SessionToken;

            option.Name = name;
            option.Strike = leg.HighPrice;
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = leg.LastUpdate;
            option.Exotic = true;
            // Both barrier fields receive the single Ask value, so the option carries one barrier
            // level. StartDate and EndDate from the leg set its window.
            option.LowerBarrier = leg.Ask;
            option.UpperBarrier = leg.Ask;
            option.WindowStartDate = leg.StartDate;
            option.WindowEndDate = leg.EndDate;

            option.Symbol = symbol;
            // The eight fixed decimals and the 0.00000001 minimum tick agree: one tick is one unit
            // in the eighth decimal place.
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(0.00000001d);
            option.OptionPremiumConvention = underlying.ExoticOptionPremiumConvention;
            option.OptionDeltaConvention = underlying.OptionDeltaConvention;
            option.OptionPaymentForeignDomestic = underlying.OptionPaymentForeignDomestic;
            // option is passed by ref, so whatever reference AddOption leaves in it is the one
            // returned.
            underlying.AddOption(ref option);
            return option;
        }

        /// <summary>
        /// Builds a binary call or put. HighPrice sets the strike and both barriers, and
        /// OpeningPrice sets the payout in asset currency.
        /// </summary>
        public override galdaLio.Security CreateForwardSecurity(ref galdaLio.Underlyings.Underlying underlying, ref OptionLegModel leg)
        {
            if (underlying == null) return null;
            if (PortfolioSettingsControl2.IsSecurityDisposed<galdaLio.Security>(underlying, '\u02AB', 743)) return null;
            if (leg == null) return null;
            if (leg.Series == DataFeed.OptionSeries.None) return null;

            // These are the same guards as the window barrier path minus the Ask check, since Ask
            // is not read here.
            DateTime today = PortfolioPanel3.GetTimestamp('\u00CC', '\u00CB');
            if (!JsonNetSerializer.CheckPrice(leg.HighPrice, 156, 180)) return null;
            if (!JsonNetSerializer.CheckPrice(leg.OpeningPrice, 562, 538)) return null;
            if (GreeksSettingsControl.IsEarlierDate(leg.LastUpdate, today, 22, '5')) return null;

            // The format is built before the branch because both name patterns use it. Its sizing
            // rule matches the one in the window barrier method.
            string format = CorrelationPartControl.ResolveText(2, null, 8, 659709741);
            if (HedgeSettingsPanel.GetPriceDecimalDigits<galdaLio.Security>(underlying, 520, 604) > 0)
                format = string.Concat(format, PortfolioRecord.DecodeString(null, 7, 491053164, '\u00E1'), new string('#', HedgeSettingsPanel.GetPriceDecimalDigits<galdaLio.Security>(underlying, 161, 245) + 1));

            Option option = null;
            string name = string.Empty;
            // Any series other than Call that passed the None check ends up as a binary put.
            if (leg.Series == DataFeed.OptionSeries.Call)
            {
                name = string.Format(CorrelationPartControl.ResolveText(26, null, 3, 659709699),
                    leg.HighPrice.ToString(format, CultureInfo.InvariantCulture),
                    leg.LastUpdate.ToString(ctlViewHistoryMesh.ResolveCachedText(6, 1365469640, typeof(ctlViewHistoryMesh.ChartWindowHost))));
                option = new galdaLio.Options.FX.FXOptionBinaryCall();
            }
            else
            {
                name = string.Format(GridFontHelper.ResolveString(840861355, 0, null, typeof(CashFlowChartControl.DelegateCache)),
                    leg.HighPrice.ToString(format, CultureInfo.InvariantCulture),
                    leg.LastUpdate.ToString(ctlViewHistoryMesh.ResolveCachedText(0, 1365469646, typeof(HedgeSummaryPanel))));
                option = new galdaLio.Options.FX.FXOptionBinaryPut();
            }

            var symbol = new DataFeed.SymbolSelection();
            symbol.Symbol = name;
            symbol.LotSize = 1;
            symbol.PointValue = PortfolioPanel.ApplyMathFunction(leg.OpeningPrice, '\u02E4', 643);
            symbol.ImportTicker = leg.SessionToken;

            // Unlike the window barrier path, the underlying price comes from GetSecurityValue
            // rather than underlying.Last.
            option.UnderlyingPrice = HedgeHistoryPanel.GetSecurityValue<galdaLio.Security>(underlying, 1019, 982);
            option.Name = name;
            option.Strike = leg.HighPrice;
            option.ExpiryDate = leg.LastUpdate;
            option.Exotic = true;
            option.UpperBarrier = leg.HighPrice;
            option.LowerBarrier = leg.HighPrice;
            // OpeningPrice feeds both this payout and, through ApplyMathFunction, the symbol's
            // PointValue.
            option.ExoticPayout_AssetCurrency = leg.OpeningPrice;

            option.Symbol = symbol;
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(0.00000001d);
            option.OptionPremiumConvention = underlying.ExoticOptionPremiumConvention;
            option.OptionDeltaConvention = underlying.OptionDeltaConvention;
            option.OptionPaymentForeignDomestic = underlying.OptionPaymentForeignDomestic;
            // Registration happens only after every field is set, so this method never hands the
            // underlying a partly built option.
            underlying.AddOption(ref option);
            return option;
        }
    }
}
