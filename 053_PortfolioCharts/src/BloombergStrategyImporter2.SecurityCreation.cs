/*
 * Builds securities from imported option-panel settings and registers them with an underlying or a
 * strategy context. Each working builder checks the underlying and settings, composes a display
 * name from settings values and the underlying, fills a new symbol selection with lot size 1 and a
 * point value, then creates a forward, option, future or ETF. Every created security gets 8 fixed
 * price decimals and a 1E-08 tick before it is registered. Forwards, options and futures are added
 * to the underlying, while the ETF is added to the strategy context. Six other creation overrides
 * return null, and CreateSecurity may rewrite the caller's settings EndDate.
 */
using System;
using galdaLio;
using elbeRen;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Options;

namespace PortfolioCharts
{
    internal sealed partial class BloombergStrategyImporter2 : SecurityImporterBase
    {
        /// <summary>
        /// Despite its name, this builds an UnderlyingForward. It returns null unless the
        /// underlying passes the validity helper, settings exist, Padding and Baseline pass the
        /// number check, and EndDate differs from the reference date. Padding becomes the strike,
        /// and the rounded Baseline becomes the point value.
        /// </summary>
        public override Security CreateCash(ref Underlying underlying, ref OptionPanelState settings)
        {
            if (underlying == null || PortfolioSettingsControl2.IsInvalidSecurity<Security>(underlying, 4, 62) || settings == null)
                return null;
            // An EndDate equal to the date returned here is rejected further down.
            DateTime referenceDate = GallalorImport.GetEmptyDate('Ǣ', 417);
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Padding, 850, 'ͧ'))
                return null;
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Baseline, 520, 'Ƚ'))
                return null;
            if (PortfolioGridControl.AreSameDate(settings.EndDate, referenceDate, 'ϧ', 1022))
                return null;

            string format = frmHedgeSettings.Ⴓ(634196063, 3, 7, 9);
            // When the underlying has a positive decimal count, '#' digits are appended to the
            // base format, one more than that count. For example, 2 decimals append "###", so
            // Padding is printed with up to three fractional digits.
            if (PortfolioGridControl.GetPriceDecimals<Security>(underlying, 43, 63) > 0)
                format = HedgeColorSettingsControl.ConcatText<string, string, string>(format, ctlCommitmentPieChart.DecodeString(1864659054, 8, null), new string('#', PortfolioGridControl.GetPriceDecimals<Security>(underlying, 8, 28) + 1), 473, 406);

            // The name is a prefix, the formatted Padding, a separator text and the formatted
            // EndDate. The same string becomes both the symbol name and the forward's Name.
            string text = ChartTextHelper.ႨႨ(0, 141281121, 1);
            text = HedgeColorSettingsControl.ConcatText<string, string, string>(text, settings.Padding.ToString(format, PayoffSettingsPanel.GetCulture('Ɇ', 560)), ChartTextHelper.ႨႨ(22, 141280589, 0), 668, 723);
            text = BloombergStrategyImporter.ConcatStrings<string, string>(text, CashFlowValueResolver.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375084183, null), 407, 505), 683, 748);

            DataFeed.SymbolSelection symbolSelection = new DataFeed.SymbolSelection();
            PortfolioGridControl.SetSymbolName<DataFeed.SymbolSelection, string>(symbolSelection, text, 211, 'ë');
            symbolSelection.LotSize = 1.0;
            symbolSelection.PointValue = PortfolioAnalysisControl2.ApplyRounding(settings.Baseline, 783, '̀');
            // Caption is carried over as the import ticker, so the security can be matched back to
            // its import row.
            symbolSelection.ImportTicker = settings.Caption;

            // Both the domestic and foreign rates start at the library default rather than at any
            // value from the settings.
            UnderlyingForward forward = new UnderlyingForward
            {
                Name = text,
                ExpiryDate = settings.EndDate,
                Strike = settings.Padding,
                RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE,
                ForeignRiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE,
                Symbol = symbolSelection,
                Underlying = underlying
            };
            // The download thread is aborted and price precision is fixed on the new forward
            // before it is added to the underlying.
            forward.AbortDownloadThread();
            forward.SetFixedPriceDecimalDigits(8);
            forward.SetFixedMinTick(1E-08);
            underlying.AddForward(forward);
            return forward;
        }

        /// <summary>
        /// Builds a Black-Scholes option from the panel settings. It applies the same checks as
        /// CreateCash and additionally rejects a Series of NONE. CALL yields a call, and any other
        /// series yields a put.
        /// </summary>
        public override Security CreateOptionWithStrike(ref Underlying underlying, ref OptionPanelState settings, double multiplier)
        {
            if (underlying == null || PortfolioSettingsControl2.IsInvalidSecurity<Security>(underlying, 681, 659) || settings == null)
                return null;
            if (settings.Series == DataFeed.OptionSeries.NONE)
                return null;
            DateTime referenceDate = GallalorImport.GetEmptyDate('϶', 949);
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Padding, 573, 'Ȉ'))
                return null;
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(settings.Baseline, 620, 'ə'))
                return null;
            if (PortfolioGridControl.AreSameDate(settings.EndDate, referenceDate, 'ʭ', 692))
                return null;

            string format = frmHedgeSettings.Ⴓ(634196060, 0, 13, 13);
            // Here the composed pattern replaces the base format instead of extending it. With 3
            // underlying decimals, the '#' part holds four characters.
            if (PortfolioGridControl.GetPriceDecimals<Security>(underlying, 711, 723) > 0)
                format = BloombergStrategyImporter.ConcatStrings<string, string>(ctlCommitmentPieChart.DecodeString(1864659040, 6, null), new string('#', PortfolioGridControl.GetPriceDecimals<Security>(underlying, 640, 660) + 1), 76, 11);

            string text;
            Option option;
            if (settings.Series == DataFeed.OptionSeries.CALL)
            {
                // Calls and puts use different leading templates. Both are filled with the
                // formatted strike and expiry date.
                text = ctlCashFlowByExpiryHistogram.Format<string, object, object>(PortfolioChartControl2.DecodeText(1, 975720113, null), settings.Padding.ToString(format, PayoffSettingsPanel.GetCulture('Á', 183)), CashFlowValueResolver.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375084183, null), 686, 704), 'î', '\u0090');
                option = new OptionBlackScholesCall();
            }
            else
            {
                text = ctlCashFlowByExpiryHistogram.Format<string, object, object>(frmHedgeSettings.Ⴓ(634196066, 6, 12, 2), settings.Padding.ToString(format, PayoffSettingsPanel.GetCulture('Ǟ', 424)), CashFlowValueResolver.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375084183, null), 85, 59), '˝', 'ʣ');
                option = new OptionBlackScholesPut();
            }

            // The explicit multiplier wins when it passes the number check. Otherwise Baseline is
            // used. The sign is dropped below, so a multiplier of -100 gives a point value of 100.
            double pointValue = IxroLio.Portfolio.Resources.Import.IsValidNumber(multiplier, 340, 'š') ? multiplier : settings.Baseline;
            DataFeed.SymbolSelection symbolSelection = new DataFeed.SymbolSelection();
            PortfolioGridControl.SetSymbolName<DataFeed.SymbolSelection, string>(symbolSelection, text, 198, 'þ');
            symbolSelection.LotSize = 1.0;
            symbolSelection.PointValue = Math.Abs(pointValue);
            symbolSelection.ImportTicker = settings.Caption;

            option.Name = text;
            option.Strike = settings.Padding;
            // The option's underlying price is a snapshot of the underlying's Last at creation
            // time. It is not linked to later updates.
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = settings.EndDate;
            option.Symbol = symbolSelection;
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(1E-08);
            // Because the option is passed by ref, AddOption can replace the instance. The value
            // returned is whatever the variable holds after that call.
            underlying.AddOption(ref option);
            return option;
        }

        /// <summary>
        /// This importer does not build swaps, futures, NDFs, plain options, bonds or deposits.
        /// Each of those overrides returns null for every input.
        /// </summary>
        public override Security CreateSwap(ref Underlying underlying, ref OptionPanelState settings)
        {
            return null;
        }

        public override Security CreateFuture(ref Underlying underlying, ref OptionPanelState settings)
        {
            return null;
        }

        public override Security CreateNdf(ref Underlying underlying, ref OptionPanelState settings)
        {
            return null;
        }

        public override Security CreateOption(ref Underlying underlying, ref OptionPanelState settings)
        {
            return null;
        }

        public override Security CreateBond(ref Underlying underlying, ref OptionPanelState settings)
        {
            return null;
        }

        public override Security CreateDeposit(ref Underlying underlying, ref OptionPanelState settings)
        {
            return null;
        }

        /// <summary>
        /// Builds an UnderlyingFuture. The forward flag only decides which settings value is tried
        /// first as the price.
        /// </summary>
        public override Security CreateSecurity(ref Underlying underlying, ref OptionPanelState settings, bool forward)
        {
            if (underlying == null)
                return null;
            if (PortfolioSettingsControl2.IsInvalidSecurity<Security>(underlying, 701, 647))
                return null;
            if (settings == null)
                return null;
            DateTime referenceDate = GallalorImport.GetEmptyDate('˰', 691);
            // An EndDate of DateTime.MinValue is rewritten to MaxValue on the caller's settings
            // object. This happens before the reference-date check, so such a date then takes the
            // undated naming branch.
            if (PortfolioGridControl.AreSameDate(settings.EndDate, DateTime.MinValue, 248, 177))
                settings.EndDate = DateTime.MaxValue;

            // The price comes from Opacity when forward is true and from Baseline otherwise. If
            // that value fails the check, the other one is tried. For example, forward true with
            // an invalid Opacity and a Baseline of 50 gives 50. If both values fail, the method
            // returns null.
            double price = forward ? settings.Opacity : settings.Baseline;
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(price, 803, '̖'))
                price = forward ? settings.Baseline : settings.Opacity;
            if (!IxroLio.Portfolio.Resources.Import.IsValidNumber(price, 73, '|'))
                return null;
            if (PortfolioGridControl.AreSameDate(settings.EndDate, referenceDate, 'ȗ', 526))
                return null;

            string text;
            // A MaxValue EndDate, including one rewritten from MinValue, gets a name without a
            // date. Any other EndDate is formatted into the name next to the underlying's name.
            if (PortfolioGridControl.AreSameDate(settings.EndDate, DateTime.MaxValue, 692, 765))
                text = ExecutionHelper.Concat<object, string>(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 8, 375084654, null), PortfolioHistoryForm.GetSecurityName<Security>(underlying, 276, 257), 'ū', 287);
            else
                text = ctlCashFlowByExpiryHistogram.Format<string, object, object>(ChartTextHelper.ႨႨ(4, 141281143, 4), PortfolioHistoryForm.GetSecurityName<Security>(underlying, 216, 205), CashFlowValueResolver.FormatDate<string>(ref settings.EndDate, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375084181, null), 675, 717), 'ü', '\u0082');

            DataFeed.SymbolSelection symbolSelection = new DataFeed.SymbolSelection();
            PortfolioGridControl.SetSymbolName<DataFeed.SymbolSelection, string>(symbolSelection, text, 8, '0');
            symbolSelection.LotSize = 1.0;
            // The chosen price is stored as the symbol's point value. It is not set as a quote on
            // the future.
            symbolSelection.PointValue = PortfolioAnalysisControl2.ApplyRounding(price, 140, '\u0083');
            symbolSelection.ImportTicker = settings.Caption;

            UnderlyingFuture future = new UnderlyingFuture();
            future.Name = text;
            future.ExpiryDate = settings.EndDate;
            future.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
            future.Symbol = symbolSelection;
            future.Underlying = underlying;
            future.AbortDownloadThread();
            future.SetFixedPriceDecimalDigits(8);
            future.SetFixedMinTick(1E-08);
            underlying.AddFuture(future);
            return future;
        }

        /// <summary>
        /// Creates an ETF on top of the underlying and adds it to the strategy context, not to the
        /// underlying. It returns null when the context is null or reported unavailable, when
        /// settings are missing, or when the underlying is null or fails the validity helper.
        /// </summary>
        public override Security BuildPosition(ref StrategyContext context, ref Underlying underlying, ref OptionPanelState settings)
        {
            if (context == null)
                return null;
            if (CashFlowValueResolver.IsUnavailable<StrategyContext>(context, '«', '\u00A0'))
                return null;
            if (settings == null)
                return null;
            if (underlying == null)
                return null;
            if (PortfolioSettingsControl2.IsInvalidSecurity<Security>(underlying, 158, 164))
                return null;

            // The name is a looked-up prefix followed by the underlying's name. Settings dates and
            // numbers play no part in it.
            string text = ExecutionHelper.Concat<object, string>(PortfolioTabView2.LookupString(1879562395, typeof(ctlViewHistoryMesh), 1, '®'), PortfolioHistoryForm.GetSecurityName<Security>(underlying, 744, 765), 'ǖ', 418);

            DataFeed.SymbolSelection symbolSelection = new DataFeed.SymbolSelection();
            PortfolioGridControl.SetSymbolName<DataFeed.SymbolSelection, string>(symbolSelection, text, 397, 'Ƶ');
            symbolSelection.LotSize = 1.0;
            symbolSelection.PointValue = PortfolioAnalysisControl2.ApplyRounding(settings.Baseline, 230, 'é');
            symbolSelection.ImportTicker = settings.Caption;

            UnderlyingETF etf = new UnderlyingETF();
            // The name and symbol are assigned through helpers rather than by direct property
            // writes as in the other builders. The Underlying link is still set directly.
            ChartPartControl2.ApplySecurityName<string, Security>(etf, text, 881, 772);
            RenameDialog2.SetSymbol<DataFeed.SymbolSelection, Security>(etf, symbolSelection, '\u0344', 858);
            etf.Underlying = underlying;
            etf.AbortDownloadThread();
            etf.SetFixedPriceDecimalDigits(8);
            etf.SetFixedMinTick(1E-08);
            // The ETF still references the underlying, but only the context holds it in its
            // collection.
            context.AddSecurity(etf);
            return etf;
        }
    }
}
