/*
 * Holds a download progress report (completed count, total, current message and title) that one
 * thread can update while others read it; every accessor takes the same lock, so no reader sees a
 * half-written report.
 */
using System;

namespace galdaLio
{
    public class ChainDownloadStatus
    {
        String title;
        App.Trading.OptionGreeks.ProgressSnapshot data;

        /// <summary>
        /// A private lock object, so code outside the class cannot lock on it.
        /// </summary>
        readonly Object monitor = new Object();

        public Int32 Completed
        {
            get
            {
                lock (monitor) return data.completed;
            }
        }

        public Int32 Total
        {
            get
            {
                lock (monitor) return data.total;
            }
        }

        public String Title
        {
            get
            {
                lock (monitor) return title;
            }
        }

        public String Message
        {
            get
            {
                lock (monitor) return data.current;
            }
        }

        /// <summary>
        /// All four values change inside one lock, so a reader sees either the whole old report or
        /// the whole new one.
        /// </summary>
        internal void SetSnapshot(Int32 completed, Int32 total, String current, String title)
        {
            lock (monitor)
            {
                data.completed = completed;
                data.total = total;
                data.current = current;
                this.title = title;
            }
        }

        /// <summary>
        /// Reads all four values under one lock. Reading Completed and then Total takes the lock
        /// twice, so an update in between can pair values from different reports.
        /// </summary>
        public void Get(out Int32 completed, out Int32 total, out String message, out String title)
        {
            lock (monitor)
            {
                completed = data.completed;
                total = data.total;
                message = data.current;
                title = this.title;
            }
        }

        /// <summary>
        /// Title and Message return empty strings, not null, until the first SetSnapshot call.
        /// </summary>
        public ChainDownloadStatus()
        {
            data = new App.Trading.OptionGreeks.ProgressSnapshot();
            title = String.Empty;
            data.current = String.Empty;
        }
    }
}
