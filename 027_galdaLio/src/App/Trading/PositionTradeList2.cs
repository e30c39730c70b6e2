/*
 * Keeps a trade list for a position whose unrealized profit and loss uses an inverse formula:
 * (1/average price − 1/spot) times point value, lot size and quantity. The result is held in asset
 * currency and then scaled by the strategy exchange rate. Debit/credit is the negated base amount,
 * divided by the mid profit/loss price when that price passes a check. Instances are written to
 * and read back from binary streams tagged with the integer 800772236.
 */
using galdaLio;
using DataFeed;
using System.IO;

namespace App.Trading
{
	internal sealed class PositionTradeList2 : TradeList
	{
		private bool _disposed;

		public override double PositionQuantity
		{
			get
			{
				// Falls back to aed when aee is null.
				return aee ?? aed;
			}
		}

		public override double DebitCredit_AssetCurrency
		{
			get
			{
				double debitCredit = -aed;
				double price = double.NaN;
				if (Ⴄ != null)
				{
					price = Ⴄ.GetProfitLossPrice(ProfitLossPrice.Mid);
				}
				// The negated amount is divided by the mid price only when the price passes this
				// check; otherwise it is returned unchanged.
				if (FXOptionFendetixBlackScholesPutCrypto.Ⴄ(price, 588, 618))
				{
					return debitCredit / price;
				}
				return debitCredit;
			}
		}

		public override double DebitCredit
		{
			get
			{
				return Ⴄ.ConvertToStrategyCurrency(this.DebitCredit_AssetCurrency);
			}
		}

		internal PositionTradeList2(Security security)
			: base(security)
		{
		}

		internal PositionTradeList2(Security security, TradeList tradeListBase)
			: base(security, tradeListBase)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// Stops a second dispose from reaching the base class.
			if (_disposed)
			{
				return;
			}
			_disposed = true;
			base.Dispose(disposing);
		}

		public override void CalculateUnRealizedParts(double spotPrice)
		{
			// Every cached part is reset to zero before the spot and its converted value are
			// stored; a rate that fails the check falls back to 1.0, so the spot is kept
			// unconverted.
			this.ႨႰ = 0.0;
			base.ႷႼ = (base.ႥႰ = (base.ႥႷ = (base.ႥႥ = 0.0)));
			base.ႨႷ = 0.0;
			base.ႤႥ = (base.ႤႤ = (base.ႤႨ = (base.ႤႣ = 0.0)));
			ႷႳ = spotPrice;
			double rate = (Ⴄ != null) ? Ⴄ.GetStrategyCurrencyExchangeRate() : 1.0;
			if (!FXOptionFendetixBlackScholesPutCrypto.Ⴄ(rate, 15, 41))
			{
				rate = 1.0;
			}
			this.ႤႷ = ႷႳ * rate;
		}

		public override void CalculateUnRealized(double spotPrice)
		{
			// If either check on the spot matches, both unrealized values stay at zero.
			if (Underlying.ႨႨ(spotPrice, 256, 276) || Underlying.ႨႨ(spotPrice, 194, 215))
			{
				this.ႨႤ = 0.0;
				this.ႨႥ = 0.0;
				return;
			}
			this.ႨႥ = GetUnRealized_AssetCurrency(spotPrice);
			if (!FXOptionFendetixBlackScholesPutCrypto.Ⴄ(this.ႨႥ, 90, 124))
			{
				this.ႨႤ = 0.0;
				this.ႨႥ = 0.0;
				return;
			}
			double rate = (Ⴄ != null) ? Ⴄ.GetStrategyCurrencyExchangeRate() : 1.0;
			if (!FXOptionFendetixBlackScholesPutCrypto.Ⴄ(rate, 974, 1000))
			{
				rate = 1.0;
			}
			this.ႨႤ = this.ႨႥ * rate;
		}

		public override double GetUnRealized_AssetCurrency(double spotPrice)
		{
			if (Underlying.ႨႨ(spotPrice, 152, 140) || Underlying.ႨႨ(spotPrice, 853, 832))
			{
				return 0.0;
			}
			_ = AverageLoadPricePosition;
			double contractValue = (Ⴄ != null) ? Ⴄ.PointValue * Ⴄ.LotSize * base.Quantity : 0.0;
			if (!FXOptionFendetixBlackScholesPutCrypto.Ⴄ(contractValue, 196, 226))
			{
				return 0.0;
			}
			// Example: average 100, spot 200, contract value 10 gives (0.01 − 0.005) × 10 = 0.05.
			return (1.0 / AverageLoadPricePosition - 1.0 / spotPrice) * contractValue;
		}

		internal override void SaveBinary(BinaryWriter writer)
		{
			SaveBinaryWriter(writer, 800772236);
		}

		internal static PositionTradeList2 LoadBinary(MemoryStream memoryStream)
		{
			if (memoryStream == null)
			{
				return null;
			}
			GenericComparer.Ⴓ<Stream>(memoryStream, 0L, SeekOrigin.Begin, 357, 'Ŋ');
			using (BinaryReader reader = new BinaryReader(memoryStream))
			{
				// A stream whose first header integer differs from the tag SaveBinary writes
				// yields null instead of a list.
				if (PositionTradeList.ReadHeaderInt(reader, '\u0300', '\u034F') != 800772236)
				{
					return null;
				}
				// The second header integer is read and discarded.
				PositionTradeList.ReadHeaderInt(reader, '\u0217', '\u0218');
				PositionTradeList2 tradeList = new PositionTradeList2(null);
				TradeList.ႭႣ(reader, tradeList);
				return tradeList;
			}
		}
	}
}
