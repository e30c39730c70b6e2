/*
 * Turns a loaded snapshot into a live portfolio, lists the data feeds its securities use, and
 * defers file-system watcher events to a timer callback. CreateFromHost returns null and disposes
 * the data unless the snapshot has feed names and every feed is connected. On success it
 * reattaches each extension's saved bytes, keyed by type full name; RebuildExtensionData fills the
 * same dictionary the other way. The watcher handlers only enqueue an EventRelay into
 * PendingUpdates and reschedule state.Heartbeat. ProcessEventQueue later drains that queue, so the
 * IsSaving flag, the queue and the IsRunning flag are the state these members share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using calneVo;
using DataFeed;

using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using Loader;


namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        #region SAVE, LOAD, SYNCHRONIZE

        /// <summary>
        /// Joins the documents folder, PortfoliosDir and the name plus StripExt, so "Alpha" becomes
        /// documents\PortfoliosDir\Alpha followed by StripExt; the name is not checked for invalid
        /// path characters.
        /// </summary>
        public static string GetSuggestedFileName (string portfolioName)
        {
            return Path.Combine (
                Loader.AverageLoadTradeList.GetDocumentsFolder(),
                        PortfolioData.PortfoliosDir,
                        portfolioName+PortfolioData.StripExt);
        }

        /// <summary>
        /// The checks run in a fixed order: null snapshot, null data, null feed names and
        /// unconnected feeds all give null. Each failure after the data exists disposes it first,
        /// because the caller never receives it.
        /// </summary>
        static PortfolioData CreateFromHost (
            PortfolioSnapshot snapshot,
            bool showMessage,
            DateTime date)
        {
            if (snapshot == null)
                return null;
            PortfolioData data = snapshot.GetData ();
            if (data == null)
                return null;
            if (snapshot.GetNames () == null)
            {
                data.Dispose ();
                return null;
            }
            // Supplies default view settings, so ChartsViewSettings is never null on a returned
            // portfolio.
            if (snapshot.GetViewSettings () == null)
                snapshot.SetViewSettings (new PortfolioViewSettings ());
            data.ChartsViewSettings = snapshot.GetViewSettings ();
            RebuildStrategyDictionary (snapshot);
            // Sorts the snapshot's own name list in place before the feed check; the message below
            // orders the names again for display.
            snapshot.GetNames ().Sort ();

            // On failure the user sees a dialog only when showMessage is true; otherwise the
            // refusal goes only to the log.
            if (!DataFeed.DataManager.CheckAllDataFeedsConnected (snapshot.GetNames ()))
            {
                data.Dispose ();
                if (showMessage)
                {
                    // Clears the wait cursor before the dialog appears.
                    galdaLio.Resources.Trade.SetWaitCursor (false);
                    string message = string.Format (
                        galdaLio.Resources.PortfolioData.DataFeedsNotConnectedMessage,
                        string.Join (
                            Environment.NewLine,
                            snapshot.GetNames ().OrderBy (feedName => feedName)),
                        FXOptionPutBarrier.ResolveFeedName ('ŋ', 322));
                    FXOptionFendetixBlackScholesPut.CreateMessageDialog<IWin32Window, string, string> (
                        galdaLio.Resources.PortfolioData.DataFeedsNotConnectedCaption,
                        message,
                        true,
                        null,
                        180,
                        184);
                }
                else
                {
                    OptionFutureBinomialCall.ResolveLogger ('ɶ', 551).Warn (
                        "The portfolio was not loaded because not all data feeds are connected.");
                }
                return null;
            }

            // Payloads must exist before its Count is compared on the next line.
            if (data.state.Payloads == null)
                data.state.Payloads = new Dictionary<string, List<byte>> ();
            // Extensions are recreated when the list is missing or its size differs from the
            // stored payloads. For example, three payloads and two extensions trigger
            // InitializeExtensions.
            if (data.state.Portfolios == null
                || data.state.Portfolios.Count != data.state.Payloads.Count)
                data.InitializeExtensions ();

            // Items that are not PortfolioExtension are skipped. An extension with no stored
            // payload keeps its current data, but every extension still gets its Portfolio
            // back-reference.
            foreach (object item in data.state.Portfolios)
            {
                PortfolioExtension ext = item as PortfolioExtension;
                if (ext == null)
                    continue;
                List<byte> extensionData;
                if (!data.state.Payloads.TryGetValue (ext.GetType ().FullName, out extensionData))
                    extensionData = null;
                if (extensionData != null)
                    ext.SetExtensionData (extensionData);

                ext.Portfolio = data;
            }
            ExportEntries (snapshot, date);
            data.state.LastSaved = DateTime.MinValue;
            return data;
        }

        /// <summary>
        /// Rebuilds the payload map from scratch: one entry per extension, keyed by its type's full
        /// name. Two extensions of the same type would make Dictionary.Add throw. Unlike loading,
        /// the foreach casts every item rather than skipping non-extensions.
        /// </summary>
        private void RebuildExtensionData ()
        {
            if (state.Payloads == null)
                state.Payloads = new Dictionary<string, List<byte>> ();
            else
                state.Payloads.Clear ();
            if (state.Portfolios == null)
                return;

            foreach (PortfolioExtension ext in state.Portfolios)
            {
                if (ext == null)
                    continue;
                state.Payloads.Add (ext.GetType ().FullName, ext.GetExtensionData ());
            }
        }

        /// <summary>
        /// Returns distinct feed names in first-seen order. Null strategies, null security lists,
        /// null or disposed securities, securities without a feed and empty names are all skipped;
        /// the result is an empty list when Strategies is null.
        /// </summary>
        public List<String> GetDataFeeds ()
        {
            List<String> res = new List<String> ();
            if (Strategies != null)
            {
                // Enumerates a copy of Strategies, so changes made to Strategies while this loop
                // runs do not affect it.
                Dictionary<String, StrategyContext> dict = new Dictionary<String, StrategyContext> (
                    Strategies);
                foreach (KeyValuePair<String, StrategyContext> item in dict)
                {
                    if (item.Value == null)
                        continue;
                    if (item.Value.Securities == null)
                        continue;
                    foreach (Security sec in item.Value.Securities)
                    {
                        if (sec == null)
                            continue;
                        if (sec.IsDisposed)
                            continue;
                        if (sec.DataFeed == null)
                            continue;
                        string name = sec.DataFeed.DataFeedName;
                        if (string.IsNullOrEmpty (name))
                            continue;
                        if (res.Contains (name)) 
                            continue;
                        res.Add (name);
                    }
                }
            }
            return res;
        }
        #endregion SAVE, LOAD, SYNCHRONIZE

        #region EventHandlers

        /// <summary>
        /// Ignores overwrites that happen while this portfolio is saving. The warning is logged for
        /// any overwritten file, even one the portfolio does not hold. The strategy is reloaded
        /// only when the portfolio holds a different context instance under that file name.
        /// </summary>
        private void OnStrategyOverwrite (object sender, StrategiesManagement.EventOnStrategyOverwriteArgs e)
        {
            if (e == null || e.Strategy == null)
                return;

            if (IsSaving.Value)
                return;

            OptionFutureBinomialCall.ResolveLogger ('ĳ', 354).Warn (
                string.Format (
                    galdaLio.Resources.PortfolioData.WarningBookEditStrategyModified,
                    e.FileName));

            if (!Strategies.ContainsKey (e.FileName))
                return;

            StrategyContext sc;
            if (!Strategies.TryGetValue (e.FileName, out sc))
                sc = null;
            if (sc == e.Strategy)
                return;

            OptionFutureBinomialCall.ResolveLogger ('̞', 847).Info (
                String.Format (
                    galdaLio.Resources.PortfolioData.PortfolioReplaceStrategy,
                    Name, 
                    e.FileName));
            // The old context is removed before the file is added again under the same key.
            RemoveStrategy (e.FileName);
            AddStrategy (e.FileName, false);
        }
        

        /// <summary>
        /// Renames are not handled here; they are queued for ProcessEventQueue and skipped entirely
        /// during the portfolio's own save.
        /// </summary>
        private void OnFileRenamed (
            object sender,
            RenamedEventArgs e)
        {
            if (IsSaving.Value)
                return;
            PortfolioData.EventRelay relay = default (PortfolioData.EventRelay);
            relay.Kind = FileEventKind.Renamed;
            relay.Sender = sender;
            relay.Args = e;
            PendingUpdates.Enqueue (relay);
            // Each new event pushes the heartbeat's next run out by FileSystemWatchersInterval, so
            // a burst of events is drained in one pass after it settles.
            if (state.Heartbeat != null)
                state.Heartbeat.Change (FileSystemWatchersInterval, FileSystemWatchersInterval);
        }

        /// <summary>
        /// Mirrors OnFileRenamed for change notifications, sharing the same queue and heartbeat.
        /// </summary>
        private void OnFileChanged (object sender, FileSystemEventArgs e)
        {
            if (IsSaving.Value)
                return;
            PortfolioData.EventRelay relay = default (PortfolioData.EventRelay);
            relay.Kind = FileEventKind.Changed;
            relay.Sender = sender;
            relay.Args = e;
            PendingUpdates.Enqueue (relay);
            if (state.Heartbeat != null)
                state.Heartbeat.Change (FileSystemWatchersInterval, FileSystemWatchersInterval);
        }

        #endregion EventHandlers

        #region FileWatcher
        
        /// <summary>
        /// The parameter shadows the field, which is why the field is reached through this.state.
        /// An early return while disposing still runs the finally block.
        /// </summary>
        private void ProcessEventQueue (
            object state)
        {
            PortfolioData.EventRelay relay;
            PortfolioData.FileEventKind kind;
            try
            {
                if (this.state.IsDisposing)
                    return;

                // Stops the heartbeat with -1 so no further callback starts while the queue is
                // drained.
                if (this.state.Heartbeat != null)
                    this.state.Heartbeat.Change (-1, -1);

                this.state.IsRunning.Value = false;
                // Drains until the queue is empty, including relays enqueued during processing.
                // Relays are dispatched in arrival order, and a kind other than Renamed or Changed
                // is dequeued and dropped.
                while (PendingUpdates.TryDequeue (out relay))
                {
                    kind = relay.Kind;
                    switch (kind)
                    {
                        case PortfolioData.FileEventKind.Renamed:
                            OnWatcherRenamed (
                                relay.Sender,
                                relay.Args as RenamedEventArgs);
                            break;
                        case PortfolioData.FileEventKind.Changed:
                            OnWatcherChanged (
                                relay.Sender,
                                relay.Args as FileSystemEventArgs);
                            break;
                    }
                }
            }
            finally
            {
                // IsRunning is restored on every exit path: normal completion, the disposing
                // return or an exception from a handler.
                this.state.IsRunning.Value = true;
            }
        }


        #endregion FileWatcher
    }
}
