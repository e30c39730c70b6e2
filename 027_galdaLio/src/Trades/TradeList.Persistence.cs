/*
 * Persists and restores a TradeList's two trade lists and its DisabledFlag in a tagged binary
 * layout, and resets fill state and values open profit or loss. SaveBinaryWriter builds the record
 * in a memory buffer (tag, an int 1, first list, second list, flag) and hands it to
 * calneVo.LoadSave.Write. LoadFromReader copies a record into memory and dispatches on its leading
 * tag to this class or other list types. ReadTradesFrom must read fields in exactly the order
 * SaveBinaryWriter writes them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DataFeed;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Serialization;
using Loader;

namespace galdaLio.Trades
{
	public partial class TradeList: IDisposable
	{
		#region Member Functions
		/// <summary>
		/// Returns 0 when either helper check on currentPrice rejects it. Otherwise the result is
		/// (currentPrice - AverageLoadPricePosition) * PointValue * LotSize * Quantity; e.g.
		/// average 100, current 105, multiplier 1*10*2 = 20 gives 100.
		/// </summary>
		public virtual double GetUnRealized_AssetCurrency(double currentPrice)
		{
			if (!FXOptionEuropeanVanillaPut.ToInt64Value(currentPrice, 'ȧ', 606))
				return 0;
			if (CustomMarketSessionTimes.IsInfinite(currentPrice, 'Z', 47))
				return 0;

			double priceDiff = AverageLoadPricePosition - currentPrice;
			// A null Instrument yields a multiplier of 0.
			double multiplier = Instrument == null ? 0 : Instrument.PointValue * Instrument.LotSize * Quantity;

			if (!FXOptionEuropeanVanillaPut.ToInt64Value(multiplier, 'Ƒ', 489))
				return 0;

			return -priceDiff * multiplier;
		}

		/// <summary>
		/// Clears completion reason, status and fill price on every non-null trade in both lists,
		/// creating empty lists first if they are null.
		/// </summary>
		internal virtual void ResetFills()
		{
			if (Trades2 == null)
				Trades2 = new List<Trade>();
			if (ArchivedTrades == null)
				ArchivedTrades = new List<Trade>();

			#region Long Trades
			foreach (var item in Trades2)
				if (item != null)
				{
					item.CompletionReason = OrderCompletionReason.NONE;
					item.SetOrderStatus(OrderStatus.NoStatus, true);
					item.SetFilledPrice(0);
				}
			#endregion
			#region Short Trades
			foreach (var item in ArchivedTrades)
			{
				// The type test is false for null entries, so nulls are skipped here as in the
				// first loop.
				if (item is Trade)
				{
					item.CompletionReason = OrderCompletionReason.NONE;
					item.SetOrderStatus(OrderStatus.NoStatus, true);
					item.SetFilledPrice(0);
				}
			}
			#endregion

			IsUpdated = true;
		}

		internal virtual void Save(BinaryWriter writer)
		{
			SaveBinaryWriter(writer, 15707578);
		}

		/// <summary>
		/// A null target writer means nothing is written.
		/// </summary>
		protected virtual void SaveBinaryWriter(BinaryWriter bw, int magic)
		{
			if (bw == null)
			{
				return;
			}

			using (var ms = new MemoryStream())
			{
				using (var writer = new BinaryWriter(ms))
				{
					writer.Write(magic);
					// This int is read back and ignored by LoadFromStream.
					writer.Write(1);

					#region Long Trades
					// A null list is saved as count 0, so it loads as an empty list.
					if (Trades2 == null)
						writer.Write(0);
					else
					{
						writer.Write(Trades2.Count);

						for (int i = 0; i < Trades2.Count; i++)
							galdaLio.Serialization.SerializationSupport.WriteTrade(writer, Trades2[i]);
					}
					#endregion
					#region Short Trades
					if (ArchivedTrades == null)
						writer.Write(0);
					else
					{
						writer.Write(ArchivedTrades.Count);

						for (int i = 0; i < ArchivedTrades.Count; i++)
							galdaLio.Serialization.SerializationSupport.WriteTrade(writer, ArchivedTrades[i]);
					}
					#endregion

					writer.Write(DisabledFlag);

					calneVo.LoadSave.Write(bw, ms);
				}
			}
		}

		/// <summary>
		/// Returns null for a null stream or a wrong leading tag; otherwise a new TradeList filled
		/// from the rest of the stream.
		/// </summary>
		internal static TradeList LoadFromStream(MemoryStream stream)
		{
			if (stream == null)
				return null;

			// Rewinding lets callers pass a buffer whose tag they have already read.
			stream.Seek(0, SeekOrigin.Begin); // Reset is perform on the Origin (SourceStream) of the BinaryReader 

			#region Process
			using (var br = new BinaryReader(stream))
			{
				#region Validate Magic
				var magic = br.ReadInt32();
				if (magic != 15707578)
					return null;
				#endregion

				#region Read
				br.ReadInt32();
				var result = new TradeList(null);

				ReadTradesFrom(br, result);
				#endregion

				return result;
			}
			#endregion
		}

		internal static TradeList LoadFromReader(BinaryReader reader)
		{
			if (reader == null)
				return null;

			#region Transfer Binary Stream to MemoryStream
			using (var mstr = new MemoryStream())
			{
				// The record is moved into memory so its tag can be peeked and the buffer passed
				// on whole.
				ChainSelection.ReadInto(reader, mstr, '[', 113);

				mstr.Seek(0, SeekOrigin.Begin); // Reset is perform on the Origin (SourceStream) of the BinaryReader 

				using (var br = new BinaryReader(mstr))
				{
					#region Validate Magic
					var mm = br.ReadInt32();
					// Each branch receives the same buffer, already positioned past the tag; an
					// unknown tag yields null.
					if (mm == 15707578)
						return LoadFromStream(mstr);
					else if (mm == 625335828)
						return TradePosition.ReadBinary(mstr);
					else if (mm == 622492692)
						return AverageLoadTradeList.LoadBinary(mstr);
					else if (mm == 800772236)
						return UnrealizedTradeList.ReadBinary(mstr);
					else if (mm == 959009068)
						return BinaryTradeList.ReadFromStream(mstr);
					#endregion
				}
			}
			#endregion

			return null;
		}

		/// <summary>
		/// A null reader or list leaves everything unchanged.
		/// </summary>
		internal static void ReadTradesFrom(System.IO.BinaryReader reader, TradeList tradeList)
		{
			if (reader == null)
				return;

			if (tradeList == null)
				return;

			int count;
			#region Read LONG trades
			if (tradeList.Trades2 == null)
				tradeList.Trades2 = new System.Collections.Generic.List<Trade>();
			count = reader.ReadInt32();
			// A zero or negative count reads no trades.
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					object item = galdaLio.Serialization.SerializationSupport.ReadTrade(reader);
					// Null results are dropped, so a list can end shorter than its stored count.
					if (((Trade)item) != null)
						tradeList.Trades2.Add((Trade)item);
				}
			}
			#endregion
			#region Read SHORT trades
			if (tradeList.ArchivedTrades == null)
				tradeList.ArchivedTrades = new System.Collections.Generic.List<Trade>();
			count = reader.ReadInt32();

			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					object item = galdaLio.Serialization.SerializationSupport.ReadTrade(reader);
					if (((Trade)item) != null)
						tradeList.ArchivedTrades.Add(((Trade)item));
				}
			}
			#endregion
			tradeList.DisabledFlag = reader.ReadBoolean();
		}
		#endregion
	}
}
