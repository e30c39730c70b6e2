/*
 * Holds one flat record of quote, order and account values as public fields, plus static parsing
 * helpers that turn feed text into numbers and dates and fall back to defaults instead of
 * throwing. ParseQuote splits a two-part string and hands each part to ParseDouble and ParseDate;
 * ParseDouble reads the invariant culture from GetInvariantCulture, so its results do not depend
 * on the machine's regional settings. The other static members are thin wrappers over socket,
 * SQLite, Windows Forms, DotNetBar and bar-data calls. Four of them choose among a few actions by
 * XOR-ing their two trailing key arguments and subtracting a fixed offset. A nested FeedSession
 * class bundles a feed handle, a context, a token, a string-to-int subscription map and a running
 * flag.
 */
namespace App.SymbolSelection
{
    /// <summary>
    /// Every field is public and mutable and the constructor assigns nothing, so numbers start at
    /// 0, strings at null and dates at DateTime.MinValue until a caller sets them.
    /// </summary>
    internal sealed class QuoteRecord
    {
        public string Symbol;
        public string Exchange;
        public double Open;
        public int Volume;
        public double High;
        public double Low;
        public double Close;
        public double Bid;
        public double Ask;
        public double Last;
        public double Change;
        /// <summary>
        /// An unset date equals DateTime.MinValue, the same value ParseDate returns for empty or
        /// unparsable text, so the two cases cannot be told apart by value alone.
        /// </summary>
        public global::System.DateTime OpenTime;
        public global::System.DateTime CloseTime;
        public int TradeCount;
        public double AveragePrice;
        public double Spread;
        public double StopPrice;
        public string Currency;
        public string Market;
        public string Category;
        public double TargetPrice;
        public double Commission;
        public string Notes;
        public double Margin;
        public double RiskLimit;
        public global::System.DateTime StartDate;
        public double Slippage;
        public double MinTick;
        public double LotSize;
        public global::System.DateTime EntryDate;
        public double Equity;
        public global::System.DateTime ExpiryDate;
        public string Account;
        public int Quantity;
        public int Rank;
        public double Weight;
        public string Tag;
        public string Label;
        public global::System.DateTime CreatedAt;
        public global::System.DateTime UpdatedAt;
        public global::System.DateTime SettledAt;
        public global::System.DateTime ClosedAt;
        public double HighWater;
        public global::System.DateTime ReviewDate;
        public double LowWater;
        public global::System.DateTime ExpectedAt;
        public double Drawdown;
        public string Source;
        public string Reference;
        public double Ratio;
        public int Revision;

        /// <summary>
        /// Returns defaultValue for text that IsNullOrEmptyValue flags or that double.TryParse
        /// rejects. NumberStyles.Any with the invariant culture accepts signs, exponents, thousands
        /// separators and parentheses: "1,234.5" gives 1234.5, "(2.5)" gives -2.5, "1e3" gives
        /// 1000, and "12abc" gives defaultValue.
        /// </summary>
        public static double ParseDouble(string value, double defaultValue = 0d)
        {
            if (SubscriptionManager.IsNullOrEmptyValue<string>(value, 'Ȓ', 'ȯ'))
            {
                return defaultValue;
            }

            double result;
            if (double.TryParse(value,
                                global::System.Globalization.NumberStyles.Any,
                                GetInvariantCulture(903, 'ή'),
                                out result))
            {
                return result;
            }

            return defaultValue;
        }

        /// <summary>
        /// Same fallback contract as ParseDouble, but FeedSocketClient.TryParseInt32 decides which
        /// formats count as valid. result is returned only when that call reports success,
        /// otherwise defaultValue is.
        /// </summary>
        public static int ParseInt(string value, int defaultValue = 0)
        {
            if (SubscriptionManager.IsNullOrEmptyValue<string>(value, 'K', 'v'))
            {
                return defaultValue;
            }

            int result = default;
            if (FeedSocketClient.TryParseInt32<string>(value, ref result, 508, 469))
            {
                return result;
            }

            return defaultValue;
        }

