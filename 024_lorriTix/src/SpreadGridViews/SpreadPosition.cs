/*
 * Tracks a spread position built from a list of order legs and derives its aggregate figures from
 * those legs. AddLeg, CopyFrom and Deserialize all end in Recalculate. Recalculate runs
 * ComputeWeightedRatios, SumLegPoints and ComputeCashFlow into the shared results object, finds
 * when the net position last opened, and totals the open value. It then prices the position from a
 * tick or a cached snapshot and hands that price to UpdatePnl, which sets the pending profit.
 * SerializeTo writes a marker, a version, the legs and the side, and Deserialize reads them back
 * into a new position for a given pair and side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using zalneBex;
using DataFeed;
using calneVo;
using lorriTix;

namespace SpreadGridViews
{
    internal sealed class SpreadPosition
    {
        /// <summary>
        /// Written first by SerializeTo and checked first by Deserialize; if the value differs,
        /// Deserialize returns null.
        /// </summary>
        private const int SerializationMarker = 122437632;
        /// <summary>
        /// Version 2 adds the trailing side field, and Deserialize reads that field only when the
        /// stored version is above 1.
        /// </summary>
        private const int SerializationVersion = 2;

        /// <summary>
        /// Neither openValue nor pendingPnl is written by SerializeTo; Recalculate rebuilds both
        /// and Reset zeroes them.
        /// </summary>
        [System.NonSerialized]
        private double openValue;
        [System.NonSerialized]
        private double pendingPnl;
        /// <summary>
        /// Holds the last price given to UpdatePnl, kept even when that price is then rejected as
        /// invalid or out of range.
        /// </summary>
        private double lastSpread;

        /// <summary>
        /// Owned by this position; CopyFrom rebuilds each leg rather than sharing the source's leg
        /// objects.
        /// </summary>
        private List<PairOrderPosition> legs = new List<PairOrderPosition>();
        /// <summary>
        /// Holds the pair, side, open time and the aggregates that Recalculate writes: Volume,
        /// AveragePrice, Points and CashFlow.
        /// </summary>
        private JohansenCointegrationResults.SpreadResults results = new JohansenCointegrationResults.SpreadResults();

        public CointegrationPair GetPair
        {
            get { return results.Pair; }
        }

        /// <summary>
        /// Picks the pair's symbol for the current side; returns null when there is no pair or the
        /// side is neither AssetA nor AssetB.
        /// </summary>
        public SymbolSelection GetActiveSymbol
        {
            get
            {
                if (GetPair == null)
                {
                    return null;
                }

                switch (results.Side)
                {
                    case PairSide.AssetA:
                        return GetPair.AssetASymbol;
                    case PairSide.AssetB:
                        return GetPair.AssetBSymbol;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Gives the point value and lot size used for cash flow and profit; when it is null,
        /// Recalculate stops before changing anything.
        /// </summary>
        public SymbolSelection GetOrdersSymbol
        {
            get
            {
                if (GetPair == null)
                {
                    return null;
                }

                switch (results.Side)
                {
                    case PairSide.AssetA:
                        return GetPair.AssetAOrdersSymbol;
                    case PairSide.AssetB:
                        return GetPair.AssetBOrdersSymbol;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Returns results.Volume, the signed net quantity from ComputeWeightedRatios, which
        /// UpdatePnl uses as the size multiplier.
        /// </summary>
        public double GetSpreadValue
        {
            get{
                return results.Volume;
            }
        }

        /// <summary>
        /// Returns results.AveragePrice, the cost basis that UpdatePnl subtracts from the current
        /// price.
        /// </summary>
        public double GetSpreadVolume
        {
            get
            {
                return results.AveragePrice;
            }
        }

        /// <summary>
        /// Returns results.Points, the sum of each leg's RunningAverage as computed by
        /// SumLegPoints.
        /// </summary>
        public double GetCapital
        {
            get{
                return results.Points;
            }
        }

        /// <summary>
        /// Hands out a read-only wrapper, so new legs can only come in through AddLeg with its
        /// duplicate check and recalculation.
        /// </summary>
        public IList<PairOrderPosition> GetLegs
        {
            get{
                if (legs != null)
                {
                    return legs.AsReadOnly();
                }

                return null;
            }
        }

        public int GetLegCount
        {
            get
            {
                if (legs != null)
                {
                    return legs.Count;
                }

                return 0;
            }
        }

        public double GetPendingPnl
        {
            get{
                return pendingPnl;
            }
        }

        public double GetLastSpread
        {
            get
            {
                return lastSpread;
            }
        }

        private void SetLastSpread(double price)
        {
            lastSpread = price;
        }

        /// <summary>
        /// Returns the highest Attempts value among the legs, or -1 when there are none; the guards
        /// matter because Max throws on an empty sequence.
        /// </summary>
        public int GetMaxLegRank
        {
            get
            {
                if (legs == null)
                {
                    return -1;
                }

                if (legs.Count < 1)
                {
                    return -1;
                }

                return legs.Select(leg => leg.Attempts).Max();
            }
        }

        /// <summary>
        /// A DateTime.MinValue open time marks a position that is not currently open.
        /// </summary>
        public SpreadPosition(
            CointegrationPair cp,            
            PairSide originType)
        {
            results.OpenTime = DateTime.MinValue;
            results.Pair = cp;
            results.Side = originType;
        }

        /// <summary>
        /// Copies the side and the aggregates but keeps this position's own pair, and a null source
        /// leaves everything unchanged. Each leg is rebuilt against this pair, and Recalculate then
        /// replaces the copied aggregates when an orders symbol is available.
        /// </summary>
        public void CopyFrom(SpreadPosition result)
        {
            if (result != null)
            {
                results.Side = result.results.Side;
                results.Volume = result.results.Volume;
                results.AveragePrice = result.results.AveragePrice;
                results.Points = result.results.Points;
                results.CashFlow = result.results.CashFlow;
                legs = new List<PairOrderPosition>();                    

                if (result.legs != null)
                {
                    foreach(object legItem in result.legs)
                    {
                        legs.Add(new PairOrderPosition(GetPair, legItem as PairOrderPosition));                            
                    }
                }

                Recalculate();
            }
        }

        /// <summary>
        /// Sums the RunningAverage value that ComputeWeightedRatios stamped on each leg, so it must
        /// run after that method; a null list gives 0.
        /// </summary>
        private static void SumLegPoints(List<PairOrderPosition> list, ref double sumPoints)
        {
            sumPoints = 0;

            if (list == null)
            {
                return;
            }

            lock (list)
            {
                foreach (PairOrderPosition item
                    in list.OrderBy(leg => leg.CloseTime))
                {
                    if (item != null)
                    {
                        sumPoints = sumPoints + item.RunningAverage;
                    }
                }
            }
        }

        /// <summary>
        /// Adds up -quantity × entryPrice × pointValue × lotSize over the legs, with both
        /// multipliers defaulting to 1 when there is no orders symbol. For example, buying 2 at 10
        /// with point value 5 and lot size 1 gives a cash flow of -100.
        /// </summary>
        private void ComputeCashFlow(ref double cashFlow)
        {
            double sum = 1, size = 1;

            SymbolSelection symbol = GetOrdersSymbol;
            if (symbol != null)
            {
                sum = symbol.PointValue;
                size = symbol.LotSize;
            }           

            cashFlow = 0;

            if (legs != null)
            {
                foreach (PairOrderPosition item in legs)
                {
                    double quantity = item.Quantity,
                        value = -quantity * item.EntryPrice * sum * size;
               
                    cashFlow += value;
                }
            }
        }

        /// <summary>
        /// Returns the new average price of a position of the given size after a fill of quantity
        /// at price. A flat position takes the fill price, a zero fill keeps the old average, and
        /// an exact close gives 0. A partial reduction keeps the average, while a reversal takes
        /// the fill price. For example, size 3 at an average of 10 selling 5 at 12 flips to -2 at
        /// 12.
        /// </summary>
        private static double ComputeAveragePrice(double average, double size, double price, double quantity)
        {
            if (Math.Abs(size) < double.Epsilon)
            {
                return price;
            }

            if (Math.Abs(quantity) < double.Epsilon)
            {
                return average;
            }

            if (Math.Abs(size + quantity) < double.Epsilon)
            {
                return 0;
            }

            if (size > 0
                && quantity < 0)
            {
                if (size > -quantity)
                {
                    return average;
                }

                if (size < -quantity)
                {
                    return price;
                }
            }

            if (size < 0
                && quantity > 0)
            {
                if (-size > quantity)
                {
                    return average;
                }

                if (-size < quantity)
                {
                    return price;
                }
            }

            // Reached only when the fill adds to the position in the same direction. For example,
            // size 2 at an average of 10 buying 2 at 13 gives (20 + 26) / 4 = 11.5.
            return (average * size + quantity * price) / (size + quantity);
        }

        /// <summary>
        /// Accumulates each leg's Value and RunningVolume in list order, and resets the value to 0
        /// whenever the accumulated volume reaches zero. As a result, only value added since the
        /// last flat point is kept.
        /// </summary>
        private static void SumOpenValue(List<PairOrderPosition> list, ref double value)
        {
            value = 0;

            if (list == null)
            {
                return;
            }

            double volume = 0;

            foreach (PairOrderPosition item in list)
            {
                if (item == null)
                {
                    continue;
                }

                value = value + item.Value;
                volume += item.RunningVolume;

                if (Math.Abs(volume) < double.Epsilon)
                {
                    value = 0;
                }
            }
        }

        /// <summary>
        /// Walks the legs in list order, skipping null legs and those with zero quantity. Before
        /// applying each leg, it stamps that leg with the running total and average. For example,
        /// legs +2@10 then +2@13 stamp (0, 0) and then (2, 10), and return a total of 4 with an
        /// average of 11.5.
        /// </summary>
        public static void ComputeWeightedRatios(List<PairOrderPosition> list, ref double total, ref double average)
        {
            total = 0;
            average = 0;

            if (list == null)
            {
                return;
            }

            double runningAverage = 0, runningTotal = 0, value;

            foreach (object itemʹ in list)
            {
                PairOrderPosition item = itemʹ as PairOrderPosition;

                if (item == null)
                {
                    continue;
                }

                value = item.Quantity;

                if (Math.Abs(value) < double.Epsilon)
                {
                    continue;
                }

                item.RunningVolume = runningTotal;
                item.RunningAverage = runningAverage;
                runningAverage = ComputeAveragePrice(runningAverage, runningTotal, item.EntryPrice, value);
                runningTotal += value;
            }

            average = runningAverage;
            total = runningTotal;
        }      

        /// <summary>
        /// Ignores null; if the list is missing, it recreates it and writes a log entry before
        /// adding.
        /// </summary>
        public void AddLeg(PairOrderPosition item)
        {
            if (item == null)
            {
                return;
            }

            if (legs == null)
            {
                legs = new List<PairOrderPosition>();

                ResourceInitializer.WriteLog<Logger, object>(
                    CointegrationView.SelectLogger(431, 488),
                    lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807289, null, 2),
                    878, 887);
            }

            // Duplicates are detected by reference, so a different object with equal content is
            // still added.
            foreach (object itemʹ in legs)
            {
                if (itemʹ is PairOrderPosition
                    && (object)(itemʹ as PairOrderPosition) == (object)item)
                {
                    return;
                }
            }
            legs.Add(item);
            Recalculate();
        }

        /// <summary>
        /// Clears the legs and zeroes every aggregate and the open time, but keeps the pair, the
        /// side and lastSpread.
        /// </summary>
        public void Reset()
        {
            if (legs == null)
            {
                legs = new List<PairOrderPosition>();

                ResourceInitializer.WriteLog<Logger, object>(
                    CointegrationView.SelectLogger(303, 360),
                    lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996658, 6),
                    367, 374);
            }

            legs.Clear();

            results.Volume = 0;
            results.AveragePrice = 0;
            results.Points = 0;
            results.CashFlow = 0;

            openValue = 0;
            pendingPnl = 0;
            results.OpenTime = DateTime.MinValue;
        }

        /// <summary>
        /// With no legs or no orders symbol, it returns early and keeps the previous aggregates and
        /// profit.
        /// </summary>
        public void Recalculate()
        {
            if (legs == null)
            {
                legs = new List<PairOrderPosition>();
            }

            if (legs.Count < 1)
            {
                return;
            }

            SymbolSelection symbol = GetOrdersSymbol;

            if (symbol == null)
            {
                return;
            }            

            // The order matters: ComputeWeightedRatios stamps the RunningAverage and RunningVolume
            // values that SumLegPoints and SumOpenValue later read.
            ComputeWeightedRatios(legs, ref results.Volume, ref results.AveragePrice);
            SumLegPoints(legs, ref results.Points);
            ComputeCashFlow(ref results.CashFlow);

            // Walks the legs by CloseTime and sums Price to find when the current position opened.
            // A return to zero clears the time, a sign flip sets it to that leg's time, and
            // otherwise the first leg after flat sets it. For example, +1 at t1, +1 at t2, -2 at
            // t3 and -1 at t4 ends with the time set to t4.
            DateTime lastTime = DateTime.MinValue;
            double total = 0;            

            foreach (PairOrderPosition entity in legs
                .OrderBy(leg => leg.CloseTime))
            {
                if (entity == null)
                {
                    continue;
                }

                double preTotal = total;
                total += entity.Price;

                if (Math.Abs(total) < double.Epsilon)
                {
                    lastTime = DateTime.MinValue;
                    continue;
                }

                if (total > 0)
                {
                    if (preTotal < 0)
                    {
                        lastTime = entity.CloseTime;
                        continue;
                    }
                }
                else if (preTotal > 0)
                {
                    lastTime = entity.CloseTime;
                    continue;
                }

                if (lastTime == DateTime.MinValue)
                {
                    lastTime = entity.CloseTime;
                }
            }

            // Update the last time of position status changing
            results.OpenTime = lastTime;
            SumOpenValue(legs, ref openValue);

            // With a zero net volume there is nothing to price, so the profit is zeroed and
            // lastSpread is left unchanged.
            if (Math.Abs(results.Volume) < double.Epsilon)
            {
                pendingPnl = 0;
                return;
            }

            // The tick comes from the orders symbol; if it is not a Tick, or its price is not
            // valid, control falls through to the cached snapshot below.
            object tick = lorriTix.Resources.Controls.ctlSpreadViewComplete.GetTick(symbol, 9, 122);
            double value;

            if (tick is Tick)
            {
                value = double.NaN;

                // For these category IDs, the price comes from the active symbol's tick instead;
                // if that tick is missing, UpdatePnl receives NaN and the snapshot is not tried.
                if (symbol.CategoryID == 4 || symbol.CategoryID == 5)
                {
                    tick = lorriTix.Resources.Controls.ctlSpreadViewComplete.GetTick(GetActiveSymbol, 1018, 905);

                    if (!(tick is Tick))
                    {
                        UpdatePnl(value);
                        return;
                    }

                    value = lorriTix.Resources.Forms.frmInvalidData.GetRealtimePrice(
                        tick as Tick, 'ʉ', 748);
                }
                else if (symbol.UseBidAskForRealtime)
                {
                    value = lorriTix.Resources.Forms.frmInvalidData.GetRealtimePrice(
                        tick as Tick, 'Ȑ', 629);

                    // When this check passes, the value from GetRealtimePrice is used directly;
                    // otherwise the tick's bid/ask average is tried.
                    if (lorriTix.Resources.Controls.CtlPairsPortfolio_it.IsValidValue(value, 'Ǫ', 'Ə'))
                    {
                        UpdatePnl(value);
                        return;
                    }

                    value = ((Tick)tick).TryGetBidAskAverage();
                }
                else
                {
                    value = lorriTix.Resources.Controls.Columns_it.GetTickPrice(
                        tick as Tick, 645, 681);
                }

                // Only a valid price ends the method here; an invalid one leads on to the snapshot
                // fallback.
                if (value.IsValidPrice())
                {                     
                    UpdatePnl(value);
                    return;
                }
            }
            // 优先获取市价
            Tick snapshot = TickCache.GetCurrentSnapshot(GetActiveSymbol);
            // Without a snapshot, the method returns and leaves pendingPnl and lastSpread as they
            // were.
            if (snapshot == null)
            {
                return;
            }
            // Prefers the last traded price and falls back to the bid/ask average; even an invalid
            // result is passed on, and UpdatePnl then zeroes the profit.
            value = snapshot.TryGetLast();                
            if (!value.IsValidPrice())
            {
                value = snapshot.TryGetBidAskAverage();
            }
            UpdatePnl(value);
        }

        /// <summary>
        /// Stores the price, then zeroes the profit for invalid or out-of-range prices. Otherwise
        /// the profit is (price - average) × pointValue × lotSize × volume, which is 0 without an
        /// orders symbol. For example, an average of 10, a price of 11, point value 5, lot size 1
        /// and volume 2 give 10.
        /// </summary>
        public void UpdatePnl(double price)
        {
            SetLastSpread(price);

            if (lorriTix.Resources.Classes.CointegrationPair_it.IsInvalidValue(price, 201, 161))
            {
                pendingPnl = 0;
                return;
            }
            else if(lorriTix.ctlSpreadViewComplete.IsOutOfRange(price, 296, 330))
            {
                pendingPnl = 0;
                return;
            }

            double pnlCurrent = GetSpreadVolume, size = pnlCurrent - price;

            SymbolSelection symbol = GetOrdersSymbol;

            double pointValue = (symbol != null)
                ? symbol.PointValue *
                symbol.LotSize * GetSpreadValue : 0,
                profitSoFar = -size * pointValue;

            pendingPnl = profitSoFar;
        }

        /// <summary>
        /// A null writer does nothing. The record is built in a separate buffer in this order:
        /// marker, version, leg count, each leg, side. The buffer is then copied to the caller's
        /// writer, and Deserialize expects exactly this order.
        /// </summary>
        internal void SerializeTo(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            using (MemoryStream organized = new MemoryStream())
            {
                using (BinaryWriter buffer = new BinaryWriter(organized))
                {
                    buffer.Write(SerializationMarker);

                    // Write version number
                    buffer.Write(SerializationVersion);

                    // Save symbol items
                    int count = legs != null ? legs.Count : 0;
                    buffer.Write(count);

                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            BinaryExtensions.WritePairSettings(buffer, legs[i]);
                        }
                    }

                    // Save pair side
                    buffer.Write((int)results.Side);

                    DateConverter.CopyStream(writer, organized, 'ϑ', 'ώ');
                }
            }        
        }

        /// <summary>
        /// Returns null for a null reader or a wrong marker. Otherwise it builds a position for the
        /// given pair and side, and from version 2 replaces the side with the one in the stream.
        /// Legs that do not read back as PairOrderPosition are dropped, and Recalculate then
        /// rebuilds every aggregate.
        /// </summary>
        internal static SpreadPosition Deserialize(BinaryReader reader, CointegrationPair wantedCP, 
            PairSide wantedType)
        {
            if (reader == null)
            {
                return null;
            }

            using (MemoryStream item = new MemoryStream())
            {
                // Read all of bytes
                OverspreadForm.ReadFromStream(reader, item, 655, 742);

                // Set position for reading
                item.Seek(0, SeekOrigin.Begin);

                using (BinaryReader source = new BinaryReader(item))
                {
                    if (source.ReadInt32() != SerializationMarker)
                    {
                        return null;
                    }

                    int version = source.ReadInt32();

                    SpreadPosition result = new SpreadPosition(wantedCP, wantedType);

                    if (result.legs == null)
                    {
                        result.legs = new List<PairOrderPosition>();
                    }

                    int count = source.ReadInt32();

                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Each leg is rebuilt against the requested pair and side rather than
                            // anything stored in the stream.
                            var leg = BinaryExtensions.ReadPairSettings(source, wantedCP, wantedType);

                            if (leg is PairOrderPosition)
                            {
                                result.legs.Add(leg as PairOrderPosition);
                            }
                        }
                    }

                    // Comparing here is for backwards compatibility
                    if (version > 1)
                    {
                        result.results.Side = (PairSide)source.ReadInt32();
                    }

                    result.Recalculate();
                    return result;
                }
            }
        }

        /// <summary>
        /// Runs SerializeTo into an in-memory stream and returns everything written as a byte list;
        /// DeserializeFromBytes reads this back.
        /// </summary>
        public List<byte> SerializeToBytes()
        {
            List<byte> p = new List<byte>();

            using (MemoryStream organized = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(organized))
                {
                    SerializeTo(writer);
                    organized.Seek(0, SeekOrigin.Begin);
                    p.AddRange(organized.ToArray());
                }
            }
            return p;
        }

        /// <summary>
        /// Returns null for a null or empty list; otherwise it copies the bytes into a stream and
        /// passes them to Deserialize with the given pair and side.
        /// </summary>
        public static SpreadPosition DeserializeFromBytes(List<byte> value, CointegrationPair cpʹ, PairSide dʹ)
        {
            if (value == null || value.Count < 1)
            {
                return null;
            }

            using (MemoryStream organized = new MemoryStream())
            {
                organized.Write(value.ToArray(), 0, value.Count);
                organized.Seek(0, SeekOrigin.Begin);

                using (BinaryReader reader = new BinaryReader(organized))
                {
                    return Deserialize(reader, cpʹ, dʹ);
                }
            }
        }
    }
}
