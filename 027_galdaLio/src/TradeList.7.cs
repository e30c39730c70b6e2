/*
 * Computes unrealized profit from the average load price, keeps the open and archived trade lists
 * in a reset state, recalculates when one of its open trades changes, and saves and loads the list
 * in a binary layout. Saving buffers a magic number, a version, the open trades, the archived
 * trades and the disabled flag in a memory stream, then hands that stream to LoadSave.Write with
 * the outer writer. Loading decompresses through LoadSave and uses the leading magic number to
 * pick which list type reads the rest, and ReadInto reads the fields back in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using galdaLio.Resources;
using zalneBex;
using beeSettings;
using calneVo;

using App.Trading;

namespace galdaLio
{
    /// <summary>
    /// Lista de operaciones (ordenes o operaciones cerradas)
    /// </summary>
	public partial class TradeList : IDisposable
	{
        /// <summary>
        /// Gives (currentPrice - average price) times PointValue times LotSize times Quantity. For
        /// example, an average of 100, a price of 105, PointValue 1, LotSize 10 and Quantity 2 give
        /// a multiplier of 20 and a result of 100. It returns 0 when the price or multiplier fails
        /// its check, and the multiplier is 0 with no TradedSecurity.
        /// </summary>
        public virtual double GetUnRealized_AssetCurrency(double currentPrice)
        {
            if (Underlying.IsInvalidNumber(currentPrice, 1004, 1016))
                return 0.0;

            var difference = AverageLoadPricePosition - currentPrice;
            var multiplier = TradedSecurity != null
                ? TradedSecurity.PointValue * TradedSecurity.LotSize * Quantity
                : 0.0;

            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(multiplier, 246, 208))
                return 0.0;

            return -difference * multiplier;
        }

        /// <summary>
        /// Keeps every trade in both lists and clears only its completion reason, order status and
        /// filled price. Null trades are skipped, and null lists are replaced by empty ones.
        /// </summary>
        internal virtual void ResetTrades()
        {
            // For open trades
            if (trades == null)
                trades = new List<Trade>();
            else
            {
                foreach(var trade in trades)
                {
                    if (trade == null) continue;
                    trade.CompletionReason = OrderCompletionReason.NONE;
                    (trade as Trade)?.SetOrderStatus(DataFeed.OrderStatus.NA, true);
                    trade.SetFilledPrice(0);
                }
            }

            // For closed trades
            if (ArchivedTrades == null)
                ArchivedTrades = new List<Trade>();
            else
            {
                foreach(var trade in ArchivedTrades)
                {
                    if (trade == null) continue;
                    trade.CompletionReason = OrderCompletionReason.NONE;
                    (trade as Trade)?.SetOrderStatus(DataFeed.OrderStatus.NA, true);
                    trade.SetFilledPrice(0);
                }
            }

            // The flag is set even when both lists were just created empty.
            PendingOrderFlag = true;
        }

        /// <summary>
        /// Only trades in the open list trigger a recalculation. Archived trades and senders that
        /// are not a Trade are ignored.
        /// </summary>
        private void OnTradeChanged(object sender, EventArgs e)
        {
            var trade = sender as Trade;
            if (trade == null) return;

            // Esta operación pertenece a esta lista
            if (trades == null)
                trades = new List<Trade>();
            if (!trades.Contains(trade))
                return;

            ReCalculate();
        }

        internal virtual void WriteTo(BinaryWriter bw)
        {
            // This is the same magic number that Deserialize and ReadTradeList expect for this
            // list type.
            SaveBinaryWriter(bw, 15707578);
        }

        protected virtual void SaveBinaryWriter(BinaryWriter bw, int magic)
        {
            if (bw == null) return;
            
            var stream = new MemoryStream();
            using (var bw2 = new BinaryWriter(stream))
            {
                bw2.Write(magic);
                // Version 1 is written here, and Deserialize reads it back without checking it.
                bw2.Write(1);
                // open trades                                    
                if (trades == null || trades.Count <= 0)
                    bw2.Write(0);
                else
                {
                    // Each count comes before its trades so ReadInto knows how many records to
                    // read. An empty or null list is written as a count of 0.
                    bw2.Write(trades.Count);                    
                    for (var i = 0; i < trades.Count; i++)
                        SerializationSupport.WriteTrade(bw2, trades[i]);
                }
                // close trades                
                if (ArchivedTrades == null || ArchivedTrades.Count <= 0)
                    bw2.Write(0);
                else
                {
                    bw2.Write(ArchivedTrades.Count);                    
                    for (var i = 0; i < ArchivedTrades.Count; i++)
                        SerializationSupport.WriteTrade(bw2, ArchivedTrades[i]);
                }
                {
                    // The disabled flag must stay last because ReadInto reads it after both lists.
                    bw2.Write(IsDisabled);
                    // The buffer is passed on only after all of its content has been written.
                    LoadSave.Write(bw, stream);
                }
            }
        }

        /// <summary>
        /// Rewinds to the start, so it works even when a caller has already read the magic number.
        /// It returns null for a null stream or a different magic number.
        /// </summary>
        internal static TradeList Deserialize(MemoryStream stream)
        {
            object l = null;
			if (stream == null) return null;
			stream.Seek(0, SeekOrigin.Begin);
			using (var br = new BinaryReader(stream))
			{
                // file version
		        if (br.ReadInt32() != 15707578)
		            return null;
		        br.ReadInt32();
				l = new TradeList(null);
			    ReadInto((BinaryReader) br, (TradeList) l);
			}
			return l as TradeList;
		}

        internal static TradeList ReadTradeList(BinaryReader br)
		{
			if (br == null) return null;
		    using (var compressStream = new MemoryStream())
		    {
		        LoadSave.DecompressToStream(br, compressStream);
		        TradeList tempList;
		        compressStream.Seek(0, SeekOrigin.Begin);
		        using (BinaryReader br2 = new BinaryReader(compressStream))
		        {
		            // The first integer of the decompressed data chooses the loader, and an
		            // unknown value gives a null result.
		            switch (br2.ReadInt32())
		            {
		                case 622492692:
		                    tempList = PositionTradeList2.LoadBinary(compressStream);
		                    break;
		                case 15707578:
		                    tempList = Deserialize(compressStream);
		                    break;
		                case 625335828:
		                    tempList = PositionTradeList.FromMemoryStream(compressStream);
		                    break;
		                case 800772236:
		                    tempList = AverageLoadTradeList.ReadBinary(compressStream);
		                    break;
		                case 959009068:
		                    tempList = PersistentTradeList.FromStream(compressStream);
		                    break;
		                default:
		                    tempList = null;
		                    break;
		            }
		        }

		        return tempList as TradeList;
		    }
		}

        /// <summary>
        /// Expects the reader to sit just after the magic number and version. A count of zero or
        /// less reads no trades, and a record that is not a Trade is read but not added.
        /// </summary>
        internal static void ReadInto(BinaryReader br, TradeList tl)
        {
            if (br == null || tl == null) return;            

            // open trades 
            if (tl.trades == null)
                tl.trades = new List<Trade>();
            var n = br.ReadInt32();
            if (n > 0)
            {
                for (var i = 0; i < n; i++)
                {
                    var obj = SerializationSupport.ReadTrade(br);
                    if (obj is Trade)
                        tl.trades.Add(obj as Trade);
                }
            }

            // close trades 
            if (tl.ArchivedTrades == null)
                tl.ArchivedTrades = new List<Trade>();
            n = br.ReadInt32();
            if (n > 0)
            {
                for (var i = 0; i < n; i++)
                {
                    var obj = SerializationSupport.ReadTrade(br);
                    if (obj is Trade)
                        tl.ArchivedTrades.Add(obj as Trade);
                }
            }
            tl.IsDisabled = br.ReadBoolean();
        }
	}
}
