/*
 * Builds a currency-cross underlying for an FX symbol, registers it with the strategy context and
 * configures it for option pricing. The input text is checked first: a mismatch is logged, shown
 * in an error dialog and yields null. Otherwise the premium, delta and payment conventions are
 * chosen from the pair and the state's currency, and the symbol selection and cross are created
 * and added to the context. Explicit conventions, price precision, volatility defaults, notional
 * mode and currency are then applied. Optional Bloomberg data can then set the vega multiplier and
 * replace the volatility defaults, with the first matching rule winning in each case.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
	internal sealed partial class SecurityFactory : SecurityPricer
	{
		/// <summary>
		/// Returns null when the context is null or reported disposed, when state is null, or when
		/// the text check fails. The premium and delta conventions can be overridden by the caller,
		/// but the payment convention has no such argument.
		/// </summary>
		public override Underlying BuildUnderlying(ref StrategyContext context, string symbol, string key, ref OptionPanelState state, object item, ref NotionalMode notionalMode, FXPremiumConvention? premiumConvention, FXDeltaConvention? deltaConvention, DbBloombergData bloombergData, bool mapAlias)
		{
			if (context == null || StrategyHelpers.GetIsDisposed<StrategyContext>(context, '¶', 134) || state == null)
			{
				return null;
			}
			FXPremiumConvention fXPremiumConvention = FXPremiumConvention.DOMESTIC_PER_FOREIGN;
			FXDeltaConvention fXDeltaConvention = FXDeltaConvention.DELTA_SPOT_PIPS;
			FXPaymentForeignDomesticEnum pAYMENT_FOREIGN_DOMESTIC = FXPaymentForeignDomesticEnum.DOMESTIC;
			Security security = null;
			// When mapAlias is true, one specific converted value is swapped for another before
			// the check below, so both values are accepted.
			string text = SecurityPricer.ConvertToText(ref state, symbol, key, null);
			if (PortfolioTabsControl.AreStringsEqual(text, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(7, 1271193113, null, typeof(IxroLio.Portfolio.Import.GallalorImport)), 579, 558) && mapAlias)
			{
				text = ChartElementHelper.ႥႷ(2, 7, typeof(PortfolioChartControl.ChartDataState), 27349767);
			}
			// Any other text stops the build before anything is created or added to the context.
			// The message includes the symbol.
			if (!PortfolioTabsControl.AreStringsEqual(text, ChartElementHelper.ႥႷ(0, 4, typeof(IxroLio.Portfolio.Import.GallalorImportPhysical), 27349764), 913, 1020))
			{
				string message = IxroLio.Portfolio.Import.CsvImport.Format<string, object>(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409133, 1, 2), symbol, 'Ƙ', 'Ǚ');
				ChartPartControl2.LogDebug<Logger, object>(BloombergImportForm.GetDebugLogger(927, 954), message, 'ˏ', 761);
				BloombergImportForm.ShowTaskErrorDialog<string, string, IWin32Window>(ChartPartControl2.DecodeString(3, 1813049458, typeof(ItemPickerForm.IdentitySelector), 8L), message, true, null, 'ɟ', 624);
				return null;
			}
			// The pair's first currency is what gets compared with state.Currency.
			FXPairIdentifier pair = new FXPairIdentifier(symbol);
			// When a currency is set and the check against the pair passes, all three conventions
			// switch together: percent-foreign premium, premium-adjusted spot delta and
			// foreign-currency payment. Without a currency, the DOMESTIC_PER_FOREIGN, DELTA_SPOT_PIPS and
			// DomesticCurrency defaults stand.
			if (!IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ<string>(state.Currency, 'ƚ', 'Ǐ') && ChartAccess.ႭႷ<string, string>(ChartHelper.GetCCY1<FXPairIdentifier>(pair, 796, 864), state.Currency, 905, 'ϙ'))
			{
				fXPremiumConvention = FXPremiumConvention.PERCENT_FOREIGN;
				fXDeltaConvention = FXDeltaConvention.SpotPremiumAdjusted;
				pAYMENT_FOREIGN_DOMESTIC = FXPaymentForeignDomesticEnum.FOREIGN;
			}
			SymbolSelection selection = new SymbolSelection();
			PortfolioSettingsPanel4.SetSymbolName(selection, symbol, 423, 453);
			selection.Symbol = symbol;
			// Point value and lot size are both fixed at 1.0 for every cross built here.
			selection.PointValue = 1.0;
			selection.LotSize = 1.0;
			selection.ImportTicker = symbol;
			UnderlyingCurrencyCross cross = new UnderlyingCurrencyCross();
			VarSettingsControl.SetSymbol<SymbolSelection, Security>(cross, selection, 822, 787);
			security = cross;
			// The cast back from Security is guarded; a failed cast returns null before the
			// context is touched.
			Underlying underlying = security as Underlying;
			if (underlying == null)
			{
				return null;
			}
			ChartPartControl3.AbortUnderlyingDownload<Underlying>(underlying, 1017, 980);
			// The underlying is registered here, before any of its conventions or settings below
			// are applied.
			ComparisonHelper.AddSecurity<Security, StrategyContext>(context, underlying, 'Ý', 213);
			// Undefined becomes Currency. Because notionalMode is passed by ref, the caller also
			// sees the resolved mode.
			if (notionalMode == NotionalMode.Undefined)
			{
				notionalMode = NotionalMode.Currency;
			}
			// Caller overrides replace the currency-based choice one field at a time. For example,
			// if the currency matches but deltaConvention is DELTA_SPOT_PIPS, the result is
			// PERCENT_FOREIGN premium with spot-pips delta, while payment stays FOREIGN.
			if (premiumConvention.HasValue)
			{
				fXPremiumConvention = premiumConvention.Value;
			}
			if (deltaConvention.HasValue)
			{
				fXDeltaConvention = deltaConvention.Value;
			}
			SuspendedContextPair.LogDebug<Logger, object, object, string, object>(BloombergImportForm.GetDebugLogger(769, 804), IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(3, 1271193102, null, typeof(GridPartControl.CellClickHandler)), symbol, fXPremiumConvention.ToString(), fXDeltaConvention.ToString(), 'ˬ', 731);
			SimulationAnalysisView.SetOptionPremiumConvention<Security>(underlying, fXPremiumConvention, 346, 'Ŋ');
			ChartHelper.SetOptionDeltaConvention<Security>(underlying, fXDeltaConvention, 427, 439);
			IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.SetOptionPaymentForeignDomestic<Security>(underlying, pAYMENT_FOREIGN_DOMESTIC, 217, '£');
			// Eight decimals and a minimum tick of 1E-08 agree, so one tick is one unit in the
			// eighth decimal place.
			PayoffSettingsPanel.SetPriceDecimals<Security>(underlying, 8, 'ʚ', 'ˌ');
			IxroLio.Portfolio.Resources.Controls.ctlPortfolio.SetFixedMinTick<Security>(underlying, 1E-08, 'Ĺ', 284);
			// The default deviation of 0.5 is replaced by 5% of the last price when the check on
			// that price passes; a last price of 1.25 gives 0.0625. It is used with a historical
			// volatility of 20.0.
			double standardDeviation = 0.5;
			if (AxisAccess.ႰႰ(CurrencyRateControl.GetLastPrice<Security>(underlying, 'ƅ', 487), 794, 830))
			{
				standardDeviation = CurrencyRateControl.GetLastPrice<Security>(underlying, 'ϴ', 918) * 0.05;
			}
			IxroLio.Portfolio.Resources.Controls.Simulation.SetHistoricalVolatilityStandardDeviation<Underlying>(underlying, 20.0, standardDeviation, 993, 1009);
			BloombergUnderlyingFactory.SetNotionalMode<Security>(underlying, notionalMode, 667, 644);
			// The tooltip is preferred as the currency, with state.Currency as the fallback.
			// Symbol.Currency is set even when RegionCodeMap has no name for the currency; only
			// the currency symbol is skipped then.
			string currency = state.Tooltip;
			if (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ<string>(currency, 'ƾ', 'ǫ'))
			{
				currency = state.Currency;
			}
			if (!IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ<string>(currency, 'ύ', 'Θ'))
			{
				string name;
				if (RegionCodeMap.TryGetName(currency, out name))
				{
					PayoffColorPanel.SetCurrencySymbol<string, SymbolSelection>(StrategyChartPart.GetSymbolSelection<Security>(underlying, 1008, 1022), name, '̉', '͚');
				}
				underlying.Symbol.Currency = currency;
			}
			// Without Bloomberg data, the defaults set above are final.
			if (bloombergData == null)
			{
				return underlying;
			}
			if (bloombergData.Multipliers != null)
			{
				// Entries are tried in the dictionary's enumeration order against state.Category.
				// Null entries and null regexes are skipped, and a run with no match leaves
				// VegaMultiplier unchanged.
				foreach (KeyValuePair<string, DbBloombergMultipliers> multiplier in bloombergData.Multipliers)
				{
					if (multiplier.Value == null || multiplier.Value.Regex == null || !multiplier.Value.Regex.IsMatch(state.Category))
					{
						continue;
					}
					underlying.VegaMultiplier = multiplier.Value.VegaMultiplier;
					break;
				}
			}
			if (bloombergData.NoHistory == null)
			{
				return underlying;
			}
			// These rules match on the symbol name rather than the category. The first match
			// overwrites the 20.0 volatility and the deviation set earlier.
			foreach (KeyValuePair<string, DbBloombergNoHistory> noHistory in bloombergData.NoHistory)
			{
				if (noHistory.Value == null || noHistory.Value.Regex == null || !noHistory.Value.Regex.IsMatch(underlying.Symbol.Name))
				{
					continue;
				}
				underlying.SetHistoricalVolatilityStandardDeviation(noHistory.Value.HistoricalVolatility, noHistory.Value.StandardDeviation);
				break;
			}
			return underlying;
		}
	}
}
