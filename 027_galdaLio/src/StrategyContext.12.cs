/*
 * Turns the underlying's volatility and the VaR settings into a scaling factor, then rebuilds a
 * market state's commitment totals and their risk figures from a list of securities.
 * RecalculateExposures zeroes the totals and sums each live security's commitment in asset and
 * base currency, overall and split into two sides. It then scales each sum by the factor from
 * ComputeVarContribution and may swap in stored values when no option is short. Any exception is
 * logged and the totals are zeroed again.
 */
using zalneBex;
using App.Trading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		private double ComputeVarContribution(Underlying underlying)
		{
			if (settings.ႼႳ == null)
			{
				return 0.0;
			}
			if (underlying == null)
			{
				return 0.0;
			}
			if (settings.ႼႳ.HoldingPeriod <= 0)
			{
				// The default is written back into the shared settings, so later calls also use
				// 20.
				settings.ႼႳ.HoldingPeriod = 20;
			}
			double standardDeviation = StrategySettings.GetVARStandardDeviation(settings.ႼႳ.ConfidenceLevel);
			// Volatility is in percent; 20 is used if the call yields null.
			double volatility = underlying?.ႠႭႭ() ?? 20.0;
			// The volatility is divided by 100 to get a fraction, so 20 becomes 0.2. The sqrt(252)
			// divisor treats the period as 252 trading days.
			return standardDeviation * (volatility / 100.0) * OptionBinomialEuropeanCall.Ⴓ(settings.ႼႳ.HoldingPeriod, 468, 'Ƽ') / Math.Sqrt(252.0);
		}

		private void RecalculateExposures(ref MarketState state, IList<Security> securities, Underlying underlying)
		{
			try
			{
				if (state == null)
				{
					return;
				}
				// Totals are zeroed before the early returns, so stale figures never survive a
				// call.
				state.ႷႣ = state.ႼႤ = state.ႳႤ = state.ႼႣ = state.ႳႣ = 0.0;
				state.ႠႨႨ = state.ႠႨႳ = state.ႠႨႠ = state.ႠႨႭ = 0.0;
				state.ႠႳႼ = state.ႠႳႥ = state.ႠႳႤ = state.ႠႳႣ = 0.0;
				if (securities == null || securities.Count < 1 || underlying == null)
				{
					return;
				}
				// Any non-underlying position with negative quantity clears this flag.
				bool noShortOptions = true;
				foreach (Security security in securities)
				{
					if (security == null || security.IsDisposed || security.Quantity == 0.0)
					{
						continue;
					}
					if (!(security is Underlying) && security.Quantity < 0.0)
					{
						noShortOptions = false;
					}
					double value = security.Commitment_AssetCurrency;
					state.ႳႣ += value;
					// Only results of -1 or 1 reach a side bucket; other values count toward the
					// total alone.
					int side = Portfolio.PortfolioViewCommitmentSettings.Ⴈ(value, 56, 89);
					if (side == -1)
					{
						state.ႠႨႭ += value;
					}
					else if (side == 1)
					{
						state.ႠႨႠ += value;
					}
					value = security.Commitment;
					state.ႼႣ += value;
					side = Portfolio.PortfolioViewCommitmentSettings.Ⴈ(value, 719, 686);
					if (side == -1)
					{
						state.ႠႨႨ += value;
					}
					else if (side == 1)
					{
						state.ႠႨႳ += value;
					}
				}
				double contribution = ComputeVarContribution(underlying);
				state.ႳႤ = PersistentTradeList.TransformValue(state.ႳႣ, 489, 'Ƥ') * contribution;
				state.ႼႤ = PersistentTradeList.TransformValue(state.ႼႣ, 532, 'ə') * contribution;
				state.ႠႳႣ = PersistentTradeList.TransformValue(state.ႠႨႭ, 332, 'ā') * contribution;
				state.ႠႳႤ = PersistentTradeList.TransformValue(state.ႠႨႠ, 408, 'Ǖ') * contribution;
				state.ႠႳႥ = PersistentTradeList.TransformValue(state.ႠႨႳ, 376, 'ĵ') * contribution;
				state.ႠႳႼ = PersistentTradeList.TransformValue(state.ႠႨႨ, 721, 'ʜ') * contribution;
				// With no short options, a risk figure above the stored one is replaced by the
				// stored values, and the other two side figures are zeroed.
				if (noShortOptions && PersistentTradeList.TransformValue(state.ႳႤ, 227, '®') > PersistentTradeList.TransformValue(state.ႠႳႠ, 821, '\u0378'))
				{
					state.ႳႤ = PersistentTradeList.TransformValue(state.ႠႳႠ, 785, '͜');
					state.ႠႳႣ = state.ႳႤ;
					state.ႼႤ = PersistentTradeList.TransformValue(state.ႠႳႭ, 992, 'έ');
					state.ႠႳႥ = state.ႼႤ;
					state.ႠႳႼ = state.ႠႳႤ = 0.0;
				}
				// The positive check keeps 252 divided by the period count away from zero.
				if (settings.ႼႤ != null && settings.ႼႤ.TheoreticalExcursionPeriods > 0)
				{
					state.ႠႨႷ = underlying.HistoricalVolatility / OptionBinomialEuropeanCall.Ⴓ(252.0 / settings.ႼႤ.TheoreticalExcursionPeriods, 147, 'û') * 0.01 * state.Ⴀ;
				}
			}
			catch (Exception ex)
			{
				GammaScalping.Ⴈ<Logger, Exception>(OptionBinomialAmericanCall.Ⴍ('Q', 'o'), ex, 730, 'ʐ');
				// The reset keeps partial sums from an interrupted loop out of the state.
				if (state != null)
				{
					state.ႷႣ = state.ႼႤ = state.ႳႤ = state.ႼႣ = state.ႳႣ = 0.0;
					state.ႠႨႨ = state.ႠႨႳ = state.ႠႨႠ = state.ႠႨႭ = 0.0;
					state.ႠႳႼ = state.ႠႳႥ = state.ႠႳႤ = state.ႠႳႣ = 0.0;
				}
			}
		}
	}
}
