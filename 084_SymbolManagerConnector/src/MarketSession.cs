/*
 * Holds one trading session as start and end day numbers with start and end times, and maps day
 * numbers 0 to 6 onto DayOfWeek values.
 */
using System;

namespace SymbolManagerConnector
{
	public class MarketSession
	{
		public int startDay;
		public int endDay;

		public DateTime sessionStart;
		public DateTime sessionEnd;

		/// <summary>
		/// The constructor leaves these two at default(DateTime).
		/// </summary>
		public DateTime sessionStartMarketTz;
		public DateTime sessionEndMarketTz;

		public MarketSession(int p_startDay, int p_endDay, DateTime p_sessionStart, DateTime p_sessionEnd)
		{
			startDay = p_startDay;
			endDay = p_endDay;
			sessionStart = p_sessionStart;
			sessionEnd = p_sessionEnd;
		}

		public static DayOfWeek WeekDay(int day)
		{
			DayOfWeek toRet = DayOfWeek.Monday;
			switch (day)
			{
				case 0:
					toRet = DayOfWeek.Sunday;
					break;
				case 1:
					toRet = DayOfWeek.Monday;
					break;
				case 2:
					toRet = DayOfWeek.Tuesday;
					break;
				case 3:
					toRet = DayOfWeek.Wednesday;
					break;
				case 4:
					toRet = DayOfWeek.Thursday;
					break;
				case 5:
					toRet = DayOfWeek.Friday;
					break;
				case 6:
					toRet = DayOfWeek.Saturday;
					break;
				// Any number outside 0 to 6, such as 7 or -1, falls through and returns Monday.
				default:
					break;
			}
			return toRet;
		}
	}
}
