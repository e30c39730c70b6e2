/*
 * Keeps a reference count of subscribers for each symbol and sends feed messages over a socket
 * from a background worker thread. Callers queue FeedContext requests through EnqueueRequest,
 * which also records display names and codes. ProcessQueue, on the worker, takes the requests one
 * at a time in the order they were queued, adjusts SubscriptionCounts and sends a message only
 * when a symbol gets its first subscriber or loses its last one. StartConnection must run first so
 * that Bank and FeedSocket are set before the worker sends anything. ResubscribeAll queues a
 * Resubscribe request for every symbol whose count is positive.
 */
using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LannoVia;

#nullable disable
namespace App.Login
{
  internal static class SubscriptionManager
  {
    /// <summary>
    /// Pending requests in the order they were queued; every read and write happens under SyncRoot.
    /// </summary>
    private static readonly List<FeedContext> Requests = new List<FeedContext>();
    private static readonly object SyncRoot = new object();
    private static readonly ThreadSafeBool StopRequested = new ThreadSafeBool(false);
    /// <summary>
    /// Symbol mapped to its number of subscribers; an entry can stay in the map with a value of
    /// zero.
    /// </summary>
    private static readonly ConcurrentDictionary<string, int> SubscriptionCounts = new ConcurrentDictionary<string, int>();
    private static readonly ConcurrentDictionary<string, string> SymbolNames = new ConcurrentDictionary<string, string>();
    private static readonly ConcurrentDictionary<string, string> SymbolCodes = new ConcurrentDictionary<string, string>();
    private static Socket FeedSocket = null;
    private static Thread WorkerThread = null;
    private static LannoVia.LannoVia Bank = null;

    public static int CountActiveSymbols()
    {
      // Only positive counts are included, so zero entries left by unsubscribing an unknown symbol
      // are ignored.
      return SubscriptionCounts.Count(entry => entry.Value > 0);
    }

    public static ConcurrentDictionary<string, int> GetSubscriptionCounts() => SubscriptionCounts;

    public static bool IsSubscribed(SymbolSelection selection)
    {
      if (selection == null)
        return false;
      // ContainsKey returns true for any key that is present, including one whose count is zero
      // but was never removed.
      return SubscriptionCounts.ContainsKey(selection.Symbol);
    }

    public static string ResolveSymbolName(string symbol)
    {
      string name;
      if (SymbolNames.TryGetValue(symbol, out name))
        return name;
      // When no name is stored, the symbol itself is returned.
      return symbol;
    }

    public static void StartConnection(LannoVia.LannoVia bank, Socket socket)
    {
      // Bank and the socket are stored before the worker starts, so ProcessQueue and Send never
      // run before they are set.
      Bank = bank;
      FeedSocket = socket;
      AccountSummary.AssignThreadSafeBool<ThreadSafeBool>(StopRequested, false, 876, 798);
      Thread thread = new Thread(new ThreadStart(ProcessQueue));
      SymbolSelectionForm.ႣႨ<Thread, string>(thread, SocketExtensions.Ⴀ(1673631944, 7, 'ï'), 'ϰ', 973);
      thread.Priority = ThreadPriority.BelowNormal;
      WorkerThread = thread;
      WorkerThread.Start();
    }

    public static void StopThread()
    {
      AccountSummary.AssignThreadSafeBool<ThreadSafeBool>(StopRequested, true, 632, 522);
      // When no worker was started, this only sets the stop flag.
      if (WorkerThread == null)
        return;
      ControlChecks.ႣႥ<Thread>(WorkerThread, 182, 144);
      WorkerThread = null;
    }

    public static bool ResubscribeAll()
    {
      try
      {
        if (Bank == null)
          return false;
        // The loop reads a snapshot copy, so counts that change while requests are queued do not
        // affect it.
        Dictionary<string, int> counts = new Dictionary<string, int>(SubscriptionCounts);
        foreach (KeyValuePair<string, int> entry in counts)
        {
          if (entry.Key == null || entry.Value <= 0)
            continue;
          string name = ResolveSymbolName(entry.Key);
          SymbolSelection selection = Bank?.CreateSymbolSelection(entry.Key, FeedContext.DecodeString(25, 270730074, 8));
          // No callback is passed. A Resubscribe request only sends a message and leaves the
          // counts unchanged.
          EnqueueRequest(SubscriptionOperation.Resubscribe, entry.Key, name, ctlLogin.ႳႣ<SymbolSelection>(selection, '˶', 'ː'), selection, null);
        }
        // True means the requests were queued, not that anything was sent.
        return true;
      }
      catch (Exception ex)
      {
        SymbolGridPanel.GetBankLogger(111, 0).Error(ex);
        return false;
      }
    }

