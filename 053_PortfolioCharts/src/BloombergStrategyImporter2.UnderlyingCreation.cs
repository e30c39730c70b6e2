/*
 * Builds the underlying security for an imported Bloomberg strategy leg. CreateUnderlying checks
 * the context and option settings, then resolves a security code and compares it against fixed
 * codes to build a future, index, stock or bond, each with its own SymbolSelection. Every
 * underlying built this way is added to the strategy context and given the same price precision,
 * volatility, notional mode and currency settings. When Bloomberg data is supplied, its rules can
 * then override the vega multiplier and the historical volatility.
 */
namespace PortfolioCharts;

using System;
using System.Globalization;
using System.Text.RegularExpressions;

using zalneBex;
using galdaLio;
using galdaLio.BloombergImport;

using DataFeed;

using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;

using ImportHelpers = IxroLio.Portfolio.Resources.Import;

internal sealed partial class BloombergStrategyImporter2 : SecurityImporterBase {

	/// <summary>
	/// Returns null, without touching the context, when the inputs fail the opening check, the
	/// security code matches no branch, or a future has no usable expiry. notionalMode is passed by
	/// ref because the bond branch forces it to Nominal, and the caller sees that change.
	/// </summary>
	public override Underlying CreateUnderlying(
		ref StrategyContext context,
		string ticker,
		string description,
		ref OptionPanelState settings,
		object source,
		ref NotionalMode notionalMode,
		FXPremiumConvention? premiumConvention,
		FXDeltaConvention? deltaConvention,
		DbBloombergData bloombergData,
		bool isHedge
	) {

		// Null context, null settings, or a context that fails the negated IsUnavailable check all
		// lead to the same logged error and a null result.
		if (context == null || !CashFlowValueResolver.IsUnavailable<StrategyContext>(context, 'ɏ', 'Ʉ') || settings == null) {
			OptionPanelState.LogError<Logger, object>(RenameDialog.GetLogger('ƙ', 484), ImportHelpers.DateFormatPattern(description, 7, 375084601, null), 441, 430);
			return null;
		}

		Security security = null;
		string securityType = ResolveSecurityCode(ref settings, ticker, description, source);

		// Future branch. The point value starts from settings.Baseline and may be replaced by
		// settings.Opacity before it is scaled for notional mode.
		if (ImportHelpers.ႠႠ<string, string>(securityType, frmHedgeSettings.Ⴓ(634195988, 7, 8, 9), 'Ώ', 952)) {
			DateTime expiry = settings.EndDate;
			double multiplier = settings.Baseline;
			bool useOpacity = false;

			// For this tooltip value, Opacity is used unless an import rule with no
			// AvoidNotionalDelta, or a zero one, has a regex matching settings.Note. Rules with a
			// nonzero AvoidNotionalDelta are skipped, and the first matching rule ends the search.
			if (ImportHelpers.ႠႠ<string, string>(settings.Tooltip, KeyHelpers.ႨႨ(6, 5L, 6, 1133357548), 'ʄ', 691)) {
				useOpacity = true;

				if (bloombergData != null && CashFlowValueResolver.GetBloombergImport<DbBloombergData>(bloombergData, '̆', 887) != null) {
					var imports = CashFlowValueResolver.GetBloombergImport<DbBloombergData>(bloombergData, 'o', 30);

					foreach (var import in imports) {
						if (import == null || PortfolioSettingsControl3.GetRegex<DbBloombergImport>(import, 138, 236) == null)
							continue;

						if (import.AvoidNotionalDelta.HasValue && import.AvoidNotionalDelta.Value != 0)
							continue;

						if (frmHedgeSettings.ႠႨ<string, Regex>(PortfolioSettingsControl3.GetRegex<DbBloombergImport>(import, 650, 748), settings.Note, 1018, 'Ϯ')) {
							useOpacity = false;
							break;
						}
					}
				}
			} else if (ImportHelpers.ႠႠ<string, string>(settings.Tooltip, ctlCommitmentPieChart.DecodeString(1864659148, 8, null), 'Δ', 931)) {
				// For the other tooltip value, the decision rests only on
				// ImportHelpers.IsValidNumber applied to settings.Opacity. Any other tooltip keeps
				// Baseline.
				useOpacity = ImportHelpers.IsValidNumber(settings.Opacity, 606, 'ɫ');
			}

			if (useOpacity) {
				multiplier = settings.Opacity;

				if (bloombergData != null && ctlStrategiesQuickAlerts.GetBloombergMultipliers<DbBloombergData>(bloombergData, 360, 'Ŀ') != null) {
					var multipliers = ctlStrategiesQuickAlerts.GetBloombergMultipliers<DbBloombergData>(bloombergData, 309, 'Ţ');

					// Only the first rule whose regex matches settings.Note is applied. If its
					// GetUseDeltaRatio result is 0, the multiplier falls back to Baseline.
					// Otherwise Opacity stays.
					foreach (var rule in multipliers) {
						if (rule == null || ctlCommitmentPieChart.GetRegex<DbBloombergMultipliers>(rule, 686, 683) == null)
							continue;

						if (!frmHedgeSettings.ႠႨ<string, Regex>(ctlCommitmentPieChart.GetRegex<DbBloombergMultipliers>(rule, 991, 986), settings.Note, 76, 'X'))
							continue;

						if (LabelStyleSetter.GetUseDeltaRatio<DbBloombergMultipliers>(rule, 827, 848) == 0)
							multiplier = settings.Baseline;
						break;
					}
				}
			}

			// Both values stay NaN in Units mode and are still stored on the symbol as
			// ImportMultiplier and ImportContractSize.
			double contractSize = double.NaN;
			double priceMultiplier = double.NaN;

			if (notionalMode != NotionalMode.Units) {
				contractSize = settings.Spread;
				priceMultiplier = settings.Offset;

				// The multiplier is scaled only when both values pass the ExecutionHelper checks
				// and are positive after ApplyRounding. For example, multiplier 10, Offset 50 and
				// Spread 100 give 10 * 50 / 100 = 5.
				if (!ExecutionHelper.ႠႠ(contractSize, 111, 6) && !ExecutionHelper.ႠႠ(priceMultiplier, 0, 105)
					&& PortfolioAnalysisControl2.ApplyRounding(contractSize, 256, 'ď') > double.Epsilon
					&& PortfolioAnalysisControl2.ApplyRounding(priceMultiplier, 561, 'Ⱦ') > double.Epsilon) {
					multiplier = multiplier * PortfolioAnalysisControl2.ApplyRounding(priceMultiplier, 644, 'ʋ') / PortfolioAnalysisControl2.ApplyRounding(contractSize, 854, '͙');
				}
			}

			DateTime referenceDate = GallalorImport.GetEmptyDate('³', 240);

			// A multiplier that fails the check is logged against settings.Caption and replaced by
			// 1, so the import continues.
			if (!ImportHelpers.IsValidNumber(multiplier, 404, 'ơ')) {
				ctlCommitmentPieChart.ErrorFormat<object, string, Logger>(RenameDialog.GetLogger('ϴ', 905), ctlGreeksHistogram.ႳႨ(1085296222, null, 1, typeof(ChartPartControl.SliderMode)), settings.Caption, 777, 865);
				multiplier = 1d;
			}

			// An expiry on the same date as GallalorImport.GetEmptyDate aborts the future. This
			// happens before anything is added to the context.
			if (PortfolioGridControl.AreSameDate(expiry, referenceDate, '.', 55)) {
				ctlCommitmentPieChart.ErrorFormat<object, string, Logger>(RenameDialog.GetLogger('Ŋ', 311), ctlGreeksHistogram.Ⴈ(6, 205946204, 6), settings.Caption, 26, 114);
				return null;
			}

			var symbol = new SymbolSelection();
			PortfolioGridControl.SetSymbolName<SymbolSelection, string>(symbol, ticker, 775, '̿');
			symbol.LotSize = 1d;
			symbol.PointValue = PortfolioAnalysisControl2.ApplyRounding(multiplier, 283, 'Ĕ');
			symbol.ImportTicker = ticker;
			symbol.ImportMultiplier = priceMultiplier;
			symbol.ImportContractSize = contractSize;

			var future = new UnderlyingFuture();
			ChartPartControl2.ApplySecurityName<string, Security>(future, ticker, 706, 695);
			ChartSettingsHelper.SetExpiryDate<Security>(future, expiry, 140, 232);
			ChartPartControl.ApplyRiskFreeRate<UnderlyingFuture>(future, BloombergStrategyImporter.ComputeRiskAdjustedRate(29, 0), 492, 486);
			RenameDialog2.SetSymbol<SymbolSelection, Security>(future, symbol, 'ĺ', 292);
			// The future is linked to the context's main underlying, which the index, stock and
			// bond branches do not do.
			RenameDialog2.SetUnderlying<Underlying, UnderlyingFuture>(future, SuspendedContextPair.GetMainUnderlying<StrategyContext>(context, 452, 493), 770, '̡');
			security = future;
		} else if (ImportHelpers.ႠႠ<string, string>(securityType, ctlGreeksHistogram.Ⴈ(3, 205945581, 14), 'ȓ', 548)) {
			var symbol = new SymbolSelection();
			PortfolioGridControl.SetSymbolName<SymbolSelection, string>(symbol, ticker, 651, 'ʳ');
			symbol.Symbol = ticker;
			symbol.PointValue = 1d;
			symbol.LotSize = 1d;
			symbol.ImportTicker = ticker;

			var index = new UnderlyingIndex();
			RenameDialog2.SetSymbol<SymbolSelection, Security>(index, symbol, 'ȷ', 553);
			security = index;
		} else if (ImportHelpers.ႠႠ<string, string>(securityType, LabelStyleSetter.Ⴐ(424912477, 12L, 8), 'ͯ', 856)
			|| ImportHelpers.ႠႠ<string, string>(securityType, frmHedgeSettings.Ⴓ(634196091, 3, 14, 0), 'ù', 206)) {
			var symbol = new SymbolSelection { Name = ticker, Symbol = ticker, PointValue = 1d, LotSize = 1d, ImportTicker = ticker };

			Security stock = new UnderlyingStock();
			stock.Symbol = symbol;
			security = stock;
		} else if (ImportHelpers.ႠႠ<string, string>(securityType, KeyHelpers.ႨႨ(3, 10L, 4, 1133357462), 'Ǹ', 463)) {
			// Bond branch. The coupon comes from settings.Threshold when that passes the check.
			double coupon = 0d;
			double threshold = settings.Threshold;

			if (!ExecutionHelper.ႠႠ(threshold, 352, 265)) {
				coupon = threshold;
			} else if (!IsBlankText<string>(description, 1019, 'Ϲ')) {
				// Otherwise the last space-separated token of the description is parsed, first
				// with one culture and then with another. If both parses fail, the coupon is 0. A
				// null or empty split also leaves it at 0.
				var parts = (string[])HedgeColorSettingsControl.SplitText<string>(description, new[] { ' ' }, StringSplitOptions.None, 794, 809);

				if (parts != null && parts.Length != 0
					&& !StrategyHedgeForm.TryParseNumber<IFormatProvider, string>(parts[parts.Length - 1], NumberStyles.Any, PayoffSettingsPanel.GetCulture('ʳ', 709), ref coupon, 434, 'Ǘ')
					&& !StrategyHedgeForm.TryParseNumber<IFormatProvider, string>(parts[parts.Length - 1], NumberStyles.Any, RenameDialog2.GetCurrentCulture('ʅ', 703), ref coupon, 460, 'Ʃ')) {
					coupon = 0d;
				}
			}

			// settings.Caption becomes the import ticker, and the plain ticker is used only when
			// the caption is blank.
			string importTicker = settings.Caption;
			if (IsBlankText<string>(importTicker, 413, 'Ɵ'))
				importTicker = ticker;

			double pointValue = settings.Baseline;

			if (notionalMode != NotionalMode.Units) {
				double contractSize = settings.Spread;
				double priceMultiplier = settings.Offset;

				if (!ExecutionHelper.ႠႠ(contractSize, 621, 516) && !ExecutionHelper.ႠႠ(priceMultiplier, 641, 744)
					&& PortfolioAnalysisControl2.ApplyRounding(contractSize, 865, 'ͮ') > double.Epsilon
					&& PortfolioAnalysisControl2.ApplyRounding(priceMultiplier, 7, '\u0008') > double.Epsilon) {
					pointValue = pointValue * PortfolioAnalysisControl2.ApplyRounding(priceMultiplier, 262, 'ĉ') / PortfolioAnalysisControl2.ApplyRounding(contractSize, 752, '˿');
				}
			}

			// The point value is scaled the same way as for futures and then divided by 100. For
			// example, Baseline 1000 in Units mode gives 10.
			pointValue *= 0.01;

			var symbol = new SymbolSelection();
			PortfolioGridControl.SetSymbolName<SymbolSelection, string>(symbol, ticker, 283, 'ģ');
			symbol.Symbol = ticker;
			symbol.PointValue = pointValue;
			symbol.LotSize = 1d;
			symbol.ImportTicker = importTicker;

			Security bond = new UnderlyingBond();
			bond.Symbol = symbol;
			bond.Coupon = coupon;
			security = bond;

			// Bonds always use Nominal notional mode, whatever mode was passed in.
			notionalMode = NotionalMode.Nominal;
		} else {
			// An unmatched security code is logged with the same message used for invalid inputs.
			OptionPanelState.LogError<Logger, object>(RenameDialog.GetLogger('ƙ', 484), ImportHelpers.DateFormatPattern(description, 7, 375084601, null), 441, 430);
			return null;
		}

		// If the built security is not an Underlying, null is returned before the context is
		// changed.
		var underlying = security as Underlying;
		if (underlying == null)
			return null;

		// The download thread is stopped before the underlying is registered. Precision is then
		// fixed at 8 digits with a matching 1e-08 tick.
		underlying.AbortDownloadThread();
		context.AddSecurity(underlying);
		underlying.SetFixedPriceDecimalDigits(8);
		underlying.SetFixedMinTick(1e-08);

		// The default standard deviation is 0.5, or 5% of a valid last price, so Last 200 gives
		// 10. It is paired with a historical volatility of 20 unless a no-history rule overrides
		// both.
		double standardDeviation = 0.5;
		if (calneVo.Extensions.IsValidPrice(underlying.Last))
			standardDeviation = underlying.Last * 0.05;

		underlying.SetHistoricalVolatilityStandardDeviation(20d, standardDeviation);
		underlying.NotionalMode = notionalMode;

		// settings.Unit is preferred and settings.Prefix is the fallback. Currency and its symbol
		// are set together, and only when RegionNameMap knows the code.
		string currency = settings.Unit;
		if (string.IsNullOrEmpty(currency))
			currency = settings.Prefix;

		if (!string.IsNullOrEmpty(currency) && RegionNameMap.TryGetRegionName(currency, out string currencySymbol)) {
			underlying.Symbol.CurrencySymbol = currencySymbol;
			underlying.Symbol.Currency = currency;
		}

		// Without Bloomberg data the common defaults are final.
		if (bloombergData == null)
			return underlying;

		// custom multipliers
		if (bloombergData.Multipliers != null) {
			// The first multiplier whose regex matches settings.Note sets VegaMultiplier. Later
			// matches are ignored.
			foreach (var mul in bloombergData.Multipliers) {
				if (mul.Value == null || mul.Value.Regex == null || !mul.Value.Regex.IsMatch(settings.Note))
					continue;

				underlying.VegaMultiplier = mul.Value.VegaMultiplier;
				break;
			}
		}

		// custom vols
		if (bloombergData.NoHistory != null) {
			// Matching here is done against the symbol name, not the note. The first match
			// replaces both historical volatility and standard deviation set above.
			foreach (var nohis in bloombergData.NoHistory) {
				if (nohis.Value == null || nohis.Value.Regex == null || !nohis.Value.Regex.IsMatch(underlying.Symbol.Name))
					continue;

				underlying.SetHistoricalVolatilityStandardDeviation(nohis.Value.HistoricalVolatility, nohis.Value.StandardDeviation);
				break;
			}
		}

		return underlying;
	}
}
