/*
 * Updates one Metafile on a separate worker thread and reports progress through an integer run
 * state. The constructor keeps the metafile and the update options, then picks what the thread
 * will run. That is either a full update followed by a save, or a skip path when the metafile is
 * already up to date and no forced update was requested. The thread is created here but not
 * started, so the caller must start worker and can poll RunState, which each path finishes by
 * setting to 0. Small static helpers forward to bar series, file attribute and XML calls.
 */
using System.IO;
using System.Threading;
using System.Xml;
using torraNix;
using torraNix.DataProviders;
using torraNix.My;

namespace App.Quotes
{
    internal sealed class MetafileUpdater
    {
        /// <summary>
        /// Starts at -1. Each thread path ends by setting it to 0 through Interlocked.Exchange, so
        /// another thread reading RunState sees the write.
        /// </summary>
        private int runState;
        public Thread worker;
        private Service service;
        /// <summary>
        /// Starts at -1. RunUpdate stores the value returned by Functions.Ⴃ, which it passes the
        /// update result.
        /// </summary>
        internal int saveIndex;
        private bool updateFlag;
        private bool forceUpdate;

        private MyComputer.ComputerHost host;

        public int RunState
        {
            get { return runState; }
        }

        /// <summary>
        /// The metafile is taken by ref, but only its current value is stored in host.Ⴈ, so a later
        /// reassignment of the caller's variable is not seen here.
        /// </summary>
        public MetafileUpdater(ref Metafile metafile, Service service, bool updateFlag, bool forceUpdate)
        {
            runState = -1;
            saveIndex = -1;
            this.updateFlag = false;
            this.forceUpdate = false;
            host.Ⴈ = metafile;
            this.service = service;
            this.updateFlag = updateFlag;
            this.forceUpdate = forceUpdate;
            // forceUpdate overrides IsUpToDate. updateFlag plays no part in this choice and is
            // only passed on to Update.
            if (host.Ⴈ.IsUpToDate && !this.forceUpdate)
            {
                worker = new Thread(SkipUpdate);
            }
            else
            {
                worker = new Thread(RunUpdate);
            }
        }

        private void RunUpdate()
        {
            torraNix.PortfolioGroup.Ⴀ(ref runState, 1, 809, 851);
            object result = saveIndex;
            torraNix.Converter.Ⴀ<object>(ref result, (object)host.Ⴈ.Update(service, updateFlag, forceUpdate), 525, 544);
            saveIndex = torraNix.Functions.Ⴃ<object>(result, 939, 955);
            // Save runs before runState returns to 0, so a caller waiting for 0 finds the metafile
            // already saved.
            host.Ⴈ.Save(true, QuoteFetcher2.DecodeString(372341143, null, 4, 6));
            Interlocked.Exchange(ref runState, 0);
        }

        private void SkipUpdate()
        {
            torraNix.PortfolioGroup.Ⴀ(ref runState, 1, 882, 776);
            torraNix.PortfolioGroup.Ⴀ(ref saveIndex, 0, 951, 973);
            Interlocked.Exchange(ref runState, 0);
        }

        [global::System.Security.SecuritySafeCritical]
        static MetafileUpdater()
        {
            QuoteDownloader.RegisterResolver();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void AppendBars<TBar, TSeries>(TSeries series, TBar bar, short keyA, int keyB) where TBar : DataFeed.BarInterface where TSeries : DataFeed.BarSerie
        {
            // The keys are unused. Appends the one bar to the end of the series.
            series.Append(bar);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static FileAttributes GetFileAttributes<TPath>(TPath path, char keyA, int keyB) where TPath : class
        {
            // The keys are unused. The path is cast to string, and File.GetAttributes throws if no
            // file or directory exists at it.
            return File.GetAttributes((string)(object)path);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static XmlNode AppendXmlChild<TParent, TChild>(TParent parent, TChild child, short keyA, int keyB) where TParent : XmlNode where TChild : XmlNode
        {
            // Returns the appended node, as XmlNode.AppendChild does. A child that already has a
            // parent is moved rather than copied.
            return parent.AppendChild(child);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static XmlText CreateXmlText<TDocument, TText>(TDocument document, TText text, int keyA, char keyB) where TDocument : XmlDocument where TText : class
        {
            return document.CreateTextNode((string)(object)text);
        }

        /// <summary>
        /// A plain holder of range, version, dirty-flag, depth and timestamp values. The empty
        /// constructor leaves every field at its default.
        /// </summary>
        internal sealed class UpdateState
        {
            internal int StartIndex;
            internal int EndIndex;
            internal int Version;
            internal bool IsDirty;
            internal int Depth;
            internal long Timestamp;

            internal UpdateState()
            {
            }
        }
    }
}