        /// <summary>
        /// Returns DateTime.MinValue both for empty input and for text that does not match the
        /// format string fetched from LoginPanel.LookupCachedString. Callers therefore compare
        /// against MinValue to detect failure.
        /// </summary>
        public static global::System.DateTime ParseDate(string value)
        {
            if (SubscriptionManager.IsNullOrEmptyValue<string>(value, 'ʑ', 'ʬ'))
            {
                return global::System.DateTime.MinValue;
            }

            global::System.DateTime result = default;
            // The fully qualified name reaches the namespace-level App.SymbolSelection.FeedSession
            // type. A bare FeedSession here would bind to the nested class declared at the end of
            // this class, which has no TryParseDate.
            if (global::App.SymbolSelection.FeedSession
                    .TryParseDate<global::System.IFormatProvider, string, string>(value,
                                                                                 LoginPanel.LookupCachedString(null,
                                                                                                               2,
                                                                                                               559565502,
                                                                                                               null),
                                                                                 GetInvariantCulture(537,
                                                                                                     'Ȱ'),
                                                                                 global::System
                                                                                     .Globalization
                                                                                     .DateTimeStyles
                                                                                     .None,
                                                                                 ref result,
                                                                                 108,
                                                                                 '$'))
            {
                // Only the calendar day is kept: a parsed time of 14:30 becomes midnight of the
                // same day.
                return result.Date;
            }

            return global::System.DateTime.MinValue;
        }

        /// <summary>
        /// Expects a price, a space, then a date. Each half is parsed independently, with the same
        /// fallbacks as ParseDouble and ParseDate.
        /// </summary>
        public static void ParseQuote(string value, double defaultPrice, out double price, out global::System.DateTime time)
        {
            // Both out values are assigned before any early return. Callers therefore always
            // receive defaultPrice and MinValue when the input is empty or too short.
            price = defaultPrice;
            time = global::System.DateTime.MinValue;
            if (SubscriptionManager.IsNullOrEmptyValue<string>(value, '̢', '̟'))
            {
                return;
            }

            string[] parts = global::App.SymbolSelection.FeedSession.SplitText<string>(value,
                                                                                      new char[]
                                                                                      {
                                                                                          ' ',
                                                                                      },
                                                                                      global::System.StringSplitOptions.None,
                                                                                      1000,
                                                                                      968);
            // A single token such as "12.5" leaves both defaults in place. Tokens after the second
            // are ignored, so only the first two parts are read.
            if (parts == null || parts.Length < 2)
            {
                return;
            }

            // A bad price with a good date still yields the parsed date, and a good price with a
            // bad date yields MinValue for time.
            price = ParseDouble(parts[0], defaultPrice);
            time = ParseDate(parts[1]);
        }

