/*
 * Derives scenario statistics for a MarketState from the running simulation and the list
 * settings.Ⴅ. CalculateProbability stores in state.ႠႤ the percentage of positive entries among the
 * first N. CalculateRiskMetrics maps each simulated final price onto a slot of a copy of that list
 * and counts wins and losses. From those counts it derives a clamped average (ႠႥ), a gain/loss
 * ratio (ႠႭ) and a Kelly-style figure (Ⴜ) that reads the ႠႤ written by CalculateProbability. Both
 * methods read settings.Ⴅ under a lock on cachedSnapshot and log exceptions instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using App.Trading;
using galdaLio.Portfolio;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		#region Methods
		#region Private

		void CalculateProbability(ref MarketState state)
		{
			try
			{
				if ( state == null ) return;
				if ( simulation == null )
					return;

				// Share of positive scenarios, in percent
				int j, sells = 0, N = RateParameters.Ⴜ<Montecarlo.Montecarlo>(simulation, 15, 39);

				if ( N <= 0 )
					return;

				lock ( cachedSnapshot )
				{
					if ( settings.Ⴅ != null )
					{
						// The loop indexes settings.Ⴅ up to the N returned here, so a larger N
						// throws and is only logged.
						N = AutoHedgeNormal.Ⴓ(settings.Ⴅ.Count, N, 292, 'ĝ');
						for ( j = 0; j < N; j++ )
						{
							if ( settings.Ⴅ[j] > 0 )
							{
								sells++;
							}
						}
					}
					else
					{
						N = 0;
					}
				}

				if ( N <= 0 )
					return;

				// The double cast avoids integer division, so 30 positives out of 40 gives 75
				// rather than 0.
				state.ႠႤ = sells / ( double ) N * 100;

				if ( state.ႠႤ > 98 )
				{
					state.ႠႤ = 98;
				}
				else if ( state.ႠႤ < 2 )
				{
					// Results under 2 are raised to 2 unless state.zt is empty, in which case they
					// become 0.
					state.ႠႤ = state.zt.Count == 0 ? 0 : 2;
				}
			}
			catch ( Exception e )
			{
				zalneBex.Logger.Iceberg.Error(e);
			}
		}

		void CalculateRiskMetrics(ref MarketState state, DateTime date)
		{
			try
			{
				if ( state == null ) return;
				if ( simulation == null )
					return;

				try
				{
					// These are zeroed first so that every early return below leaves zeros, and
					// the finally block then computes ႼႷ as 0.
					state.Ⴜ = state.ႠႭ = state.ႠႥ = 0;

					int wins = 0, losses = 0, N, j;
					double gains = 0, lossSum = 0;

					N = RateParameters.Ⴜ<Montecarlo.Montecarlo>(simulation, 608, 584);

					if ( N <= 0 )
						return;

					try
					{
						List<double> scenarios = null;

						try
						{
							lock ( cachedSnapshot )
							{
								if ( settings.Ⴅ != null && settings.Ⴅ.Count > 0 )
								{
									// The list is copied under the lock so the pricing loop works
									// on a stable snapshot without holding the lock.
									scenarios = new List<double>(settings.Ⴅ);
								}
							}
						}
						catch ( Exception e )
						{
							scenarios = null;
							galdaLio.GammaScalping.Ⴈ<zalneBex.Logger, Exception>(OptionBinomialAmericanCall.Ⴍ('˭', '˓'), e, 302, 'Ť');
						}

						if ( scenarios == null || scenarios.Count < 1 )
							return;

						if ( !FXOptionFendetixBlackScholesPutCrypto.Ⴄ(state.ႠႳႷ, 287, 313) )
							return;

						if ( !FXOptionFendetixBlackScholesPutCrypto.Ⴄ(state.ႠႳႰ, 19, 53) )
							return;

						// Mapping each simulated price onto the scenario grid
						int count = scenarios.Count;
						double range = state.ႠႳႰ - state.ႠႳႷ;
						// density is slots per price unit: a range of 10 with 50 slots gives 5, so
						// a price 3 above ႠႳႷ lands in slot 15.
						double density = 1D / ( range / count );

						for ( j = 0; j < N; j++ )
						{
							double price = DailyRealizedTrade.GetFinalPrice<Montecarlo.Montecarlo>(simulation, j, 550, 'ɣ');
							int index;

							// Prices at or beyond either edge of the range go to the first or last
							// slot.
							if ( price <= state.ႠႳႷ )
							{
								index = 0;
							}
							else if ( price >= state.ႠႳႰ )
							{
								index = count - 1;
							}
							else
							{
								index = (int) FXOptionEuropeanCallBarrierDownIn.Ⴅ(( price - state.ႠႳႷ ) * density, '}', 'T');

								if ( index < 0 )
								{
									index = 0;
								}
								else if ( index >= count )
								{
									index = count - 1;
								}
							}

							double value = scenarios[index];

							if ( value > 0 )
							{
								wins++;
								gains += value;
							}
							else
							{
								losses++;
								lossSum += PersistentTradeList.TransformValue(value, 976, 'Ν');
							}
						}
					}
					catch ( Exception e )
					{
						galdaLio.GammaScalping.Ⴈ<zalneBex.Logger, Exception>(OptionBinomialAmericanCall.Ⴍ('ɷ', 'ɉ'), e, 162, 'è');
					}

					// Expectation
					state.ႠႥ = gains - lossSum;
					int totAttempts = wins + losses;

					// The expectation is the net sum averaged over every mapped sample, or 0 if
					// none were mapped.
					if ( totAttempts == 0 )
					{
						state.ႠႥ = 0;
					}
					else
					{
						state.ႠႥ /= totAttempts;
					}

					// Upper bound
					if ( !Underlying.ႨႨ(state.ႠႨ, 544, 564) && !Underlying.ႨႨ(state.ႠႨ, 131, 150)
						&& PortfolioViewCommitmentSettings.Ⴈ(state.ႠႨ, 952, 985) > 0
						&& state.ႠႥ > state.ႠႨ )
					{
						state.ႠႥ = state.ႠႨ;
					}

					// Lower bound
					if ( !Underlying.ႨႨ(state.ႠႷ, 582, 594) && !Underlying.ႨႨ(state.ႠႷ, 298, 319)
						&& PortfolioViewCommitmentSettings.Ⴈ(state.ႠႷ, 792, 889) < 0
						&& state.ႠႥ < state.ႠႷ )
					{
						state.ႠႥ = state.ႠႷ;
					}

					// Average gain and loss
					if ( wins != 0 )
					{
						gains /= wins;
					}

					if ( losses != 0 )
					{
						lossSum /= losses;
					}

					// Win/loss ratio, avoiding division by 0
					double ratio = 0;
					// The ratio stays 0 when the average loss is negligible, which also forces the
					// Kelly figure to 0.
					if ( PersistentTradeList.TransformValue(lossSum, 781, '\u0300') > double.Epsilon )
					{
						ratio = gains / lossSum;
					}

					state.ႠႭ = ratio;

					// Kelly criterion
					if ( Math.Abs(ratio) > double.Epsilon )
					{
						// With ႠႤ = 60 and ratio 2: 0.6 × 3 − 1 = 0.8, divided by 2 gives 0.4, so
						// Ⴜ = 100 + 40 = 140.
						state.Ⴜ = 100 + 100 * ( ( state.ႠႤ / 100 * ( ratio + 1 ) - 1 ) / ratio );
					}
					else
					{
						state.Ⴜ = 0;
					}
				}
				finally
				{
					// This runs on every exit from the inner try, including its early returns.
					state.ႼႷ = state.ႠႥ * state.Ⴍ;
				}
			}
			catch ( Exception e )
			{
				zalneBex.Logger.Iceberg.Error(e);
			}
		}
		#endregion
		#endregion
	}// END OF StrategyContext
}
