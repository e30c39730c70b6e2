// Value holders that the chart classes keep their state in; no file held them.
using System;
using System.Collections.Concurrent;
using System.Threading;
using calneVo;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
    public partial class OnHLineMovedEventArgs
    {
        internal static void FinishTransaction<T0>(T0 transaction, int key, int salt) where T0 : System.Data.Common.DbTransaction => transaction.Commit();

        internal struct LineMoveState
        {
            public D2DSize Size;
        }

        internal struct ParameterValues
        {
            public D2DColor Color;
            public double PriceRangeATRFactor;
        }

        internal struct SeriesStyleState
        {
            public D2DColor Color;
            public D2DColor ColorWhen1LessThan2;
            public ChartIndicator2 Series2;
            public string Element2;
            public AreaDrawingMode DrawingMode;
        }
    }

    public static partial class OpenPositionSettingsExtensions
    {
        internal struct FloatHolder
        {
            public float Value;
        }
    }
}

namespace StockChartDX.PriceStyles.Settings
{
    public partial class HeatmapParameters
    {
        internal struct FeedSubscriptionState
        {
            public object Tag;
            public Guid RequestId;
            public DataFeed.SymbolSelection Symbol;
            public ChartGroup Group;
            public decimal Threshold;
            public ConcurrentDictionary<int, ChartSeriesState> Pending;
            public long StartTicks;
            public long EndTicks;
            public calneVo.TimeAndSalesDirection Direction;
            public EventHandler Completed;
            public DataFeed.IDataFeed Feed;
            public Timer PollTimer;
            public PageCache Context;
        }

        internal struct ChartStateBuffer
        {
            public object Owner;
            public DepthLevel[] Items;
        }
    }
}

namespace StockChartDX.PriceStyles.Settings.Interfaces
{
    public static partial class ICandleColorsParametersExtensions
    {
        internal static char ReadCharAt<T0>(T0 text, int index, int key, int salt) where T0 : class => (text as string)[index];
        internal static void VolatileStore(ref double location, double value, int key, int salt) => global::System.Threading.Volatile.Write(ref location, value);

        internal struct PackedStyleState
        {
            public SelectionState Primary;
            public ChartElement Secondary;
            public float Weight;
        }
    }
}
