/*
 * Static pass-through helpers that forward to an HTTP client, user permission checks, market-data
 * objects, date arithmetic, number parsing and grid rows, each returning the wrapped call's result
 * unchanged. The trailing char, short and int parameters of each signature are ignored, and none
 * of the methods keep state, so they can be called in any order.
 */
using System;
using System.Globalization;
using System.Security;

namespace App.OrderEntry
{
    internal sealed partial class AccountSummary
    {
        #region "Methods"
        [SecuritySafeCritical]
        internal static bool TryHttpGet<T0, T1, T2>(T1 url, ref string response, ref Exception error, double first, double second, T2 extra1, T0 extra2, int unused1, char unused2)
            where T0 : class where T1 : class where T2 : class
        {
            // The as casts turn a url or extra value that is not a string into null before the
            // call, and the client's out values for response and error are written straight into
            // the caller's ref variables.
            return beeNetwork.HTTPClient.Get(url as string, out response, out error, first, second, extra1 as string, extra2 as string);
        }

        [SecuritySafeCritical]
        internal static bool CheckUserPermission(calneVo.UserPermissions permission, char unused1, short unused2)
        {
            return calneVo.UserInfo.HasPermission(permission);
        }

        [SecuritySafeCritical]
        internal static DataFeed.BracketOrderType GetBracketOrderType<T0>(T0 order, char unused1, short unused2)
            where T0 : DataFeed.RealMarketOrder
        {
            return order.BracketOrderType;
        }

        [SecuritySafeCritical]
        internal static DateTime OffsetDateTime(ref DateTime date, TimeSpan offset, char unused1, short unused2)
        {
            // DateTime.Add returns a new value and leaves the ref date unchanged, so a date plus a
            // one-hour offset comes back one hour later while date stays as it was.
            return date.Add(offset);
        }

        [SecuritySafeCritical]
        internal static int GetExpiriesCount<T0>(T0 chain, short unused1, int unused2)
            where T0 : DataFeed.OptionChain
        {
            return chain.ExpiriesCount;
        }

        [SecuritySafeCritical]
        internal static double GetBarOpen<T0>(T0 bar, char unused1, short unused2)
            where T0 : DataFeed.BarInterface
        {
            return bar.Open;
        }

        [SecuritySafeCritical]
        internal static bool TryParseLong<T0, T1>(T0 text, NumberStyles styles, T1 provider, ref long result, char unused1, int unused2)
            where T0 : class where T1 : IFormatProvider
        {
            // A text that is not a string becomes null, for which long.TryParse returns false and
            // sets result to 0.
            return long.TryParse(text as string, styles, provider, out result);
        }

        [SecuritySafeCritical]
        internal static string GetPeriodicityTitle(DataFeed.Periodicity periodicity, int interval, char unused1, int unused2)
        {
            return DataFeed.ChartSelection.GetUntranslatedPeriodicityTitle(periodicity, interval);
        }

        [SecuritySafeCritical]
        internal static long GetTicks(ref DateTime date, short unused1, short unused2)
        {
            return date.Ticks;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetGridItems<T0>(T0 container, char unused1, char unused2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            return container.Rows;
        }
        #endregion
    }
}
