/*
 * Holds TradeList helpers and the TradePosition subclass, which computes a position's quantity,
 * net cost and unrealized values, and saves or loads it in binary form. The small static helpers
 * pass straight through to a grid column collection, a TimeSpan comparison and PayoffRange. The
 * nested selector and matcher classes supply per-trade delegates for filled dates and object-id
 * matching. TradePosition derives its values from Instrument point value, lot size and strategy
 * exchange rate, with defaults when Instrument is null. Several static constructors call
 * FXOptionBinaryCall.EnsureResolverRegistered before the type is first used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;

using galdaLio;
using galdaLio.Analysis;
using galdaLio.Misc;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.WhatIf;

namespace galdaLio.Trades
{
    public partial class TradeList : IDisposable
    {
        /// <summary>
        /// Returns whatever the collection's Add returns; the code and marker arguments are
        /// ignored.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int AddColumn<T0, T1>(T1 columns, T0 column, int code, char marker) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection
        {
            return columns.Add(column);
        }

        /// <summary>
        /// True when a is equal to or later than b; the code and marker arguments play no part.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsAtOrAfter(TimeSpan a, TimeSpan b, short code, int marker)
        {
            return a >= b;
        }

        /// <summary>
        /// Delegates to PayoffRange.ConvertToEffectiveValue with a and b in the same order; code
        /// and marker are unused.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double ComputeEffectiveValue(double a, double b, short code, char marker)
        {
            return PayoffRange.ConvertToEffectiveValue(a, b);
        }

        /// <summary>
        /// All three instance methods return trade.FilledDateTime unchanged, so any of them gives
        /// the same sort key.
        /// </summary>
        [Serializable]
        private sealed class FilledDateSelectors
        {
            public static readonly FilledDateSelectors Instance;
            public static Func<Trade, DateTime> SortByFilledDate;
            public static Func<Trade, DateTime> SortByFilledDateAlt;
            public static Func<Trade, DateTime> SortByFilledDateAdjusted;

            /// <summary>
            /// The resolver is registered before Instance is built, so the shared instance exists
            /// only after that call.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            static FilledDateSelectors()
            {
                FXOptionBinaryCall.EnsureResolverRegistered();
                Instance = new FilledDateSelectors();
            }

            internal DateTime GetFilledDate(Trade trade)
            {
                return trade.FilledDateTime;
            }

            internal DateTime GetFilledDateWithHedge(Trade trade)
            {
                return trade.FilledDateTime;
            }

            internal DateTime GetFilledDateAdjusted(Trade trade)
            {
                return trade.FilledDateTime;
            }
        }

        /// <summary>
        /// ObjectGuid must be set before MatchesObject is used as a predicate, because each call
        /// compares the trade's ObjectID against it.
        /// </summary>
        private sealed class TradeIdMatcher
        {
            public Guid ObjectGuid;

            public TradeIdMatcher() : base()
            {
            }

            internal bool MatchesObject(Trade trade)
            {
                return WhatIfPlanElement.ႤႷ(trade.ObjectID, ObjectGuid, 889, '͡');
            }

            [System.Security.SecuritySafeCritical]
            static TradeIdMatcher()
            {
                FXOptionBinaryCall.EnsureResolverRegistered();
            }

        }
    }
}

namespace Loader
{
    internal sealed class TradePosition : TradeList
    {
        /// <summary>
        /// Becomes true on the first Dispose call and never resets.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// A cached total takes priority; only when CachedTotal has no value is NetQuantityValue
        /// returned.
        /// </summary>
        public override double PositionQuantity
        {
            get
            {
                double? cachedTotal = CachedTotal;
                if (cachedTotal.HasValue)
                {
                    return cachedTotal.GetValueOrDefault();
                }
                return NetQuantityValue;
            }
        }

        /// <summary>
        /// Both outputs are sums over Trades2 of -quantity * pointValue * lotSize + BrokerCosts,
        /// with b also weighted by each trade's FilledExchangeRate; for example, quantity 2, point
        /// value 10, lot 1, costs 5 gives -15 in a and, at rate 1.1, -16.5 in b.
        /// </summary>
        internal override void AccumulateNetValue(ref double a, ref double b)
        {
            double pointValue = 1d;
            double lotSize = 1d;
            if (Instrument != null)
            {
                pointValue = Instrument.PointValue;
                lotSize = Instrument.LotSize;
            }
            // Zeroing happens before the null check, so a missing trade list yields 0 for both
            // rather than leaving the caller's values in place.
            a = b = 0d;
            if (Trades2 == null)
            {
                return;
            }
            foreach (Trade trade in Trades2)
            {
                double tradeValue = -trade.GetQuantity() * pointValue * lotSize + trade.BrokerCosts;
                a = a + tradeValue;
                b = b + tradeValue * trade.FilledExchangeRate;
            }
        }

        internal TradePosition(Security a) : base(a)
        {
        }

        internal TradePosition(Security a, TradeList b) :
            base(a, b)
        {
        }

        /// <summary>
        /// The base Dispose runs on every call, including repeated ones; only the flag is guarded.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every other unrealized greek field is cleared, and the input is stored as DeltaRealized
        /// and then converted; for example, a = 100 at rate 1.2 gives UnRealizedDeltaValue 120.
        /// </summary>
        public override void CalculateUnRealizedParts(double a)
        {
            double exchangeRate;
            UnRealizedBondRateoAssetValue = 0d;
            UnRealizedRhoAssetValue = 0d;
            ExposureAmount = 0d;
            UnRealizedThetaAssetValue = 0d;
            UnRealizedGammaAssetValue = 0d;
            UnRealizedBondRateoValue = 0d;
            UnRealizedRhoValue = 0d;
            GammaRealized = 0d;
            UnRealizedThetaValue = 0d;
            UnRealizedGammaValue = 0d;
            DeltaRealized = a;
            if (Instrument != null)
            {
                exchangeRate = Instrument.GetStrategyCurrencyExchangeRate();
            }
            else
            {
                exchangeRate = 1d;
            }
            // When this check fails the rate falls back to 1, so the delta is left unconverted.
            if (!FXOptionEuropeanVanillaPut.ToInt64Value(exchangeRate, 'ŗ', 303))
            {
                exchangeRate = 1d;
            }
            UnRealizedDeltaValue = DeltaRealized * exchangeRate;
        }

        public override void CalculateUnRealized(double a)
        {
            double exchangeRate;
            // A NaN input, or one the second check flags, zeroes both unrealized values and stops
            // there.
            if (double.IsNaN(a) || CustomMarketSessionTimes.IsInfinite(a, 'ŗ', 290))
            {
                UnRealizedValue = 0d;
                UnRealizedAssetValue = 0d;
                return;
            }
            // The multiplier only feeds the check below and plays no part in the result.
            double multiplier = Instrument != null ? Instrument.PointValue * Instrument.LotSize * Quantity : 0d;
            if (!FXOptionEuropeanVanillaPut.ToInt64Value(multiplier, '\u009D', 229))
            {
                UnRealizedValue = 0d;
                UnRealizedAssetValue = 0d;
                return;
            }
            // Relative change from the average load price times Quantity; for example, a = 110,
            // average 100, Quantity 5 gives (1.1 - 1) * 5 = 0.5.
            UnRealizedAssetValue = (a / AverageLoadPricePosition - 1d) * Quantity;
            if (Instrument != null)
            {
                exchangeRate = Instrument.GetStrategyCurrencyExchangeRate();
            }
            else
            {
                exchangeRate = 1d;
            }
            if (!FXOptionEuropeanVanillaPut.ToInt64Value(exchangeRate, '̚', 866))
            {
                exchangeRate = 1d;
            }
            UnRealizedValue = UnRealizedAssetValue * exchangeRate;
        }

        /// <summary>
        /// The integer passed here is the header ReadBinary checks, so both values must stay
        /// identical.
        /// </summary>
        internal override void Save(BinaryWriter a)
        {
            SaveBinaryWriter(a, 625335828);
        }

        /// <summary>
        /// Rewinds the stream and checks the header, returning null on a mismatch; the trades are
        /// read into a position that has no Security. Disposing the BinaryReader also closes the
        /// MemoryStream by default.
        /// </summary>
        internal static TradePosition ReadBinary(MemoryStream a)
        {
            if (a == null)
            {
                return null;
            }
            GenericComparer.SeekStream<Stream>(a, 0L, SeekOrigin.Begin, 108, '\u0012');
            using (BinaryReader reader = new BinaryReader(a))
            {
                if (FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 605, 523) != 625335828)
                {
                    return null;
                }
                // The second integer is read only to move past it; its value is discarded.
                FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 341, 259);
                TradePosition position = new TradePosition(null);
                ReadTradesFrom(reader, position);
                return position;
            }
        }

        [System.Security.SecuritySafeCritical]
        static TradePosition()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        /// <summary>
        /// Only BorderColor is changed; the code and marker arguments are ignored.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ApplyStripLineColor<T0>(T0 stripLine, Color color, int code, char marker) where T0 : StripLine
        {
            stripLine.BorderColor = color;
        }

        internal sealed class HedgeSettingsBlock
        {
            internal double LowerBound;
            internal double UpperBound;

            internal HedgeSettingsBlock() : base()
            {
            }

        }

        /// <summary>
        /// Auto layout lets the runtime reorder fields, so this struct cannot be marshalled to
        /// unmanaged code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ChartColors
        {
            internal Color Primary;
            internal Color Secondary2;
            internal Color Tertiary;
            internal Color Quaternary;
            internal bool IsHighlighted;
            internal Color Border;
            internal Color Background2;

        }

        /// <summary>
        /// Auto layout here too, so field order in memory is not the declared order.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct SnapshotData
        {
            internal List<Type> ValueTypes;
            internal int Version;
            internal string Label;

        }
    }
}
