/*
 * Holds the progress of a chain download (completed count, total, message and title) so one thread
 * can write it and others can read it. SetProgress writes, and the properties and Get read, all
 * under one shared lock. A few static helpers that pass through to other code sit alongside and
 * touch none of this state.
 */
using System.Drawing;
using DataFeed;

namespace galdaLio.Underlyings
{
    public class ChainDownloadStatus
    {
        public int Completed
        {
            get
            {
                lock (syncRoot)
                {
                    return completed;
                }
            }
        }
        public int Total
        {
            get
            {
                lock (syncRoot)
                {
                    return total;
                }
            }
        }
        public string Title
        {
            get
            {
                lock (syncRoot)
                {
                    return title;
                }
            }
        }
        public string Message
        {
            get
            {
                lock (syncRoot)
                {
                    return message;
                }
            }
        }
        /// <summary>
        /// The single lock shared by every getter, SetProgress and Get, so each read or write of
        /// the four fields happens as one step.
        /// </summary>
        private readonly object syncRoot = new object();
        private int completed;
        private int total;
        private string message = string.Empty;
        private string title = string.Empty;
        /// <summary>
        /// Replaces all four values inside one lock, so no reader can pair a count from one update
        /// with a message from another.
        /// </summary>
        internal void SetProgress(int completedCount, int totalCount, string statusMessage, string statusTitle)
        {
            lock (syncRoot)
            {
                completed = completedCount;
                total = totalCount;
                message = statusMessage;
                title = statusTitle;
            }
        }
        /// <summary>
        /// Use this when the values must agree: reading Completed and then Total takes the lock
        /// twice, so an update in between could return a new completed count with an old total, for
        /// example 5 of 3.
        /// </summary>
        public void Get(out int completed,
                        out int total,
                        out string message,
                        out string title)
        {
            lock (syncRoot)
            {
                completed = this.completed;
                total = this.total;
                message = this.message;
                title = this.title;
            }
        }
        internal static int GetColorLuminance(Color color,
                                              int value,
                                              short key)
        {
            return calneVo.Extensions.Luminance(color);
        }
        internal static double RoundToPrecision(double value,
                                                int digits,
                                                char key,
                                                short salt)
        {
            return calneVo.Extensions.FastRoundTo(value, digits);
        }
        internal static string GetTradingClass<T>(T element,
                                                  int value,
                                                  char key)
            where T : OptionChainElement
        {
            return element.TradingClass;
        }
        internal static string JoinStrings<T0, T1, T2>(T0 first,
                                                      T1 second,
                                                      T2 third,
                                                      int value,
                                                      short key)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            // Any argument that is not a string becomes null, which string.Concat treats as empty,
            // so "A", a non-string object and "C" give "AC".
            return string.Concat(first as object as string, second as object as string, third as object as string);
        }
        public ChainDownloadStatus()
        {
        }
    }
}
