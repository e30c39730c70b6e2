/*
 * Extends the option's underlying so that real-time start and stop, trade collection and price
 * updates also reach its futures, forwards and options. Starting or stopping recurses only when
 * asked; each child is reached through a snapshot list and skipped if null or disposed. Starting
 * real time clears the put-call parity offset. While disconnected, a change to Last made through
 * SetLastAndAdjustOffset is added to that offset instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace galdaLio
{
    /// <summary>Represents underlying of the option.</summary>
    public partial class Underlying : Security
    {
        /// <summary>
        /// Runs the base start first, then clears the parity offset, then, only if recursive,
        /// starts every live future, forward and option, each with recursive set to true.
        /// </summary>
        public override void StartRealTime(bool recursive)
        {
            base.StartRealTime(recursive);

            // Runs before the recursive check, so the offset is cleared even for a non-recursive
            // start.
            if (PutCallParityCalculator != null)
                PutCallParityCalculator.ClearOffset();

            if (recursive == false)
                return;

            // Each loop walks a copy of its collection taken here; a null collection stays null
            // and its loop is skipped.
            var futures = Futures != null ? new List<UnderlyingFuture>(Futures) : null;
            var forwards = Forwards != null ? new List<UnderlyingForward>(Forwards) : null;
            var opts = Options != null ? new List<Option>(Options) : null;

            if (futures != null)
                foreach (UnderlyingFuture current in futures)
                    if (current != null)
                        if (current.IsDisposed == false)
                            current.StartRealTime(true);

            if (forwards != null)
                foreach (UnderlyingForward current in forwards)
                    if (current != null)
                        if ((current as UnderlyingForward).IsDisposed == false)
                            (current as UnderlyingForward).StartRealTime(true);

            if (opts != null)
                foreach (Option current in opts)
                    if (current != null)
                        if (current.IsDisposed == false)
                            current.StartRealTime(true);
        }
        /// <summary>
        /// Mirrors StartRealTime but leaves the parity offset alone and also stops the transient
        /// options.
        /// </summary>
        public override void StopRealTime(bool recursive)
        {
            base.StopRealTime(recursive);

            if (recursive == false)
                return;

            var futures = Futures != null ? new List<UnderlyingFuture>(Futures) : null;
            var forwards = Forwards != null ? new List<UnderlyingForward>(Forwards) : null;
            var opts = Options != null ? new List<Option>(Options) : null;
            // Transient options are stopped in a fourth pass after futures, forwards and regular
            // options.
            var opti = TransientOptions != null ? new List<Option>(TransientOptions) : null;

            if (futures != null)
                foreach (UnderlyingFuture current in futures)
                    if (current != null)
                        if ((current as UnderlyingFuture).IsDisposed == false)
                            (current as UnderlyingFuture).StopRealTime(true);

            if (forwards != null)
                foreach (UnderlyingForward current in forwards)
                    if (current != null)
                        if ((current as UnderlyingForward).IsDisposed == false)
                            (current as UnderlyingForward).StopRealTime(true);

            if (opts != null)
                foreach (object current in opts)
                    if (current != null)
                        if ((current as Option).IsDisposed == false)
                            (current as Option).StopRealTime(true);

            if (opti != null)
                foreach (object current in opti)
                    if (current != null)
                        if ((current as Option).IsDisposed == false)
                            (current as Option).StopRealTime(true);
        }

        public override void SetPrices(double? bid, double? ask, double? last)
        {
            base.SetPrices(bid, ask, last);

            // Options receive the new prices together with the date of the last calculation, not
            // the current time.
            this.PassPriceToOptions(m_lastCalcAnalysisDate);
        }

        /// <summary>
        /// The result holds this underlying's own trades first, then those of each option, future
        /// and forward in that order; hidden options contribute nothing.
        /// </summary>
        public override System.Collections.Generic.List<Trade> GetAllTrades()
        {
            var trades = new System.Collections.Generic.List<Trade>();

            // A missing trade container adds no trades rather than failing.
            var list = m_trades?.Trades;

            if (list != null)
                trades.AddRange(list);

            if (Options != null)
            {
                foreach (Option b in Options)
                {
                    if (b != null)
                    {
                        if (b.IsDisposed == false)
                        {
                            if (b.Hidden == false)
                            {
                                trades.AddRange(b.GetAllTrades());
                            }
                        }
                    }
                }
            }

            {
                // Unlike StartRealTime, these loops read the live Futures and Forwards collections
                // directly.
                var futures = Futures;

                if (futures != null)
                {
                    foreach (UnderlyingFuture current in futures)
                    {
                        if (current != null)
                        {
                            if (current.IsDisposed == false)
                            {
                                trades.AddRange(current.GetAllTrades());
                            }
                        }
                    }
                }
            }

            {
                var forwards = Forwards;

                if (forwards != null)
                {
                    foreach (UnderlyingForward current in forwards)
                    {
                        if (current != null)
                        {
                            if ((current as UnderlyingForward).IsDisposed == false)
                            {
                                trades.AddRange((current as UnderlyingForward).GetAllTrades());
                            }
                        }
                    }
                }
            }

            return trades;
        }

        public override void Calculate()
        {
            var date = this.m_lastCalcAnalysisDate;

            // A stored date equal to DateTime.MinValue means no date has been recorded, so a
            // default date is used instead.
            if (OptionFiniteDiffAmericanCall.CompareDates(date, DateTime.MinValue, 118, 58))
                date = galdaLio.Resources.PortfolioData.GetDefaultDate('â', 245);

            this.Calculate(date, false);
        }

        /// <summary>
        /// Sets Last and, only while disconnected and when a parity calculator exists, adds the
        /// price change to its offset.
        /// </summary>
        private void SetLastAndAdjustOffset(double value)
        {
            var previous = base.Last;
            base.Last = value;

            if (Connected == false && PutCallParityCalculator != null)
            {
                // The offset changes only when both the old and the new price are valid numbers;
                // otherwise Last is updated with no offset change.
                if (IsInvalidNumber(previous, 712, 733) == false && IsInvalidNumber(value, 523, 542) == false)
                {
                    // For example, if Last moves from 100 to 98, the difference 2 is added to the
                    // offset; a rise from 98 to 100 adds -2.
                    var diff = previous - value;
                    PutCallParityCalculator.AddToOffset(diff);
                }
            }
        }
    }
}
