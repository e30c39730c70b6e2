// Not in the source: the Trade members the backtest reports (003_beeAnalyzer's BackTestReport_* pieces)
// call and no file of the tree holds, and the two enums they compare them to (TradeType, MarketSideEnum, in no file).
// Written from their callers on the trade's own fields: open/closed as the engine marks it (Calcola runs when the
// trade closes), winner as the engine counts it (Profit > 0, zero is a loss), bars and size from the sub-orders,
// and the excursions in pips, points or percent from the trade's bars (SerieDati, set by Calcola) against the entry
// price; MaximumAdverseExcursion, read by the MAE chart whose twin MFE chart reads RunUp, is the trade's DrawDown.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fenviLin.TradingObjects
{
    public enum TradeType
    {
        WINNER,
        LOSER,
        LongProfit,
        LongLoss,
        ShortProfit,
        ShortLoss,
    }

    public enum MarketSideEnum
    {
        Long,
        Short,
    }

    public partial class Trade
    {
        public bool IsClosed => _Calcolato;

        public bool _IsClosedOrder => _Calcolato;

        public bool IsOpen => !_Calcolato;

        public bool IsOpenTrade => !_Calcolato;

        public bool IsWin => _Profit > 0;

        public bool IsWinner => _Profit > 0;

        public bool IsWinningTrade => _Profit > 0;

        public bool IsTradeWinner => _Profit > 0;

        public bool IsLoser => !(_Profit > 0);

        public bool? TradesIsWinner => _Profit > 0;

        public bool? TradesIsLoser => !(_Profit > 0);

        public TradeType MyTradeType => _Profit > 0 ? TradeType.WINNER : TradeType.LOSER;

        public TradeType Type
        {
            get
            {
                if (IsLongTrade)
                {
                    return _Profit > 0 ? TradeType.LongProfit : TradeType.LongLoss;
                }

                return _Profit > 0 ? TradeType.ShortProfit : TradeType.ShortLoss;
            }
        }

        public MarketSideEnum Side => IsLongTrade ? MarketSideEnum.Long : MarketSideEnum.Short;

        public string Pl_Long_or_Short => Side.ToString();

        public int sessionNumber => _TradeNum;

        public int TradeIndex => _TradeNum;

        public int Id => _TradeNum;

        public string Symbol => _Sottostante;

        public string tags => _TradeSystemID;

        public int NumberBar_Signal => _NumBars;

        public int _Profit_Relative_TickComplete => _NumBars;

        public double TimeProfit => _Duration.TotalMinutes;

        public DateTime EntryDateTime => StartDate;

        public DateTime? ExitDateTime
        {
            get
            {
                if (_Calcolato)
                {
                    return _EndDate;
                }

                return null;
            }
        }

        public int EntryBar
        {
            get
            {
                SubOrder first = FirstSubOrder();
                return first == null ? -1 : first.BarIndex;
            }
        }

        public int ExitIndex
        {
            get
            {
                SubOrder last = LastSubOrder();
                return last == null ? -1 : last.BarIndex;
            }
        }

        public int LotSizeNumber
        {
            get
            {
                SubOrder first = FirstSubOrder();
                return first == null ? 0 : (int)Math.Abs(first.Contracts);
            }
        }

        public double Value => _DrawDown;

        public double TheoreticalProfit => _ExitEff;

        public double _Profit_Relative_Perc => _PercProfitTRADE;

        public double UnRealizedGain_LOSS_percentage => _PercProfitTRADE;

        /// <summary>The entry price: the price of the first sub-order.</summary>
        public double BaseTickValue
        {
            get
            {
                SubOrder first = FirstSubOrder();
                return first == null ? 0 : first.Price;
            }
        }

        /// <summary>The result in price points, from the entry to the last sub-order's price.</summary>
        public double WinnerPoints => ResultPoints();

        public double LoserPoints => ResultPoints();

        public double MaximumFavorable_Excursion_Points => FavorableExcursion();

        public double MFEpips => FavorableExcursion();

        public double MfePips => FavorableExcursion();

        public double MaxRunUpPips => FavorableExcursion();

        public double MaximumAdverseExcursion => _DrawDown;

        public double MaePips => AdverseExcursion();

        public double MAEpips => AdverseExcursion();

        public double MaxDrowDownPips => AdverseExcursion();

        public double MFE_percent => FavorableExcursion() / BaseTickValue * 100.0;

        public double MaximumAdverseExcursion_percentage => AdverseExcursion() / BaseTickValue * 100.0;

        private SubOrder FirstSubOrder()
        {
            if (_LinkedOrder == null || _LinkedOrder.Count == 0)
            {
                return null;
            }

            return _LinkedOrder.OrderBy(t => t.SubOrderNumember).First();
        }

        private SubOrder LastSubOrder()
        {
            if (_LinkedOrder == null || _LinkedOrder.Count == 0)
            {
                return null;
            }

            return _LinkedOrder.OrderBy(t => t.SubOrderNumember).Last();
        }

        private double ResultPoints()
        {
            SubOrder first = FirstSubOrder();
            SubOrder last = LastSubOrder();
            if (first == null)
            {
                return 0;
            }

            return IsLongTrade ? last.Price - first.Price : first.Price - last.Price;
        }

        /// <summary>
        /// The trade's bars: from its start to its end, or to the last bar while it is open. Empty
        /// before Calcola has given the trade its series.
        /// </summary>
        private List<DataFeed.Bar> TradeBars()
        {
            var bars = new List<DataFeed.Bar>();
            if (_SerieDati == null || _SerieDati.SerieDati == null || _LinkedOrder == null || _LinkedOrder.Count == 0)
            {
                return bars;
            }

            DateTime from = StartDate;
            foreach (KeyValuePair<DateTime, DataFeed.Bar> item in _SerieDati.SerieDati)
            {
                if (item.Key >= from && (!_Calcolato || item.Key <= _EndDate))
                {
                    bars.Add(item.Value);
                }
            }

            return bars;
        }

        /// <summary>The most the price went the trade's way from the entry, in points (0 or more).</summary>
        private double FavorableExcursion()
        {
            List<DataFeed.Bar> bars = TradeBars();
            if (bars.Count == 0)
            {
                return 0;
            }

            double entry = BaseTickValue;
            double excursion = IsLongTrade ? bars.Max(b => b.High) - entry : entry - bars.Min(b => b.Low);
            return Math.Max(0, excursion);
        }

        /// <summary>The most the price went against the trade from the entry, in points (0 or more).</summary>
        private double AdverseExcursion()
        {
            List<DataFeed.Bar> bars = TradeBars();
            if (bars.Count == 0)
            {
                return 0;
            }

            double entry = BaseTickValue;
            double excursion = IsLongTrade ? entry - bars.Min(b => b.Low) : bars.Max(b => b.High) - entry;
            return Math.Max(0, excursion);
        }
    }
}
