/*
 * Holds the trades of an open position and values them against a current price with an inverse
 * formula, where profit follows the difference of reciprocal prices. Asset-currency figures are
 * computed first, then converted to the strategy currency, with a missing instrument or zero
 * exchange rate treated as a rate of 1. CalculateUnRealized gets its asset value from
 * GetUnRealized_AssetCurrency and stores both currencies. CalculateUnRealizedParts clears the
 * greek-style parts and stores the tick as delta. Save and ReadBinary share a leading tag.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Trades;

namespace Loader
{
	internal sealed class UnrealizedTradeList : TradeList
	{
		private bool _disposed;

		/// <summary>
		/// Number of active contracts.
		/// </summary>
		public override double PositionQuantity
		{
			get
			{
				// The cached total wins when present; otherwise the net quantity is reported.
				return CachedTotal ?? NetQuantityValue;
			}
		}

		/// <summary>
		/// Total asset currency amount paid or collected .
		/// </summary>
		public override double DebitCredit_AssetCurrency
		{
			get
			{
				double result = -NetQuantityValue;
				double avgloadprice = Double.NaN;

				if (this.Instrument != null)
					avgloadprice = Instrument.GetProfitLossPrice(DataFeed.ProfitLossPrice.AVERAGE);

				// Only a near-zero average price skips the division and returns the negated net
				// quantity.
				if (Math.Abs(avgloadprice) < double.Epsilon)
					return result;
				else
					return result / avgloadprice;
			}
		}

		/// <summary>
		/// Total strategy monetary currency amount paid or collected .
		/// </summary>
		public override double DebitCredit
		{
			get { return this.Instrument == null ? this.DebitCredit_AssetCurrency : this.Instrument.ConvertToStrategyCurrency(this.DebitCredit_AssetCurrency); }
		}

		internal UnrealizedTradeList(Security underlying) : base(underlying)
		{
		}

		internal UnrealizedTradeList(Security assignedUnderlying, TradeList tradelist) : base(assignedUnderlying, tradelist)
		{
		}

		/// <summary>
		/// Dispose.
		/// </summary>
		/// <param name="extrn">Dispose follw from extern source.</param>
		protected override void Dispose(Boolean extrn)
		{
			if (_disposed)
				return;

			// Set before base disposal so a repeated call returns at once.
			_disposed = true;

			base.Dispose(extrn);
		}

		/// <summary>
		/// Calculate and reset unrealized and total parts.
		/// </summary>
		/// <param name="sp">Latest quote/tick.</param>
		public override void CalculateUnRealizedParts(Double sp)
		{
			UnRealizedBondRateoAssetValue = UnRealizedRhoAssetValue = ExposureAmount = UnRealizedThetaAssetValue = UnRealizedGammaAssetValue = 0.0d;
			UnRealizedBondRateoValue = UnRealizedRhoValue = GammaRealized = UnRealizedThetaValue = UnRealizedGammaValue = 0.0d;

			// The tick itself is kept as delta and scaled below, so a tick of 50 at rate 0.9 gives
			// 45.
			this.DeltaRealized = sp;

			Double xchrate;
			if (Instrument == null)
				xchrate = 1.0d;
			else
				xchrate = Instrument.GetStrategyCurrencyExchangeRate();

			// A zero rate falls back to 1, so values stay in asset currency instead of collapsing
			// to zero.
			if (Math.Abs(xchrate) < double.Epsilon)
				xchrate = 1.0d;

			this.UnRealizedDeltaValue = this.DeltaRealized * xchrate;
		}

		/// <summary>
		/// Calculate and reset unrealized and total parts in strategy currency.
		/// </summary>
		/// <param name="price">Latest quote/tick.</param>
		public override void CalculateUnRealized(Double price)
		{
			// A zero or infinite price clears both values rather than being valued.
			if (Math.Abs(price) < double.Epsilon || Double.IsInfinity(price))
			{
				this.UnRealizedValue = this.UnRealizedAssetValue = 0.0d;
				return;
			}

			UnRealizedAssetValue = GetUnRealized_AssetCurrency(price);

			if (!(Math.Abs(UnRealizedAssetValue) < double.Epsilon))
			{
				Double xchrate;
				if (Instrument == null)
					xchrate = 1.0d;
				else
					xchrate = Instrument.GetStrategyCurrencyExchangeRate();

				if (Math.Abs(xchrate) < double.Epsilon)
					xchrate = 1.0d;

				this.UnRealizedValue = this.UnRealizedAssetValue * xchrate;
			}
			else
				this.UnRealizedValue = this.UnRealizedAssetValue = 0.0d;
		}

		/// <summary>
		/// Value of unrealized part of the position.
		/// </summary>
		/// <param name="price">Price</param>
		public override Double GetUnRealized_AssetCurrency(Double price)
		{
			if (Math.Abs(price) < double.Epsilon || Double.IsInfinity(price))
				return 0.0;

			// The contract factor is point value times lot size times quantity; with no instrument
			// it is 0 and the method returns 0.
			Double ppcf = (Instrument == null ? 0.0 : (Double)Instrument.PointValue * (Double)Instrument.LotSize * Quantity);

			if (Math.Abs(ppcf) < double.Epsilon)
				return 0.0;

			// Example: average 100, price 125, factor 1000 gives (0.01 - 0.008) * 1000 = 2.
			return (1.0 / AverageLoadPricePosition - 1.0 / price) * ppcf;
		}

		internal override void Save(BinaryWriter tw)
		{
			SaveBinaryWriter(tw, 0x2FBAD08C);
		}

		static internal UnrealizedTradeList ReadBinary(MemoryStream f)
		{
			if (f == null)
				return null;
			//Reset the stream
			f.Seek(0L, SeekOrigin.Begin);
			using (var r = new BinaryReader(f))
			{
				// The stream must start with the tag Save writes, or nothing is read.
				if (r.ReadInt32() != 0x2FBAD08C)
					return null;
				// This second integer is read only to skip past it.
				r.ReadInt32();
				// The read list starts with no underlying assigned.
				UnrealizedTradeList result = new UnrealizedTradeList(null);
				TradeList.ReadTradesFrom(r, result);
				return result;
			}
		}
	}
}
