/*
 * Stamps each bar at the end of its period, first shifting bar times from a given zone to local
 * time, and adds thin IDataFeed members that set a streaming flag or forward to MarketDataFeed.
 * NormalizeBarDates changes the bars in place; the zone shift runs before the rounding, and a
 * bar-size label not matched leaves only the shift applied.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using calneVo;
using DataFeed;
using OrderEntry;

namespace TelvaLio
{
	public partial class BririRio : IDataFeed
	{
		private static void NormalizeBarDates(List<Bar> e, string m, TimeZoneInfo u)
		{
			if (e == null)
			{
				return;
			}
			// The shift runs only when a zone is given and differs from local; the kind is set to
			// Unspecified so ConvertTime reads the value as time in u.
			if (u != null && u.Id != TimeZoneInfo.Local.Id)
			{
				foreach (Bar item3 in e)
				{
					DateTime barDate = DateTime.SpecifyKind(item3.Date, DateTimeKind.Unspecified);
					DateTime dateTime = TimeZoneInfo.ConvertTime(barDate, u, TimeZoneInfo.Local);
					item3.Date = dateTime;
				}
			}
			switch (m)
			{
			case "Intraday 1 Min":
				foreach (Bar item1 in e)
				{
					if (item1 == null)
					{
						continue;
					}
					DateTime date1 = item1.Date;
					// Ceiling of the total minutes rounds any seconds up, so 09:30:15 becomes
					// 09:31 while 09:30:00 stays.
					int minutes = (int)Math.Ceiling(date1.TimeOfDay.TotalMinutes);
					item1.Date = date1.Date.AddMinutes(minutes);
				}
				break;
			case "Intraday 5 Min":
				foreach (Bar item2 in e)
				{
					if (item2 == null)
					{
						continue;
					}
					DateTime date5 = item2.Date;
					// Seconds are dropped before rounding: minute 57 gives ceil(11.4)=12, so 60
					// rolls to the next hour, while 09:55:30 becomes 09:55.
					int num5 = 5 * (int)Math.Ceiling(date5.Minute / 5.0);
					if (num5 == 60)
					{
						DateTime hour5 = new DateTime(date5.Year, date5.Month, date5.Day, date5.Hour, 0, 0, 0);
						date5 = hour5.AddHours(1.0);
					}
					else
					{
						date5 = new DateTime(date5.Year, date5.Month, date5.Day, date5.Hour, num5, 0, 0);
					}
					item2.Date = date5;
				}
				break;
			case "Intraday 10 Min":
				foreach (Bar item4 in e)
				{
					if (item4 == null)
					{
						continue;
					}
					DateTime date = item4.Date;
					// Same scheme on a ten-minute grid: minute 41 becomes 50, minute 55 rolls to
					// the next hour.
					int minute = 10 * (int)Math.Ceiling(date.Minute / 10.0);
					DateTime dateTime2;
					if (minute == 60)
					{
						DateTime hour = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0, 0);
						dateTime2 = hour.AddHours(1.0);
					}
					else
					{
						dateTime2 = new DateTime(date.Year, date.Month, date.Day, date.Hour, minute, 0, 0);
					}
					item4.Date = dateTime2;
				}
				break;
			case "Intraday 30 Min":
				foreach (Bar item5 in e)
				{
					if (item5 == null)
					{
						continue;
					}
					DateTime date2 = item5.Date;
					// Minute 0 stays, minutes 1 to 30 become 30, and above 30 roll to the next
					// hour.
					int num = 30 * (int)Math.Ceiling(date2.Minute / 30.0);
					if (num == 60)
					{
						DateTime hour2 = new DateTime(date2.Year, date2.Month, date2.Day, date2.Hour, 0, 0, 0);
						date2 = hour2.AddHours(1.0);
					}
					else
					{
						date2 = new DateTime(date2.Year, date2.Month, date2.Day, date2.Hour, num, 0, 0);
					}
					item5.Date = date2;
				}
				break;
			case "Intraday 60 Min":
				foreach (Bar item6 in e)
				{
					if (item6 == null)
					{
						continue;
					}
					DateTime date3 = item6.Date;
					// One hour is always added, so 10:00 and 10:20 both become 11:00.
					date3 = new DateTime(date3.Year, date3.Month, date3.Day, date3.Hour, 0, 0, 0);
					date3 = date3.AddHours(1.0);
					item6.Date = date3;
				}
				break;
			case "EOD":
				foreach (Bar item7 in e)
				{
					if (item7 == null)
					{
						continue;
					}
					DateTime date4 = item7.Date;
					// Any time on a day becomes 23:59:59 of that same day.
					date4 = date4.Date;
					date4 = date4.AddDays(1.0);
					date4 = date4.AddSeconds(-1.0);
					item7.Date = date4;
				}
				break;
			case "Weekly":
				foreach (Bar item8 in e)
				{
					if (item8 == null)
					{
						continue;
					}
					DateTime dateTime3 = item8.Date.Date;
					// Moves forward to the coming Saturday, or stays if already Saturday; 86399
					// seconds then sets 23:59:59.
					while (dateTime3.DayOfWeek != DayOfWeek.Saturday)
					{
						dateTime3 = dateTime3.AddDays(1.0);
					}
					item8.Date = dateTime3.AddSeconds(86399.0);
				}
				break;
			case "Monthly":
				foreach (Bar item9 in e)
				{
					if (item9 == null)
					{
						continue;
					}
					DateTime dateTime4 = item9.Date;
					// First of the month plus one month minus one second gives the month's last
					// second.
					dateTime4 = new DateTime(dateTime4.Year, dateTime4.Month, 1, 0, 0, 0, 0);
					DateTime dateTime5 = dateTime4.AddMonths(1);
					dateTime4 = dateTime5.AddSeconds(-1.0);
					item9.Date = dateTime4;
				}
				break;
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void DisableRealTimeNotifications()
		{
			// Only the flag is changed here.
			IsStreaming.Value = false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void EnableRealTimeNotifications()
		{
			IsStreaming.Value = true;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public BookSettingsControl GetAdditionalDOMControl(SymbolSelection symbol)
		{
			// No extra depth-of-market control exists; callers get null.
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public List<ConnectedItemInfo> GetConnectedItems()
		{
			return MarketDataFeed.GetConnectedItems();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public DateTime GetLastQuoteDateTime()
		{
			return MarketDataFeed.LastUpdateTime();
		}
	}
}
