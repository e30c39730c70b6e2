/*
 * Turns one imported row into a position on a security: it checks the row, derives a signed
 * quantity from its baseline, size and multiplier fields, finds or creates the security named by
 * the row's type string, and sets its symbol, currency, rates and coupon. Matching rules from the
 * Bloomberg data then scale point value and prices. The row's margin becomes the security's
 * quotes, and a buy or sell of the computed contract count is booked as paper trades. The row
 * itself is rewritten along the way (rates swapped, margin, lower bound and start date adjusted),
 * so later steps read the changed values. A valid Limit or ScaleFactor also updates the
 * underlying's quotes and the context's exchange settings.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using IxroLio.Strategy;
using SymbolManagerConnector;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio.Trades;

#endregion

namespace PortfolioCharts
{
	internal sealed partial class BloombergStrategyImporter2 : SecurityImporterBase
	{
		/// <summary>
		/// Returns early and logs an error when the context is missing or suspended, the row is
		/// missing, the quantity or price is invalid, or no security can be found or created;
		/// changes made before the failing check, such as the rate swap, stay in place.
		/// </summary>
		public override void UpdateUnderlying(ref StrategyContext strategyContext, ref Underlying underlyingStrategy, string userSymbol, ref OptionPanelState gallalorRow, NotionalMode notionalMode, bool isHistorical, DbBloombergData bloombergData)
		{
			if (strategyContext == null || strategyContext.Suspended || gallalorRow == null)
			{
				Logger.Debugger.Error("The row cannot be imported: strategy or row data is missing");
				return;
			}

			// The sign of the final quantity decides between buy and sell further down.
			double quantity = gallalorRow.Baseline;
			int contractSize = 1;

			if (!calneVo.Extensions.IsValidPrice(quantity))
			{
				Logger.Debugger.Error(string.Format("Invalid quantity for {0}", gallalorRow.Caption));
				return;
			}

			double importContractSize = gallalorRow.Spread;
			double importMultiplier = gallalorRow.Offset;

			// Both import fields must be non-NaN and nonzero. The quantity is then rescaled by
			// |multiplier| / |contract size|: baseline 10 with offset 50 and spread 100 gives 10 ×
			// 50 / 100 = 5. Otherwise the quantity is left as is, though both values are still
			// stored on the symbol below.
			if (!double.IsNaN(importContractSize) && !double.IsNaN(importMultiplier)
				&& Math.Abs(importContractSize) > double.Epsilon && Math.Abs(importMultiplier) > double.Epsilon)
				quantity = quantity * Math.Abs(importMultiplier) / Math.Abs(importContractSize);

			// Only NaN is rejected here; a zero trade price is replaced further down.
			if (double.IsNaN(gallalorRow.LowerBound))
			{
				Logger.Debugger.Error(string.Format("Invalid price for {0}", gallalorRow.Caption));
				return;
			}

			if (notionalMode == NotionalMode.Notional && calneVo.Extensions.IsValidPrice(gallalorRow.Padding))
				quantity *= gallalorRow.Padding;

			// Historical rows swap Amplitude and Tolerance, so each rate assignment below reads
			// the other field's original value.
			if (isHistorical)
			{
				double amplitude = gallalorRow.Amplitude;
				gallalorRow.Amplitude = gallalorRow.Tolerance;
				gallalorRow.Tolerance = amplitude;
			}

			// setup current contract
			IDisposable result = FindSecurity(ref strategyContext, gallalorRow.Caption, gallalorRow.Heading);
			// The type string decides both the quantity override below and which factory builds
			// the security when the lookup finds none.
			string securityType = gallalorRow.Tooltip;

			// For these two types, Opacity replaces the quantity unless the first import rule
			// whose pattern matches the Note has AvoidNotionalDelta missing or zero. A matching
			// rule with a nonzero flag keeps Opacity in use, and so does having no match.
			if ((securityType == "<security 1>" || securityType == "<security 2>") && calneVo.Extensions.IsValidPrice(gallalorRow.Opacity))
			{
				bool useOpacity = true;

				if (bloombergData != null && bloombergData.BloombergImport != null)
				{
					foreach (DbBloombergImport bloombergImport in bloombergData.BloombergImport)
					{
						if (bloombergImport == null || bloombergImport.Regex == null || !bloombergImport.Regex.IsMatch(gallalorRow.Note))
							continue;

						bool avoidNotionalDelta = false;
						if (bloombergImport.AvoidNotionalDelta.HasValue)
							avoidNotionalDelta = bloombergImport.AvoidNotionalDelta.Value != 0;

						if (!avoidNotionalDelta)
							useOpacity = false;
						break;
					}
				}

				if (useOpacity)
				{
					quantity = gallalorRow.Opacity;

					// The first matching multiplier rule with UseDeltaRatio of zero resets the
					// quantity to the raw Baseline, which drops the import rescaling and notional
					// scaling applied earlier.
					if (bloombergData != null && bloombergData.BloombergMultipliers != null)
					{
						foreach (DbBloombergMultipliers bloombergMultipliers in bloombergData.BloombergMultipliers)
						{
							if (bloombergMultipliers == null || bloombergMultipliers.Regex == null || !bloombergMultipliers.Regex.IsMatch(gallalorRow.Note))
								continue;

							if (bloombergMultipliers.UseDeltaRatio == 0)
								quantity = gallalorRow.Baseline;
							break;
						}
					}
				}
			}

			// A factory runs only when the lookup did not yield a Security; a null or unlisted
			// type string leaves the result unchanged, so it fails the check below.
			if (!(result is Security) && securityType != null)
			{
				switch (securityType)
				{
					case "<swap>":
						result = CreateSwap(ref underlyingStrategy, ref gallalorRow);
						break;
					case "<future>":
						result = CreateFuture(ref underlyingStrategy, ref gallalorRow);
						break;
					case "<cash>":
						result = CreateCash(ref underlyingStrategy, ref gallalorRow);
						break;
					case "<option>":
						result = CreateOption(ref underlyingStrategy, ref gallalorRow);
						break;
					case "<bond>":
						result = CreateBond(ref underlyingStrategy, ref gallalorRow);
						break;
					case "<ndf>":
						result = CreateNdf(ref underlyingStrategy, ref gallalorRow);
						break;
					case "<hedge 1>":
					case "<hedge 2>":
						result = BuildHedgePosition(ref strategyContext, ref underlyingStrategy, ref gallalorRow);
						break;
					case "<forward>":
						result = CreateForward(ref underlyingStrategy, ref gallalorRow);
						break;
					case "<security 1>":
					case "<security 2>":
						result = CreateSecurity(ref underlyingStrategy, ref gallalorRow, true);
						break;
					case "<security 3>":
						result = CreateSecurity(ref underlyingStrategy, ref gallalorRow, false);
						break;
					case "<strike 1>":
					case "<strike 2>":
					case "<strike 3>":
					case "<strike 4>":
					case "<strike 5>":
						// Only the strike types receive the computed quantity.
						result = CreateOptionWithStrike(ref underlyingStrategy, ref gallalorRow, quantity);
						break;
					case "<position>":
						result = BuildPosition(ref strategyContext, ref underlyingStrategy, ref gallalorRow);
						break;
				}
			}

			Security security = result as Security;
			if (security == null)
			{
				Logger.Debugger.Error(string.Format("The security {0} cannot be created", gallalorRow.Caption));
				return;
			}

			security.NotionalMode = notionalMode;

			if (security.Symbol != null)
			{
				security.Symbol.ImportMultiplier = importMultiplier;
				security.Symbol.ImportContractSize = importContractSize;

				// Prefix is matched by exact name against the connection's currency table; with no
				// match, FirstOrDefault yields a default pair whose null Value leaves CurrencyID
				// untouched.
				if (!string.IsNullOrWhiteSpace(gallalorRow.Prefix))
				{
					string currencyCode = gallalorRow.Prefix;
					KeyValuePair<int, CurrencyDescription> currency = SymbolManagerConnector.Connection.currencies.FirstOrDefault(pair => pair.Value != null && pair.Value.Name == currencyCode);

					if (currency.Value != null && currency.Value.Name == currencyCode)
						security.Symbol.CurrencyID = currency.Key;
				}
			}

			Option option = security as Option;
			UnderlyingForward forward = security as UnderlyingForward;
			UnderlyingBond bond = security as UnderlyingBond;

			if (option != null)
			{
				if (calneVo.Extensions.IsValidPrice(gallalorRow.Amplitude))
					option.RiskFreeRate = gallalorRow.Amplitude;

				if (calneVo.Extensions.IsValidPrice(gallalorRow.Tolerance))
					option.RiskFreeRate = gallalorRow.Tolerance;

				if (notionalMode == NotionalMode.Notional)
					option.UseSimulatedGreeks = false;
			}

			// Forwards take RiskFreeRate from Amplitude and ForeignRiskFreeRate from Tolerance;
			// both feed the time-risk term used for the forward's price below.
			if (forward != null)
			{
				if (calneVo.Extensions.IsValidPrice(gallalorRow.Amplitude))
					forward.RiskFreeRate = gallalorRow.Amplitude;

				if (calneVo.Extensions.IsValidPrice(gallalorRow.Tolerance))
					forward.ForeignRiskFreeRate = gallalorRow.Tolerance;
			}

			if (bond != null && calneVo.Extensions.IsValidPrice(gallalorRow.Threshold))
				bond.Coupon = gallalorRow.Threshold;

			// values
			double priceMultiplier = 1d, calculationMultiplier = 1d;

			if (bloombergData != null)
			{
				if (!string.IsNullOrWhiteSpace(gallalorRow.Note) && bloombergData.BloombergMultipliers != null)
				{
					// Only the first rule whose pattern matches the Note is applied. Its
					// Multiplier scales the point value and later the contract count.
					foreach (DbBloombergMultipliers bloombergMultipliers in bloombergData.BloombergMultipliers)
					{
						if (bloombergMultipliers == null || bloombergMultipliers.Regex == null || !bloombergMultipliers.Regex.IsMatch(gallalorRow.Note))
							continue;

						if (calneVo.Extensions.IsValidPrice(bloombergMultipliers.Multiplier))
						{
							calculationMultiplier = bloombergMultipliers.Multiplier;
							security.Symbol.PointValue = security.Symbol.PointValue * bloombergMultipliers.Multiplier;
						}

						if (calneVo.Extensions.IsValidPrice(bloombergMultipliers.PriceMultiplier))
							priceMultiplier = bloombergMultipliers.PriceMultiplier;

						// With UseDeltaRatio set, the price multiplier is also scaled by Baseline
						// / Opacity: 2 × (1000 / 500) = 4. The ratio is skipped when it is not a
						// valid price.
						if (bloombergMultipliers.UseDeltaRatio != 0
							&& calneVo.Extensions.IsValidPrice(gallalorRow.Baseline)
							&& calneVo.Extensions.IsValidPrice(gallalorRow.Opacity))
						{
							double notionalRatio = gallalorRow.Baseline / gallalorRow.Opacity;
							if (calneVo.Extensions.IsValidPrice(notionalRatio))
								priceMultiplier *= notionalRatio;
						}

						// ImportPriceMultiplier is written only when a rule matches; otherwise the
						// security keeps its current value.
						security.ImportPriceMultiplier = priceMultiplier;
						break;
					}
				}

				// Analysis settings come from the first rule whose pattern matches the symbol's
				// import ticker rather than the Note.
				if (!string.IsNullOrWhiteSpace(security.Symbol.ImportTicker) && bloombergData.BloombergAnalysis != null)
				{
					foreach (DbBloombergAnalysis bloombergAnalysis in bloombergData.BloombergAnalysis)
					{
						if (bloombergAnalysis == null || bloombergAnalysis.Regex == null || !bloombergAnalysis.Regex.IsMatch(security.Symbol.ImportTicker))
							continue;

						security.AnalysisPricePercent = bloombergAnalysis.IsPercent != 0;
						security.AnalysisPriceMultiplier = bloombergAnalysis.PriceMultiplier;
						break;
					}
				}
			}

			// For a forward with a valid Padding, the price is Padding plus one hundredth of
			// Margin, signed by the quantity and margin signs, divided by the time-risk term from
			// now to expiry. For example, Padding 1.10, Margin 50 and a positive quantity give
			// 1.10 + 0.5 = 1.60 before the division. A forward without a valid Padding keeps
			// Margin as is, and other securities take its absolute value.
			if (forward != null)
			{
				if (calneVo.Extensions.IsValidPrice(gallalorRow.Padding))
				{
					gallalorRow.Margin = gallalorRow.Padding + Math.Sign(quantity) * Math.Sign(gallalorRow.Margin) * Math.Abs(gallalorRow.Margin * 0.01);
					double timeRiskTerm = UnderlyingForward.CalculateTheoreticalTimeRiskTerm(DateTime.Now, forward.ExpiryDate, forward.RiskFreeRate, forward.ForeignRiskFreeRate);
					gallalorRow.Margin = gallalorRow.Margin / timeRiskTerm;
				}
			}
			else
				gallalorRow.Margin = Math.Abs(gallalorRow.Margin);

			// The same price, Margin times the price multiplier, goes to last, ask and bid.
			if (calneVo.Extensions.IsValidPrice(gallalorRow.Margin))
			{
				double price = gallalorRow.Margin * priceMultiplier;
				security.Last = price;
				security.Ask = price;
				security.Bid = price;
			}
			else
			{
				security.Last = 1E-323D;
				security.Ask = 1E-323D;
				security.Bid = 1E-323D;
			}

			// A zero trade price becomes Padding for a forward with a valid Padding, otherwise
			// double.Epsilon.
			if (Math.Abs(gallalorRow.LowerBound) < double.Epsilon)
			{
				if (forward != null && calneVo.Extensions.IsValidPrice(gallalorRow.Padding))
					gallalorRow.LowerBound = gallalorRow.Padding;
				else
					gallalorRow.LowerBound = double.Epsilon;
			}

			// setup position
			double lotValue = security.PointValue * security.LotSize;

			// With both a start date and a duration, the start date becomes midnight of that day
			// plus the duration; the trades below take it as their request and fill time.
			if (gallalorRow.StartDate != DateTime.MinValue && gallalorRow.Duration != TimeSpan.Zero)
				gallalorRow.StartDate = gallalorRow.StartDate.Date.Add(gallalorRow.Duration);

			// Contracts are the absolute quantity times the calc multiplier, divided by the lot
			// value, rounded. For example, 250 × 1 / 100 gives 2.5, which rounds to 2 under
			// banker's rounding. A result of 0 falls back to one contract, with buy or sell
			// chosen below; a quantity of exactly zero stays at 0.
			contractSize = (int)Math.Round(Math.Abs(quantity) * calculationMultiplier / lotValue);
			if (contractSize == 0)
				contractSize = Math.Abs(Math.Sign(quantity));

			// Existing trades are cleared so trades from an earlier import of this security are
			// not kept alongside the new ones.
			if (security.Trades != null)
				security.Trades.Clear();

			List<Trade> trades = null;
			// A quantity at or below double.Epsilon, including zero and negatives, is sold. The
			// limit price is the lower bound scaled by the price multiplier.
			if (quantity > double.Epsilon)
				trades = security.Buy(contractSize, TradeLimitPrice.LIMIT_PRICE, gallalorRow.LowerBound * priceMultiplier, default(OrderSource));
			else
				trades = security.Sell(contractSize, TradeLimitPrice.LIMIT_PRICE, gallalorRow.LowerBound * priceMultiplier, default(OrderSource));

			if (trades != null && trades.Count > 0)
			{
				foreach (Trade trade in trades)
				{
					if (trade == null)
						continue;

					// Each returned trade is placed as a paper trade before its exchange rate and
					// dates are set; Weight is applied unless it is NaN.
					trade.PlacePaperTrading();

					double filledExchangeRate = gallalorRow.Weight;
					if (!double.IsNaN(filledExchangeRate))
						trade.FilledExchangeRate = filledExchangeRate;

					if (gallalorRow.StartDate != DateTime.MinValue)
					{
						trade.RequestDateTime = gallalorRow.StartDate;
						trade.FilledDateTime = gallalorRow.StartDate;
					}
				}
			}

			// Unless this security is the context's main underlying, a valid Limit seeds the
			// quotes of the underlying of a future, forward, ETF or option. Later checks win, so
			// an option's underlying takes precedence. The quotes are overwritten only when ask,
			// bid or last is not a valid price, and then all three are set.
			if (!ReferenceEquals(security, strategyContext.UserDefinedMainUnderlying) && calneVo.Extensions.IsValidPrice(gallalorRow.Limit))
			{
				Security underlying = null;

				UnderlyingFuture underlyingFuture = security as UnderlyingFuture;
				if (underlyingFuture != null && underlyingFuture.Underlying != null)
					underlying = underlyingFuture.Underlying;

				if (forward != null && forward.Underlying != null)
					underlying = forward.Underlying;

				UnderlyingETF underlyingETF = security as UnderlyingETF;
				if (underlyingETF != null && underlyingETF.Underlying != null)
					underlying = underlyingETF.Underlying;

				if (option != null && option.Underlying != null)
					underlying = option.Underlying;

				if (underlying != null
					&& (!calneVo.Extensions.IsValidPrice(underlying.Ask)
						|| !calneVo.Extensions.IsValidPrice(underlying.Bid)
						|| !calneVo.Extensions.IsValidPrice(underlying.Last)))
				{
					underlying.Last = gallalorRow.Limit;
					underlying.Bid = gallalorRow.Limit;
					underlying.Ask = gallalorRow.Limit;
				}
			}

			// A valid ScaleFactor switches the context's monetary exchange to fixed mode with that
			// rate and the currency code shown.
			if (strategyContext.MonetaryExchangeInfo != null && calneVo.Extensions.IsValidPrice(gallalorRow.ScaleFactor))
			{
				strategyContext.MonetaryExchangeInfo.ISOCurrencyCode = "XXX";
				strategyContext.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.FIXED;
				strategyContext.MonetaryExchangeInfo.FixedRate = gallalorRow.ScaleFactor;
			}
		}
	}
}
