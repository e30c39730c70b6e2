using System;
using System.Threading;

namespace DataFeed
{
    // Small helpers the part's code calls under these names; no class of these names is in the tree.
    // Written from their calls.

    /// <summary>Runs work on the thread pool.</summary>
    internal static class CustomThreadPool
    {
        internal static void RunAction(Action action) => ThreadPool.QueueUserWorkItem(_ => action());
    }

    /// <summary>The current time.</summary>
    internal static class SmDateTime
    {
        internal static DateTime UtcNow => DateTime.UtcNow;
    }

    /// <summary>Stores a time as its ticks and reads it back.</summary>
    internal static class Time
    {
        internal static long GetTicksFor(DateTime dt) => dt.Ticks;

        internal static DateTime GetDateTimeFrom(ulong ticks) => new DateTime((long)ticks);
    }
}

namespace DataFeed
{
    /// <summary>Builds a timeframe of one unit of a periodicity.</summary>
    internal static class PeriodicityExtensions
    {
        internal static PeriodicityPair CreatePeriodicityPair(this Periodicity periodicity) => new PeriodicityPair(periodicity, 1);
    }
}

namespace DataFeed
{
    /// <summary>Compare-and-set on a ThreadSafeBool, as its callers use it.</summary>
    internal static class ThreadSafeBoolExtensions
    {
        internal static bool CompareExchange(this calneVo.ThreadSafeBool flag, bool expected, bool value)
        {
            lock (flag)
            {
                if (flag.Value != expected)
                    return false;
                flag.Value = value;
                return true;
            }
        }

        internal static bool CompareAndSet(this calneVo.ThreadSafeBool flag, bool expected, bool value) => flag.CompareExchange(expected, value);

        internal static void SetValue(this calneVo.ThreadSafeBool flag, bool value) => flag.Value = value;
    }
}

namespace DataFeed
{
    /// <summary>Currency formatting helpers the part's code calls under this name.</summary>
    internal static class CurrencyItem
    {
        /// <summary>Number format of money amounts (two decimals, grouped).</summary>
        internal const string MoneyMask = "N2";

        /// <summary>The decimal digits of an ISO currency code, from the cultures that use it.</summary>
        internal static bool TryGetCurrencyDigits(string currency, out int digits)
        {
            digits = 0;
            if (string.IsNullOrEmpty(currency))
                return false;
            foreach (var culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
            {
                try
                {
                    if (new System.Globalization.RegionInfo(culture.Name).ISOCurrencySymbol == currency)
                    {
                        digits = culture.NumberFormat.CurrencyDecimalDigits;
                        return true;
                    }
                }
                catch (ArgumentException)
                {
                }
            }
            return false;
        }
    }

    /// <summary>Named folders under the user's data folder.</summary>
    internal static class Folders
    {
        internal static string Get(string name) => System.IO.Path.Combine(calneVo.UserFolders.AppData, name);
    }

    /// <summary>The time-and-sales list of each symbol, created on first use.</summary>
    public static class TimeAndSalesCollection
    {
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, TimeAndSales> items = new System.Collections.Concurrent.ConcurrentDictionary<string, TimeAndSales>();

        public static TimeAndSales GetTimeAndSales(SymbolSelection symbol) => items.GetOrAdd(symbol.Identifier, _ => new TimeAndSales(symbol));
    }

    /// <summary>The broker costs of a broker-costs id, from the symbol database.</summary>
    internal static class BrokerCostsExtensions
    {
        internal static calneVo.BrokerCosts GetBrokerCosts(this int brokerCostsId) => SymbolManagerConnector.Connection.GetBrokerCosts(brokerCostsId);
    }
}

namespace DataFeed
{
    /// <summary>Comparisons of prices.</summary>
    internal static class Calc
    {
        internal static bool Eq(double first, double second) => Math.Abs(first - second) < double.Epsilon;

        /// <summary>The value rounded to the nearest multiple of the unit.</summary>
        internal static double RoundToUnit(double value, double unit) => Math.Round(value / unit) * unit;
    }

    public partial class SymbolSelection
    {
        /// <summary>The last trade of this symbol: the snapshot tick the TickCache holds for it (null before any).</summary>
        public Tick LastTrade() => TickCache.GetCurrentSnapshot(this);

        public Tick GetLastTradedPrice() => LastTrade();
    }

    public partial class DataManager
    {
        /// <summary>True when the two values are equal (within double.Epsilon).</summary>
        public static bool EqualG(double first, double second) => Calc.Eq(first, second);

        /// <summary>The current time on the East European clock (Windows or IANA zone id), taken from UTC.</summary>
        public static DateTime UTCDateTimeFromEastEurope => TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow,
            System.Linq.Enumerable.FirstOrDefault(TimeZoneInfo.GetSystemTimeZones(), z => z.Id == "E. Europe Standard Time" || z.Id == "Europe/Bucharest") ?? TimeZoneInfo.Utc);
    }
}
