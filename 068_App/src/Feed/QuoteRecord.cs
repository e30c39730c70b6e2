/*
 * Holds one quote snapshot as a set of public fields and supplies static helpers that turn feed
 * strings into numbers and dates, falling back to a default instead of throwing. ParseInt parses
 * through TryParseInt, and ParseValueAndDate splits one field and hands its parts to ParseDouble
 * and ParseDate. The remaining generic methods each forward exactly one call or property access to
 * a framework or library member and return its result unchanged. The static constructor runs
 * before any of these helpers is first used.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Security;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Feed
{
    /// <summary>
    /// A new instance leaves numeric fields at zero, strings at null and dates at DateTime.MinValue
    /// until the caller fills them in.
    /// </summary>
    internal sealed class QuoteRecord
    {
        public string Symbol;
        public string Description;
        public double Bid;
        public int Trades;
        public double Ask;
        public double High;
        public double Low;
        public double Open;
        public double Close2;
        public double PreviousClose;
        public double Change;
        public DateTime LastTradeTime;
        public DateTime UpdateTime;
        public int Sequence;
        public double Volume;
        public double OpenInterest;
        public double TotalVolume;
        public string Market;
        public string Currency;
        public string Sector;
        public double BidSize;
        public double AskSize;
        public string Venue;
        public double High52Week;
        public double Low52Week;
        public DateTime ExpiryDate;
        public double Strike;
        public double Dividend;
        public double Yield;
        public DateTime StartDate;
        public double Margin;
        public DateTime EndDate;
        public string Notes;
        public int Rank;
        public int Level;
        public double Beta;
        public string Isin;
        public string Cusip;
        public DateTime ReceivedAt;
        public DateTime ProcessedAt;
        public DateTime SnapshotAt;
        public DateTime ClosedAt;
        public double Pe;
        public DateTime DeliveredAt;
        public double Eps;
        public DateTime RetiredAt;
        public double Ratio;
        public string Tag;
        public string Category;
        public double Weight;
        public int Flags;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public QuoteRecord()
        {
        }

        /// <summary>
        /// The runtime runs this once per application domain, before the first instance is created
        /// or any static member is used, so the registration always precedes the parse helpers.
        /// </summary>
        [SecuritySafeCritical]
        static QuoteRecord()
        {
            MessageHub.RegisterResourceResolver();
        }

        /// <summary>
        /// Парсит String -> Double
        /// </summary>
        /// <param name="convertromString"></param>
        /// <param name="default">Значение по-умолчанию</param>
        /// <returns></returns>
        public static double ParseDouble(string convertromString, double @default = 0)
        {
            // Null or empty input returns the default without parsing; whitespace-only input
            // reaches TryParse, fails and also gets the default.
            if (string.IsNullOrEmpty(convertromString))
                return @default;

            double convertedValue;
            // NumberStyles.Any with the invariant culture accepts signs, exponents, "," as a group
            // separator and "." as the decimal point, so "1,234.5" gives 1234.5 regardless of the
            // machine's locale.
            if (!double.TryParse(convertromString, NumberStyles.Any, CultureInfo.InvariantCulture, out convertedValue))
            {
                // TryParse sets the out value to 0 on failure, so without this line a non-zero
                // default such as -1 would be lost.
                convertedValue = @default;
            }
            return convertedValue;
        }

        /// <summary>
        /// Парсит String -> Int
        /// </summary>
        /// <param name="convertromString"></param>
        /// <param name="default">Значение по-умолчанию</param>
        /// <returns></returns>
        public static int ParseInt(string convertromString, int @default = 0)
        {
            if (string.IsNullOrEmpty(convertromString))
                return @default;

            int convertedValue = 0;
            // Unlike ParseDouble, this uses int.TryParse with the current culture and integer
            // style, so "12.5", "1,000" or an out-of-range "3000000000" all fail and yield the
            // default.
            if (!TryParseInt(convertromString, ref convertedValue, 0, 0))
            {
                convertedValue = @default;
            }
            return convertedValue;
        }

        /// <summary>
        /// Парсит String -> DateTime
        /// </summary>
        /// <param name="convertromString"></param>
        /// <returns></returns>
        public static DateTime ParseDate(string convertromString)
        {
            var dt = DateTime.MinValue;
            if (string.IsNullOrEmpty(convertromString))
                return dt;

            // The input must match IQConstants.IQDateTimeFormat exactly; on success only the date
            // part is kept and any time of day is discarded.
            if (DateTime.TryParseExact(convertromString, IQConstants.IQDateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
            {
                return dt.Date;
            }

            // DateTime.MinValue serves as the "no date" result for empty and unparseable input
            // alike.
            dt = DateTime.MinValue;
            return dt.Date;
        }

        /// <summary>
        /// Разбор и конвертация значения с последующей обработкой.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultDouble"></param>
        /// <param name="valueDouble"></param>
        /// <param name="valueDateTime"></param>
        public static void ParseValueAndDate(string value, double defaultDouble, out double valueDouble, out DateTime valueDateTime)
        {
            valueDouble = defaultDouble;
            valueDateTime = DateTime.MinValue;
            // Both outputs are assigned before any early return, so the caller always receives the
            // default number and MinValue when the input is unusable.
            if (string.IsNullOrEmpty(value))
                return;
            // The input is expected as "number date" separated by one space; two consecutive
            // spaces produce an empty second part, which ParseDate turns into MinValue.
            var datasvalue = value.Split(' ');
            // With fewer than two parts nothing is parsed; parts after the second are ignored.
            if (datasvalue == null || datasvalue.Length < 2)
                return;

            // The number and the date are parsed independently, so a bad number still gives
            // defaultDouble while a valid date is kept.
            valueDouble = QuoteRecord.ParseDouble(datasvalue[0], defaultDouble);

            valueDateTime = QuoteRecord.ParseDate(datasvalue[1]);
        }

        /// <summary>
        /// Вызов функции Delegate.Combine()
        /// </summary>
        [SecuritySafeCritical]
        internal static Delegate ChainHandlers<T0, T1>(T0 del1, T1 del2, char key, int salt)
            where T0 : Delegate
            where T1 : Delegate
        {
            // If either delegate is null, Combine returns the other; otherwise the result invokes
            // del1's list followed by del2's.
            Delegate result = Delegate.Combine(del1, del2);
            return result;
        }

        /// <summary>
        /// Вызов функции Socket.Available
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetAvailableBytes<T0>(T0 s, char key, short salt)
            where T0 : Socket
        {
            // Returns the count of received bytes ready to read; the socket must still be open.
            return s.Available;
        }

        /// <summary>
        /// Вызов функции Path.Combine()
        /// </summary>
        [SecuritySafeCritical]
        internal static string CombinePaths<T0, T1>(T1 path1, T0 path2, int key, short salt)
            where T0 : class
            where T1 : class
        {
            // Note the order: path1 (T1) comes first. Both arguments are cast to string, so a
            // non-string object throws InvalidCastException. If path2 is rooted, Path.Combine
            // returns path2 alone.
            return Path.Combine((string)(object)path1, (string)(object)path2);
        }

        /// <summary>
        /// Вызов функции Control.Show()
        /// </summary>
        [SecuritySafeCritical]
        internal static void ShowControl<T0>(T0 control, char key, char salt)
            where T0 : Control
        {
            control.Show();
        }

        /// <summary>
        /// Вызов функции Form.Close()
        /// </summary>
        [SecuritySafeCritical]
        internal static void CloseForm<T0>(T0 control, int key, int salt)
            where T0 : Form
        {
            control.Close();
        }

        /// <summary>
        /// Вызов функции Socket.Close()
        /// </summary>
        [SecuritySafeCritical]
        internal static void CloseSocket<T0>(T0 s, short key, short salt)
            where T0 : Socket
        {
            s.Close();
        }

        /// <summary>
        /// Вызов функции Logger.DebugFormat()
        /// </summary>
        [SecuritySafeCritical]
        internal static void LogDebug<T0, T1, T2>(T1 logger, T2 format, T0 arg, int key, short salt)
            where T1 : Logger
            where T2 : class
        {
            // The argument is passed as a single object, so the format string should refer only to
            // {0}.
            logger.DebugFormat((string)(object)format, (object)arg);
        }

        /// <summary>
        /// Вызов функции DataReader.Close()
        /// </summary>
        [SecuritySafeCritical]
        internal static void CloseReader<T0>(T0 disposable, char key, char salt)
            where T0 : DbDataReader
        {
            disposable.Close();
        }

        /// <summary>
        /// Вызов функции Int32.TryParse()
        /// </summary>
        [SecuritySafeCritical]
        internal static bool TryParseInt<T0>(T0 n, ref int number, short key, int salt)
            where T0 : class
        {
            bool result;

            // A non-string n throws InvalidCastException at the cast; a null string returns false,
            // and number is set to 0 whenever parsing fails.
            result = int.TryParse((string)(object)n, out number);

            return result;
        }

        /// <summary>
        /// Вызов функции Logger.Error()
        /// </summary>
        [SecuritySafeCritical]
        internal static void LogMessage<T0, T1>(T0 logger, T1 error, int key, short salt)
            where T0 : Logger
        {
            // The error value is boxed and logged as an object message.
            logger.Error((object)error);
        }

        /// <summary>
        /// Вызов функции BarInterface.Close
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetClosePrice<T0>(T0 bar, double close, int key, char salt)
            where T0 : BarInterface
        {
            // Writes the value through the Close property of the bar interface.
            bar.Close = close;
        }

        /// <summary>
        /// Вызов функции SuperGridControl.PrimaryGrid
        /// </summary>
        [SecuritySafeCritical]
        internal static GridPanel GetPrimaryGridPanel<T0>(T0 grid, short key, short salt)
            where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        /// <summary>
        /// Вызов функции AppDomain.CurrentDomain
        /// </summary>
        [SecuritySafeCritical]
        internal static AppDomain GetCurrentAppDomain(short key, int salt)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            return currentDomain;
        }

        /// <summary>
        /// Вызов функции Control.Text
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T0 control, T1 value, int key, char salt)
            where T0 : Control
            where T1 : class
        {
            // The value is cast to string, so only a string or null is accepted.
            control.Text = (string)(object)value;
        }

        /// <summary>
        /// Вызов функции GridPanel.Columns
        /// </summary>
        [SecuritySafeCritical]
        internal static GridColumnCollection GetGridColumns<T0>(T0 panel, int key, short salt)
            where T0 : GridPanel
        {
            return panel.Columns;
        }

        /// <summary>
        /// Вызов функции Control.Controls
        /// </summary>
        [SecuritySafeCritical]
        internal static Control.ControlCollection GetControls<T0>(T0 control, int key, short salt)
            where T0 : Control
        {
            return control.Controls;
        }

        /// <summary>
        /// Вызов функции ComponentResourceManager.ApplyResources()
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyLocalizedResources<T0, T1, T2>(T0 res, T1 value, T2 objectName, short key, int salt)
            where T0 : ComponentResourceManager
            where T2 : class
        {
            // ApplyResources looks up resource entries keyed by objectName and assigns the
            // matching property values to the given object.
            res.ApplyResources((object)value, (string)(object)objectName);
        }
    }
}
