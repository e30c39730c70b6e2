/*
 * Starts and stops real-time updates, passes price changes on, and collects trades for an
 * underlying together with its futures, forwards and options. Start and stop call the base method
 * first; when recursive, they walk copies of the child lists and give the same recursive call to
 * each child that is non-null and not disposed. A new Last set while disconnected adjusts the
 * put-call parity calculator's offset, and starting real time clears that offset. GetAllTrades
 * joins this object's own trades with those returned by its children.
 */
using System;
using System.Collections.Generic;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Trades;

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
        public override void StartRealTime(bool recursive)
        {
            base.StartRealTime(recursive);

            // Read once into a local so the null check and the call use the same instance.
            var pcp = PutCallParityCalculator;
            
            // Any offset built up by SetLastAndAdjustOffset is dropped when real time starts.
            if (pcp != null)
                pcp.ClearOffset();

            if (recursive)
            {
                // Copies are taken so that a child's StartRealTime cannot disturb the loops if the
                // source collections change; a null source yields null and its loop is skipped.
                var futures = Futures2 == null ? null : new List<UnderlyingFuture>(Futures2);
                var forwards = Forwards2 == null ? null : new List<UnderlyingForward>(Forwards2);
                var opts = OptionList == null ? null : new List<Option>(OptionList);

                // The type test is false for null, so this guards the loop.
                if (futures is List<UnderlyingFuture>)
                    foreach (var future in futures)
                        if (future != null)
                            if (!future.IsDisposed)
                                future.StartRealTime(true);

                if (forwards is List<UnderlyingForward>)
                    foreach (UnderlyingForward forward in forwards)
                        if (forward != null)
                            if (!forward.IsDisposed)
                                forward.StartRealTime(true);

                if (opts is List<Option>)
                    foreach (Option op in opts)
                        if (op != null)
                            if (!op.IsDisposed)
                                op.StartRealTime(true);
            }
        }

        public override void StopRealTime(bool recursive)
        {
            base.StopRealTime(recursive);

            if (recursive)
            {
                var futures = Futures2 == null ? null : new List<UnderlyingFuture>(Futures2);
                var forwards = Forwards2 == null ? null : new List<UnderlyingForward>(Forwards2);
                var opts = OptionList == null ? null : new List<Option>(OptionList);
                // Unlike StartRealTime, stopping also covers PendingOptions.
                var combOpts = PendingOptions == null ? null : new List<Option>(PendingOptions);
                
                if (futures is List<UnderlyingFuture>)
                    foreach (var future in futures)
                        if (future != null)
                            if (!future.IsDisposed)
                                future.StopRealTime(true);

                if (forwards is List<UnderlyingForward>)
                    foreach (UnderlyingForward forward in forwards)
                        if (forward != null)
                            if (!forward.IsDisposed)
                                forward.StopRealTime(true);

                if (opts is List<Option>)
                    foreach (Option op in opts)
                        if (op != null)
                            if (!op.IsDisposed)
                                op.StopRealTime(true);

                if (combOpts is List<Option>)
                    foreach (Option op in combOpts)
                        if (op != null)
                            if (!op.IsDisposed)
                                op.StopRealTime(true);
            }
        }
        
        public override void SetPrices(double? bid, double? ask, double? last)
        {
            base.SetPrices(bid, ask, last);
            // Options are repriced with the date held in m_lastCalcAnalysisDate, not the current
            // date.
            PassPriceToOptions(m_lastCalcAnalysisDate);
        }

        void SetLastAndAdjustOffset(double a)
        {
            double lastvalue;
            double dif;

            // The previous Last is read before the overwrite; the overwrite happens even when the
            // method returns early below.
            lastvalue = base.Last;
            base.Last = a;

            // The offset is only adjusted while disconnected and when a calculator exists.
            if (Connected == true || PutCallParityCalculator == null)
                return;

            // The old and new values must both pass the IsInfinite check and be non-NaN, or no
            // offset is added.
            if (CustomMarketSessionTimes.IsInfinite(lastvalue, 'Ǉ', 434) == true)
                return;

            if (double.IsNaN(lastvalue) == true)
                return;

            if (CustomMarketSessionTimes.IsInfinite(a, 'Ǟ', 427) == true)
                return;

            if (double.IsNaN(a) == true)
                return;

            // The difference is old minus new: a fall from 100 to 98 adds 2 to the offset, and a
            // rise from 98 to 100 adds -2.
            dif = lastvalue - a;
            PutCallParityCalculator.AddToOffset(dif);
        }

        public override List<Trade> GetAllTrades()
        {
            object opttrs;

            var result = new List<Trade>();
            if (m_trades != null)
            {
                opttrs = m_trades.Trades;
                // If Trades is null or not an IList<Trade>, no own trades are added.
                if (opttrs is IList<Trade>)
                    result.AddRange(opttrs as IList<Trade>);
            }

            if (OptionList != null)
            {
                // Options must also not be Hidden, a test futures and forwards do not get; these
                // loops enumerate the live lists rather than copies.
                foreach (Option oop in OptionList)
                    if (oop != null)
                        if (!oop.IsDisposed)
                            if (!oop.Hidden)
                                result.AddRange(oop.GetAllTrades());
            }
            
            if (Futures2 != null)
            {
                foreach (var future in Futures2)
                    if (future != null)
                        if (!future.IsDisposed)
                            result.AddRange(future.GetAllTrades());
            }

            if (Forwards2 != null)
            {
                foreach (var forward in Forwards2)
                    if (forward != null)
                        if (!forward.IsDisposed)
                            result.AddRange(forward.GetAllTrades());
            }

            return result;
        }
        
        public override void Calculate()
        {
            var analysisdate = m_lastCalcAnalysisDate;

            // When the stored date equals DateTime.MinValue by this check, the date from
            // GetCurrentDate is used instead.
            if (galdaLio.Resources.Security.AreEqual(analysisdate, DateTime.MinValue, 387, 'ǐ') == true)
                analysisdate = galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings.GetCurrentDate(134, 166);

            // The stored field itself is not changed here; only the local date is passed on, with
            // false as the second argument.
            Calculate(analysisdate, false);
        }

    }

}
