/*
 * Runs one metafile update on its own thread and exposes its status through integer fields that
 * other threads can poll. The constructor chooses between a full update and a skip routine, based
 * on whether the metafile reports itself up to date and whether forcing was requested. The caller
 * must start Worker. info.Size begins at -1, and each routine ends by setting it to 0 through
 * Interlocked.Exchange. PendingCount takes the update's result, or 0 is passed for it when the
 * update is skipped.
 */
using System;
using System.Security;
using System.Threading;
using torraNix;
using static torraNix.DataProviders;
using Microsoft.VisualBasic;

namespace Helpers
{
    internal sealed class UpdateWorker
    {
        public Thread Worker;

        private Service service;
        internal int PendingCount;
        private bool option;
        private bool force;
        private QuoteDownloader2.MetafileInfo info;

        /// <summary>
        /// Returns info.Size, which is -1 until a routine runs and 0 once a routine has finished.
        /// </summary>
        public int ReadProgress()
        {
            return info.Size;
        }

        /// <summary>
        /// The metafile is passed by reference but only read from. Every field is first reset to -1
        /// or false before the arguments overwrite it.
        /// </summary>
        public UpdateWorker(ref Metafile metafile, Service provider, bool optionFlag, bool forceFlag)
        {
            UpdateWorker self = this;
            int initial = -1;
            self.info.Size = initial;
            PendingCount = -1;
            option = false;
            force = false;
            UpdateWorker target = this;
            object source = metafile;
            target.info.Picture = source as Metafile;
            service = provider;
            option = optionFlag;
            force = forceFlag;
            // A forced run always takes the full update, even when the metafile is current. In
            // either branch the thread is only created here, not started.
            if (info.Picture.IsUpToDate && !force)
            {
                Worker = new Thread(SkipUpdate);
                return;
            }

            Worker = new Thread(UpdateMetafile);
        }

        private void UpdateMetafile()
        {
            StockHelpers.ExchangeValue(ref info.Size, 1, 965, 924);
            ref int pending = ref PendingCount;
            object result = pending;
            DailyRecord.ExchangeValue<object>(ref result, info.Picture.Update(service, option, force), 578, 'ș');
            pending = StockHelpers.ConvertToInt<object>(result, 488, 420);
            info.Picture.Save(true, Quote.DecodeString(null, 2060288646, 1));
            // This runs only after Save returns, so a poller that sees 0 knows the metafile has
            // already been written.
            Interlocked.Exchange(ref info.Size, 0);
        }

        private void SkipUpdate()
        {
            StockHelpers.ExchangeValue(ref info.Size, 1, 596, 525);
            // No update runs, so zero is handed over as the pending count.
            StockHelpers.ExchangeValue(ref PendingCount, 0, 529, 584);
            Interlocked.Exchange(ref info.Size, 0);
        }

        [SecuritySafeCritical]
        static UpdateWorker()
        {
            QuoteRecord.EnsureResolverAttached();
        }

        [SecuritySafeCritical]
        internal static bool IsNullObject<TValue>(TValue value, short keyA, short keyB)
        {
            return Information.IsNothing(value);
        }

        [SecuritySafeCritical]
        internal static byte ToByteValue<TValue>(TValue value, short keyA, char keyB)
        {
            return System.Convert.ToByte(value);
        }

        [SecuritySafeCritical]
        internal static string GetMonthName(int month, bool abbreviate, char keyA, char keyB)
        {
            return DateAndTime.MonthName(month, abbreviate);
        }

        [SecuritySafeCritical]
        internal static System.IO.Stream GetResponseStream<TResponse>(TResponse response, char keyA, char keyB)
            where TResponse : System.Net.WebResponse
        {
            return response.GetResponseStream();
        }

        internal sealed class WorkerState
        {
            internal int LastIndex;
            internal int Count;
            internal int Progress;
            internal bool IsRunning;
            internal int Retries;
            internal bool IsCancelled;

            internal WorkerState()
            {
            }
        }
    }
}
