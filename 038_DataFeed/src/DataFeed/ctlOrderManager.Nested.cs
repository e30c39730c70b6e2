/*
 * Nested helper types for the order manager control. FilterSort holds the order list's status
 * flags, account, symbols and sort choice, and saves or restores them as one framed binary block
 * that starts with a magic number. LoadContext carries a FilterSort into GetFilteredSortedOrders,
 * then pushes the result into the owner's order list and posts a message to the login control.
 * PortfolioRefreshState holds concurrent dictionaries of portfolio entries and writes them as JSON
 * to a file the user picks. CallbackCache offers static selector delegate fields and instance
 * methods that each read one order property.
 */
using App.Charting;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DataFeed
{
  public partial class ctlOrderManager : ctlBaseOrderManager
  {
    /// <summary>
    /// Runs once, before the type is first used, so ColumnLayoutPath is set before any instance
    /// code can read it.
    /// </summary>
    static ctlOrderManager()
    {
      ColumnLayoutPath = Path.Combine(OpenInterestByStrike.GetAppDataFolder('k', 50), FrmSelectDatafeedMultiple.ResolveString(2139520357, typeof(OptionChain.AddElementHolder), 7, null));
    }

    /// <summary>
    /// A new instance shows every status, has an empty account and no symbols, and sorts by request
    /// time with the newest first.
    /// </summary>
    internal sealed class FilterSort
    {
      /// <summary>
      /// Written first and checked first on read; any other value makes ReadBinaryReader return
      /// null.
      /// </summary>
      private const int MAGIC_NUMBER = 568331331;
      /// <summary>
      /// Written after the magic number; the reader skips it without checking it, so a layout
      /// change also needs a matching reader change.
      /// </summary>
      private const int BINARYWRITER_VERSION = 1;

      /// <summary>
      /// Fields are written into a private memory stream first, and that stream is then passed to
      /// LoadSave.Write with the caller's writer, so the record goes out as one block;
      /// ReadBinaryReader pulls the block out with ReadStream before parsing it. A null writer
      /// writes nothing.
      /// </summary>
      internal void SaveBinaryWriter(BinaryWriter bw)
      {
        if (bw == null)
        {
          return;
        }
        using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
        using (BinaryWriter writer = new BinaryWriter(memoryStream))
        {
          // The write order here (magic, version, five flags, account, symbols, sort column, sort
          // direction) must match the read order in ReadBinaryReader exactly.
          writer.Write(MAGIC_NUMBER);
          writer.Write(BINARYWRITER_VERSION);
          writer.Write(Waiting);
          writer.Write(Rejected);
          writer.Write(Partial);
          writer.Write(Filled);
          writer.Write(Cancelled);
          // BinaryWriter.Write(string) throws on null, so a null account becomes empty here; this
          // also changes the instance's own Account field.
          if (string.IsNullOrEmpty(Account))
          {
            Account = string.Empty;
          }
          writer.Write(Account);
          // Paired with LoadSave.ReadObject<List<string>> on the read side.
          calneVo.LoadSave.WriteObject<List<string>>(writer, this.Symbols);
          // Both enums are stored as ints and cast back on read, so renumbering ColumnKey or
          // SortDirection members changes what saved data means.
          writer.Write((int)this.SortColumn);
          writer.Write((int)this.SortDirection);
          // This call sits inside the using blocks so the memory stream is still open when its
          // contents are copied out.
          calneVo.LoadSave.Write(bw, memoryStream);
        }
      }

      /// <summary>
      /// Returns null for a null reader, a wrong magic number, or any exception while parsing, such
      /// as truncated data, so callers must expect null.
      /// </summary>
      internal static FilterSort ReadBinaryReader(BinaryReader br)
      {
        FilterSort result;
        if (br == null)
        {
          result = null;
        }
        else
        {
          try
          {
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
              // Copies the framed block from br into the memory stream; the two char arguments are
              // passed through unchanged.
              OpenInterestExport.ReadStream<System.IO.MemoryStream, BinaryReader>(br, memoryStream, '²', '¿');
              // After the copy the position is at the end; without rewinding, the first ReadInt32
              // would hit end of stream and the catch would turn that into null.
              memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);
              using (BinaryReader binaryReader = new BinaryReader(memoryStream))
              {
                if (binaryReader.ReadInt32() != MAGIC_NUMBER)
                {
                  return null;
                }
                // Read only to move past the version; the value is not used.
                binaryReader.ReadInt32();
                // Object initializer members are assigned in written order, so the reads happen in
                // the same sequence as the writes in SaveBinaryWriter.
                return new FilterSort()
                {
                  Waiting = binaryReader.ReadBoolean(),
                  Rejected = binaryReader.ReadBoolean(),
                  Partial = binaryReader.ReadBoolean(),
                  Filled = binaryReader.ReadBoolean(),
                  Cancelled = binaryReader.ReadBoolean(),
                  Account = binaryReader.ReadString(),
                  Symbols = calneVo.LoadSave.ReadObject<List<string>>(binaryReader),
                  SortColumn = (ColumnKey)binaryReader.ReadInt32(),
                  SortDirection = (SortDirection)binaryReader.ReadInt32()
                };
              }
            }
          }
          catch
          {
            // Every exception is swallowed here, so a corrupt block gives null rather than an
            // error.
            result = null;
          }
        }
        return result;
      }

      /// <summary>
      /// All five status flags start true, so no status is hidden by default.
      /// </summary>
      public bool Waiting = true;
      public bool Rejected = true;
      public bool Partial = true;
      public bool Filled = true;
      public bool Cancelled = true;
      public string Account = string.Empty;

      public List<string> Symbols = new List<string>();
      /// <summary>
      /// The default sort is RequestDateTime, descending.
      /// </summary>
      public ColumnKey SortColumn = ColumnKey.RequestDateTime;
      public SortDirection SortDirection = SortDirection.Descending;
    }

    /// <summary>
    /// One symbol selection paired with its open position; the values of the inner dictionaries in
    /// PortfolioRefreshState.
    /// </summary>
    internal sealed class PortfolioEntry
    {
      public SymbolSelection Symbol;
      public OpenPosition OpenPosition;
    }

    /// <summary>
    /// A single shared Instance is exposed. The static delegate fields are public and none is
    /// assigned in this code. Instance methods come in pairs (GetX and GetXValue) that return the
    /// same property. None checks order for null, so a null order throws NullReferenceException.
    /// </summary>
    [Serializable]
    internal sealed class CallbackCache
    {
      public static readonly CallbackCache Instance = new CallbackCache();
      public static Func<SingleRealMarketOrder, string> DataFeedNameSelector;
      public static Func<SingleRealMarketOrder, string> DataFeedSymbolSelector;
      public static Func<SingleRealMarketOrder, string> SymbolNameSelector;
      public static Func<SingleRealMarketOrder, string> OrderIdSelector;
      public static Func<SingleRealMarketOrder, string> AccountStringSelector;
      public static Func<SingleRealMarketOrder, string> UserNameSelector;
      public static Func<SingleRealMarketOrder, DateTime> RequestDateSelector;
      public static Func<SingleRealMarketOrder, DateTime> FilledDateSelector;
      public static Func<SingleRealMarketOrder, Side> RequestSideSelector;
      public static Func<SingleRealMarketOrder, Side> SideSelector;
      public static Func<SingleRealMarketOrder, double> RequestQuantitySelector;
      public static Func<SingleRealMarketOrder, double> FilledQuantitySelector;
      public static Func<SingleRealMarketOrder, double?> RequestPriceSelector;
      public static Func<SingleRealMarketOrder, double?> RequestTriggerSelector;
      public static Func<SingleRealMarketOrder, double?> RequestPriceAltSelector;
      public static Func<SingleRealMarketOrder, double?> RequestTriggerAltSelector;
      public static Func<SingleRealMarketOrder, DateTime> RequestDateAltSelector;
      public static Func<SingleRealMarketOrder, DateTime> FilledDateAltSelector;
      public static Func<SingleRealMarketOrder, double> OrderAmountSelector;
      public static Func<SingleRealMarketOrder, double> FilledPriceSelector;
      public static Func<SingleRealMarketOrder, double> PriceSelector;
      public static Func<SingleRealMarketOrder, double> QuantitySelector;
      public static Func<SingleRealMarketOrder, OrderStatus> OrderStatusSelector;
      public static Func<SingleRealMarketOrder, OrderStatus> FilledStatusSelector;
      public static Func<SingleRealMarketOrder, string> AccountSelector;
      public static Func<SingleRealMarketOrder, string> OrderIdAltSelector;
      public static Func<SingleRealMarketOrder, double> FilledPriceAltSelector;
      public static Func<SingleRealMarketOrder, double> OrderAmountAltSelector;
      public static Func<SingleRealMarketOrder, string> DataFeedNameAltSelector;
      public static Func<SingleRealMarketOrder, string> DataFeedSymbolAltSelector;
      public static Func<SingleRealMarketOrder, string> SymbolNameAltSelector;
      public static Func<SingleRealMarketOrder, string> UserNameAltSelector;
      /// <summary>
      /// Unlike the other selectors, this one takes a Guid and an int rather than an order.
      /// </summary>
      public static Func<Guid, int, int> GuidOrderSelector;

      internal string GetDataFeedName(SingleRealMarketOrder order)
      {
        return order.DataFeedName;
      }

      internal string GetDataFeedNameValue(SingleRealMarketOrder order)
      {
        return order.DataFeedName;
      }

      internal string GetDataFeedSymbol(SingleRealMarketOrder order)
      {
        return order.DataFeedSymbol;
      }

      internal string GetDataFeedSymbolValue(SingleRealMarketOrder order)
      {
        return order.DataFeedSymbol;
      }

      internal string GetSymbolName(SingleRealMarketOrder order)
      {
        return order.SymbolName;
      }

      internal string GetSymbolNameValue(SingleRealMarketOrder order)
      {
        return order.SymbolName;
      }

      internal DateTime GetRequestDateTime(SingleRealMarketOrder order)
      {
        return order.RequestDateTime;
      }

      internal DateTime GetRequestDateTimeValue(SingleRealMarketOrder order)
      {
        return order.RequestDateTime;
      }

      internal Side GetRequestSide(SingleRealMarketOrder order)
      {
        return order.RequestSide;
      }

      internal Side GetRequestSideValue(SingleRealMarketOrder order)
      {
        return order.RequestSide;
      }

      internal double GetRequestQuantity(SingleRealMarketOrder order)
      {
        return order.RequestQuantity;
      }

      internal double GetRequestQuantityValue(SingleRealMarketOrder order)
      {
        return order.RequestQuantity;
      }

      internal double? GetRequestPrice(SingleRealMarketOrder order)
      {
        return order.RequestPrice;
      }

      internal double? GetRequestPriceValue(SingleRealMarketOrder order)
      {
        return order.RequestPrice;
      }

      internal double? GetRequestTrigger(SingleRealMarketOrder order)
      {
        return order.RequestTrigger;
      }

      internal double? GetRequestTriggerValue(SingleRealMarketOrder order)
      {
        return order.RequestTrigger;
      }

      internal DateTime GetFilledDateTime(SingleRealMarketOrder order)
      {
        return order.FilledDateTime;
      }

      internal DateTime GetFilledDateTimeValue(SingleRealMarketOrder order)
      {
        return order.FilledDateTime;
      }

      internal double GetFilledQuantity(SingleRealMarketOrder order)
      {
        return order.FilledQuantity;
      }

      internal double GetFilledQuantityValue(SingleRealMarketOrder order)
      {
        return order.FilledQuantity;
      }

      internal double GetFilledPrice(SingleRealMarketOrder order)
      {
        return order.FilledPrice;
      }

      internal double GetFilledPriceValue(SingleRealMarketOrder order)
      {
        return order.FilledPrice;
      }

      internal OrderStatus GetStatus(SingleRealMarketOrder order)
      {
        return order.Status;
      }

      internal OrderStatus GetStatusValue(SingleRealMarketOrder order)
      {
        return order.Status;
      }

      internal string GetOrderId(SingleRealMarketOrder order)
      {
        return order.OrderID;
      }

      internal string GetOrderIdValue(SingleRealMarketOrder order)
      {
        return order.OrderID;
      }

      internal double GetOrderAmount(SingleRealMarketOrder order)
      {
        return order.OrderAmount;
      }

      internal double GetOrderAmountValue(SingleRealMarketOrder order)
      {
        return order.OrderAmount;
      }

      internal string GetAccountString(SingleRealMarketOrder order)
      {
        return order.AccountString;
      }

      internal string GetAccountStringValue(SingleRealMarketOrder order)
      {
        return order.AccountString;
      }

      internal string GetUserName(SingleRealMarketOrder order)
      {
        return order.UserName;
      }

      internal string GetUserNameValue(SingleRealMarketOrder order)
      {
        return order.UserName;
      }

      /// <summary>
      /// Returns 0 for every id and index; neither argument is read.
      /// </summary>
      internal int GetGuidOrder(Guid id, int index)
      {
        return 0;
      }
    }

    /// <summary>
    /// Used in two steps: LoadOrders fills LoadedOrders, then ApplyLoadedOrders, whose Task
    /// parameter fits a ContinueWith callback, applies them. The task argument is not read. If
    /// ApplyLoadedOrders runs before LoadOrders, LoadedOrders is still null and nothing changes.
    /// </summary>
    private sealed class LoadContext
    {
      public ctlOrderManager Owner;
      public List<SingleRealMarketOrder> LoadedOrders;
      public FilterSort Filter;

      internal void LoadOrders()
      {
        // The static GetFilteredSortedOrders applies Filter's flags, account, symbols and sort.
        LoadedOrders = ctlOrderManager.GetFilteredSortedOrders(Filter);
      }

      internal void ApplyLoadedOrders(Task task)
      {
        if (LoadedOrders == null)
        {
          return;
        }
        // IsDisposed is checked first, so the short circuit keeps IsControlFocusable from being
        // called on a disposed control; if either check is true, the loaded orders are dropped.
        if (Owner.IsDisposed || IChartSourceSerializationSupport.IsControlFocusable<Control>(Owner, 861, 844))
        {
          return;
        }
        // Replaces the owner's order collection with the freshly loaded list through Set.
        Owner.orders.Set(LoadedOrders);
        // Sends message 1026 to the login control's window handle with zero wParam and lParam.
        beeUI.UIExtensions.PostMessage(Owner.loginControl.Handle, 1026u, IntPtr.Zero, IntPtr.Zero);
      }
    }

    internal sealed partial class PortfolioRefreshState
    {
      /// <summary>
      /// Outer string key maps to an inner dictionary of string keys to PortfolioEntry; both levels
      /// are concurrent, so several threads can add entries without locking.
      /// </summary>
      public System.Collections.Concurrent.ConcurrentDictionary<string, System.Collections.Concurrent.ConcurrentDictionary<string, ctlOrderManager.PortfolioEntry>> PortfolioEntries;

      /// <summary>
      /// A per-Guid integer count held in a concurrent dictionary.
      /// </summary>
      public System.Collections.Concurrent.ConcurrentDictionary<System.Guid, int> CountsById;

      /// <summary>
      /// A ThreadSafeLong counter and a completion callback, shared with whatever code fills this
      /// state.
      /// </summary>
      public ThreadSafeLong ActiveCount;

      public Action OnComplete;

      /// <summary>
      /// The JSON is built before the dialog opens, so serialization runs even when the user
      /// cancels. The result comes back typed as object and is cast to string when written.
      /// </summary>
      internal void SavePortfolio()
      {
        object json = StrategyOrderParameters.SerializeToJson<object>(new ValueWrapper<ConcurrentDictionary<string, ConcurrentDictionary<string, PortfolioEntry>>>(this.PortfolioEntries), 959, 'Ϥ');
        // The save dialog starts in the user's desktop folder; the other arguments are resolved
        // strings and numbers passed through unchanged.
        string fileName = IChartSourceSerializationSupport.ShowSaveDialog<string, string, string>(
          FrmSelectDatafeedMultiple.ResolveString(2139520156, typeof(Selections.FrmSelectMultiAssetChart), 2, null),
          Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
          SingleAssetChartSource.DecodeString(1, 495257769, null),
          882,
          785);
        // A cancelled dialog or an empty name returns without writing any file.
        if (string.IsNullOrEmpty(fileName))
        {
          return;
        }
        // WriteAllText creates the file or overwrites an existing one in full.
        System.IO.File.WriteAllText(fileName, (string)json);
      }
    }
  }
}