        public QuoteRecord() {}

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// RegisterResourceResolver has therefore run before any helper below executes.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        static QuoteRecord()
        {
            SubscriptionManager.RegisterResourceResolver();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Reflection.Assembly ResolveAssembly<T0>(T0 args,
                                                                            char key1,
                                                                            char key2)
            where T0 : global::System.ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool AreSameAssembly<T0, T1>(T0 first,
                                                   T1 second,
                                                   char key1,
                                                   int key2)
            where T0 : global::System.Reflection.Assembly
            where T1 : global::System.Reflection.Assembly
        {
            return first != second;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int GetTickSince(char key1, char key2)
        {
            return global::System.Environment.TickCount;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.Form GetMainForm(char key1,
                                                                     short key2)
        {
            return (object)beeUI.Globals.MainFormInstance as global::System.Windows.Forms.Form;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ConnectSocket<T0, T1>(T0 socket,
                                                 T1 endPoint,
                                                 short key1,
                                                 int key2)
            where T0 : global::System.Net.Sockets.Socket
            where T1 : global::System.Net.EndPoint
        {
            socket.Connect(endPoint);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void CloseSocket<T0>(T0 socket, char key1, char key2)
            where T0 : global::System.Net.Sockets.Socket
        {
            socket.Close();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void DisposeSocket<T0>(T0 socket,
                                               short key1,
                                               short key2)
            where T0 : global::System.Net.Sockets.Socket
        {
            socket.Dispose();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ReopenConnection<T0>(T0 connection,
                                                  int key1,
                                                  int key2)
            where T0 : global::System.Data.Common.DbConnection
        {
            switch ((key1 ^ key2) - 39)
            {
                case 0:
                    connection.Close();
                    break;
                case 1:
                    connection.Open();
                    break;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool MatchText<T0, T1>(T1 text, T0 value, char key1, char key2)
            where T0 : class
            where T1 : class
        {
            switch ((key1 ^ key2) - 114)
            {
                case 0:
                    return ((string)(object)text).EndsWith((string)(object)value);
                case 1:
                    return (string)(object)text == (string)(object)value;
                case 2:
                    return ((string)(object)text).StartsWith((string)(object)value);
                default:
                    return false;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void CommitTransaction<T0>(T0 transaction, char key1, short key2)
            where T0 : global::System.Data.Common.DbTransaction
        {
            transaction.Commit();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool ContainsText<T0, T1>(T1 text,
                                                T0 value,
                                                short key1,
                                                short key2)
            where T0 : class
            where T1 : class
        {
            return ((string)(object)text).Contains((string)(object)value);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Data.SQLite.
            SQLiteParameterCollection GetParameters<T0>(T0 command, char key1, short key2)
            where T0 : global::System.Data.Common.DbCommand
        {
            return ((global::System.Data.SQLite.SQLiteCommand)(object)command).Parameters;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Globalization.CultureInfo GetInvariantCulture(short key1,
                                                                                    char key2)
        {
            return global::System.Globalization.CultureInfo.InvariantCulture;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool TryParseNumber<T0, T1>(T1 text,
                                                  global::System.Globalization.NumberStyles styles,
                                                  T0 provider,
                                                  ref double result,
                                                  int key1,
                                                  int key2)
            where T0 : global::System.IFormatProvider
            where T1 : class
        {
            return double.TryParse((string)(object)text,
                                   styles,
                                   provider,
                                   out result);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.IO.DirectoryInfo CreateDirectory<T0>(T0 path,
                                                                          short key1,
                                                                          int key2)
            where T0 : class
        {
            return global::System.IO.Directory.CreateDirectory((string)(object)path);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Globalization
                           .DateTimeFormatInfo GetDateFormat(short key1, char key2)
        {
            return global::System.Globalization.DateTimeFormatInfo.CurrentInfo;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int GetWeekOfYear<T0>(T0 calendar,
                                            global::System.DateTime date,
                                            global::System.Globalization
                                                          .CalendarWeekRule rule,
                                            global::System.DayOfWeek firstDayOfWeek,
                                            int key1,
                                            int key2)
            where T0 : global::System.Globalization.Calendar
        {
            return calendar.GetWeekOfYear(date,
                                          rule,
                                          firstDayOfWeek);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ClearParameters<T0>(T0 parameters,
                                                 int key1,
                                                 char key2)
            where T0 : global::System.Data.Common.DbParameterCollection
        {
            parameters.Clear();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Data.SQLite.SQLiteDataReader ExecuteReader2<T0>(T0 command,
                                                                                   short key1,
                                                                                   short key2)
            where T0 : global::System.Data.Common.DbCommand
        {
            return ((global::System.Data.SQLite.SQLiteCommand)(object)command).ExecuteReader();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void CloseReader<T0>(T0 reader, char key1, char key2)
            where T0 : global::System.Data.Common.DbDataReader
        {
            reader.Close();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static string GetFolderPath(global::System.Environment.SpecialFolder folder,
                                             char key1,
                                             short key2)
        {
            return global::System.Environment.GetFolderPath(folder);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool IsAdmin(short key1, char key2)
        {
            return calneVo.UserInfo.Admin;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.Form ShowTaskError<T0, T1, T2>(T1 title,
                                                                                 T2 message,
                                                                                 bool flag,
                                                                                 T0 owner,
                                                                                 short key1,
                                                                                 short key2)
            where T0 : global::System.Windows.Forms.IWin32Window
            where T1 : class
            where T2 : class
        {
            object result = beeUI.beeDialogs.ShowTaskError((string)(object)title,
                                                           (string)(object)message,
                                                           flag,
                                                           owner);
            return (global::System.Windows.Forms.Form)result;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static double GetBarValue<T0>(T0 bar,
                                               short key1,
                                               char key2)
            where T0 : DataFeed.BarInterface
        {
            switch ((key2 ^ key1) - 66)
            {
                case 0:
                    return bar.Open;
                case 1:
                    return bar.High;
                case 2:
                    return bar.Low;
                default:
                    return 0.24155112350973615;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetBarValue<T0>(T0 bar,
                                             double value,
                                             int key1,
                                             char key2)
            where T0 : DataFeed.BarInterface
        {
            switch ((key1 ^ key2) - 39)
            {
                case 0:
                    bar.Open = value;
                    break;
                case 1:
                    bar.Low = value;
                    break;
                case 2:
                    bar.Volume = value;
                    break;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetAllowEdit<T0>(T0 panel,
                                              bool allowEdit,
                                              short key1,
                                              int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).AllowEdit = allowEdit;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 panel,
                                                     DevComponents.DotNetBar.SuperGrid.
                                                         ExpandButtonType buttonType,
                                                     int key1,
                                                     short key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel)
                .ExpandButtonType = buttonType;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool FocusControl<T0>(T0 control,
                                              short key1,
                                              short key2)
            where T0 : System.Windows.Forms.Control
        {
            return control.Focus();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetSymbolName<T0, T1>(T1 selection,
                                                 T0 name,
                                                 char key1,
                                                 short key2)
            where T0 : class
            where T1 : DataFeed.SymbolSelection
        {
            selection.Name = (string)(object)name;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetCanvasColor<T0>(T0 panel,
                                                global::System.Drawing.Color color,
                                                short key1,
                                                char key2)
            where T0 : DevComponents.DotNetBar.PanelEx
        {
            panel.CanvasColor = color;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetColorSchemePart<T0>(T0 color,
                                                    DevComponents.DotNetBar.eColorSchemePart part,
                                                    char key1,
                                                    char key2)
            where T0 : DevComponents.DotNetBar.ColorEx
        {
            ((DevComponents.DotNetBar.ColorEx)color)
                .ColorSchemePart = part;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetGradientAngle<T0>(T0 style,
                                                  int angle,
                                                  int key1,
                                                  int key2)
            where T0 : DevComponents.DotNetBar.ItemStyle
        {
            ((DevComponents.DotNetBar.ItemStyle)style).GradientAngle = angle;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetPreventEnterBeep<T0>(T0 textBox,
                                                     bool prevent,
                                                     short key1,
                                                     int key2)
            where T0 : DevComponents
                       .DotNetBar
                       .Controls
                       .TextBoxX
        {
            ((DevComponents.DotNetBar.Controls.TextBoxX)textBox).
                PreventEnterBeep = prevent;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetAccessibleRole<T0>(T0 control,
                                                   global::System.Windows
                                                            .Forms
                                                            .AccessibleRole role,
                                                   char key1,
                                                   char key2)
            where T0 : global::System.Windows.Forms.Control
        {
            control.AccessibleRole = role;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetGridExpandType<T0>(T0 grid,
                                                   DevComponents.DotNetBar.SuperGrid.
                                                       ExpandButtonType buttonType,
                                                   int key1,
                                                   short key2)
            where T0 : DevComponents
                       .DotNetBar
                       .SuperGrid
                       .SuperGridControl
        {
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)grid).ExpandButtonType = buttonType;
        }

        /// <summary>
        /// The constructor assigns nothing, so Context, Feed, Token and Subscriptions stay null and
        /// IsRunning stays false until the owner sets them. Subscriptions is a
        /// ConcurrentDictionary, so its entries can be read and changed from several threads
        /// without outside locking. The other fields carry no such guarantee.
        /// </summary>
        internal sealed class FeedSession
        {
            internal FeedSession2 Context;
            internal IQFeed.IQFeed Feed;
            internal object Token;
            internal global::System.Collections.Concurrent
                                .ConcurrentDictionary<string, int> Subscriptions;
            internal bool IsRunning;
            internal FeedSession() {}
        }
    }
}
