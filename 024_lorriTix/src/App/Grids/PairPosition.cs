/*
 * Tracks one side of a cointegration pair as a list of order legs. From those legs it derives the
 * net amount, average price, margin, exposure, open time, realized profit and open profit. Every
 * change to the legs ends in Recalculate, which runs ComputeTotals, ComputeMargin and
 * ComputeExposure, finds when the current position opened, and then prices it from the latest tick
 * through UpdatePnl. Only the legs and the side are persisted: WriteTo and ReadFrom wrap them in a
 * marked, versioned buffer, and loading ends with Recalculate so derived values are rebuilt rather
 * than stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using lorriTix;

namespace App.Grids {
  internal sealed class PairPosition {
    /// <summary>
    /// WriteTo writes this first, and ReadFrom returns null when the first integer it reads
    /// differs, so changing it makes existing saved data unreadable.
    /// </summary>
    private const int FormatMarker = 122437632;

    /// <summary>
    /// Most members treat a null list as empty; Recalculate, AddLeg and Reset replace null with a
    /// new list.
    /// </summary>
    private List<PairOrder> legs;

    /// <summary>
    /// Holds the running average price from ComputeTotals; UpdatePnl measures the current price
    /// against it.
    /// </summary>
    [NonSerialized]
    private double spread;

    private CointegrationPair pair;
    private PositionSide side;
    /// <summary>
    /// Net amount of the legs as summed by ComputeTotals; zero makes Recalculate set openPnl to
    /// zero.
    /// </summary>
    private double pointValue;
    private double margin;
    /// <summary>
    /// Last price passed to UpdatePnl, stored even when it is NaN.
    /// </summary>
    private double equity;
    private double openPnl;
    private double exposure;
    private double realizedPnl;
    /// <summary>
    /// DateTime.MinValue means no open position.
    /// </summary>
    private DateTime openTime;

    public CointegrationPair Pair() {
      return pair;
    }

    /// <summary>
    /// Market-data symbol of the asset chosen by side; null without a pair or for any side other
    /// than AssetA or AssetB. Recalculate uses it as a fallback price source.
    /// </summary>
    public DataFeed.SymbolSelection Symbol() {
      if (Pair() == null) {
        return null;
      }

      switch (side) {
      case PositionSide.AssetA:
        return Pair().AssetASymbol;
      case PositionSide.AssetB:
        return Pair().AssetBSymbol;
      default:
        return null;
      }
    }

    /// <summary>
    /// Same choice over the order symbols. Recalculate does nothing while this is null, and
    /// exposure and open profit scale by its point value and lot size.
    /// </summary>
    public DataFeed.SymbolSelection OrdersSymbol() {
      if (Pair() == null) {
        return null;
      }

      switch (side) {
      case PositionSide.AssetA:
        return Pair().AssetAOrdersSymbol;
      case PositionSide.AssetB:
        return Pair().AssetBOrdersSymbol;
      default:
        return null;
      }
    }

    public double PointValue() {
      return pointValue;
    }

    public double Spread() {
      return spread;
    }

    public double Margin() {
      return margin;
    }

    public IList<PairOrder> Legs() {
      return legs?.AsReadOnly();
    }

    public int LegCount() {
      return legs?.Count ?? 0;
    }

    public double OpenPnl() {
      return openPnl;
    }

    public double Equity() {
      return equity;
    }

    private void SetEquity(double value) {
      equity = value;
    }

    /// <summary>
    /// Largest RetryCount among the legs, or -1 when there are none.
    /// </summary>
    public int MaxLegKey() {
      if (legs is null or {Count: < 1}) {
        return -1;
      }

      return legs.Select(static order => order.RetryCount()).Max();
    }

    public PairPosition(CointegrationPair cointegrationPair, PositionSide positionSide) {
      legs = [];
      openTime = DateTime.MinValue;
      pair = cointegrationPair;
      side = positionSide;
    }

    /// <summary>
    /// Rebuilds each leg as a new PairOrder bound to this instance's own pair, so no leg objects
    /// are shared with other. Open time and profits are not copied but come from the closing
    /// Recalculate, which leaves them unchanged when there are no legs or no orders symbol.
    /// </summary>
    public void CopyFrom(PairPosition other) {
      if (other == null) {
        return;
      }

      side = other.side;
      pointValue = other.pointValue;
      spread = other.spread;
      margin = other.margin;
      exposure = other.exposure;
      legs = [];
      if (other.legs is { }) {
        foreach (PairOrder order in other.legs) {
          legs.Add(new PairOrder(Pair(), order));
        }
      }

      Recalculate();
    }

    /// <summary>
    /// Result is zeroed first, so a null list yields zero; the sum is taken in entry-time order
    /// while holding a lock on the list.
    /// </summary>
    private static void ComputeMargin(List<PairOrder> orders, ref double result) {
      result = default;
      if (orders == null) {
        return;
      }

      lock (orders) {
        foreach (PairOrder order in orders.OrderBy(static q => q.EntryTime())) {
          if (order is not null) {
            double value = order.ComputeValue();
            result = result + value;
          }
        }
      }
    }

    private void ComputeExposure(ref double result) {
      double symbolPointValue = 1.0;
      double lotSize = 1.0;
      DataFeed.SymbolSelection symbol = OrdersSymbol();
      if (symbol is not null) {
        symbolPointValue = symbol.PointValue;
        lotSize = symbol.LotSize;
      }

      result = 0.0;
      if (legs is not null) {
        foreach (PairOrder order in legs) {
          // Minus market value times delta, scaled by the orders symbol's point value and lot
          // size, or by 1 when that symbol is missing.
          double value = -order.GetMarketValue() * order.GetDelta() * symbolPointValue * lotSize;
          result = result + value;
        }
      }
    }

    /// <summary>
    /// New average after adding amount at price to quantity held at average. Only same-direction
    /// additions blend: 2 at 10 plus 3 at 20 gives (20 + 60) / 5 = 16. Selling 2 from 5 at 10 keeps
    /// 10, selling 5 from 2 at 10 flips to -3 at the new price, and an exact close gives 0.
    /// </summary>
    private static double AveragePrice(double average, double quantity, double price, double amount) {
      if (Math.Abs(quantity) < double.Epsilon) {
        return price;
      }

      if (Math.Abs(amount) < double.Epsilon) {
        return average;
      }

      if (Math.Abs(quantity + amount) < double.Epsilon) {
        return 0.0;
      }

      if (quantity > 0.0) {
        if (amount < 0.0) {
          if (quantity > -amount) {
            return average;
          }

          if (quantity < -amount) {
            return price;
          }
        }
      } else if (quantity < 0.0) {
        if (amount > 0.0) {
          if (-quantity > amount) {
            return average;
          }

          if (-quantity < amount) {
            return price;
          }
        }
      }

      double total = quantity + amount;
      return (average * quantity + amount * price) / total;
    }

    /// <summary>
    /// Runs in list order, and the total is zeroed whenever the running unrealized sum returns to
    /// zero, so only realized profit after the last such point remains.
    /// </summary>
    private static void ComputeRealizedPnl(List<PairOrder> orders, ref double result) {
      result = 0.0;
      if (orders == null) {
        return;
      }

      double running = 0.0;
      foreach (PairOrder order in orders) {
        if (order is null) {
          continue;
        }

        result = result + order.GetRealizedPnl();
        running += order.GetUnrealizedPnl();
        if (Math.Abs(running) < double.Epsilon) {
          result = 0.0;
        }
      }
    }

    /// <summary>
    /// Uses each leg's market value as the amount and its delta as the price, skipping zero
    /// amounts. Each leg is first stamped with the running amount and average from before it.
    /// Recalculate passes pointValue and spread here.
    /// </summary>
    public static void ComputeTotals(List<PairOrder> orders, ref double quantity, ref double average) {
      quantity = default;
      average = default;
      if (orders == null) {
        return;
      }

      double runningAverage = default;
      double runningQuantity = default;
      foreach (PairOrder order in orders) {
        if (order is null) {
          continue;
        }

        double amount = order.GetMarketValue();
        if (Math.Abs(amount) < double.Epsilon) {
          continue;
        }

        order.SetExposure(runningQuantity);
        order.SetSpread(runningAverage);
        runningAverage = AveragePrice(runningAverage, runningQuantity, order.GetDelta(), amount);
        runningQuantity += amount;
      }

      average = runningAverage;
      quantity = runningQuantity;
    }

    /// <summary>
    /// Null and an order already present by == are ignored; an accepted leg triggers Recalculate.
    /// </summary>
    public void AddLeg(PairOrder order) {
      if (order == null) {
        return;
      }

      if (legs == null) {
        legs = [];
      }

      foreach (PairOrder existing in legs) {
        if (existing == order) {
          return;
        }
      }

      legs.Add(order);
      Recalculate();
    }

    /// <summary>
    /// Does not call Recalculate; side, pair and equity keep their values.
    /// </summary>
    public void Reset() {
      if (legs == null) {
        legs = [];
      }

      legs.Clear();
      pointValue = 0.0;
      spread = 0.0;
      margin = 0.0;
      exposure = 0.0;
      realizedPnl = 0.0;
      openPnl = 0.0;
      openTime = DateTime.MinValue;
    }

    public void Recalculate() {
      if (legs == null) {
        legs = [];
      }

      // Returning here leaves every earlier cached figure in place.
      if (legs.Count < 1) {
        return;
      }

      DataFeed.SymbolSelection symbol = OrdersSymbol();
      if (symbol == null) {
        return;
      }

      ComputeTotals(legs, ref pointValue, ref spread);
      ComputeMargin(legs, ref margin);
      ComputeExposure(ref exposure);
      // Walks legs by entry time, summing amounts: a return to zero clears the time, a sign change
      // takes the flipping leg's time, and otherwise the first leg after flat sets it. So +1 at
      // t1, -1 at t2, +2 at t3 gives t3, while +1 at t1, -3 at t2 gives t2.
      DateTime entryTime = DateTime.MinValue;
      double amount = 0.0;
      foreach (PairOrder order in legs.OrderBy(static q => q.EntryTime())) {
        if (order is null) {
          continue;
        }

        double previous = amount;
        amount += order.Amount();
        if (Math.Abs(amount) < double.Epsilon) {
          entryTime = DateTime.MinValue;
          continue;
        }

        if ((amount > 0.0 && previous < 0.0) || (amount < 0.0 && previous > 0.0)) {
          entryTime = order.EntryTime();
        } else if (entryTime == DateTime.MinValue) {
          entryTime = order.EntryTime();
        }
      }

      openTime = entryTime;
      ComputeRealizedPnl(legs, ref realizedPnl);
      // A flat position has no open profit, and in that case equity is not updated.
      if (Math.Abs(pointValue) < double.Epsilon) {
        openPnl = 0.0;
        return;
      }

      DataFeed.Tick tick = DataFeed.TickCache.GetCurrentSnapshot(symbol);
      // Without a tick, the previous open profit and equity are kept.
      if (tick == null) {
        return;
      }

      double price = double.NaN;
      // For categories 4 and 5, the orders symbol's last trade only decides whether the
      // market-data symbol's last trade is read. A NaN first price stays NaN, and UpdatePnl then
      // sets open profit to zero.
      if (symbol.CategoryID == 4 || symbol.CategoryID == 5) {
        price = tick.TryGetLast();
        if (!double.IsNaN(price)) {
          DataFeed.Tick dataTick = DataFeed.TickCache.GetCurrentSnapshot(Symbol());
          if (dataTick is not null) {
            price = dataTick.TryGetLast();
          }
        }
      } else if (symbol.UseBidAskForRealtime) {
        price = tick.TryGetBidAskAverage();
      } else {
        // Tries last trade, then bid/ask mid, then the same two from the market-data symbol, and
        // keeps the first price that IsValidPrice accepts.
        price = tick.TryGetLast();
        if (!calneVo.Extensions.IsValidPrice(price)) {
          price = tick.TryGetBidAskAverage();
        }

        if (!calneVo.Extensions.IsValidPrice(price)) {
          DataFeed.Tick snapshot = DataFeed.TickCache.GetCurrentSnapshot(Symbol());
          if (snapshot != null) {
            price = snapshot.TryGetLast();
            if (!calneVo.Extensions.IsValidPrice(price)) {
              price = snapshot.TryGetBidAskAverage();
            }
          }
        }
      }

      UpdatePnl(price);
    }

    /// <summary>
    /// Open profit is (price - average) times point value, lot size and net amount. For example,
    /// average 100, price 103, net 2, point value 50 and lot 1 gives 3 * 50 * 1 * 2 = 300. A
    /// missing orders symbol or a NaN or infinite price gives 0.
    /// </summary>
    public void UpdatePnl(double price) {
      SetEquity(price);
      if (double.IsNaN(price) || double.IsInfinity(price)) {
        openPnl = 0.0;
        return;
      }

      double difference = Spread() - price;
      DataFeed.SymbolSelection symbol = OrdersSymbol();
      double factor = symbol != null ? symbol.PointValue * symbol.LotSize * PointValue() : 0.0;
      double pnl = -difference * factor;
      openPnl = pnl;
    }

    internal void WriteTo(BinaryWriter target) {
      if (target == null) {
        return;
      }

      // Writes the marker, version 2, the leg count, each leg and then the side into a local
      // buffer, which goes to the target through ZScoreBacktestResult.WriteStream; ReadFrom reads
      // the fields in this same order.
      using (var stream = new MemoryStream()) {
        using (var writer = new BinaryWriter(stream)) {
          writer.Write(FormatMarker);
          writer.Write(2);
          int count = legs?.Count ?? 0;
          writer.Write(count);
          for (int index = 0; index < count; index++) {
            SettingsStreamExtensions.WritePortfolioEntry(writer, legs[index]);
          }

          writer.Write((int) side);
          ZScoreBacktestResult.WriteStream(target, stream);
        }
      }
    }

    internal static PairPosition ReadFrom(BinaryReader source, CointegrationPair cointegrationPair, PositionSide positionSide) {
      if (source == null) {
        return null;
      }

      using (var stream = new MemoryStream()) {
        PairSettingsSnapshot.LoadFromStream(source, stream);
        stream.Seek(0L, SeekOrigin.Begin);
        using (var reader = new BinaryReader(stream)) {
          if (reader.ReadInt32() != FormatMarker) {
            return null;
          }

          int version = reader.ReadInt32();
          var position = new PairPosition(cointegrationPair, positionSide);
          if (position.legs == null) {
            position.legs = [];
          }

          int count = reader.ReadInt32();
          for (int index = 0; index < count; index++) {
            // Entries that do not come back as a PairOrder are dropped, but the stored count still
            // sets how many are read.
            if (SettingsStreamExtensions.ReadPortfolioEntry(reader, cointegrationPair, positionSide) is PairOrder order) {
              position.legs.Add(order);
            }
          }

          // Version 1 records carry no side, so the positionSide argument is kept; later versions
          // overwrite it with the stored side.
          if (version > 1) {
            position.side = (PositionSide) reader.ReadInt32();
          }

          position.Recalculate();
          return position;
        }
      }
    }

    public List<byte> ToBytes() {
      List<byte> bytes = [];
      using (var stream = new MemoryStream()) {
        using (var writer = new BinaryWriter(stream)) {
          WriteTo(writer);
          stream.Seek(0L, SeekOrigin.Begin);
          bytes.AddRange(stream.ToArray());
        }
      }

      return bytes;
    }

    /// <summary>
    /// Null or empty input gives null, and so does a wrong marker inside ReadFrom.
    /// </summary>
    public static PairPosition FromBytes(List<byte> bytes, CointegrationPair cointegrationPair, PositionSide positionSide) {
      if (bytes == null || bytes.Count < 1) {
        return null;
      }

      using (var stream = new MemoryStream()) {
        stream.Write(bytes.ToArray(), 0, bytes.Count);
        stream.Seek(0L, SeekOrigin.Begin);
        using (var reader = new BinaryReader(stream)) {
          return ReadFrom(reader, cointegrationPair, positionSide);
        }
      }
    }
  }
}
