/*
 * Builds an FX currency-cross underlying from a Bloomberg ticker and registers it with the
 * strategy context. The method first runs guards that return null. It then picks premium, delta
 * and payment conventions, builds the symbol and applies pricing and simulation settings. Last, it
 * applies optional Bloomberg data: a vega multiplier matched against the settings note, and fixed
 * volatility figures matched against the symbol name.
 */
namespace PortfolioCharts
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using zalneBex;

    using galdaLio;
    using galdaLio.BloombergImport;

    using elbeRen;
    using elbeRen.FX;

    using DataFeed;

    using IxroLio.Portfolio.Import;
    using IxroLio.Portfolio.Resources.Controls;
    using IxroLio.Portfolio.Simulation.Views;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using IxroLio.Portfolio.Resources.Forms;

    internal sealed partial class BloombergStrategyImporter : SecurityImporterBase
    {
        /// <summary>
        /// Returns null if context or settings is null, if the context fails the IsClosed check, or
        /// if the resolved code fails validation. Otherwise it returns the new underlying.
        /// notionalMode is passed by ref and can be rewritten for the caller.
        /// </summary>
        public override Underlying CreateUnderlying(ref StrategyContext context, string ticker, string description, ref OptionPanelState settings, object source
            , ref NotionalMode notionalMode, FXPremiumConvention? premiumConvention, FXDeltaConvention? deltaConvention
            , DbBloombergData bloombergData, bool applyAlias)
        {
            if (context == null)
                return null;

            if (CashFlowValueResolver.IsClosed<StrategyContext>(context, 'ü', '÷'))
                return null;

            if (settings == null)
                return null;

            // These defaults apply unless the prefix check below switches them. Explicit
            // premiumConvention and deltaConvention arguments later override premium and delta,
            // but not payment.
            var premium = FXPremiumConvention.PERCENT_FOREIGN;
            var delta = FXDeltaConvention.DELTA_SPOT_PERCENT;
            var payment = FXPaymentForeignDomesticEnum.FOREIGN;
            string code = SecurityImporterBase.ResolveSecurityCode(ref settings, ticker, description, null);
            // The single & evaluates IsMatch even when applyAlias is false. The code is replaced
            // only when both are true.
            if (IxroLio.Portfolio.Resources.Import.IsMatch<string, string>(code, frmHedgeSettings.GetText(634195990, 5, 9, 6), '̸', 783) & applyAlias)
                code = ctlGreeksHistogram.GetText(0, 205945582, 0);

            // Any code that fails this match stops the import. The ticker is added to an error
            // text, logged, shown to the user in a message box, and null is returned.
            if (!IxroLio.Portfolio.Resources.Import.IsMatch<string, string>(code, ctlGreeksHistogram.GetText(0, 205945582, 13), 'ś', 364))
            {
                string message = ExecutionHelper.Concat<object, string>(KeyHelpers.GetText(5, 4L, 5, 1133357378), ticker, '\u0099', 237);
                OptionPanelState.LogError<Logger, object>(RenameDialog.GetLogger('ɧ', 538), message, 899, 916);
                ctlCashFlowByExpiryHistogram.ShowMessage<IWin32Window, string, string>(IxroLio.Portfolio.Resources.Import.GetOwnerWindow(description, 3, 375084375, null), message, true, null, '̎', 882);
                return null;
            } // Chiusura if

            var pair = new FXPairIdentifier(ticker);
            // A non-blank settings.Prefix that differs from the pair's premium currency switches
            // all three conventions to the domestic set together.
            if (!BloombergStrategyImporter2.IsBlankText<string>(settings.Prefix, 442, 'Ƹ')
                && PortfolioAnalysisControl.IsDifferent<string, string>(PortfolioLine.GetPremiumCurrency<FXPairIdentifier>(pair, 622, 530), settings.Prefix, 556, 567))
            {
                premium = FXPremiumConvention.DOMESTIC_PER_FOREIGN;
                delta = FXDeltaConvention.DELTA_SPOT_PIPS;
                payment = FXPaymentForeignDomesticEnum.DOMESTIC;
            } // Chiusura if

            // Point value and lot size of 1 mean prices and quantities carry no contract scaling.
            // The ticker serves as name, symbol and import ticker.
            var symbol = new SymbolSelection();
            PortfolioGridControl.SetSymbolName<SymbolSelection, string>(symbol, ticker, 216, 'à');
            symbol.Symbol = ticker;
            symbol.PointValue = 1;
            symbol.LotSize = 1;
            symbol.ImportTicker = ticker;

            var underlying = new UnderlyingCurrencyCross();
            RenameDialog2.SetSymbol<SymbolSelection, Security>(underlying, symbol, 'ǡ', 511);

            AxisHelper.Initialize<Underlying>(underlying, '*', 92);
            // The underlying is added to the context before its conventions are set, so the
            // configuration below changes the registered object.
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.TryAddSecurity<Security, StrategyContext>(context, underlying, 436, 467);

            // Because notionalMode is by ref, the caller also sees Currency when it passed
            // Undefined.
            if (notionalMode == NotionalMode.Undefined)
                notionalMode = NotionalMode.Currency;

            if (premiumConvention.HasValue)
                premium = premiumConvention.Value;

            if (deltaConvention.HasValue)
                delta = deltaConvention.Value;

            PortfolioColorPanel.LogDebug<Logger, string, object, object, object>(RenameDialog.GetLogger('ɩ', 532), frmHedgeSettings.GetText(634195986, 8, 14, 3), ticker, premium.ToString(), delta.ToString(), 274, 334);

            PortfolioMarginsSettingsControl.SetOptionPremiumConvention<Security>(underlying, premium, '˨', 754);
            SecurityImporterBase.SetDeltaConvention<Security>(underlying, delta, '̣', 854);
            PortfolioAnalysisControl2.SetPaymentForeignDomestic<Security>(underlying, payment, 783, 863);
            // A precision of 8 decimals matches the 1e-08 minimum tick.
            ChartTextHelper.SetPrecision<Security>(underlying, 8, 750, 700);
            HistoryChartForm.ApplyFixedMinTick<Security>(underlying, 1e-08, 284, 267);

            // The simulation step is 5% of a valid last price, for example 1.25 gives 0.0625. If
            // no valid price is available, it falls back to 0.5.
            var step = 0.5;
            if (IxroLio.Portfolio.Resources.Import.IsValidPrice(IxroLio.Portfolio.Resources.Import.GetLastPrice<Security>(underlying, 199, 241), 643, 'ʶ'))
                step = IxroLio.Portfolio.Resources.Import.GetLastPrice<Security>(underlying, 689, 647) * 0.05;

            ctlSimulationSummary.SetSimulationRange<Underlying>(underlying, 20d, step, 83, 2);
            ctlCashFlowByExpiryHistogram.SetNotionalMode<Security>(underlying, notionalMode, '͵', '̬');

            // settings.Unit comes first, with settings.Prefix as a fallback. If both are blank,
            // the symbol currency is left unchanged.
            var currency = settings.Unit;
            if (BloombergStrategyImporter2.IsBlankText<string>(currency, 1004, 'Ϯ'))
                currency = settings.Prefix;

            if (!BloombergStrategyImporter2.IsBlankText<string>(currency, 109, 'o'))
            {
                // The currency symbol is set only when a region name is found, but Currency is
                // assigned either way.
                if (RegionNameMap.TryGetRegionName(currency, out string region))
                    PortfolioGridControl.SetCurrencySymbol<string>(ChartTextHelper.GetSymbol<Security>(underlying, 812, 864), region, 106, 14);

                underlying.Symbol.Currency = currency;
            } // Chiusura if

            if (bloombergData != null)
            {
                #region Multiplier Adjustments
                // Only the first matching entry is applied, so dictionary enumeration order
                // decides between overlapping patterns. Null entries and null patterns are
                // skipped. Regex.IsMatch throws ArgumentNullException if settings.Note is null.
                if (bloombergData.Multipliers != null)
                    foreach (KeyValuePair<string, DbBloombergMultipliers> multiplier in bloombergData.Multipliers)
                    {
                        if (multiplier.Value == null)
                            continue;

                        if (multiplier.Value.Regex == null)
                            continue;

                        if (multiplier.Value.Regex.IsMatch(settings.Note))
                        {
                            underlying.VegaMultiplier = multiplier.Value.VegaMultiplier;
                            break;
                        } // Chiusura if

                    } // Chiusura loop
                #endregion Multiplier Adjustments

                #region Has No history ?
                // Unlike the multiplier loop, this one matches against the symbol name. The first
                // match supplies fixed historical volatility and standard deviation.
                if (bloombergData.NoHistory != null)
                    foreach (KeyValuePair<string, DbBloombergNoHistory> noHistory in bloombergData.NoHistory)
                    {
                        if (noHistory.Value == null)
                            continue;

                        if (noHistory.Value.Regex == null)
                            continue;

                        if (noHistory.Value.Regex.IsMatch(underlying.Symbol.Name))
                        {
                            underlying.SetHistoricalVolatilityStandardDeviation(noHistory.Value.HistoricalVolatility, noHistory.Value.StandardDeviation);
                            break;
                        } // Chiusura if
                    } // Chiusura loop
                #endregion Has No history ?
            } // Chiusura if (bloombergData != null)

            // Any null return happens in the guards above, so reaching this line always yields a
            // configured and registered underlying.
            return underlying;
        }
    }

}
