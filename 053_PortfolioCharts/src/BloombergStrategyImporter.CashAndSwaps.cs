/*
 * Builds securities on a given underlying from the values in an OptionPanelState: a forward
 * (CreateCash), a European vanilla FX call or put (CreateOptionWithStrike) and a European FX
 * barrier call or put (CreateSwap). Each method follows the same pipeline. It returns null on a
 * null or invalid input, builds a strike number format whose length follows the underlying's price
 * decimals, and composes a display name. It then attaches a new SymbolSelection carrying that
 * name, fills in the security and registers it with the underlying. Settings.Padding becomes the
 * strike, EndDate the expiry, Caption the import ticker and Baseline the point value, while
 * CreateSwap also reads Series, Subtitle and UpperBound. Every non-null return happens only after
 * AddForward or AddOption, so a returned security is already held by the underlying.
 */
using System;

namespace PortfolioCharts
{
    internal sealed partial class BloombergStrategyImporter : SecurityImporterBase
    {
        /// <summary>
        /// The underlying is checked for null and validity before settings is checked. Every early
        /// exit returns null before any object is created or added, so a rejected call leaves the
        /// underlying unchanged.
        /// </summary>
        public override galdaLio.Security CreateCash(ref galdaLio.Underlyings.Underlying underlying, ref OptionPanelState settings)
        {
            if (underlying == null)
                return null;
            if (PortfolioSettingsControl2.IsInvalidSecurity<galdaLio.Security>(underlying, 644, 702))
                return null;
            if (settings == null)
                return null;

            // emptyDate is the value EndDate is compared against below; an EndDate equal to it
            // counts as unset and aborts creation.
            DateTime emptyDate = IxroLio.Portfolio.Import.GallalorImport.GetEmptyDate('Ď', 333);
            // Padding and Baseline must pass IsValidNumber because they become the forward's
            // strike and the symbol's point value; failing either check returns null.
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Padding, 680, 'ʝ'))
                return null;
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Baseline, 460, 'ǹ'))
                return null;
            if (PortfolioGridControl.AreSameDate(settings.EndDate, emptyDate, 'ü', 229))
                return null;

            // The base strike format is extended only when the underlying has a positive
            // price-decimal count. A decoded piece is appended, then '#' repeated decimals + 1
            // times. For example, 2 price decimals appends "###". The decimal count is fetched
            // twice, so both calls must agree.
            string strikeFormat = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196056, 4, 2, 0);
            if (PortfolioGridControl.GetPriceDecimals<galdaLio.Security>(underlying, 841, 861) > 0)
            {
                strikeFormat = HedgeSettingsPanel2.ConcatStrings<string, string, string>(
                    strikeFormat,
                    IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659045, 3, null),
                    new string('#', PortfolioGridControl.GetPriceDecimals<galdaLio.Security>(underlying, 561, 549) + 1),
                    (char)291, 364);
            }

            // The name is assembled in two concatenations. The first joins a fixed prefix, the
            // strike text (Padding formatted with strikeFormat and the culture from GetCulture)
            // and a separator. The second appends EndDate formatted with a date pattern. The same
            // string names both the symbol and the forward.
            string name = ChartTextHelper.GetString(19, 141281127, 7);
            name = HedgeSettingsPanel2.ConcatStrings<string, string, string>(
                name,
                settings.Padding.ToString(strikeFormat, PayoffSettingsPanel.GetCulture('g', 17)),
                ChartTextHelper.GetString(28, 141280588, 1),
                (char)175, 224);
            name = ConcatStrings<string, string>(
                name,
                ControlHelper2.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 7, 375084177, null), 846, 800),
                268, 331);

            // LotSize is fixed at 1, the point value is Baseline after ApplyRounding, and Caption
            // is carried over as the import ticker.
            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            PortfolioGridControl.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, name, 394, 'Ʋ');
            symbol.LotSize = 1d;
            symbol.PointValue = PortfolioAnalysisControl2.ApplyRounding(settings.Baseline, 447, 'ư');
            symbol.ImportTicker = settings.Caption;

            // The expiry and strike come from the same settings values that were validated above.
            // The domestic and foreign rates both receive the same default constant.
            galdaLio.Underlyings.UnderlyingForward forward = new galdaLio.Underlyings.UnderlyingForward();
            forward.Name = name;
            forward.ExpiryDate = settings.EndDate;
            forward.Strike = settings.Padding;
            forward.RiskFreeRate = elbeRen.OptionCalc.DEFAULT_RISK_FREE_RATE;
            forward.ForeignRiskFreeRate = elbeRen.OptionCalc.DEFAULT_RISK_FREE_RATE;
            forward.Symbol = symbol;
            forward.Underlying = underlying;

            // The forward is fully configured before it is added to the underlying. The min tick
            // 1e-08 is one unit in the eighth decimal place, matching the 8 fixed price digits set
            // just before.
            forward.AbortDownloadThread();
            forward.SetFixedPriceDecimalDigits(8);
            forward.SetFixedMinTick(1e-08);
            underlying.AddForward(forward);
            return forward;
        }

        /// <summary>
        /// This method also rejects Series NONE. Below, only CALL takes the call branch, so PUT and
        /// any other non-NONE series produce a put.
        /// </summary>
        public override galdaLio.Security CreateOptionWithStrike(ref galdaLio.Underlyings.Underlying underlying, ref OptionPanelState settings, double strike)
        {
            if (underlying == null)
                return null;
            if (PortfolioSettingsControl2.IsInvalidSecurity<galdaLio.Security>(underlying, 448, 506))
                return null;
            if (settings == null)
                return null;
            if (settings.Series == DataFeed.OptionSeries.NONE)
                return null;

            // The checks match CreateCash: an unset EndDate or a Padding or Baseline that fails
            // IsValidNumber returns null before anything is built.
            DateTime emptyDate = IxroLio.Portfolio.Import.GallalorImport.GetEmptyDate('Ŏ', 269);
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Padding, 985, 'Ϭ'))
                return null;
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Baseline, 36, '\u0011'))
                return null;
            if (PortfolioGridControl.AreSameDate(settings.EndDate, emptyDate, '/', 54))
                return null;

            // Unlike CreateCash, a positive price-decimal count replaces the base format rather
            // than extending it. The new format is a decoded piece followed by '#' repeated
            // decimals + 1 times. With 3 price decimals, that is the piece plus "####".
            string strikeFormat = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196063, 3, 8, 9);
            if (PortfolioGridControl.GetPriceDecimals<galdaLio.Security>(underlying, 1009, 997) > 0)
            {
                strikeFormat = ConcatStrings<string, string>(
                    IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659044, 2, null),
                    new string('#', PortfolioGridControl.GetPriceDecimals<galdaLio.Security>(underlying, 100, 112) + 1),
                    433, 502);
            }

            galdaLio.Options.Option option;
            string name;
            // The call and put branches differ only in the name template and the concrete option
            // class. In both, the template is filled with the formatted strike and the formatted
            // expiry date.
            if (settings.Series == DataFeed.OptionSeries.CALL)
            {
                name = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.FormatString<string, object, object>(
                    PortfolioChartControl2.DecodeText(4, 975720116, null),
                    settings.Padding.ToString(strikeFormat, PayoffSettingsPanel.GetCulture('\u001B', 109)),
                    ControlHelper2.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 8, 375084190, null), 663, 761),
                    'ͭ', '̓');
                option = new galdaLio.Options.FX.FXOptionEuropeanVanillaCall();
            }
            else
            {
                name = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.FormatString<string, object, object>(
                    IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196070, 2, 10, 12),
                    settings.Padding.ToString(strikeFormat, PayoffSettingsPanel.GetCulture('÷', 129)),
                    ControlHelper2.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 6, 375084176, null), 462, 416),
                    '-', 'S');
                option = new galdaLio.Options.FX.FXOptionEuropeanVanillaPut();
            }

            // The symbol is built exactly as in CreateCash, with lot size 1, a rounded Baseline as
            // point value and Caption as import ticker.
            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            PortfolioGridControl.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, name, 141, 'µ');
            symbol.LotSize = 1d;
            symbol.PointValue = PortfolioAnalysisControl2.ApplyRounding(settings.Baseline, 566, 'ȹ');
            symbol.ImportTicker = settings.Caption;

            // UnderlyingPrice is read from underlying.Last at the moment of creation. The premium,
            // delta and payment conventions are taken from the underlying so the option prices
            // under the same conventions.
            option.Name = name;
            option.Strike = settings.Padding;
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = settings.EndDate;
            option.Symbol = symbol;
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(1e-08);
            option.OptionPremiumConvention = underlying.OptionPremiumConvention;
            option.OptionDeltaConvention = underlying.OptionDeltaConvention;
            option.OptionPaymentForeignDomestic = underlying.OptionPaymentForeignDomestic;
            // AddOption receives the variable by ref, and the method returns that variable as it
            // stands after the call.
            underlying.AddOption(ref option);
            return option;
        }

        /// <summary>
        /// Besides the checks shared with the other methods, this one rejects Series NONE and
        /// requires UpperBound to pass IsValidNumber, because UpperBound becomes the barrier level.
        /// </summary>
        public override galdaLio.Security CreateSwap(ref galdaLio.Underlyings.Underlying underlying, ref OptionPanelState settings)
        {
            if (underlying == null)
                return null;
            if (PortfolioSettingsControl2.IsInvalidSecurity<galdaLio.Security>(underlying, 28, 38))
                return null;
            if (settings == null)
                return null;
            if (settings.Series == DataFeed.OptionSeries.NONE)
                return null;

            DateTime emptyDate = IxroLio.Portfolio.Import.GallalorImport.GetEmptyDate('Ϫ', 937);
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Padding, 4, '1'))
                return null;
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Baseline, 668, 'ʩ'))
                return null;
            if (PortfolioGridControl.AreSameDate(settings.EndDate, emptyDate, 'ư', 425))
                return null;
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.UpperBound, 145, '¤'))
                return null;

            // Subtitle is normalised through a chain of four text helpers, starting from a pass
            // given '&' and ' ' and a decoded replacement. The result is written back into
            // settings, so the caller sees the rewritten Subtitle even when this method later
            // returns null.
            settings.Subtitle = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.CleanText<string>(
                BloombergImportForm.NormalizeText<string>(
                    IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.ReplaceText<string, string, string>(
                        PortfolioTabView.PortfolioViews<string>(settings.Subtitle, '&', ' ', 606, 603),
                        IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659044, 7, null),
                        ChartTextHelper.GetString(16, 141280581, 8),
                        'ͩ', 783),
                    282, 337),
                824, 'ͽ');

            // option stays null unless a branch below matches; barrierText starts empty and is set
            // only together with option.
            galdaLio.Options.Option option = null;
            string barrierText = string.Empty;
            string barrierType = settings.Subtitle;

            // For CALL, the normalised subtitle is compared with four strings in turn, selecting
            // the down-in, down-out, up-in or up-out call class and its matching barrier text. The
            // first match wins.
            if (settings.Series == DataFeed.OptionSeries.CALL)
            {
                if (IxroLio.Portfolio.Resources.Import.StringEquals<string, string>(barrierType, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetText(1, 205946219, 7), 'ˁ', 758))
                {
                    option = new galdaLio.Options.FX.FXOptionEuropeanCallBarrierDownIn();
                    barrierText = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196083, 7, 6, 0);
                }
                else if (IxroLio.Portfolio.Resources.Import.StringEquals<string, string>(barrierType, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetTypedText(1085296146, null, 1, typeof(ExportKey)), 'Ƴ', 388))
                {
                    option = new galdaLio.Options.FX.FXOptionEuropeanCallBarrierDownOut();
                    barrierText = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659062, 4, null);
                }
                else if (IxroLio.Portfolio.Resources.Import.StringEquals<string, string>(barrierType, PortfolioTabView2.LookupString(1879562443, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderXi), 1, '¤'), '͘', 879))
                {
                    option = new galdaLio.Options.FX.FXOptionEuropeanCallBarrierUpIn();
                    barrierText = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196084, 0, 13, 4);
                }
                else if (IxroLio.Portfolio.Resources.Import.StringEquals<string, string>(barrierType, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659071, 6, null), 'Ϸ', 960))
                {
                    option = new galdaLio.Options.FX.FXOptionEuropeanCallBarrierUpOut();
                    barrierText = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659063, 5, null);
                }
            }
            else if (settings.Series == DataFeed.OptionSeries.PUT)
            {
                if (IxroLio.Portfolio.Resources.Import.StringEquals<string, string>(barrierType, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetText(8, 205946210, 5), 'Ζ', 929))
                {
                    option = new galdaLio.Options.FX.FXOptionEuropeanPutBarrierDownIn();
                    barrierText = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196081, 5, 10, 9);
                }
                else if (IxroLio.Portfolio.Resources.Import.StringEquals<string, string>(barrierType, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetTypedText(1085296155, null, 8, typeof(ChartDashboardPart.PredicateCache)), '˳', 708))
                {
                    option = new galdaLio.Options.FX.FXOptionEuropeanPutBarrierDownOut();
                    barrierText = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659056, 2, null);
                }
                else if (IxroLio.Portfolio.Resources.Import.StringEquals<string, string>(barrierType, PortfolioTabView2.LookupString(1879562445, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderOmicron), 7, 'ö'), 'i', 94))
                {
                    option = new galdaLio.Options.FX.FXOptionEuropeanPutBarrierUpIn();
                    barrierText = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196082, 6, 8, 12);
                }
                else if (IxroLio.Portfolio.Resources.Import.StringEquals<string, string>(barrierType, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659066, 3, null), '̋', 828))
                {
                    option = new galdaLio.Options.FX.FXOptionEuropeanPutBarrierUpOut();
                    barrierText = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659059, 1, null);
                }
            }

            // An unmatched subtitle or series ends here with null, before any symbol is created or
            // anything is added to the underlying.
            if (option == null)
                return null;

            // As in CreateCash, a positive price-decimal count extends the base format with a
            // decoded piece and decimals + 1 '#' characters. The same format is later used for
            // both the strike and the barrier level.
            string strikeFormat = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196058, 6, 0, 15);
            if (PortfolioGridControl.GetPriceDecimals<galdaLio.Security>(underlying, 151, 131) > 0)
            {
                strikeFormat = HedgeSettingsPanel2.ConcatStrings<string, string, string>(
                    strikeFormat,
                    IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864659043, 5, null),
                    new string('#', PortfolioGridControl.GetPriceDecimals<galdaLio.Security>(underlying, 523, 543) + 1),
                    (char)971, 900);
            }

            // The template is filled with five arguments in order: a series word chosen by CALL
            // versus any other series, the strike, the expiry date, the barrier text from the
            // matched branch and UpperBound formatted with strikeFormat.
            string name = IxroLio.Portfolio.Import.GallalorImport.FormatWithArgs<string>(
                IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetTypedText(1085296166, null, 2, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderKappa)),
                new object[]
                {
                    settings.Series == DataFeed.OptionSeries.CALL
                        ? IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196094, 1, 9, 2)
                        : PortfolioTabView2.LookupString(1879562433, typeof(SuspendedStrategyPair), 3, '='),
                    settings.Padding.ToString(strikeFormat, PayoffSettingsPanel.GetCulture('ɶ', 512)),
                    ControlHelper2.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 5, 375084179, null), 985, 951),
                    barrierText,
                    settings.UpperBound.ToString(strikeFormat, PayoffSettingsPanel.GetCulture('͢', 788))
                },
                524, 'ɿ');

            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            PortfolioGridControl.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, name, 93, 'e');
            symbol.LotSize = 1d;
            // The point value here is the absolute value of Baseline rather than the ApplyRounding
            // result used by the other methods; a Baseline of -1000 gives 1000.
            symbol.PointValue = Math.Abs(settings.Baseline);
            symbol.ImportTicker = settings.Caption;

            option.Name = name;
            option.Strike = settings.Padding;
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = settings.EndDate;
            // Both barrier fields receive UpperBound, so the option has one barrier level. Its
            // direction and in/out behaviour are carried only by the class chosen in the dispatch
            // above.
            option.Exotic = true;
            option.LowerBarrier = settings.UpperBound;
            option.UpperBarrier = settings.UpperBound;
            option.Symbol = symbol;
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(1e-08);
            // The conventions are copied from the underlying as in CreateOptionWithStrike, and the
            // option is registered only after every field is set.
            option.OptionPremiumConvention = underlying.OptionPremiumConvention;
            option.OptionDeltaConvention = underlying.OptionDeltaConvention;
            option.OptionPaymentForeignDomestic = underlying.OptionPaymentForeignDomestic;
            underlying.AddOption(ref option);
            return option;
        }
    }
}
