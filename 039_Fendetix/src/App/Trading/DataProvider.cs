/*
 * Computes order values and symbol rules for the trading app. SingleRealOrder turns the filled or
 * requested quantity, a price and the symbol's point value and lot size into a monetary amount
 * rounded to two decimals. For crypto symbols it scales by a live price from the same feed passed
 * to its constructor. SymbolOrder is a symbol selection with sessions that span the whole UTC day,
 * ratio-based profit/loss and take-profit/stop-loss prices, and a binary serializer. Its writer
 * and reader pass the same numeric tag to the base class.
 */
using calneVo;
using DataFeed;
using SymbolManagerConnector;
using System;
using System.IO;

namespace App.Trading
{
   internal sealed class SingleRealOrder : DataFeed.SingleRealMarketOrder
   {
      private OptionChainForm.FeedHolder feedHolder = new OptionChainForm.FeedHolder();

      /// <summary>
      /// The same feed object goes into DataFeed and feedHolder, so the crypto price lookup in
      /// GetOrderAmount uses the order's own feed.
      /// </summary>
      public SingleRealOrder(Fendetix.Fendetix me)
      {
         DataFeed = me;
         feedHolder.Feed = me;
      }

      public override double OrderAmount => GetOrderAmount();

      /// <summary>
      /// A fill takes priority over the request price. Without a request price, the current
      /// snapshot ask is used, then the bid/ask average. A missing symbol, tick or usable price
      /// gives 0.
      /// </summary>
      double GetOrderAmount()
      {
         double v = 0;
         if (Symbol == null)
            return Math.Round(v, 2);

         double amount = Symbol.PointValue * Symbol.LotSize;
         // Crypto amounts are multiplied by the parsed market price, e.g. PointValue 1, LotSize 1
         // and price 50000 give 50000 per unit. An invalid price leaves the multiplier unscaled.
         if (Symbol.SecurityType.ToUpper() == "CRYPTO")
         {
            double pp = feedHolder.Feed?.ParseValue(Symbol.Symbol) ?? double.NaN;
            if (pp.IsValidPrice())
               amount *= pp;
         }

         // Any nonzero fill wins, e.g. filled 2 at 10 with amount 5 gives 100.
         if (Math.Abs(m_filledQuantity) > double.Epsilon)
            return Math.Round(m_filledQuantity * m_filledPrice * amount, 2);

         double? price = GetRequestPrice();
         if (!price.HasValue || price.Value < double.Epsilon)
         {
            var tick = global::DataFeed.TickCache.GetCurrentSnapshot(Symbol);
            if (tick == null)
               return Math.Round(v, 2);
            price = tick.AskPrice;
            // An invalid ask falls back to the midpoint of bid and ask.
            if (!price.Value.IsValidPrice())
               price = tick.TryGetBidAskAverage();
            if (!price.HasValue || price.Value < double.Epsilon)
               return Math.Round(v, 2);
         }

         v = m_reqQuantity * price.Value * amount;
         return Math.Round(v, 2);
      }
   }

   sealed class SymbolOrder : SymbolSelection
   {
      internal SymbolMapper2 Details;

      public override SymbolSelection CreateCopy()
      {
         var symbol = new SymbolOrder();
         symbol.CopyFrom(this);
         symbol.Details = Details;
         return symbol;
      }

      public override double? GetSecondaryCurrencyTradeQuantity(double contracts, double price) =>
         (contracts * price) * PointValue;

      public override double GetProfitLoss(double contracts, double open, double close)
      {
         // Profit is the relative price change, e.g. open 100, close 110, 3 contracts and
         // PointValue 2 give 0.6. An invalid open gives 0.
         if (open.IsValidPrice())
            return (close / open - 1) * contracts * PointValue;
         return 0;
      }

      public override double GetOrderAmount(double quantity, double price) =>
         quantity * PointValue;

      public override double GetTakeProfitStopLossPrice(double targetPrice, double price, double entryAvgPrice, bool roundToTick)
      {
         // NaN, infinite or near-zero inputs give NaN instead of a price.
         if (double.IsInfinity(targetPrice) || double.IsNaN(targetPrice) || Math.Abs(targetPrice) < double.Epsilon)
            return double.NaN;
         if (double.IsInfinity(price) || double.IsNaN(price) || Math.Abs(price) < double.Epsilon)
            return double.NaN;
         if (double.IsInfinity(entryAvgPrice) || double.IsNaN(entryAvgPrice) || Math.Abs(entryAvgPrice) < double.Epsilon)
            return double.NaN;

         // The target acts as an offset on price, applied proportionally to the entry, e.g. target
         // 5, price 100 and entry 200 give 210.
         var tpsl = ((targetPrice + price) / price) * entryAvgPrice;
         if (roundToTick)
            tpsl = RoundTick(tpsl);
         return tpsl;
      }

      public override bool IsInSession(DateTime dt) => true;
      public override bool IsInSession(DateTime dt, double marketOrderTime, bool isClosed) => true;

      public override void GetCurrentTimeSession(DateTime dt, out DateTime start, out DateTime end)
      {
         // The dt argument is ignored, and the session runs from today's UTC midnight to the last
         // millisecond of the day.
         start = DateTime.UtcNow.Date;
         end = start.AddDays(1);
         end = end.AddMilliseconds(-1);
      }

      public override void GetTodayTimeSession(DateTime dt, out DateTime start, out DateTime end)
      {
         start = DateTime.UtcNow.Date;
         end = start.AddDays(1);
         end = end.AddMilliseconds(-1);
      }

      public override void GetTradingHours(DateTime dt, Action<TimeSpan, TimeSpan, bool> action)
      {
         action?.Invoke(TimeSpan.Zero, new TimeSpan(0, 23, 59, 59, 999), true);
      }

      public override void GetTradingHours(DateTime exgdt, out TimeSpan exgstart, out TimeSpan exgend, out bool isadd)
      {
         exgstart = TimeSpan.Zero;
         exgend = new TimeSpan(0, 23, 59, 59, 999);
         isadd = true;
      }

      public override string GetProfitLossString(double price)
      {
         var symboltoperate = CurrencySymbol;
         // A known quantity currency overrides CurrencySymbol for display.
         if (Connection.currencies.TryGetValue(OrdersQuantityCurrencyID, out var cd) && cd != null)
            symboltoperate = cd.Symbol;

         return price.ToCurrencyString(symboltoperate);
      }
      public override void SaveBinaryWriter(BinaryWriter writer) => SaveBinaryWriterBase(writer, 16095057);

      internal void WriteBinary(BinaryWriter bw)
      {
         SaveBinaryWriter(bw);
      }

      internal static SymbolOrder ReadFromStream(MemoryStream stream)
      {
         var symbol = new SymbolOrder();
         // The base read must accept the same tag used in SaveBinaryWriter, otherwise null is
         // returned.
         if (!symbol.ReadBinaryReaderBase(stream, 16095057))
            return null;
         return symbol;
      }

      internal sealed class BinarySerializer : SymbolSelectionSerializer
      {
         public override SymbolSelection ReadBinaryReader(MemoryStream stream) =>
            SymbolOrder.ReadFromStream(stream);
         public override void SaveBinaryWriter(BinaryWriter bw, SymbolSelection sym) =>
            (sym as SymbolOrder)?.WriteBinary(bw);
      }
   }
}
