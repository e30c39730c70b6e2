/*
 * Keeps a per-symbol subscription count and turns subscribe, unsubscribe, resubscribe and request
 * events into text messages sent over a socket. Callers add requests with QueueSubscription under
 * a lock, and one background thread started by StartFeed takes them in first-in, first-out order.
 * That thread updates the counts, and it sends a subscribe or unsubscribe message only when a
 * symbol's count leaves zero or drops back to it. Resubscribe and Request events always send.
 * FlushSubscriptions re-queues a Resubscribe for every symbol with a positive count, and messages
 * are dropped while no socket is set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using calneVo;
using DataFeed;

namespace Trading.Ui
{
  internal static class SubscriptionHub
  {
    /// <summary>
    /// Requests waiting for the worker, guarded by syncRoot and taken from index 0 so they are
    /// handled in the order they were queued.
    /// </summary>
    private static readonly List<FeedHelpers> pendingRequests;
    private static readonly object syncRoot;
    private static readonly ThreadSafeBool stopRequested;
    /// <summary>
    /// Number of outstanding Subscribe requests per symbol, written only by the worker thread.
    /// </summary>
    private static readonly ConcurrentDictionary<string, int> symbolCounts;
    private static readonly ConcurrentDictionary<string, string> mappedSymbols;
    private static readonly ConcurrentDictionary<string, string> identifiers;
    private static Socket socket;
    private static Thread workerThread;
    private static LannoVia.LannoVia feed;

    /// <summary>
    /// Counts only entries above zero, so a symbol left at zero is not included.
    /// </summary>
    public static int CountActiveSymbols() => SubscriptionHub.symbolCounts.Count<KeyValuePair<string, int>>(pair => pair.Value > 0);

    /// <summary>
    /// Returns the live dictionary itself, so callers see, and can change, the worker's counts.
    /// </summary>
    public static ConcurrentDictionary<string, int> GetActiveSymbols() => SubscriptionHub.symbolCounts;

    public static bool IsSymbolActive(SymbolSelection selection) => selection != null && SubscriptionHub.symbolCounts.ContainsKey(selection.Symbol);

    /// <summary>
    /// Falls back to the symbol itself when no mapping was recorded.
    /// </summary>
    public static string FindCachedValue(string symbol) => SubscriptionHub.mappedSymbols.TryGetValue(symbol, out string mapped) ? mapped : symbol;

    /// <summary>
    /// The feed and socket are stored and the stop flag cleared before the worker starts, so its
    /// first pass sees them set.
    /// </summary>
    public static void StartFeed(LannoVia.LannoVia bank, Socket connection)
    {
      SubscriptionHub.feed = bank;
      SubscriptionHub.socket = connection;
      FeedHelpers.AssignBoolValue<ThreadSafeBool>(SubscriptionHub.stopRequested, false, 134, 152);
      Thread thread = new Thread(new ThreadStart(SubscriptionHub.ProcessQueue));
      LannoVia.Properties.Resources.SetThreadName<string, Thread>(thread, LannoVia.Properties.Resources.DecryptString(864817495, 10L, null, 7), 'ˊ', 'ʓ');
      thread.Priority = ThreadPriority.BelowNormal;
      SubscriptionHub.workerThread = thread;
      SubscriptionHub.workerThread.Start();
    }

    public static void StopFeed()
    {
      FeedHelpers.AssignBoolValue<ThreadSafeBool>(SubscriptionHub.stopRequested, true, 767, 737);
      // The reference is cleared after the stop call, so a second StopFeed does nothing.
      while (SubscriptionHub.workerThread != null)
      {
        QuoteRecord.StopThread<Thread>(SubscriptionHub.workerThread, 'ɑ', 'Ȁ');
        SubscriptionHub.workerThread = null;
      }
    }

    public static bool FlushSubscriptions()
    {
      try
      {
        if (SubscriptionHub.feed == null)
          return false;
        // Iterates a copy so that counts the worker changes meanwhile don't alter the set being
        // re-queued.
        foreach (KeyValuePair<string, int> keyValuePair in new Dictionary<string, int>(symbolCounts))
        {
          if (keyValuePair.Key != null && keyValuePair.Value > 0)
          {
            string mappedSymbol = SubscriptionHub.FindCachedValue(keyValuePair.Key);
            SymbolSelection selection = SubscriptionHub.feed?.CreateSymbolSelection(keyValuePair.Key, SymbolDetailsPanel.DecodeString(1063057488, 3, 31));
            // Only the original key goes into the request's message, while the looked-up mapping
            // is passed on to be stored again.
            SubscriptionHub.QueueSubscription(TradingEventKind.Resubscribe, keyValuePair.Key, mappedSymbol, PropertyGridControl.GetIdentifier<SymbolSelection>(selection, 656, '˄'), selection, null);
          }
        }
        return true;
      }
      catch (Exception ex)
      {
        OrderEntryPanel.GetLogger('̢', 859).Error(ex);
        return false;
      }
    }

    public static void QueueSubscription(
      TradingEventKind subscription,
      string symbol,
      string mappedSymbol,
      string identifier,
      SymbolSelection selection,
      OnSubscriptionCompletedDelegate onCompleted = null)
    {
      // On a repeat for the same symbol, the existing mapping is kept only when both comparisons
      // succeed; otherwise the new one replaces it.
      if (!SymbolSelectionForm.IsEmptyOrMissingFile<string>(mappedSymbol, 696, 'ʠ'))
        SubscriptionHub.mappedSymbols.AddOrUpdate(symbol, mappedSymbol, (key, existing) => AccountSelectorPanel.CompareStrings<string, string>(existing, symbol, 'ʻ', 658) && AccountSelectorPanel.CompareStrings<string, string>(existing, identifier, '͔', 893) ? existing : mappedSymbol);
      if (!SymbolSelectionForm.IsEmptyOrMissingFile<string>(identifier, 698, 'ʢ'))
        SubscriptionHub.identifiers.AddOrUpdate(symbol, identifier, (key, existing) => existing);
      FeedHelpers request = new FeedHelpers()
      {
        Subscription = subscription,
        statusMessage = symbol,
        Selection = selection,
        CompletedHandler = onCompleted
      };
      lock (SubscriptionHub.syncRoot)
        SubscriptionHub.pendingRequests.Add(request);
    }

    private static void ProcessQueue()
    {
      // The stop flag is checked again only when the queue is empty, so queued requests are
      // drained before the thread exits.
      if (SubscriptionHub.stopRequested.Value)
        return;
      while (true)
      {
        FeedHelpers request = null;
        lock (SubscriptionHub.syncRoot)
        {
          if (SubscriptionHub.pendingRequests.Count > 0)
          {
            request = SubscriptionHub.pendingRequests[0];
            SubscriptionHub.pendingRequests.RemoveAt(0);
          }
        }
        if (request == null)
        {
          SymbolSelectionForm.SleepRetry(100, 847, 842);
          if (SubscriptionHub.stopRequested.Value)
            return;
          continue;
        }
        switch (request.Subscription)
        {
          case TradingEventKind.Subscribe:
          {
            // Stays true only when the symbol had no positive count. For example, three Subscribes
            // for one symbol give a count of 3 but send one message.
            bool isNew = true;
            SubscriptionHub.symbolCounts.AddOrUpdate(request.Selection.Symbol, 1, (key, count) =>
            {
              if (count > 0)
                isNew = false;
              return count + 1;
            });
            if (isNew)
            {
              string message = FeedHelpers.FormatMessage<object, string>(OrderEntryPanel.DecodeString('\u0082', 8, 1955416149), request.statusMessage, 240, 234);
              PropertyGridControl.LogDebug<string, zalneBex.Logger, object>(OrderEntryPanel.GetLogger('Ś', 291), LannoVia.Resources.ErrCodes.DecodeString(268000112, 21, 2, 5), message, 924, 'ϣ');
              SubscriptionHub.SendMessage(message);
              // Given the feed, the number of tracked symbols and a limit of 50.
              SymbolSelectionForm.DisplayConnectionsWarning<IDataFeed>(SubscriptionHub.feed, SubscriptionHub.symbolCounts.Count, 50, 926, 929);
            }
            OnSubscriptionCompletedDelegate subscriptionCompletedDelegate = request.CompletedHandler;
            // The completion handler is called on every Subscribe, even when no message was sent
            // because the symbol was already active.
            if (subscriptionCompletedDelegate != null)
              SymbolEditForm.InvokeSubscriptionCompleted<SymbolSelection, OnSubscriptionCompletedDelegate>(subscriptionCompletedDelegate, request.Selection, SubscriptionConnectionResult.CONNECTED, 442, 479);
            break;
          }
          case TradingEventKind.Unsubscribe:
          {
            // Becomes true only when an existing count falls to zero or below. For example, 1 goes
            // to 0 and sends, while 3 goes to 2 and stays silent.
            bool isZero = false;
            SubscriptionHub.symbolCounts.AddOrUpdate(request.Selection.Symbol, 0, (key, count) =>
            {
              --count;
              if (count <= 0)
                isZero = true;
              return count;
            });
            if (isZero)
            {
              // The symbol is removed at zero, so the next Subscribe for it counts as new and
              // sends again.
              SubscriptionHub.symbolCounts.TryRemove(request.Selection.Symbol, out int _);
              string message = FeedHelpers.FormatMessage<object, string>(OrderEntryPanel.DecodeString('µ', 2, 1955416131), request.statusMessage, 64, 90);
              OrderEntryPanel.GetLogger('Ǘ', 430).DebugFormat(LannoVia.Resources.ErrCodes.DecodeString(268000151, 1, 4, 14), message);
              SubscriptionHub.SendMessage(message);
            }
            break;
          }
          case TradingEventKind.Resubscribe:
            SubscriptionHub.SendMessage(string.Format(OrderEntryPanel.DecodeString('Ú', 5, 1955416152), request.statusMessage));
            break;
          case TradingEventKind.Request:
            SubscriptionHub.SendMessage(string.Format(OrderEntryPanel.DecodeString(',', 1, 1955416128), request.statusMessage));
            break;
        }
        // Pauses after each handled request, which spaces out the messages sent on the socket.
        Thread.Sleep(100);
      }
    }

    private static void SendMessage(string message)
    {
      if (SymbolSelectionForm.IsEmptyOrMissingFile<string>(message, 448, 'ǘ'))
        return;
      // A fixed suffix is appended to each message before it is encoded into bytes.
      byte[] data = SymbolSelectionForm.GetBytes<Encoding, string>(LannoVia.Properties.Resources.GetDefaultEncoding(311, 'Ŏ'), OrderEntryForm.ConcatStrings<string, string>(message, SymbolDetailsPanel.DecodeString(1063057912, 8, 27), 'ń', 328), 453, 486);
      try
      {
        if (data == null || SubscriptionHub.socket == null)
          return;
        SubscriptionHub.socket.Send(data);
      }
      catch (Exception ex)
      {
        zalneBex.Logger.DFIWBank.Error(ex);
      }
    }

    /// <summary>
    /// Creates the collections and the lock once, before any static member is used.
    /// </summary>
    static SubscriptionHub()
    {
      SubscriptionHub.pendingRequests = new List<FeedHelpers>();
      SubscriptionHub.syncRoot = new object();
      SubscriptionHub.stopRequested = new ThreadSafeBool(false);
      SubscriptionHub.symbolCounts = new ConcurrentDictionary<string, int>();
      SubscriptionHub.mappedSymbols = new ConcurrentDictionary<string, string>();
      SubscriptionHub.identifiers = new ConcurrentDictionary<string, string>();
      SubscriptionHub.socket = null;
      SubscriptionHub.workerThread = null;
      SubscriptionHub.feed = null;
    }
  }
}
