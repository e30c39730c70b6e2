/*
 * Turns an imported option leg into an FX currency-cross underlying, or returns null. It validates
 * the inputs and accepts only two security-type labels. It then picks premium, delta and payment
 * conventions from the leg, and lets any conventions the caller supplies override them. Next it
 * registers the security in the strategy context and sets price precision, volatility, notional
 * mode and currency region. If import data is supplied, regex rules in that data can set a vega
 * multiplier and fixed historical volatility.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using zalneBex;
using elbeRen.FX;
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts {
	internal partial class BloombergImportRule : UnderlyingSecurityFactory {
		/// <summary>
		/// Returns null when the context or leg is missing, when the context check fails, or when
		/// the security type is not recognised. The notionalMode argument is a ref and may be
		/// written back to the caller.
		/// </summary>
		public override Underlying CreateUnderlying(ref StrategyContext context, string symbol, string ticker, ref OptionLegModel leg, object data, ref DataFeed.NotionalMode notionalMode, DataFeed.FXPremiumConvention? premiumConvention, DataFeed.FXDeltaConvention? deltaConvention, DataFeed.FXPremiumConvention? secondaryPremiumConvention, DbBloombergData bloombergData, bool overrideType) {
			if (context == null) {
				return null;
			}
			if (Simulation.IsContextInvalid<StrategyContext>(context, 351, 272)) {
				return null;
			}
			if (leg == null) {
				return null;
			}
			// These are the starting conventions. The leg-description branch below may replace
			// them, and any non-null caller values replace them last.
			DataFeed.FXPremiumConvention optionPremiumConvention = DataFeed.FXPremiumConvention.FORWARD_NOT_ADJUSTED;
			DataFeed.FXDeltaConvention optionDeltaConvention = DataFeed.FXDeltaConvention.NotionalPips;
			DataFeed.FXPremiumConvention optionSecondaryPremiumConvention = DataFeed.FXPremiumConvention.FORWARD_NOT_ADJUSTED;
			elbeRen.FXPaymentForeignDomesticEnum paymentForeignDomestic = elbeRen.FXPaymentForeignDomesticEnum.Foreign;
			Underlying underlying;

			string securityType = UnderlyingSecurityFactory.GetSecurityTypeLabel(ref leg, symbol, ticker, null);
			// The single & evaluates both operands. The label is swapped only when the type
			// matches and overrideType is true.
			if (ctlGreeksHistogram.AreEqual<string, string>(securityType, PortfolioWorkspaceControl.LookupStringB('\\', 0, 864653095), 627, 527) & overrideType) {
				securityType = HedgeSettingsPanel.DecryptString(1272593424, 7, typeof(HedgeSummaryPanel.ChartHolder));
			}

			// Only these two labels produce a currency cross. Every other type is logged, shown in
			// an error form, and returns null.
			if (ctlGreeksHistogram.AreEqual<string, string>(securityType, PortfolioRecord.DecodeString(null, 8, 491053507, '³'), 137, 245)
				|| ctlGreeksHistogram.AreEqual<string, string>(securityType, HedgeSettingsPanel.DecryptString(1272593424, 7, typeof(ChartPartControl)), 942, 978)) {
				FXPairIdentifier pair = new FXPairIdentifier(symbol);
				// This switch applies only when the leg description is non-empty and the
				// comparison with the pair's premium currency fails. It moves all four values to
				// their spot-adjusted, forward-delta and domestic forms together.
				if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(leg.Description, 14, 'X')
					&& !ctlCashFlowByExpiryHistogram.IsSame<string, string>(PortfolioPanel.GetPremiumCurrency<FXPairIdentifier>(pair, '\u001D', 11), leg.Description, 98, 93)) {
					optionPremiumConvention = DataFeed.FXPremiumConvention.SPOT_ADJUSTED;
					optionDeltaConvention = DataFeed.FXDeltaConvention.ForwardDelta;
					optionSecondaryPremiumConvention = DataFeed.FXPremiumConvention.SPOT_ADJUSTED;
					paymentForeignDomestic = elbeRen.FXPaymentForeignDomesticEnum.Domestic;
				}
				// This check runs after the description branch, so for this label the
				// premium-adjusted forward delta wins over ForwardDelta.
				if (ctlGreeksHistogram.AreEqual<string, string>(securityType, PortfolioRecord.DecodeString(null, 4, 491053519, 'b'), 918, 1002)) {
					optionDeltaConvention = DataFeed.FXDeltaConvention.ForwardDeltaPremiumAdjusted;
				}

				// Point value and lot size of 1 mean the cross is priced per unit, and the symbol
				// doubles as the import ticker.
				DataFeed.SymbolSelection selection = new DataFeed.SymbolSelection();
				PortfolioWorkspace.SetSymbolName<DataFeed.SymbolSelection, string>(selection, symbol, '{', 115);
				selection.Symbol = symbol;
				selection.PointValue = 1.0;
				selection.LotSize = 1.0;
				selection.ImportTicker = symbol;

				UnderlyingCurrencyCross currencyCross = new UnderlyingCurrencyCross();
				FormRenameStrategy.AssignSymbol<Security, DataFeed.SymbolSelection>(currencyCross, selection, 341, 'Ň');
				underlying = currencyCross;
			}
			else {
				string message = (string)StateCodeAttribute.FormatText<object, string>(CorrelationPartControl.ResolveText(14, null, 5, 659709806), symbol, 'ę', 'ķ');
				HedgeSettingsPanel2.LogDebug<Logger, object>(GallalorImportPhysical.GetLogger(147, '\u0098'), message, '\u0092', '¾');
				ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(HedgeSettingsPanel.DecryptString(1272593625, 8, typeof(ctlViewHistoryMesh.MeshHolder)), message, true, null, 269, 363);
				return null;
			}

			// The underlying is added to the context before any conventions are set on it.
			PortfolioForm.AbortDownload<Underlying>(underlying, 535, 577);
			ctlViewHistoryMesh.TryAddSecurity<Security, StrategyContext>(context, underlying, 661, '˨');

			// The enum's default value counts as "unset". It is replaced with BaseCurrency, and
			// the change reaches the caller through the ref parameter.
			if (notionalMode == default(DataFeed.NotionalMode)) {
				notionalMode = DataFeed.NotionalMode.BaseCurrency;
			}
			if (premiumConvention.HasValue) {
				optionPremiumConvention = premiumConvention.Value;
			}
			if (deltaConvention.HasValue) {
				optionDeltaConvention = deltaConvention.Value;
			}
			if (secondaryPremiumConvention.HasValue) {
				optionSecondaryPremiumConvention = secondaryPremiumConvention.Value;
			}

			PortfolioSettingsPanel.LogDebug<Logger, string>(GallalorImportPhysical.GetLogger(649, 'ʂ'), HedgeHistoryPanel.DecodeString(null, 3, 1728778628, 'a'), new object[] { symbol, optionPremiumConvention.ToString(), optionDeltaConvention.ToString(), optionSecondaryPremiumConvention.ToString() }, 28, '\u0007');

			SimulationOptions.SetOptionPremiumConvention<Security>(underlying, optionPremiumConvention, '̶', 865);
			PortfolioChartPart.SetOptionDeltaConvention<Security>(underlying, optionDeltaConvention, '\0', 54);
			Simulation.SetSecondaryPremiumConvention<Security>(underlying, optionSecondaryPremiumConvention, 165, 'È');
			PayloadAttribute.SetOptionPaymentForeignDomestic<Security>(underlying, paymentForeignDomestic, 'ˇ', 762);
			// The 8 price digits and the 1e-08 minimum tick describe the same precision, 10^-8.
			UnderlyingSecurityFactory.ApplyFixedPriceDigits<Security>(underlying, 8, 159, 254);
			SecurityAdjuster.SetFixedMinTickValue<Security>(underlying, 1e-08, 'Η', 904);

			// The fallback is 0.5. When the price check passes, 5% of the security value is used
			// instead, so a value of 1.25 gives 0.0625.
			double standardDeviation = 0.5;
			if (JsonNetSerializer.CheckPrice(HedgeHistoryPanel.GetSecurityValue<Security>(underlying, 1016, 981), 395, 419)) {
				standardDeviation = HedgeHistoryPanel.GetSecurityValue<Security>(underlying, 247, 218) * 0.05;
			}
			PortfolioForm.SetVolatilityStdDev<Underlying>(underlying, 20.0, standardDeviation, 'Ϟ', 965);
			ChartPartControl.SetNotionalMode<Security>(underlying, notionalMode, 146, 234);

			// The leg Tag is used first and the Description is the fallback. The currency and
			// region are applied only when the region lookup succeeds; otherwise the symbol's
			// currency is left as it is.
			string currency = leg.Tag;
			if (CorrelationSettingsControl.IsNullOrEmptyString<string>(currency, 305, 'ŧ')) {
				currency = leg.Description;
			}
			string region;
			if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(currency, 122, ',') && CurrencyRegionIndex.TryGetRegion(currency, out region)) {
				SimulationOptions.GetSecuritySymbol<Security>(underlying, 788, '̶').CurrencySymbol = region;
				underlying.Symbol.Currency = currency;
			}

			// Without import data the underlying is already fully configured, so it is returned
			// here.
			if (bloombergData == null) {
				return underlying;
			}

			// Entries with a null value or regex are skipped. The first entry, in enumeration
			// order, whose regex matches leg.Strategy sets the vega multiplier, and the loop stops
			// there.
			if (bloombergData.Multipliers != null) {
				foreach (KeyValuePair<string, DbBloombergMultipliers> multiplier in bloombergData.Multipliers) {
					if (multiplier.Value != null && multiplier.Value.Regex != null && multiplier.Value.Regex.IsMatch(leg.Strategy)) {
						underlying.VegaMultiplier = multiplier.Value.VegaMultiplier;
						break;
					}
				}
			}

			// These rules match against the underlying's symbol name, not the strategy. The first
			// match sets both the historical volatility and the standard deviation, replacing the
			// earlier volatility setup.
			if (bloombergData.NoHistory != null) {
				foreach (KeyValuePair<string, DbBloombergNoHistory> noHistory in bloombergData.NoHistory) {
					if (noHistory.Value != null && noHistory.Value.Regex != null && noHistory.Value.Regex.IsMatch(underlying.Symbol.Name)) {
						underlying.SetHistoricalVolatilityStandardDeviation(noHistory.Value.HistoricalVolatility, noHistory.Value.StandardDeviation);
						break;
					}
				}
			}

			return underlying;
		}
	}
}
