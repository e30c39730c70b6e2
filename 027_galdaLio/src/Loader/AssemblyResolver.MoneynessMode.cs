/*
 * Moves an option call/put pair to the strike nearest a reference parity and swaps the feed
 * subscriptions to the new legs. It also picks the position model for a strategy's moneyness mode
 * and underlying type. TryPrepareStrikes reads and updates the shared underlying, context.Price,
 * the primary/secondary symbols and snapshotTime, and makes no change until every check has
 * passed.
 */
using System;
using System.Runtime.CompilerServices;

using DataFeed;
using calneVo;

using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

namespace Loader
{
	internal sealed partial class AssemblyResolver : IDisposable
	{
		#region Strike

		bool TryPrepareStrikes(double fallbackParity)
		{
			if (underlying?.OptionsChain == null) { return false; }

			if (GetParityResults() == null) { return false; }

			DateTime snapShotTimeStrikes = PortfolioViewMarginsPieChartSettings.AddDays(809, 777);
			TimeSpan elapsedStrikes = WhatIfPlan.GetTradingTime(snapShotTimeStrikes, snapshotTime, 748, '\u02C1');
			if (PaperTrade.ConvertMinutes(ref elapsedStrikes, 704, 715) < 15) { return false; }

			// Uses the live parity once ready; otherwise the caller's fallback value sets the
			// target strike.
			var refparity = IsReady() ? GetParityResults().Parity : fallbackParity;

			var strikes = underlying.OptionsChain.GetStrikes(GetLabel(), GetTimestamp());

			if (strikes == null || strikes.Count < 1) { return false; }

			// Excluded strikes are taken out before the nearest search so they cannot be chosen;
			// IndexOf/RemoveAt drops only the first match of each value.
			foreach (var notProvidedStrike in excludedStrikes)
			{
				var idx = strikes.IndexOf(notProvidedStrike);

				if (idx >= 0)
				{
					strikes.RemoveAt(idx);
				}
			}

			var barrier = strikes.FindNearest(refparity);

			if (!FXOptionEuropeanVanillaPut.ToInt64Value(barrier, '\u0321', 857)) { return false; }

			// If the nearest strike is already the current price, nothing needs switching and the
			// call reports false.
			if (CorrelationTracker.AbsoluteValue(barrier - context.Price, '\u035C', 829) < double.Epsilon) { return false; }

			OptionChainElement Call = null; OptionChainElement Put = null;

			// Call and Put are filled by ref for the same strike; either may stay null, which is
			// checked next.
			UnderlyingForward.FetchChainElements(underlying.OptionsChain, GetLabel(), GetTimestamp(), barrier, ref Call, ref Put, 2, '(');

			if (Call == null) { return false; }

			if (Put == null) { return false; }

			if (Call.Symbol == null || Put.Symbol == null)
			{
				return false;
			}

			// The new legs' feed is looked up before anything is switched, so a missing feed leaves
			// the old strike subscribed and snapshotTime unchanged, and the next call tries again.
			var idf = AvailableDataFeeds.GetBySymbolSelection(Call.Symbol);
			if (idf == null) { return false; }

			SetOptionElement(Call);
			SetHedgeElement(Put);
			// The old symbols are unsubscribed before SetPrimarySymbol/SetSecondarySymbol replace
			// them; in the other order the new legs would be unsubscribed instead.
			var underlyingDataFeed = OptionFiniteDiffEuropeanPut.FindDataFeed(GetPrimarySymbol(), 1001, 946);

			underlyingDataFeed?.UnSubscribe(GetPrimarySymbol());
			underlyingDataFeed?.UnSubscribe(GetSecondarySymbol());

			context.Price = barrier;

			SetPrimarySymbol(Call.Symbol);
			SetSecondarySymbol(Put.Symbol);

			// Both new legs subscribe on the feed found from the call's symbol.
			idf.Subscribe(GetPrimarySymbol(), false, true, null);
			idf.Subscribe(GetSecondarySymbol(), false, true, null);

			// snapshotTime is advanced only here, after a successful switch.
			snapshotTime = snapShotTimeStrikes;


			return true;
		}
		#endregion Strike


		#region Strategy

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		IOptionPosition GetMoneynessMode()
		{
			// A missing strategy or settings falls back to the default mode value.
			return CreateMoneynessMode(underlying?.Strategy?.Settings?.MoneynessMode ?? default(StrategyMoneynessMode), underlying, context.IsActive);
		}

		/// <summary>
		/// Branch order decides the result: THEORETICAL_DIVIDENDS is tested first, so an index in
		/// that mode never gets GreeksSnapshot. For example, a future with useParityAsSpot true in
		/// another mode yields DerivedPointSnapshot, and unlisted types get WarrantPricingState.
		/// </summary>
		static internal IOptionPosition CreateMoneynessMode(StrategyMoneynessMode Mode, Underlying Underlying, bool useParityAsSpot)
		{
			if (Underlying == null)
			{
				return null;
			}

			var index = Underlying as UnderlyingIndex;

			if (Mode == StrategyMoneynessMode.THEORETICAL_DIVIDENDS)
			{
				if ((index != null) && useParityAsSpot == true)
				{
					return new WarrantPricingInputs();
				}

				return new PointSnapshot();
			}

			if (index != null)
			{
				return new GreeksSnapshot();
			}

			if (Underlying is UnderlyingFuture)
			{
				if (useParityAsSpot == true)
					return new DerivedPointSnapshot();

				return new PointSnapshot();
			}

			if (Underlying is UnderlyingForward)
			{
				return new DateEncoder();
			}

			if (Underlying is UnderlyingCommodity)
			{
				return new ThresholdHedgeParameters();
			}

			if (Underlying is UnderlyingCurrencyCross)
			{
				return new ChartState();
			}

			if (Underlying is UnderlyingBond)
			{
				return new HedgeParameters();
			}

			return new WarrantPricingState();
		}
		#endregion Strategy
	}
}
