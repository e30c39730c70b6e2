/*
 * Computes unrealized and realized amounts for a trade list from the security's point value, lot
 * size and strategy-currency exchange rate. It saves and loads itself in a binary format tagged
 * with a marker number. Load rewinds the stream, checks the marker, reads past one more value and
 * fills a new list that has no security. PricingContext only holds pricing inputs.
 */
using System;
using System.IO;
using galdaLio;
using beeTheoreticals;
using DataFeed;

namespace Trading;

internal sealed class PersistentTradeList : TradeList
{
	private bool disposed;

	public override double PositionQuantity
	{
		get
		{
			// When aka holds a value it takes precedence over ajz.
			double? overrideQuantity = aka;
			if (overrideQuantity.HasValue)
			{
				return overrideQuantity.GetValueOrDefault();
			}
			return ajz;
		}
	}

	internal PersistentTradeList(Security security)
		: base(security)
	{
	}

	internal PersistentTradeList(Security security, TradeList source)
		: base(security, source)
	{
	}

	/// <summary>
	/// The flag only records the first call, while base disposal runs on every call.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (!disposed)
		{
			disposed = true;
		}
		base.Dispose(disposing);
	}

	public override void CalculateUnRealizedParts(double price)
	{
		// All unrealized parts are reset before the new price is stored, so no earlier values
		// remain.
		ႷႼ = ႣႤ = ႣႷ = ႣႣ = ႰႤ = 0.0;
		ႭႣ = ႭႭ = ႭႰ = ႭႥ = ႰႷ = 0.0;
		ႷႳ = price;
		// Without a security in ajx the rate is 1.0, and it also falls back to 1.0 when the helper
		// check on the rate fails.
		double exchangeRate = (ajx != null) ? ajx.GetStrategyCurrencyExchangeRate() : 1.0;
		if (!galdaLio.Resources.StrategyContextTooltip.Ⴈ(exchangeRate, 318, 290))
		{
			exchangeRate = 1.0;
		}
		ႭႷ = ႷႳ * exchangeRate;
	}

	public override void CalculateUnRealized(double price)
	{
		// If either helper check on the price succeeds, both unrealized results are cleared and
		// nothing else is computed.
		if (galdaLio.Resources.TradeTooltip.ႳႥ(price, 926, 'θ') || FXOptionBinaryPut.Ⴍ(price, 837, 822))
		{
			ႰႣ = ႰႭ = 0.0;
			return;
		}
		double multiplier = (ajx != null) ? ajx.PointValue * ajx.LotSize * Quantity : 0.0;
		if (!galdaLio.Resources.StrategyContextTooltip.Ⴈ(multiplier, 738, 766))
		{
			ႰႣ = ႰႭ = 0.0;
			return;
		}
		// Example: price 110, average load price 100 and quantity 2 give (1.1 - 1) * 2 = 0.2.
		ႰႣ = (price / AverageLoadPricePosition - 1.0) * Quantity;
		double exchangeRate = (ajx != null) ? ajx.GetStrategyCurrencyExchangeRate() : 1.0;
		if (!galdaLio.Resources.StrategyContextTooltip.Ⴈ(exchangeRate, 59, 39))
		{
			exchangeRate = 1.0;
		}
		ႰႭ = ႰႣ * exchangeRate;
	}

	internal override void CalculateRealized(ref double realized, ref double realizedBase)
	{
		double pointValue = 1.0;
		double lotSize = 1.0;
		if (ajx != null)
		{
			pointValue = ajx.PointValue;
			lotSize = ajx.LotSize;
		}
		realized = realizedBase = 0.0;
		// With no trades in ajv, both results stay zero.
		if (ajv == null)
		{
			return;
		}
		foreach (Trade trade in ajv)
		{
			// The quantity is negated, so quantity 2, point value 10, lot size 1 and costs 3 add
			// -20 + 3 = -17. realizedBase scales each amount by that trade's own filled rate.
			double amount = -trade.GetQuantity() * pointValue * lotSize + trade.BrokerCosts;
			realized += amount;
			realizedBase += amount * trade.FilledExchangeRate;
		}
	}

	internal override void Save(BinaryWriter writer)
	{
		SaveBinaryWriter(writer, 625335828);
	}

	internal static PersistentTradeList Load(MemoryStream stream)
	{
		if (stream == null)
		{
			return null;
		}
		galdaLio.Resources.PortfolioData.Ⴐ<Stream>(stream, 0L, SeekOrigin.Begin, 'ϫ', 967);
		using (BinaryReader reader = new BinaryReader(stream))
		{
			// A different marker yields null instead of a partly read list.
			if (UnderlyingForward.ႤႠ<BinaryReader>(reader, 106, 124) != 625335828)
			{
				return null;
			}
			// Reads the next value to move past it before the list body is read.
			UnderlyingForward.ႤႠ<BinaryReader>(reader, 266, 284);
			PersistentTradeList list = new PersistentTradeList((Security)null);
			TradeList.Ⴐ(reader, list);
			return list;
		}
	}

	/// <summary>
	/// Holds pricing inputs as plain fields that callers set directly. The class has no logic of
	/// its own.
	/// </summary>
	internal sealed class PricingContext
	{
		internal TheoreticalSurfacesCollection Surfaces;

		internal double Volatility;

		internal double Spot;

		internal double Strike;

		internal double Rate;

		internal double Dividend;

		internal Guid SessionId;

		internal SymbolSelection Symbols;

		internal double Horizon;

		internal MultiTimeframeHistory<double> PriceHistory;

		internal DateTime ValuationDate;

		internal bool IsExpired;

		internal double Threshold;

		internal double Margin;

		internal bool IsEnabled;

		internal PricingContext()
		{
		}
	}
}