    public static void EnqueueRequest(
      SubscriptionOperation operation,
      string symbol,
      string name,
      string code,
      SymbolSelection selection,
      OnSubscriptionCompletedDelegate callback = null)
    {
      if (!LannoVia.Resources.LannoVia.Ⴐ<string>(name, 527, 'Ɉ'))
        SymbolNames.AddOrUpdate(symbol, name, (key, current) => current == symbol || current == code ? name : current);
      if (!LannoVia.Resources.LannoVia.Ⴐ<string>(code, 801, 'ͦ'))
        SymbolCodes.AddOrUpdate(symbol, code, (key, current) => current = code);
      FeedContext request = new FeedContext()
      {
        Broker = operation,
        Title = symbol,
        Selection = selection,
        SubscriptionCallback = callback
      };
      lock (SyncRoot)
        Requests.Add(request);
    }

    private static void ProcessQueue()
    {
      // The stop flag is checked only after the inner loop has emptied the queue, so queued
      // requests are processed before the worker stops.
      while (!StopRequested.Value)
      {
        while (true)
        {
          FeedContext request = null;
          // The lock is held only while a request is removed, so sends and callbacks run without
          // blocking EnqueueRequest.
          lock (SyncRoot)
          {
            if (Requests.Count > 0)
            {
              request = Requests[0];
              Requests.RemoveAt(0);
            }
          }
          if (request == null)
            break;

          switch (request.Broker)
          {
            case SubscriptionOperation.Subscribe:
            {
              bool isNew = true;
              // AddOrUpdate may run the update delegate more than once under contention; it only
              // runs when the key already exists, so isNew stays true just for the first
              // subscriber of a symbol or of a lingering zero entry.
              SubscriptionCounts.AddOrUpdate(request.Selection.Symbol, 1, (key, count) =>
              {
                isNew = count <= 0;
                return count <= 0 ? 1 : count + 1;
              });
              if (isNew)
              {
                string message = ControlChecks.Ⴗ<object, string>(OrderEntryPanel.DecodeString(5, typeof(ResourceKey), 1719261444), request.Title, '˂', 'ʃ');
                SymbolSelectionForm.LogDebugMessage<Logger, object, string>(SymbolGridPanel.GetBankLogger(486, 393), EncodingHelper.ႠႷ(21, 8, null, 964494406), message, 'ȋ', 'Ȗ');
                Send(message);
                SymbolSelectionForm.DisplayConnectionsWarning<IDataFeed>(Bank, SubscriptionCounts.Count, 50, 1016, 980);
              }
              // The callback reports Success for every Subscribe request, whether or not a message
              // was sent.
              OnSubscriptionCompletedDelegate callback = request.SubscriptionCallback;
              if (callback != null)
                SymbolGridPanel.InvokeSubscriptionCompleted<OnSubscriptionCompletedDelegate, SymbolSelection>(callback, request.Selection, SubscriptionConnectionResult.Success, 221, 219);
              break;
            }
            case SubscriptionOperation.Unsubscribe:
            {
              bool isEmpty = false;
              // For an absent symbol, a zero entry is added and isEmpty stays false, so nothing is
              // sent. With a count of 2 the new count is 1 and nothing is sent; with a count of 1
              // it becomes 0, and the entry is removed and a message sent.
              SubscriptionCounts.AddOrUpdate(request.Selection.Symbol, 0, (key, count) =>
              {
                --count;
                if (count <= 0)
                  isEmpty = true;
                return count;
              });
              if (isEmpty)
              {
                int removedCount;
                SubscriptionCounts.TryRemove(request.Selection.Symbol, out removedCount);
                string message = ControlChecks.Ⴗ<object, string>(OrderEntryPanel.DecodeString(8, typeof(LannoVia.ak), 1719261445), request.Title, 'Đ', 'ő');
                SymbolSelectionForm.LogDebugMessage<Logger, object, string>(SymbolGridPanel.GetBankLogger(77, 34), EncodingHelper.ႠႷ(0, 5, null, 964494380), message, 'ɓ', 'Ɏ');
                Send(message);
              }
              break;
            }
            case SubscriptionOperation.Resubscribe:
              Send(string.Format(OrderEntryPanel.DecodeString(6, typeof(Messages.MessageTemplates), 1719261447), request.Title));
              break;
            case SubscriptionOperation.Refresh:
              Send(string.Format(OrderEntryPanel.DecodeString(8, typeof(Messages.MessageTemplates), 1719261445), request.Title));
              break;
          }
          // Each request handled is followed by a 100 ms pause before the next one is taken.
          Thread.Sleep(100);
        }
        SocketExtensions.ႤႥ(100, 153, '§');
      }
    }

    private static void Send(string message)
    {
      if (LannoVia.Resources.LannoVia.Ⴐ<string>(message, 4, 'C'))
        return;
      object data = EncodingHelper.ႰႭ<Encoding, string>(SymbolGridPanel.GetEncoding(774, 887), TextUtil.Ⴃ<string, string>(message, SocketExtensions.Ⴐ(2008820611, message, 0, typeof(Messages.MessagePayload)), 72, 28), '̳', 863);
      try
      {
        // Nothing is sent unless the encoding step produced a byte array and a socket was set.
        if (data is byte[] && FeedSocket != null)
          FeedSocket.Send((byte[]) data);
      }
      catch (Exception ex)
      {
        // Send errors are logged and not rethrown, so the worker loop keeps running.
        Logger.DFIWBank.Error(ex);
      }
    }
  }
}
