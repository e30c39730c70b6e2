/*
 * Holds a bid/ask/last quote snapshot, a set of static generic helpers that each forward one call
 * to a grid, style, socket, file, order or form member, and plain field holders for button-bar
 * controls, trade records and form controls. Five helpers (TryFocusControl, ApplyElementMetrics,
 * ApplyBorderType, ApplyGridPanelOptions, ApplySelectionOptions) XOR their two key arguments and
 * compare the result to a constant to choose which member they touch; every other helper ignores
 * its keys. Helpers constrained only to class receive strings or delegates through "as" casts, so
 * a wrongly typed argument becomes null. The only shared state they reach is static:
 * SymbolManagerConnector.UnderlyingGrid and calneVo.UserInfo.
 */
#nullable disable
using System;
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;

namespace SymbolGrid
{
  internal sealed class QuoteSnapshot
  {
    public double Bid;
    public double Ask;
    public double Last;

    /// <summary>
    /// Runs once, before the first instance is created or any static member of QuoteSnapshot is
    /// used, so this resource call completes before any helper below executes.
    /// </summary>
    static QuoteSnapshot()
    {
      Obbeno.Properties.Resources.Ⴀ();
    }

    public override string ToString()
    {
      // Each number is formatted with its own resource format string before going into the outer
      // template; Bid and Ask take their culture from CellWriter.GetInvariantCulture, while Last
      // uses CultureInfo.InvariantCulture directly.
      return string.Format(SymbolSelectionForm.DecodeString(6, 9, null, 1413243562), this.Bid.ToString(Obbeno.Properties.Resources.Ⴓ(null, 1123797760, 2), CellWriter.GetInvariantCulture('Ğ', 'š')), this.Ask.ToString(Obbeno.Properties.Resources.Ⴓ(null, 1123797766, 4), CellWriter.GetInvariantCulture('Ǘ', 'ƨ')), this.Last.ToString(Obbeno.Properties.Resources.Ⴓ(null, 1123797767, 5), CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// A connection that is not a MySqlConnection fails the cast below with InvalidCastException,
    /// while a null connection passes through as null; keyA and keyB are not read.
    /// </summary>
    internal static void PreloadSymbolSecurities<TConnection, TFirst, TSecond, TThird>(TConnection connection, TFirst first, TSecond second, TThird third, int keyA, char keyB)
      where TFirst : class
      where TSecond : class
      where TThird : class
    {
      // Generic arguments that are not strings reach PreloadSecurities as null through the "as
      // string" casts, not as an error.
      // MySqlConnection is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
      SymbolManagerConnector.UnderlyingGrid.PreloadSecurities((MySqlConnection)(object)connection, first as string, second as string, third as string);
    }

    /// <summary>
    /// Ignores both keys and reads the id from calneVo.UserInfo at call time, so it reflects
    /// whatever user info is current then.
    /// </summary>
    internal static int GetSymbolManagerId(int keyA, short keyB)
    {
      return calneVo.UserInfo.SymbolManagerID;
    }

    /// <summary>
    /// No DBNull check is made here; what a null column yields is left to the reader's own
    /// GetString.
    /// </summary>
    internal static string ReadStringColumn<TReader>(TReader reader, int ordinal, int keyA, short keyB) where TReader : DbDataReader
    {
      return reader.GetString(ordinal);
    }

    /// <summary>
    /// Picks its action from (keyB ^ keyA) - 58: 0 reports whether the handle exists without
    /// focusing, 1 tries to focus, and any other value returns false without touching the control.
    /// For example keyA '0' (48) and keyB '\n' (10) give 48 ^ 10 = 58, so the result is 0 and
    /// IsHandleCreated is returned.
    /// </summary>
    internal static bool TryFocusControl<TControl>(TControl control, char keyA, int keyB) where TControl : System.Windows.Forms.Control
    {
      switch ((keyB ^ keyA) - 58)
      {
        case 0:
          return control.IsHandleCreated;
        case 1:
          return control.Focus();
        default:
          return false;
      }
    }

    internal static void ApplyDockStyle<TControl>(TControl control, System.Windows.Forms.DockStyle dock, char keyA, char keyB) where TControl : System.Windows.Forms.Control
    {
      control.Dock = dock;
    }

    internal static ColorEx GetForeColor<TStyle>(TStyle style, char keyA, int keyB) where TStyle : ItemStyle
    {
      return style.ForeColor;
    }

    /// <summary>
    /// Sets BorderBottomWidth only when keyA ^ keyB is 100, and BackColorGradientAngle for every
    /// other pair; keys 0 and 100 give 100 - 99 = 1, selecting the border width, while equal keys
    /// give -99 and select the angle.
    /// </summary>
    internal static void ApplyElementMetrics<TStyle>(TStyle style, int value, short keyA, short keyB) where TStyle : ElementStyle
    {
      if ((keyB ^ keyA) - 99 == 1)
        style.BorderBottomWidth = value;
      else
        style.BackColorGradientAngle = value;
    }

    internal static void ApplyBackColorSchemePart<TStyle>(TStyle style, eColorSchemePart part, short keyA, short keyB) where TStyle : ElementStyle
    {
      style.BackColorSchemePart = part;
    }

    /// <summary>
    /// Sets BorderTop only when keyA ^ keyB equals 98, and BorderRight otherwise; keys 96 and 2
    /// give 98, so 98 - 97 = 1 selects the top border.
    /// </summary>
    internal static void ApplyBorderType<TStyle>(TStyle style, eStyleBorderType borderType, char keyA, char keyB) where TStyle : ElementStyle
    {
      if ((keyA ^ keyB) - 97 == 1)
        style.BorderTop = borderType;
      else
        style.BorderRight = borderType;
    }

    /// <summary>
    /// Styling is decided entirely by SymbolManagerConnector.UnderlyingGrid.GetCellStyle, which
    /// receives the same arguments object.
    /// </summary>
    internal static void RaiseGetCellStyle<TArgs>(TArgs args, short keyA, short keyB) where TArgs : GridGetCellStyleEventArgs
    {
      SymbolManagerConnector.UnderlyingGrid.GetCellStyle(args);
    }

    /// <summary>
    /// Sets EnableFiltering when keyA ^ keyB is 4 and ShowRowHeaders otherwise; keys 1 and 5 give 4
    /// - 3 = 1, selecting filtering.
    /// </summary>
    internal static void ApplyGridPanelOptions<TPanel>(TPanel panel, bool enabled, char keyA, char keyB) where TPanel : GridPanel
    {
      if ((keyB ^ keyA) - 3 == 1)
        panel.EnableFiltering = enabled;
      else
        panel.ShowRowHeaders = enabled;
    }

    internal static object GetGridElementTag<TElement>(TElement element, short keyA, int keyB) where TElement : GridElement
    {
      return element.Tag;
    }

    internal static int GetVirtualRowIndex<TArgs>(TArgs args, short keyA, char keyB) where TArgs : GridVirtualRowEventArgs
    {
      return args.Index;
    }

    internal static System.Windows.Forms.ScrollEventArgs GetScrollEventArgs<TArgs>(TArgs args, short keyA, short keyB) where TArgs : GridScrollEventArgs
    {
      return args.ScrollEventArgs;
    }

    /// <summary>
    /// Yields null instead of throwing if SelectedRows is not an IEnumerable.
    /// </summary>
    internal static IEnumerable GetSelectedRows<TPanel>(TPanel panel, char keyA, int keyB) where TPanel : GridPanel
    {
      return panel.SelectedRows as IEnumerable;
    }

    internal static ElementStyle GetBackgroundStyle<TControl>(TControl control, int keyA, short keyB) where TControl : BaseItemControl
    {
      return control.BackgroundStyle;
    }

    /// <summary>
    /// A format argument that is not a string becomes null through the cast, and string.Format then
    /// throws ArgumentNullException.
    /// </summary>
    internal static string FormatTemplate<TFirst, TSecond, TFormat>(TFormat format, TFirst first, TSecond second, char keyA, char keyB) where TFormat : class
    {
      return string.Format(format as string, first, second);
    }

    internal static string GetExceptionMessage<TException>(TException exception, short keyA, int keyB) where TException : Exception
    {
      return exception.Message;
    }

    /// <summary>
    /// If handler is not an OnModifyOrderCompleteDelegate the cast yields null and the invocation
    /// throws NullReferenceException; a reason that is not a string is passed on as null.
    /// </summary>
    internal static void InvokeOrderComplete<TReason, THandler>(THandler handler, Guid orderGuid, bool success, Guid auctionPeriod, TReason reason, short keyA, char keyB)
      where TReason : class
      where THandler : class
    {
      (handler as OnModifyOrderCompleteDelegate)(orderGuid, success, auctionPeriod, reason as string);
    }

    /// <summary>
    /// Task.Delay treats -1 as an infinite wait and throws ArgumentOutOfRangeException for values
    /// below -1.
    /// </summary>
    internal static Task DelayAsync(int milliseconds, int keyA, char keyB)
    {
      return Task.Delay(milliseconds);
    }

    /// <summary>
    /// The two type parameters may be different enum types, in which case Enum.HasFlag throws
    /// ArgumentException; a flag of zero returns true for any value.
    /// </summary>
    internal static bool HasEnumFlag<TValue, TFlag>(TValue value, TFlag flag, int keyA, short keyB)
      where TValue : Enum
      where TFlag : Enum
    {
      return value.HasFlag(flag);
    }

    /// <summary>
    /// Sets ShowOnlyOptions when keyA ^ keyB is 49 and SupportMultiple otherwise; '1' (49) with a
    /// zero key gives 49 - 48 = 1.
    /// </summary>
    internal static void ApplySelectionOptions<TWindow>(TWindow window, bool enabled, char keyA, short keyB) where TWindow : SymbolSelectionWindow
    {
      if ((keyA ^ keyB) - 48 == 1)
        window.ShowOnlyOptions = enabled;
      else
        window.SupportMultiple = enabled;
    }

    internal static double GetBarOpen<TBar>(TBar bar, int keyA, short keyB) where TBar : BarInterface
    {
      return bar.Open;
    }

    /// <summary>
    /// Math.Round here rounds midpoints to even, so with digits 0 a value of 2.5 becomes 2 and 3.5
    /// becomes 4; digits outside 0 to 15 throw ArgumentOutOfRangeException.
    /// </summary>
    internal static double RoundValue(double value, int digits, char keyA, short keyB)
    {
      return Math.Round(value, digits);
    }

    internal static void SetOrderRequest<TOrder, TRequest>(TOrder order, TRequest request, int keyA, int keyB)
      where TOrder : SingleRealMarketOrder
      where TRequest : OrderRequest
    {
      order.Request = request;
    }

    internal static RealMarketOrder GetRealMarketOrderById(Guid id, short keyA, char keyB)
    {
      return RealMarketOrder.GetByID(id);
    }

    internal static string GetTriggerId<TOrder>(TOrder order, short keyA, int keyB) where TOrder : SingleRealMarketOrder
    {
      return order.TriggerID;
    }

    /// <summary>
    /// Returns -1 when the character is absent; a null text, or one that is not a string, throws
    /// NullReferenceException after the cast.
    /// </summary>
    internal static int FindCharIndex<TText>(TText text, char character, char keyA, int keyB) where TText : class
    {
      return (text as string).IndexOf(character);
    }

    /// <summary>
    /// File.GetLastWriteTimeUtc does not throw for a missing file but returns a fixed placeholder
    /// time instead.
    /// </summary>
    internal static DateTime GetFileLastWriteUtc<TPath>(TPath path, short keyA, char keyB) where TPath : class
    {
      return File.GetLastWriteTimeUtc(path as string);
    }

    /// <summary>
    /// The result is negative when end precedes start: end 10:05 minus start 10:00 gives five
    /// minutes, and swapping them gives minus five minutes.
    /// </summary>
    internal static TimeSpan GetTimeSpanBetween(DateTime end, DateTime start, short keyA, char keyB)
    {
      return end - start;
    }

    internal static SymbolSelectionList LoadSymbolSelections<TPath>(TPath path, char keyA, short keyB) where TPath : class
    {
      return SymbolSelectionList.LoadFromFile(path as string);
    }

    /// <summary>
    /// The timeout is in milliseconds; 0 or -1 means no timeout, and values below -1 throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static void SetReceiveTimeout<TSocket>(TSocket socket, int timeout, int keyA, short keyB) where TSocket : Socket
    {
      socket.ReceiveTimeout = timeout;
    }

    /// <summary>
    /// time is passed by reference but not changed: the sum comes back as the return value, and a
    /// result beyond the DateTime range throws ArgumentOutOfRangeException.
    /// </summary>
    internal static DateTime AddTime(ref DateTime time, TimeSpan span, int keyA, int keyB)
    {
      return time.Add(span);
    }

    /// <summary>
    /// Socket.Connected reflects the state as of the socket's most recent operation, not a fresh
    /// check of the remote end.
    /// </summary>
    internal static bool IsSocketConnected<TSocket>(TSocket socket, short keyA, short keyB) where TSocket : Socket
    {
      return socket.Connected;
    }

    /// <summary>
    /// Enum.GetValues throws ArgumentException when the type is not an enum.
    /// </summary>
    internal static Array GetEnumValues<TType>(TType enumType, short keyA, char keyB) where TType : Type
    {
      return Enum.GetValues(enumType);
    }

    internal static void ApplyExpandOnTitleClick<TPanel>(TPanel panel, bool expand, int keyA, char keyB) where TPanel : ExpandablePanel
    {
      panel.ExpandOnTitleClick = expand;
    }

    /// <summary>
    /// RowStyle.Height is read as pixels or as a percentage depending on the row's SizeType.
    /// </summary>
    internal static void SetRowHeight<TRow>(TRow row, float height, short keyA, int keyB) where TRow : System.Windows.Forms.RowStyle
    {
      row.Height = height;
    }

    internal static void SetAutoEllipsis<TLabel>(TLabel label, bool autoEllipsis, char keyA, short keyB) where TLabel : System.Windows.Forms.Label
    {
      label.AutoEllipsis = autoEllipsis;
    }

    internal static void SelectAccountForParameters<TControl, TParameters>(TControl control, TParameters parameters, char keyA, short keyB)
      where TControl : AccountsDetailsControl
      where TParameters : BrokerOrderParameters
    {
      control.SelectAccount(parameters);
    }

    /// <summary>
    /// Groups the controls of a header-and-body button bar with its state; the empty constructor
    /// leaves every reference null, SortOrder 0 and IsExpanded false.
    /// </summary>
    internal sealed class ButtonBarControls
    {
      internal int SortOrder;
      internal bool IsExpanded;
      internal EventHandler ClickHandler;
      internal System.ComponentModel.IContainer Components;
      internal PanelEx HeaderPanel;
      internal ButtonX OkButton;
      internal ButtonX CancelButton;
      internal ButtonX HelpButton;
      internal PanelEx BodyPanel;
      internal System.Windows.Forms.PictureBox LogoPictureBox;
      internal System.Windows.Forms.Panel ContentPanel;
      internal System.Windows.Forms.Label TitleLabel;

      internal ButtonBarControls()
      {
      }
    }

    /// <summary>
    /// Flat record of strings, numbers and times; fields keep their defaults until assigned, so
    /// strings start null, numbers zero and DateTime fields DateTime.MinValue.
    /// </summary>
    internal sealed class TradeRecord
    {
      internal string Symbol;
      internal string Account;
      internal string Side;
      internal string OrderType;
      internal DateTime EntryTime;
      internal string Exchange;
      internal double Quantity;
      internal string Currency;
      internal string Comment;
      internal string Status;
      internal double Price;
      internal string Reference;
      internal DateTime ExitTime;
      internal double StopLoss;
      internal double TakeProfit;
      internal double Commission;
      internal string Strategy;
      internal string Channel;
      internal string Venue;
      internal double Margin;
      internal string Description;
      internal int Lots;
      internal string Notes;
      internal string Portfolio;
      internal DateTime SettleDate;
      internal string Route;
      internal string ClientId;
      internal string Region;
      internal double Balance;
      internal string Owner;
      internal string Category;
      internal DateTime CreatedAt;
      internal string Remark;
      internal string Sector;
      internal string Group;

      internal TradeRecord()
      {
      }
    }

    /// <summary>
    /// LayoutKind.Auto lets the runtime reorder the fields, so this struct cannot be marshalled to
    /// unmanaged code; it only groups a parent form with its label, layout panel and three combo
    /// boxes.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct FormControlSet
    {
      internal Obbeno.Obbeno ParentForm;
      internal System.Windows.Forms.Label StatusLabel;
      internal beeUI.beeTableLayoutPanel LayoutPanel;
      internal DevComponents.DotNetBar.Controls.ComboBoxEx PrimaryCombo;
      internal DevComponents.DotNetBar.Controls.ComboBoxEx SecondaryCombo;
      internal DevComponents.DotNetBar.Controls.ComboBoxEx TertiaryCombo;
    }
  }
}
