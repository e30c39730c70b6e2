/*
 * Converts between this feed's types and IB's: GetOrder turns a DataFeed.OrderRequest into an IB
 * Order, and the static helpers parse IB date strings and epoch timestamps, narrow decimals into
 * double, int and long with clamping or a fallback value, and render an Order as one line of text.
 * GetOrder snaps prices to the symbol's tick through RoundTick and writes the rounded prices back
 * into the request, so the caller's request ends up holding what is sent to IB. DateFromString
 * uses GetTimeZoneInfo to resolve a zone token and returns DateTime.MinValue on any unusable
 * input.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using IBApi;
using System.Text;
using DevComponents.DotNetBar;
using System.Globalization;
using DevComponents.DotNetBar.SuperGrid;
using System.Runtime.ExceptionServices;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using DataFeed;
using TimeZoneConverter;
using calneVo;
using zalneBex;

namespace IB
{
    public partial class IBDataFeed : IDataFeed , IBApi.EWrapper
    {
        private Order GetOrder(DataFeed.OrderRequest Request)
        {
            DataFeed.Side side = Request.Side;
            // Any side other than Buy becomes "SELL". Both prices start at zero, so an order type
            // matched by none of the branches below goes out with zero limit and aux prices.
            Order order = new Order
            {
                Action = ((side == DataFeed.Side.Buy) ? "BUY" : "SELL"),
                TotalQuantity = Convert.ToDecimal(Request.Quantity),
                OrderType = Request.BrokerOrderType,
                AuxPrice = 0.0,
                LmtPrice = 0.0
            };
            Order result = order;
            string text = Request.BrokerOrderType;
            if (text == " STP")
            {
                result.LmtPrice = 0.0;
            }
            else if (text == " STP LMT")
            {
                result.LmtPrice = RoundTick(Request.SymbolSelection, Request.LimitPrice.GetValueOrDefault());
                // The rounded limit is copied back into the request and the stop is cleared, so
                // the request mirrors the order actually built.
                Request.LimitPrice = result.LmtPrice;
                Request.StopPrice = null;
            }
            else if (text == "STP PRT")
            {
                // The stop price goes into AuxPrice, and the limit is cleared on the request.
                result.AuxPrice = RoundTick(Request.SymbolSelection, Request.StopPrice.GetValueOrDefault());
                Request.StopPrice = result.AuxPrice;
                Request.LimitPrice = null;
            }
            else if (text == " LIT")
            {
                // Both prices are rounded and written back, the limit into LmtPrice and the stop
                // into AuxPrice.
                result.LmtPrice = RoundTick(Request.SymbolSelection, Request.LimitPrice.GetValueOrDefault());
                result.AuxPrice = RoundTick(Request.SymbolSelection, Request.StopPrice.GetValueOrDefault());
                Request.LimitPrice = result.LmtPrice;
                Request.StopPrice = result.AuxPrice;
            }
            result.Account = Request.BrokerParameters.Account;
            // DateTime.MinValue on the request means no expiration, giving a DAY order; any other
            // value gives a GTD order.
            if (Request.ExpirationDate != DateTime.MinValue)
            {
                result.Tif = "GTD";
                // Servers reporting version 69 or later get a date and time in the symbol's zone;
                // older ones get the bare date.
                if (IB_Client.ServerVersion >= 69)
                {
                    string tzName = Request.SymbolSelection?.Timezone;
                    if (string.IsNullOrEmpty(tzName))
                    {
                        tzName = "Eastern Standard Time";
                    }
                    TimeZoneInfo tz = null;
                    // Matches the system zones by exact Id, falling back to the machine's local
                    // zone when nothing matches.
                    foreach (TimeZoneInfo info in TimeZoneInfo.GetSystemTimeZones())
                    {
                        if (info.Id == tzName)
                        {
                            tz = info;
                            break;
                        }
                    }
                    if (tz == null)
                    {
                        tz = TimeZoneInfo.Local;
                    }
                    // Moves to the last second of the expiration day: a request at 10:30 on some
                    // day becomes 23:59:59 of that day.
                    DateTime dt = Request.ExpirationDate.Date.AddDays(1).AddSeconds(-1);
                    dt = TimeZoneInfo.ConvertTime(dt, TimeZoneInfo.Local, tz);
                    // The format has no seconds, so the 23:59:59 above is sent as 23:59.
                    result.GoodTillDate = dt.ToString("yyyyMMdd HH:mm");
                }
                else
                {
                    result.GoodTillDate = Request.ExpirationDate.ToString("yyyyMMdd");
                }
            }
            else
            {
                result.Tif = "DAY";
                result.GoodTillDate = "";
            }
            return result;
        }

        /// <summary>
        /// Gets the timezone for the given name
        /// </summary>
        private static TimeZoneInfo GetTimeZoneInfo(string tzName)
        {
            TimeZoneInfo result = null;
            try
            {
                // TZConvert accepts both IANA and Windows zone ids. Any failure to resolve yields
                // null, which DateFromString treats as no zone.
                result = TZConvert.GetTimeZoneInfo(tzName);
            }
            catch
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Converts date string into <see cref="DateTime"/>
        /// </summary>
        /// <param name="sDate">String with IB date/time</param>
        /// <param name="ibFormat">1 - yyyyMMdd, 2 - system ticks</param>
        /// <returns></returns>
        private static DateTime DateFromString(string sDate, int ibFormat = 1)
        {
            var result = DateTime.MinValue;

            try
            {
                // converting yyyyMMdd to time zone if present
                if (ibFormat == 1)
                {
                    result = DateTime.MinValue;
                    // Tokens are split on spaces with empties dropped. An empty string gives no
                    // tokens, so parts[0] throws and the catch below returns MinValue.
                    var parts = sDate.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length <= 2)
                    {
                        // Inserting at 6 first keeps index 4 valid, so "YYYYMMDD" becomes
                        // "YYYY-MM-DD". A token shorter than six characters throws and lands in
                        // the catch.
                        var sTm = parts[0].Insert(6, @"-").Insert(4, @"-");
                        TimeZoneInfo sTz = null;
                        if (parts.Length == 2)
                        {
                            // A second token that resolves to a zone adds a 16:00 time. If it does
                            // not resolve, the date stays at midnight and is marked Local.
                            sTz = GetTimeZoneInfo(parts[1]);
                            if (sTz != null)
                                sTm += @" 16:00";
                        }

                        if (DateTime.TryParse(sTm, USCulture, DateTimeStyles.None, out DateTime sDateTm))
                        {
                            sDateTm = DateTime.SpecifyKind(sDateTm, sTz != null ? DateTimeKind.Utc : DateTimeKind.Local);

                            if (sTz != null)
                                sDateTm = TimeZoneInfo.ConvertTime(sDateTm, sTz, TimeZoneInfo.Local);

                            result = sDateTm;
                        }
                        else
                        {
                            result = DateTime.MinValue;
                        }
                    }
                    else if (parts.Length == 3)
                    {
                        // Only the first and third tokens are read. The date is converted from
                        // local time into the zone from the third token and then marked as Utc.
                        var sTz = GetTimeZoneInfo(parts[2]);
                        if (sTz != null && DateTime.TryParse(parts[0], USCulture, DateTimeStyles.AssumeLocal, out DateTime sDateTm))
                        {
                            sDateTm = DateTime.SpecifyKind(sDateTm, DateTimeKind.Local);
                            var tzDateTm = TimeZoneInfo.ConvertTime(sDateTm, TimeZoneInfo.Local, sTz);
                            result = DateTime.SpecifyKind(tzDateTm, DateTimeKind.Utc);
                        }
                        else
                        {
                            result = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        result = DateTime.MinValue;
                    }
                }
                else if (ibFormat == 2)
                {
                    result = DateTime.MinValue;
                    if (long.TryParse(sDate, out var sItem))
                    {
                        // Format 2 is whole seconds past UNIX_EPOCH. Non-numeric text gives
                        // MinValue, and an out-of-range count throws into the catch.
                        var sDateTm = UNIX_EPOCH.AddSeconds(sItem);
                        result = sDateTm.ToLocalTime();
                    }
                    else
                    {
                        result = DateTime.MinValue;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.DFIB.ErrorFormat(@"DateFromString({0}, {1}): {2}", sDate, ibFormat, e.ExtendedMessage());
                result = DateTime.MinValue;
            }
            return result;
        }

        /// <summary>
        /// Converts a unix timestamp in milliseconds to UTC <see cref="DateTime"/>
        /// </summary>
        private static DateTime GetDateTimeFromUnixTimestamp(ulong millis)
        {
            // Unlike DateFromString, this adds milliseconds to UnixEpoch and forces the Kind to
            // Utc.
            return DateTime.SpecifyKind(UnixEpoch.AddMilliseconds(millis), DateTimeKind.Utc);
        }

        /// <summary>
        /// Converts decimal to double
        /// - for overflow it returns defaultValue
        /// - on exception returns defaultValue
        /// </summary>
        private static double DecimalToDouble(decimal value, double defaultValue = double.NaN)
        {
            var result = defaultValue;
            try
            {
                // Values above 1e28 or below -1e28 return defaultValue, which is NaN unless given.
                // Anything in range converts directly, so 2.5m gives 2.5.
                result = value > 10000000000000000000000000000m
                    ? defaultValue
                    : value < -10000000000000000000000000000m
                        ? defaultValue
                        : Convert.ToDouble(value);
            }
            catch (Exception e)
            {
                Logger.DFIB.Error(e);
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Converts decimal to int
        /// </summary>
        private static int DecimalToInt(decimal value)
        {
            try
            {
                // Out-of-range values clamp to int.MinValue or int.MaxValue. In range,
                // Convert.ToInt32 rounds halves to even, so 2.5m gives 2 and 3.5m gives 4.
                return value > Convert.ToDecimal(int.MaxValue)
                    ? int.MaxValue
                    : value < Convert.ToDecimal(int.MinValue)
                        ? int.MinValue
                        : Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts decimal to long
        /// </summary>
        private static long DecimalToLong(decimal value)
        {
            try
            {
                // Clamps to the long range the same way, with the same round-half-to-even behavior
                // inside it.
                return value > Convert.ToDecimal(long.MaxValue)
                    ? long.MaxValue
                    : value < Convert.ToDecimal(long.MinValue)
                        ? long.MinValue
                        : Convert.ToInt64(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts IB order to string 
        /// </summary>
        private static string OrderToString(Order ord)
        {
            int id = ord.OrderId;
            // Fields are joined with '|' in a fixed order, with GoodTillDate last and left empty
            // for DAY orders. The prices use the invariant culture and the quantity the current
            // culture, so an order could read "7|BUY|100|STP PRT|0|10.5|acct|DAY|".
            var result = new StringBuilder()
                .Append(id.ToString()).Append('|')
                .Append(ord.Action).Append('|')
                .Append(ord.TotalQuantity.ToString()).Append('|')
                .Append(ord.OrderType).Append('|')
                .Append(ord.LmtPrice.ToString(CultureInfo.InvariantCulture)).Append('|')
                .Append(ord.AuxPrice.ToString(CultureInfo.InvariantCulture)).Append('|')
                .Append(ord.Account).Append('|')
                .Append(ord.Tif).Append('|')
                .Append(ord.GoodTillDate);
            return result.ToString();
        }

    }
}
