/*
 * Simulates one instrument's position through a backtest: signals become orders, orders change a
 * signed position, and closed trades are scored and tallied. BuildTrade turns a signal into a
 * Trade through the Open/Close/Route helpers, which all end in CreateTrade for bar lookup,
 * rounding and slippage. ApplyTrade then passes the Trade to TryExecuteTrade to move the position
 * and entry price, records the profit of any closed part, and updates the bookkeeping indices.
 * ApplyTrade and UpdatePeakAndTrough both mark the open position to market and finish in
 * FinalizePosition, which sets the best and worst open profit. All state lives in instance fields,
 * so a single instance follows one position and Reset starts it over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using PrinoTec.EasyScript;
using SerializationSupport = PrinoTec.EasyScript.SerializationSupport;

namespace Engine
{
    internal partial class TradeSimulator2
    {
        #region Fields

        /// <summary>
        /// Running total of every profit that ApplyTrade appends to TradeResults; only Reset clears
        /// it.
        /// </summary>
        protected double NetProfit;
        /// <summary>
        /// Last mark price read by UpdatePeakAndTrough.
        /// </summary>
        protected double CurrentPrice;
        /// <summary>
        /// Highest and lowest marks seen while the position is open, updated only when record is
        /// negative. Zero means unset, and TryExecuteTrade sets both back to zero whenever the
        /// position opens, flips or goes flat.
        /// </summary>
        protected double PeakPrice;
        protected double TroughPrice;
        /// <summary>
        /// One profit per closed or reduced position, in call order; every count and average below
        /// reads only this list.
        /// </summary>
        protected readonly List <double> TradeResults = new List <double> ( );

        private double entryValue;
        private double exitValue;
        private double positionSize;
        private double riskAmount;
        private int entryIndex;
        private int exitIndex;
        /// <summary>
        /// Backing store for three values: Low holds the signed position returned by Capital, High
        /// holds Equity, and Last holds RealizedPnl.
        /// </summary>
        private BacktestErrorArgs.PriceRange priceRange;
        private DateTime entryDate = DateTime.MinValue;
        private DateTime exitDate = DateTime.MinValue;
        /// <summary>
        /// Both records stay at int.MinValue until the first entry or exit signal; Reset does not
        /// restore them.
        /// </summary>
        private int signalRecord = int.MinValue;
        private int lastRecord = int.MinValue;

        #endregion

        #region Properties

        /// <summary>
        /// Signed position quantity: positive while long, negative while short, zero when flat, as
        /// TryExecuteTrade writes it through UpdateCapital.
        /// </summary>
        public virtual double Capital ( )
        {
            return priceRange.Low;
        }

        protected virtual void SetCapital ( double value )
        {
            priceRange.Low = value;
        }

        /// <summary>
        /// Returns the same value as Capital; every position test in this class reads it through
        /// here.
        /// </summary>
        public virtual double AvailableCapital ( )
        {
            return Capital ( );
        }

        protected virtual void UpdateCapital ( double value )
        {
            SetCapital ( value );
        }

        /// <summary>
        /// Price of the open position: set to the trade price on an open or flip, and re-averaged
        /// when the position grows on the same side.
        /// </summary>
        public virtual double EntryValue ( )
        {
            return entryValue;
        }

        protected virtual void SetEntryValue ( double value )
        {
            entryValue = value;
        }

        /// <summary>
        /// Net profit after the accumulated commissions held in ExitValue; for example, 150 of
        /// profit and 12 of commissions give 138.
        /// </summary>
        public virtual double UnrealizedProfit ( )
        {
            return NetProfit - ExitValue ( );
        }

        public virtual double ExitValue ( )
        {
            return exitValue;
        }

        /// <summary>
        /// Sum of every fnCommission result charged in TryExecuteTrade; only Reset clears it.
        /// </summary>
        protected virtual void SetExitValue ( double value )
        {
            exitValue = value;
        }

        /// <summary>
        /// Holds the open profit of the current position at the latest mark, as set by ApplyTrade
        /// or UpdatePeakAndTrough.
        /// </summary>
        public virtual double PositionSize ( )
        {
            return positionSize;
        }

        protected virtual void SetPositionSize ( double value )
        {
            positionSize = value;
        }

        /// <summary>
        /// After FinalizePosition, Equity holds the best open profit over the price range, never
        /// below zero, and RealizedPnl holds the worst, never above zero.
        /// </summary>
        public virtual double Equity ( )
        {
            return priceRange.High;
        }

        protected virtual void SetEquity ( double value )
        {
            priceRange.High = value;
        }

        public virtual double RealizedPnl ( )
        {
            return priceRange.Last;
        }

        protected virtual void SetRealizedPnl ( double value )
        {
            priceRange.Last = value;
        }

        public virtual DateTime EntryDate ( )
        {
            return entryDate;
        }

        protected virtual void SetEntryDate ( DateTime value )
        {
            entryDate = value;
        }

        public virtual DateTime ExitDate ( )
        {
            return exitDate;
        }

        protected virtual void SetExitDate ( DateTime value )
        {
            exitDate = value;
        }

        /// <summary>
        /// Holds the price of the most recent BUY or SELL passed to ApplyTrade.
        /// </summary>
        public virtual double RiskAmount ( )
        {
            return riskAmount;
        }

        protected virtual void SetRiskAmount ( double value )
        {
            riskAmount = value;
        }

        /// <summary>
        /// Record of the most recent BUY or SELL; LastRecord holds the record of the most recent
        /// exit signal.
        /// </summary>
        public virtual int SignalRecord ( )
        {
            return signalRecord;
        }

        protected virtual void SetSignalRecord ( int value )
        {
            signalRecord = value;
        }

        public virtual int LastRecord ( )
        {
            return lastRecord;
        }

        protected virtual void SetLastRecord ( int value )
        {
            lastRecord = value;
        }

        /// <summary>
        /// EntryIndex is the record where the position last opened or flipped. ExitIndex counts
        /// ApplyTrade calls on the same side, starting at 1 on the opening call. For example, a
        /// long opened at record 10 and then two more ApplyTrade calls while still long give
        /// EntryIndex 10 and ExitIndex 3.
        /// </summary>
        public virtual int EntryIndex ( )
        {
            return entryIndex;
        }

        protected virtual void SetEntryIndex ( int value )
        {
            entryIndex = value;
        }

        public virtual int ExitIndex ( )
        {
            return exitIndex;
        }

        protected virtual void SetExitIndex ( int value )
        {
            exitIndex = value;
        }

        /// <summary>
        /// These statistics forward to protected virtual methods, so a subclass can change the
        /// counting rules.
        /// </summary>
        public virtual int TradeCount ( )
        {
            return CountAll ( );
        }

        public virtual int WinningTradeCount ( )
        {
            return CountPositiveTrades ( );
        }

        public virtual int LosingTradeCount ( )
        {
            return CountNegativeTrades ( );
        }

        public virtual double AverageTrade ( )
        {
            return ComputeAverageResult ( );
        }

        public virtual double AverageWin ( )
        {
            return ComputeAverageWin ( );
        }

        public virtual double AverageLoss ( )
        {
            return ComputeAverageLoss ( );
        }

        #endregion

        /// <summary>
        /// Класс результата беккетинга
        /// </summary>
        public TradeSimulator2 ( )
        {
            // Reset is virtual, so a derived override runs here, before the derived constructor
            // body.
            Reset ( );
        }

        #region Methods

        /// <summary>
        /// Initialize member fields
        /// </summary>
        public virtual void Reset ( )
        {
            // Clears every value except SignalRecord and LastRecord.
            SetCapital ( 0d );
            SetEntryValue ( 0d );
            NetProfit = 0d;
            SetExitValue ( 0d );
            SetPositionSize ( 0d );
            SetEquity ( 0d );
            SetRealizedPnl ( 0d );
            SetEntryDate ( DateTime.MinValue );
            SetExitDate ( DateTime.MinValue );
            TroughPrice = 0d;
            PeakPrice = 0d;
            SetEntryIndex ( 0 );
            SetExitIndex ( 0 );
            TradeResults.Clear ( );
            CurrentPrice = 0d;
            SetRiskAmount ( 0d );
        }

        /// <summary>
        /// Расчет выбранных значений сделки и формирование результата
        /// </summary>
        public virtual void ApplyTrade ( Trade trade, BarSerieInterface barSerie, Func<double, double, double> fnCommission, double quantityFactor, double pointValue, int record = -1 )
        {
            // Takes the position and entry price before TryExecuteTrade changes them; the closed
            // quantity and its profit must use the old entry, even after a flip resets EntryValue.
            double previousPosition = AvailableCapital ( );
            double previousEntry = EntryValue ( );

            // A result is recorded only when TryExecuteTrade reports a close, reduce or flip and
            // the EvaluateMathOp test on the previous position passes. Opening from flat also
            // returns true, so this second test decides whether a result is added.
            if ( TryExecuteTrade ( trade, fnCommission, quantityFactor, pointValue ) && SerializationSupport.EvaluateMathOp ( previousPosition, 724, '\u02B0' ) > double.Epsilon )
            {
                double closedQuantity = 0d;

                // closedQuantity keeps the sign of the old position. For example, a long of 5 cut
                // to 2 closes 3, and a long of 5 flipped to -3 closes all 5. A short of -4 cut to
                // -3 closes -1, so entry 100 and exit 90 give a profit of 10.
                if ( previousPosition > 0d )
                {
                    if ( AvailableCapital ( ) > 0d )
                        closedQuantity = previousPosition - AvailableCapital ( );
                    else
                        closedQuantity = previousPosition;
                }
                else if ( previousPosition < 0d )
                {
                    if ( AvailableCapital ( ) < 0d )
                        closedQuantity = previousPosition - AvailableCapital ( );
                    else
                        closedQuantity = previousPosition;
                }

                double profit = CalculateProfit ( closedQuantity, previousEntry, trade.Price, quantityFactor, pointValue );
                TradeResults.Add ( profit );
                NetProfit += profit;
            }

            // BUY and SELL set the entry bookkeeping, and every exit kind sets the exit
            // bookkeeping; any other signal changes none of them.
            switch ( trade.Signal )
            {
                case SignalType.BUY:
                case SignalType.SELL:
                    SetRiskAmount ( trade.Price );
                    SetEntryDate ( trade.Date );
                    SetSignalRecord ( trade.Record );
                    break;
                case SignalType.EXIT:
                case SignalType.EXIT_LONG:
                case SignalType.EXIT_SHORT:
                case SignalType.STOP_LOSS:
                case SignalType.TAKE_PROFIT:
                case SignalType.TRAILING_STOP:
                    SetExitDate ( trade.Date );
                    SetLastRecord ( trade.Record );
                    break;
            }

            // Going flat clears both indices.
            if ( SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 881, '\u0315' ) < double.Epsilon )
            {
                SetExitIndex ( 0 );
                SetEntryIndex ( 0 );
            }

            // Adding to or keeping a position on the same side raises ExitIndex by one. An open
            // from flat passes this test and then one of the flip tests below, which sets the
            // counter back to 1.
            if ( previousPosition >= 0d && AvailableCapital ( ) > 0d )
                SetExitIndex ( ExitIndex ( ) + 1 );

            if ( previousPosition <= 0d && AvailableCapital ( ) < 0d )
                SetExitIndex ( ExitIndex ( ) + 1 );

            // A flip or a fresh open restarts the count at 1 and stores the trade's record as the
            // entry.
            if ( previousPosition >= 0d && AvailableCapital ( ) < 0d )
            {
                SetExitIndex ( 1 );
                SetEntryIndex ( trade.Record );
            }

            if ( previousPosition <= 0d && AvailableCapital ( ) > 0d )
            {
                SetExitIndex ( 1 );
                SetEntryIndex ( trade.Record );
            }

            // With no bar series, with the position flat, or when IsSameDate reports EntryDate
            // equal to DateTime.MinValue, the open-position values are zeroed and the method
            // stops.
            if ( barSerie == null
                || SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 58, '^' ) < double.Epsilon
                || ScriptErrorEventArgs.IsSameDate ( EntryDate ( ), DateTime.MinValue, '\u033F', 892 ) )
            {
                SetPositionSize ( 0d );
                SetEquity ( 0d );
                SetRealizedPnl ( 0d );
                return;
            }

            // A negative record marks the position at ReadBarPrice of the series; otherwise it
            // uses the close of the bar at record.
            if ( record < 0 )
                SetPositionSize ( CalculateProfit ( AvailableCapital ( ), EntryValue ( ), BacktestErrorArgs.ReadBarPrice ( barSerie, 197, 141 ), quantityFactor, pointValue ) );
            else
                SetPositionSize ( CalculateProfit ( AvailableCapital ( ), EntryValue ( ), StringTables.GetClosePrice<BarInterface> ( TradeSimulator.GetBarAt ( barSerie, record, 954, '\u03BD' ), 698, '\u02B8' ), quantityFactor, pointValue ) );

            // Starts high and low at zero, then GetPriceRange overwrites them with real prices or
            // NaN before FinalizePosition uses them.
            double high = 0d;
            double low = 0d;
            GetPriceRange ( barSerie, EntryDate ( ), ref high, ref low, record );
            FinalizePosition ( high, low, quantityFactor, pointValue );
        }

        /// <summary>
        /// Marks an open position to market without a trade, and keeps the running peak and trough
        /// when record is negative.
        /// </summary>
        public virtual void UpdatePeakAndTrough ( BarSerieInterface barSerie, double quantityFactor, double pointValue, int record = -1 )
        {
            if ( barSerie == null
                || SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 584, '\u022C' ) < double.Epsilon
                || ScriptErrorEventArgs.IsSameDate ( EntryDate ( ), DateTime.MinValue, '\u039F', 988 ) )
            {
                SetPositionSize ( 0d );
                SetEquity ( 0d );
                SetRealizedPnl ( 0d );
                PeakPrice = 0d;
                TroughPrice = 0d;
                return;
            }

            // Only the negative-record path tracks extremes. Because zero means unset, the first
            // price fills both; for example, 101 then 99 gives a peak of 101 and a trough of 99.
            if ( record < 0 )
            {
                CurrentPrice = BacktestErrorArgs.ReadBarPrice ( barSerie, 27, 83 );

                if ( CurrentPrice > PeakPrice || PeakPrice < double.Epsilon )
                    PeakPrice = CurrentPrice;

                if ( CurrentPrice < TroughPrice || TroughPrice < double.Epsilon )
                    TroughPrice = CurrentPrice;
            }
            else
            {
                // With a record, peak and trough are left unchanged; FinalizePosition uses the bar
                // range from GetPriceRange instead.
                CurrentPrice = StringTables.GetClosePrice<BarInterface> ( TradeSimulator.GetBarAt ( barSerie, record, 134, '\u0081' ), 689, '\u02B3' );
            }

            SetPositionSize ( CalculateProfit ( Capital ( ), EntryValue ( ), CurrentPrice, quantityFactor, pointValue ) );

            double high = 0d;
            double low = 0d;
            GetPriceRange ( barSerie, EntryDate ( ), ref high, ref low, record );

            if ( record < 0 )
                FinalizePosition ( PeakPrice, TroughPrice, quantityFactor, pointValue );
            else
                FinalizePosition ( high, low, quantityFactor, pointValue );
        }

        /// <summary>
        /// Returns null for a signal not listed here, or when the chosen builder refuses the order.
        /// EXIT_LONG and EXIT_SHORT go to builders that create trades of those same signal types.
        /// </summary>
        public virtual Trade BuildTrade ( StrategyStatus status, SignalType signal, double price, BarSerieInterface barSerie, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables )
        {
            Trade trade = null;

            switch ( signal )
            {
                case SignalType.BUY:
                    trade = OpenLongTrade ( status, price, barSerie, record, date, tick, variables );
                    break;
                case SignalType.SELL:
                    trade = OpenShortTrade ( status, price, barSerie, record, date, tick, variables );
                    break;
                case SignalType.EXIT:
                case SignalType.STOP_LOSS:
                case SignalType.TAKE_PROFIT:
                case SignalType.TRAILING_STOP:
                    trade = RouteSignal ( status, signal, price, barSerie, record, date, tick, variables );
                    break;
                case SignalType.EXIT_LONG:
                    trade = SelectTradeByPrice ( status, price, barSerie, record, date, tick, variables );
                    break;
                case SignalType.EXIT_SHORT:
                    trade = CloseLongTrade ( status, price, barSerie, record, date, tick, variables );
                    break;
            }

            return trade;
        }

        /// <summary>
        /// Turns the trade into a signed change of position. It returns true when the position goes
        /// flat, opens, flips or shrinks. It returns false when nothing changes, and also when the
        /// position grows on the same side, because then nothing is closed.
        /// </summary>
        protected virtual bool TryExecuteTrade ( Trade trade, Func<double, double, double> fnCommission, double quantityFactor, double pointValue )
        {
            double delta = 0d;

            switch ( trade.Signal )
            {
                case SignalType.BUY:
                    delta = trade.Quantity;
                    break;
                case SignalType.SELL:
                    delta = -trade.Quantity;
                    break;
                case SignalType.EXIT:
                    delta = -AvailableCapital ( );
                    break;
                case SignalType.EXIT_LONG:
                    // EXIT_LONG acts only while long. A quantity larger than the position, or one
                    // that fails the EvaluateMathOp test, closes everything; otherwise only that
                    // quantity is sold. For example, a long of 5 with quantity 2 gives -2, and
                    // with quantity 7 gives -5.
                    if ( AvailableCapital ( ) > 0d )
                    {
                        if ( trade.Quantity > AvailableCapital ( ) || SerializationSupport.EvaluateMathOp ( trade.Quantity, 663, '\u02F3' ) < double.Epsilon )
                            delta = -AvailableCapital ( );
                        else
                            delta = -trade.Quantity;
                    }
                    break;
                case SignalType.EXIT_SHORT:
                    // EXIT_SHORT acts only while short; it covers either the whole short or the
                    // given quantity, through a positive delta.
                    if ( AvailableCapital ( ) < 0d )
                    {
                        if ( trade.Quantity > SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 667, '\u02FF' ) || SerializationSupport.EvaluateMathOp ( trade.Quantity, 908, '\u03E8' ) < double.Epsilon )
                            delta = -AvailableCapital ( );
                        else
                            delta = trade.Quantity;
                    }
                    break;
                // Stops and targets always close the whole position.
                case SignalType.STOP_LOSS:
                case SignalType.TAKE_PROFIT:
                case SignalType.TRAILING_STOP:
                    delta = -AvailableCapital ( );
                    break;
            }

            // A zero-sized change returns before any commission is charged.
            if ( SerializationSupport.EvaluateMathOp ( delta, 590, '\u022A' ) < double.Epsilon )
                return false;

            // Commission is charged on every nonzero change, with the signed delta and the trade
            // price, and is added to ExitValue before the position moves.
            if ( fnCommission != null )
                SetExitValue ( ExitValue ( ) + fnCommission ( delta, trade.Price ) );

            double newPosition = AvailableCapital ( ) + delta;

            // Flat: the entry price and the extremes are cleared.
            if ( SerializationSupport.EvaluateMathOp ( newPosition, 120, '\u001C' ) < double.Epsilon )
            {
                SetEntryValue ( 0d );
                UpdateCapital ( 0d );
                PeakPrice = 0d;
                TroughPrice = 0d;
                return true;
            }

            // A flip or fresh open takes the trade price as its entry. Peak and trough restart
            // because the old extremes belonged to the previous position.
            if ( AvailableCapital ( ) >= 0d && newPosition < 0d )
            {
                SetEntryValue ( trade.Price );
                UpdateCapital ( newPosition );
                PeakPrice = 0d;
                TroughPrice = 0d;
                return true;
            }

            if ( AvailableCapital ( ) <= 0d && newPosition > 0d )
            {
                SetEntryValue ( trade.Price );
                UpdateCapital ( newPosition );
                PeakPrice = 0d;
                TroughPrice = 0d;
                return true;
            }

            // A reduction keeps the entry price, so the rest of the position is still valued from
            // the original entry.
            if ( AvailableCapital ( ) > 0d && delta < 0d )
            {
                UpdateCapital ( newPosition );
                return true;
            }

            if ( AvailableCapital ( ) < 0d && delta > 0d )
            {
                UpdateCapital ( newPosition );
                return true;
            }

            // Adding on the same side re-averages the entry: the old cost term plus the new lot's
            // cost is divided by the absolute size of the new position.
            double totalCost = EntryValue ( ) * SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 853, '\u0331' ) + trade.Price * Math.Abs ( delta );
            SetEntryValue ( totalCost / Math.Abs ( newPosition ) );
            UpdateCapital ( newPosition );
            return false;
        }

        /// <summary>
        /// Profit grows with the sign of quantity. For example, quantity 2, entry 100, exit 105,
        /// quantityFactor 1 and pointValue 10 give 100, and quantity -2 gives -100.
        /// </summary>
        protected static double CalculateProfit ( double quantity, double entryPrice, double exitPrice, double quantityFactor, double pointValue )
        {
            if ( SerializationSupport.EvaluateMathOp ( quantity, 524, '\u0268' ) < double.Epsilon )
                return 0d;

            return ( exitPrice - entryPrice ) * quantity * quantityFactor * pointValue;
        }

        /// <summary>
        /// Both bounds start as NaN and stay NaN when there is no series, when the entry bar is not
        /// found, or when it is not before record. A record of 0 or less uses the tracked peak and
        /// trough. Otherwise the range is collected over the bars after the entry bar, up to
        /// record.
        /// </summary>
        protected virtual void GetPriceRange ( BarSerieInterface barSerie, DateTime entryDate, ref double high, ref double low, int record = -1 )
        {
            high = low = double.NaN;

            if ( barSerie == null )
                return;

            if ( record <= 0 )
            {
                high = PeakPrice;
                low = TroughPrice;
                return;
            }

            int entryBar = ScriptState.GetBarIndex ( barSerie, entryDate, 386, '\u01E5' );

            if ( entryBar < 0 || entryBar >= record )
                return;

            MathHelpers.CollectHighestLowest ( barSerie, entryBar + 1, record, ref high, ref low, 947, '\u03A5' );
        }

        /// <summary>
        /// Zeroes both values first, so every early return leaves them at zero.
        /// </summary>
        protected virtual void FinalizePosition ( double high, double low, double quantityFactor, double pointValue )
        {
            SetRealizedPnl ( 0d );
            SetEquity ( 0d );

            if ( SerializationSupport.EvaluateMathOp ( Capital ( ), 422, '\u01C2' ) < double.Epsilon )
                return;

            if ( Variable.IsValidValue ( high, 567, '\u0259' ) || Variable.IsValidValue ( low, 969, '\u03A7' ) )
                return;

            // For a long, the high gives the best profit and the low the worst; for a short, the
            // roles swap.
            double highProfit = CalculateProfit ( Capital ( ), EntryValue ( ), high, quantityFactor, pointValue );
            double lowProfit = CalculateProfit ( Capital ( ), EntryValue ( ), low, quantityFactor, pointValue );

            if ( Capital ( ) > 0d )
            {
                SetEquity ( highProfit );
                SetRealizedPnl ( lowProfit );
            }
            else
            {
                SetEquity ( lowProfit );
                SetRealizedPnl ( highProfit );
            }

            // The range is widened to include the current open profit, then Equity is kept at zero
            // or above and RealizedPnl at zero or below. For example, a long of 1 from 100 with
            // high 110, low 95 and open profit 3 gives 10 and -5.
            if ( PositionSize ( ) > Equity ( ) )
                SetEquity ( PositionSize ( ) );

            if ( PositionSize ( ) < RealizedPnl ( ) )
                SetRealizedPnl ( PositionSize ( ) );

            if ( Equity ( ) < 0d )
                SetEquity ( 0d );

            if ( RealizedPnl ( ) > 0d )
                SetRealizedPnl ( 0d );
        }

        protected virtual int CountAll ( )
        {
            return TradeResults.Count;
        }

        protected virtual int CountPositiveTrades ( )
        {
            // A result counts as a win when it is above double.Epsilon and as a loss when it is
            // below it.
            return TradeResults.Count ( result => result > double.Epsilon );
        }

        protected virtual int CountNegativeTrades ( )
        {
            return TradeResults.Count ( result => result < double.Epsilon );
        }

        protected virtual double ComputeAverageResult ( )
        {
            // LINQ Average throws InvalidOperationException on an empty sequence, here and in the
            // two filtered averages when no result matches.
            return TradeResults.Average ( );
        }

        protected virtual double ComputeAverageWin ( )
        {
            return TradeResults.Where ( result => result > double.Epsilon ).Average ( );
        }

        protected virtual double ComputeAverageLoss ( )
        {
            return TradeResults.Where ( result => result < double.Epsilon ).Average ( );
        }

        /// <summary>
        /// Replaces price with a tick price only when the matching check passes: the GetTickPrice
        /// value while long, and AskPrice while short. When flat, or when a check fails, price is
        /// left as it is.
        /// </summary>
        protected virtual void UpdatePriceFromTick ( BarSerieInterface barSerie, Tick tick, ref double price )
        {
            if ( barSerie == null || tick == null )
                return;

            if ( AvailableCapital ( ) > 0d && ScriptErrorEventArgs.IsValidBarPrice ( barSerie, ScriptState.GetTickPrice ( tick, '\u012C', 310 ), 634, 558 ) )
                price = ScriptState.GetTickPrice ( tick, '\u03F9', 995 );

            if ( AvailableCapital ( ) < 0d && barSerie.IsValidPrice ( tick.AskPrice ) )
                price = tick.AskPrice;
        }

        /// <summary>
        /// Returns null when status, settings or series is missing, the series is empty, record is
        /// past the end, the bar is not a BarInterface, or the minimum tick is unusable. A negative
        /// record selects the last bar; for example, 50 bars and record -1 give index 49.
        /// </summary>
        protected virtual Trade CreateTrade ( StrategyStatus status, SignalType signal, double quantity, double stopPrice, double price, int record, DateTime date, BarSerieInterface barSerie )
        {
            if ( status == null || status.settings == null || barSerie == null )
                return null;

            // An invalid price falls back to ReadBarPrice of the series before rounding.
            if ( !ScriptErrorEventArgs.IsValidBarPrice ( barSerie, price, 926, 970 ) )
                price = BacktestErrorArgs.ReadBarPrice ( barSerie, 222, 150 );

            int count = StringTables.GetBarSerieCount ( barSerie, '\u02F2', 762 );
            if ( count < 1 )
                return null;

            int index = record;
            if ( index < 0 )
                index = count - 1;

            if ( count <= index )
                return null;

            object bar = TradeSimulator.GetBarAt ( barSerie, index, 290, '\u0125' );
            if ( !( bar is BarInterface ) )
                return null;

            BarInterface barItem = bar as BarInterface;

            // The date argument is replaced by the bar's own date, and the quantity is rounded by
            // the status.
            date = ScriptErrorEventArgs.GetBarDate ( barItem, 563, '\u027B' );
            quantity = status.RoundQuantity ( quantity );

            double minTick = status.GetMinTick ( );
            if ( !ScriptErrorEventArgs.IsUsableValue ( minTick, 868, '\u034F' ) )
                return null;

            Trade trade = new Trade ( )
            {
                Date = date,
                Record = index,
                Signal = signal,
                Quantity = quantity,
                Price = TradeSimulator.RoundPrice ( price, minTick, 727, '\u0288' )
            };
            trade.QuantityForPosition = null;

            // With slippage set, a buy-side order steps the price up one tick per slippage unit,
            // and a sell-side order steps it down. Generic exits choose the side from the
            // position: a long exit sells, and any other position buys. The result is then clamped
            // into the bar's low and high.
            if ( StrategyHelpers.ResolveSlippage ( status.settings, 533, 576 ) > 0 )
            {
                int direction = 0;

                switch ( signal )
                {
                    case SignalType.BUY:
                    case SignalType.EXIT_SHORT:
                        direction = 1;
                        break;
                    case SignalType.SELL:
                    case SignalType.EXIT_LONG:
                        direction = -1;
                        break;
                    case SignalType.EXIT:
                    case SignalType.STOP_LOSS:
                    case SignalType.TAKE_PROFIT:
                    case SignalType.TRAILING_STOP:
                        direction = AvailableCapital ( ) > 0d ? -1 : 1;
                        break;
                }

                double slippedPrice = trade.Price;

                if ( direction > 0 )
                {
                    for ( int step = 0; step < StrategyHelpers.ResolveSlippage ( status.settings, 195, 150 ); step++ )
                        slippedPrice = status.GetNextTick ( slippedPrice );
                }

                if ( direction < 0 )
                {
                    for ( int step = 0; step < StrategyHelpers.ResolveSlippage ( status.settings, 184, 237 ); step++ )
                        slippedPrice = status.GetPrevTick ( slippedPrice );
                }

                double barLow = barItem.Low;
                double barHigh = barItem.High;

                if ( slippedPrice < barLow )
                    slippedPrice = barLow;

                if ( slippedPrice > barHigh )
                    slippedPrice = barHigh;

                trade.Price = slippedPrice;
            }

            // If rounding or slippage produced NaN or infinity, the price checked above is used
            // without rounding.
            if ( double.IsNaN ( trade.Price ) || double.IsInfinity ( trade.Price ) )
                trade.Price = price;

            return trade;
        }

        /// <summary>
        /// The default quantity comes from the EvaluateMathOp result of the position. A script
        /// variable found by a decoded name overrides it, per record when a record is given. A
        /// negative value falls back to the default.
        /// </summary>
        protected virtual Trade RouteSignal ( StrategyStatus status, SignalType signal, double price, BarSerieInterface barSerie, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables )
        {
            UpdatePriceFromTick ( barSerie, tick, ref price );

            double quantity = SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 1018, '\u039E' );

            Variable variable = Script.FindVariable ( ref variables, ScriptState.DecodeString ( typeof ( TechnicalAnalysis.RandomWalkState ), 4, 1652895762, null ) );

            if ( variable != null )
            {
                if ( record >= 0 )
                    quantity = variable.Field [ record ];
                else
                    quantity = variable.Value;
            }

            if ( quantity < 0d )
                quantity = SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 575, '\u025B' );

            return CreateTrade ( status, signal, quantity, 0d, price, record, date, barSerie );
        }

        /// <summary>
        /// Builds an EXIT_LONG: the quantity follows the same variable rules as RouteSignal, and
        /// the price becomes the tick's GetTickPrice when that value passes the bar-price check.
        /// </summary>
        protected virtual Trade SelectTradeByPrice ( StrategyStatus status, double price, BarSerieInterface barSerie, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables )
        {
            object variable = Script.FindVariable ( ref variables, ScriptState.DecodeString ( typeof ( ScriptContext ), 2, 1652895764, null ) );

            double quantity = SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 754, '\u0296' );

            if ( variable is Variable )
            {
                if ( record >= 0 )
                    quantity = ( (Variable)variable ).Field [ record ];
                else
                    quantity = ( variable as Variable ).Value;
            }

            if ( quantity < 0d )
                quantity = SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 138, '\u00EE' );

            double exitPrice = price;

            if ( tick != null && ScriptErrorEventArgs.IsValidBarPrice ( barSerie, ScriptState.GetTickPrice ( tick, '\u0189', 403 ), 730, 654 ) )
                exitPrice = ScriptState.GetTickPrice ( tick, '\u0193', 393 );

            return CreateTrade ( status, SignalType.EXIT_LONG, quantity, 0d, exitPrice, record, date, barSerie );
        }

        /// <summary>
        /// Builds an EXIT_SHORT in the same way, using its own decoded variable name.
        /// </summary>
        protected virtual Trade CloseLongTrade ( StrategyStatus status, double price, BarSerieInterface barSerie, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables )
        {
            object variable = Script.FindVariable ( ref variables, ScriptState.DecodeString ( typeof ( TechnicalAnalysis.RangePosition ), 5, 1652895763, null ) );

            double quantity = SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 670, '\u02FA' );

            if ( variable is Variable )
            {
                if ( record >= 0 )
                    quantity = ( variable as Variable ).Field [ record ];
                else
                    quantity = ( variable as Variable ).Value;
            }

            if ( quantity < 0d )
                quantity = SerializationSupport.EvaluateMathOp ( AvailableCapital ( ), 909, '\u03E9' );

            double exitPrice = price;

            if ( tick != null && ScriptErrorEventArgs.IsValidBarPrice ( barSerie, ScriptState.GetTickPrice ( tick, '\u010A', 273 ), 978, 902 ) )
                exitPrice = ScriptState.GetTickPrice ( tick, '\u01C4', 479 );

            return CreateTrade ( status, SignalType.EXIT_SHORT, quantity, 0d, exitPrice, record, date, barSerie );
        }

        /// <summary>
        /// Returns null without status or settings. The quantity comes from a script variable, and
        /// CalculateQuantity supplies it when that is zero or less.
        /// </summary>
        protected virtual Trade OpenLongTrade ( StrategyStatus status, double price, BarSerieInterface barSerie, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables )
        {
            if ( status == null || status.settings == null )
                return null;

            Variable variable = Script.FindVariable ( ref variables, ScriptState.DecodeString ( typeof ( Trade ), 0, 1652895766, null ) );

            double quantity = 0d;

            if ( variable != null )
            {
                if ( record >= 0 )
                    quantity = variable.Field [ record ];
                else
                    quantity = variable.Value;
            }

            if ( quantity <= 0d )
                quantity = Script.CalculateQuantity ( price, status.Quantity, status.Amount, status.LotSize, status.PointValue, status.NonIntegerOrdersQuantity );

            // While short, the short size is added so the buy flips the position. For example, a
            // short of -3 and a request of 2 give an order of 5, which ends long 2.
            if ( AvailableCapital ( ) < 0d )
                quantity -= AvailableCapital ( );

            // In pyramiding mode the long is capped at the maximum contracts. With a
            // maximum of 5, a long of 3 and a request of 4, the order becomes 2. A capped result
            // of 0 or less yields no order.
            if ( ScriptState.GetPyramidingMode ( status.settings, 27, 71 ) == calneVo.StrategyPyramidingMode.Pyramiding
                && AvailableCapital ( ) + quantity > Constants.GetMaxPyramidingContracts ( status.settings, 454, 400 ) )
                quantity = Constants.GetMaxPyramidingContracts ( status.settings, 247, 161 ) - AvailableCapital ( );

            if ( quantity <= 0d )
                return null;

            double entryPrice = price;

            // When the tick's GetTickPrice passes the bar-price check, the entry uses the tick's
            // AskPrice.
            if ( tick != null && ScriptErrorEventArgs.IsValidBarPrice ( barSerie, ScriptState.GetTickPrice ( tick, '\u0160', 379 ), 8, 92 ) )
                entryPrice = tick.AskPrice;

            return CreateTrade ( status, SignalType.BUY, quantity, 0d, entryPrice, record, date, barSerie );
        }

        /// <summary>
        /// Mirrors OpenLongTrade for the short side. While long, the long size is added so the sell
        /// flips the position; for example, a long of 3 and a request of 2 give an order of 5.
        /// </summary>
        protected virtual Trade OpenShortTrade ( StrategyStatus status, double price, BarSerieInterface barSerie, int record, DateTime date, Tick tick, Dictionary<string, Variable> variables )
        {
            if ( status == null || status.settings == null )
                return null;

            Variable variable = Script.FindVariable ( ref variables, ScriptState.DecodeString ( typeof ( TechnicalAnalysis.RandomWalkState2 ), 8, 1652895774, null ) );

            double quantity = 0d;

            if ( variable != null )
            {
                if ( record >= 0 )
                    quantity = variable.Field [ record ];
                else
                    quantity = variable.Value;
            }

            if ( quantity <= 0d )
                quantity = Script.CalculateQuantity ( price, status.Quantity, status.Amount, status.LotSize, status.PointValue, status.NonIntegerOrdersQuantity );

            if ( AvailableCapital ( ) > 0d )
                quantity += AvailableCapital ( );

            // In pyramiding mode, when the EvaluateMathOp result of the position minus the order
            // exceeds the maximum, the order becomes the maximum plus the current position.
            if ( ScriptState.GetPyramidingMode ( status.settings, 925, 961 ) == calneVo.StrategyPyramidingMode.Pyramiding
                && SerializationSupport.EvaluateMathOp ( AvailableCapital ( ) - quantity, 50, 'V' ) > Constants.GetMaxPyramidingContracts ( status.settings, 701, 747 ) )
                quantity = Constants.GetMaxPyramidingContracts ( status.settings, 331, 285 ) + AvailableCapital ( );

            if ( quantity <= 0d )
                return null;

            double entryPrice = price;

            // When the tick's GetTickPrice is a valid price for the series, the entry uses the
            // tick's BidPrice.
            if ( tick != null && barSerie.IsValidPrice ( ScriptState.GetTickPrice ( tick, '\u02BD', 679 ) ) )
                entryPrice = tick.BidPrice;

            return CreateTrade ( status, SignalType.SELL, quantity, 0d, entryPrice, record, date, barSerie );
        }

        #endregion
    }
}
