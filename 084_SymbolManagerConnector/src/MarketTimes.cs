/*
 * Loads each market's trading sessions and timezone from two MySQL queries into shared static
 * dictionaries, then answers whether a given time falls inside a market's session. ReadMarketTimes
 * must run first: it fills marketTimezones, then uses those timezones to convert each session row
 * into local time before appending it to the MarketTimes entry for that market. The IsInSession
 * overloads look a market up in marketTimes and test a time against start and end values obtained
 * from Connection.GetTicketTimes. GetCurrentSessions separately builds a weekly list of local
 * start and end pairs from the market-timezone copies of the sessions and caches it per instance
 * for a day.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;

using System.Text;
using zalneBex;
using MySql.Data.MySqlClient;



namespace SymbolManagerConnector
{
    public class MarketTimes
    {
        /// <summary>
        /// Keyed by exchange_id; holds only IDs whose description text resolved to a system
        /// timezone, so markets without a valid timezone are simply absent.
        /// </summary>
        public static ConcurrentDictionary<int, TimeZoneInfo> marketTimezones = new ConcurrentDictionary<int, TimeZoneInfo>();
        /// <summary>
        /// Shared by all callers and rebuilt by ReadMarketTimes, which also locks on this object
        /// while reloading.
        /// </summary>
        public static ConcurrentDictionary<int, MarketTimes> marketTimes = new ConcurrentDictionary<int, MarketTimes>();

        public int marketID = -1;
        public List<MarketSession> sessions = new List<MarketSession>();

        /// <summary>
        /// Cached result of GetCurrentSessions, valid until currentSessionsExpire; the MinValue
        /// default forces a build on the first call.
        /// </summary>
        private List<Tuple<DateTime, DateTime>> currentSessions;
        private DateTime currentSessionsExpire = DateTime.MinValue;


        public static void ReadMarketTimes(MySqlConnection db)
        {
            // A missing or closed connection leaves both dictionaries untouched rather than
            // clearing them.
            if (db == null || db.State != ConnectionState.Open)
                return;

            lock (marketTimes)
            {
                try
                {
                    // Timezones are reloaded before sessions because the session loop below reads
                    // this table to convert times.
                    marketTimezones.Clear();
                    using (MySqlCommand command =
                        new MySqlCommand("SELECT `exchange_id`,`description` FROM `market_name` WHERE " +
                                         Connection.GetUserDBFilter() + " AND `language_code`='EN'", db))
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int marketID = reader.GetInt32(0);
                            string timezoneID = reader.GetString(1);
                            TimeZoneInfo timezone = null;
                            // An unknown or malformed timezone ID throws here; that market then
                            // gets no entry and its sessions are kept unconverted.
                            try
                            {
                                timezone = TimeZoneInfo.FindSystemTimeZoneById(timezoneID);
                            }
                            catch
                            {
                                timezone = null;
                            }

                            if (timezone != null)
                                marketTimezones.AddOrUpdate(marketID, timezone, (e, f) => timezone);
                        }
                        reader.Close();
                    }

                    marketTimes.Clear();

                    using (MySqlCommand command =
                        new MySqlCommand(MarketDescription.Ⴗ(4, null, 286833277, 9L) +
                                         Connection.GetUserDBFilter() + MarketDescription.Ⴗ(1, null, 286833234, 10L), db))
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Columns are read by position: 2 is the market, 3 and 5 are start and
                            // end day numbers, 4 and 6 are start and end times.
                            int marketID = reader.GetInt32(2);
                            int startDay = reader.GetInt32(3);
                            int endDay = reader.GetInt32(5);
                            DateTime startTime = DateTime.MinValue;
                            DateTime endTime = DateTime.MinValue;

                            // The time column may arrive as text or as a TimeSpan; any other type
                            // leaves both times at DateTime.MinValue. Column 6 is assumed to have
                            // the same type as column 4.
                            if (reader[4].GetType() == typeof (string))
                            {
                                startTime = StrToTime(reader.GetString(4));
                                endTime = StrToTime(reader.GetString(6));
                            }
                            else if (reader[4].GetType() == typeof (TimeSpan))
                            {
                                var begin = DateTime.Today;
                                startTime = begin.Add(reader.GetTimeSpan(4));
                                begin = DateTime.Today;
                                endTime = begin.Add(reader.GetTimeSpan(6));
                            }

                            //Sessions that end before they start run over midnight.
                            if (endTime < startTime)
                                endTime = endTime.AddDays(1.0);

                            // These copies keep the market-local wall-clock times before
                            // conversion; GetCurrentSessions works from them.
                            DateTime dtAdjStart = startTime;
                            DateTime dtAdjEnd = endTime;

                            TimeZoneInfo marketTimezone;
                            if (!marketTimezones.TryGetValue(marketID, out marketTimezone))
                                marketTimezone = null;


                            if (marketTimezone != null)
                            {
                                //Mark the times as unspecified so they are converted from the market's timezone.
                                startTime = DateTime.SpecifyKind(startTime, DateTimeKind.Unspecified);
                                endTime = DateTime.SpecifyKind(endTime, DateTimeKind.Unspecified);

                                startTime = TimeZoneInfo.ConvertTime(startTime, marketTimezone, TimeZoneInfo.Local);
                                endTime = TimeZoneInfo.ConvertTime(endTime, marketTimezone, TimeZoneInfo.Local);
                            }

                            // The update delegate returns the existing entry, so later rows for
                            // the same market append to one MarketTimes instead of replacing it.
                            MarketTimes marketTime =
                                marketTimes.AddOrUpdate(marketID, new MarketTimes() {marketID = marketID}, (e, f) => f);
                            MarketSession session =
                                new MarketSession(startDay, endDay, startTime, endTime);

                            session.sessionStartMarketTz = dtAdjStart;
                            session.sessionEndMarketTz = dtAdjEnd;

                            marketTime.sessions.Add(session);
                        }

                        reader.Close();
                    }
                }
                catch (Exception e)
                {
                    // An exception stops the load here; rows read before it stay in the
                    // dictionaries, since both were cleared beforehand.
                    Logger.SymbolManager.Error(e);
                }
            }
        }

        /// <summary>
        /// Parses an "H:M:S" string into today's date at that time. Fewer than three parts returns
        /// the current moment, not midnight.
        /// </summary>
        protected static DateTime StrToTime(string s)
        {
            DateTime date = DateTime.Now;
            string[] strArray = s.Split(':');
            if (strArray.Length < 3)
                return date;
            // 48 is the character '0'; a single leading zero is stripped, e.g. "07:05:09" becomes
            // 7, 5 and 9, giving today at 07:05:09.
            if (strArray[0][0] == 48)
                strArray[0] = strArray[0].Substring(1);
            if (strArray[1][0] == 48)
                strArray[1] = strArray[1].Substring(1);
            if (strArray[2][0] == 48)
                strArray[2] = strArray[2].Substring(1);
            int hours = int.Parse(strArray[0]);
            int minutes = int.Parse(strArray[1]);
            int seconds = int.Parse(strArray[2]);
            return new DateTime(date.Year, date.Month, date.Day, hours, minutes, seconds);
        }


        /// <summary>
        /// The session is a half-open interval: dt equal to start is inside, dt equal to end is
        /// outside. A MinValue start or end means no session and returns false.
        /// </summary>
        public bool IsInSession(DateTime dt)
        {
            DateTime start, end;

            Connection.GetTicketTimes(marketID, dt, out start, out end);

            if (start == DateTime.MinValue)
                return false;
            if (end == DateTime.MinValue)
                return false;

            if (dt < start)
                return false;
            if (dt >= end)
                return false;
            return true;
        }

        public bool IsInSession(DateTime dt, double minutesOffset)
        {
            DateTime start, end;

            Connection.GetTicketTimes(marketID, dt, out start, out end);

            if (start == DateTime.MinValue)
                return false;
            if (end == DateTime.MinValue)
                return false;

            // The offset trims both ends, e.g. 09:30 to 16:00 with 15 minutes gives 09:45 to
            // 15:45. A negative offset widens the window.
            start = start.AddMinutes(minutesOffset);
            end = end.AddMinutes(-minutesOffset);

            if (dt < start)
                return false;
            if (dt >= end)
                return false;
            return true;
        }

        /// <summary>
        /// A market that isn't loaded, or has a null entry, is treated as always in session.
        /// </summary>
        public static bool IsInSession(int marketID, DateTime dt)
        {
            MarketTimes market;

            if (marketTimes.TryGetValue(marketID, out market))
            {
                if (market == null)
                    return true;
                return market.IsInSession(dt);
            }
            return true;
        }

        public static bool IsInSession(int marketID, DateTime dt, double minutesOffset)
        {
            MarketTimes market;

            if (marketTimes.TryGetValue(marketID, out market))
            {
                if (market == null)
                    return true;
                return market.IsInSession(dt, minutesOffset);
            }
            return true;
        }

        /// <summary>
        /// Returns the cached list while it has not expired. The cache is rebuilt at most once per
        /// day and is guarded by locking the instance.
        /// </summary>
        internal List<Tuple<DateTime, DateTime>> GetCurrentSessions()
        {
            lock (this)
            {
                List<Tuple<DateTime, DateTime>> result;

                if (currentSessions != null && !(DateTime.Now > currentSessionsExpire))
                    return currentSessions;

                DateTime tomorrow = DateTime.Now.AddDays(1.0);

                MarketDescription market;

                if (!Connection.markets.TryGetValue(marketID, out market))
                    market = null;

                // An unmapped market returns null without touching the cache, so the next call
                // tries the lookup again.
                if (market == null)
                {
                    Logger.SymbolManager.WarnFormat("GetCurrentSessions: unmapped MarketID: {0}", marketID);
                    result = null;
                }
                else
                {
                    TimeZoneInfo tzinfo;
                    try
                    {
                        // If the timezone can't be found, tzinfo stays null and the sessions are
                        // returned in market time without conversion.
                        tzinfo = TimeZoneInfo.FindSystemTimeZoneById(market.TimeZone);
                    }
                    catch
                    {
                        tzinfo = null;
                    }

                    var sessionList = new List<Tuple<DateTime, DateTime>>();
                    foreach (object entry in sessions)
                    {
                        // The type test also skips null entries in the list.
                        if (entry is MarketSession)
                        {
                            MarketSession marketSession = (MarketSession)entry;
                            DayOfWeek startDayOfWeek = Connection.GetDayOfWeek(marketSession.startDay);
                            DayOfWeek endDayOfWeek = Connection.GetDayOfWeek(marketSession.endDay);
                            DateTime sessionStart = DateTime.SpecifyKind(marketSession.sessionStartMarketTz, DateTimeKind.Unspecified);
                            DateTime sessionEnd = DateTime.SpecifyKind(marketSession.sessionEndMarketTz, DateTimeKind.Unspecified);
                            // Walks the start back to its configured weekday and shifts the end by
                            // the same amount. For example, a Wednesday 09:30 to 16:00 row with
                            // startDay mapped to Monday becomes Monday 09:30 to 16:00.
                            while (sessionStart.DayOfWeek != startDayOfWeek)
                            {
                                sessionStart = sessionStart.AddDays(-1.0);
                                sessionEnd = sessionEnd.AddDays(-1.0);
                            }
                            // The end is then moved forward to its own weekday. Continuing the
                            // example, an endDay mapped to Friday gives Friday 16:00.
                            while (sessionEnd.DayOfWeek != endDayOfWeek)
                                sessionEnd = sessionEnd.AddDays(1.0);
                            if (sessionEnd < sessionStart)
                                sessionEnd = sessionEnd.AddDays(1.0);
                            // Unspecified values are read as wall-clock times in the market's
                            // timezone and turned into local time.
                            if (tzinfo != null)
                            {
                                sessionStart = TimeZoneInfo.ConvertTime(sessionStart, tzinfo, TimeZoneInfo.Local);
                                sessionEnd = TimeZoneInfo.ConvertTime(sessionEnd, tzinfo, TimeZoneInfo.Local);
                            }

                            sessionList.Add(new Tuple<DateTime, DateTime>(sessionStart, sessionEnd));
                        }
                    }
                    currentSessions = sessionList;
                    // The expiry is taken from the start of the build, one day ahead.
                    currentSessionsExpire = tomorrow;
                    var stringBuilder = new StringBuilder();
                    stringBuilder.AppendFormat(MarketDescription.Ⴗ(6, null, 286833445, 6L), marketID);
                    foreach (Tuple<DateTime, DateTime> tuple in sessionList)
                    {
                        // Each weekday name is padded to nine characters, the length of
                        // "Wednesday", so the debug lines align.
                        stringBuilder.AppendFormat(MarketDescription.Ⴗ(0, null, 286833422, 2L),
                            tuple.Item1.DayOfWeek.ToString().PadLeft(9),
                            tuple.Item1.ToString(MarketDescription.Ⴗ(1, null, 286833432, 6L)));
                        stringBuilder.AppendFormat(MarketDescription.Ⴗ(4, null, 286833510, 4L),
                            tuple.Item2.DayOfWeek.ToString().PadLeft(9),
                            tuple.Item2.ToString(MarketDescription.Ⴗ(2, null, 286833435, 14L)));
                        stringBuilder.AppendLine();
                    }

                    Logger.SymbolManager.DebugFormat("{0}",
                        stringBuilder.ToString());
                    result = sessionList;
                }

                return result;
            }
        }

    }

}
