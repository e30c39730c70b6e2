/*
 * Thin gated wrappers around single operations on orders, bars, subscription parameters, messages,
 * calendars, directories, processes and table row styles. Each method runs its one operation only
 * when its key XOR salt equals a fixed constant; otherwise it does nothing or returns a fixed
 * fallback value. The methods share no state and need no call order.
 */
using XRemoting.Flow;
using XRemoting.Data;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;

namespace AccountsDetails
{
	internal sealed partial class ComponentHelpers : UserControl
	{
		[SecuritySafeCritical]
		internal static void ApplyDailyRangeTimes<T0>(T0 parameters, TimeSpan time, int key, int salt) where T0 : AdditionalSubscriptionParameters
		{
			// When key XOR salt is 65 the start time is set, when it is 66 the end time is set,
			// and any other value leaves the parameters unchanged; for example key 64 with salt 2
			// gives 66, so the end time is set.
			switch ((key ^ salt) - 65)
			{
				case 0:
					parameters.SeriesStartDailyRangeTime = time;
					break;
				case 1:
					parameters.SeriesEndDailyRangeTime = time;
					break;
			}
		}

		[SecuritySafeCritical]
		internal static DateTime AddYearsToDate(ref DateTime date, int years, int key, short salt)
		{
			// On a match the result comes from DateTime.AddYears, which throws
			// ArgumentOutOfRangeException past the DateTime range; the date passed by ref is never
			// modified here.
			if ((key ^ salt) - 4 == 0)
			{
				return date.AddYears(years);
			}

			return default(DateTime);
		}

		[SecuritySafeCritical]
		internal static double MaxOfPair(double first, double second, short key, char salt)
		{
			if ((salt ^ key) - 101 == 0)
			{
				return Math.Max(first, second);
			}

			// On a mismatch a fixed constant is returned instead of either input.
			return 0.22949815264174203;
		}

		[SecuritySafeCritical]
		internal static void SetHighPrice<T0>(T0 bar, double value, short key, char salt) where T0 : BarInterface
		{
			if ((salt ^ key) - 85 == 0)
			{
				bar.High = value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetOrderTag<T0, T1>(T1 order, T0 tag, short key, short salt) where T1 : RealMarketOrder
		{
			if ((salt ^ key) - 123 == 0)
			{
				order.Tag = tag;
			}
		}

		[SecuritySafeCritical]
		internal static void SetFilledPrice<T0>(T0 order, double price, char key, int salt) where T0 : RealMarketOrder
		{
			if ((salt ^ key) - 80 == 0)
			{
				order.FilledPrice = price;
			}
		}

		[SecuritySafeCritical]
		internal static void SetRequestQuantity<T0>(T0 order, double quantity, char key, int salt) where T0 : RealMarketOrder
		{
			if ((key ^ salt) - 15 == 0)
			{
				order.RequestQuantity = quantity;
			}
		}

		[SecuritySafeCritical]
		internal static Logger GetLogger(char key, int salt)
		{
			if ((salt ^ key) - 7 == 0)
			{
				return Logger.DFIB;
			}

			return null;
		}

		[SecuritySafeCritical]
		internal static PhaseType GetPhase<T0>(T0 order, char key, short salt) where T0 : Order
		{
			if ((salt ^ key) - 17 == 0)
			{
				return order.Phase;
			}

			return default(PhaseType);
		}

		[SecuritySafeCritical]
		internal static string FormatCurrency<T0>(double value, T0 format, short key, char salt) where T0 : class
		{
			if ((salt ^ key) - 114 == 0)
			{
				// The format argument is cast to string, so a non-null value of any other type
				// throws InvalidCastException on a match.
				return value.ToCurrencyString((string)(object)format);
			}

			return null;
		}

		/// заказ на продажу
		[SecuritySafeCritical]
		internal static string GetOrderId<T0>(T0 order, int key, char salt) where T0 : SingleRealMarketOrder
		{
			if ((key ^ salt) - 102 == 0)
			{
				return order.OrderID;
			}

			return null;
		}

		[SecuritySafeCritical]
		internal static int GetWeekNumber<T0>(T0 calendar, DateTime date, CalendarWeekRule rule, DayOfWeek firstDayOfWeek, short key, int salt) where T0 : Calendar
		{
			if ((salt ^ key) - 30 == 0)
			{
				return calendar.GetWeekOfYear(date, rule, firstDayOfWeek);
			}

			// On a mismatch the salt itself is returned, not a week number.
			return salt;
		}

		[SecuritySafeCritical]
		internal static DirectoryInfo CreateDirectoryInfo<T0>(T0 path, char key, int salt) where T0 : class
		{
			if ((salt ^ key) - 45 == 0)
			{
				// Directory.CreateDirectory also succeeds for a directory that already exists and
				// returns its DirectoryInfo; the path must be a string, as in the other casts
				// here.
				return Directory.CreateDirectory((string)(object)path);
			}

			return null;
		}

		[SecuritySafeCritical]
		internal static bool DirectoryExists<T0>(T0 path, short key, char salt) where T0 : class
		{
			if ((salt ^ key) - 112 == 0)
			{
				return Directory.Exists((string)(object)path);
			}

			// On a mismatch the answer is true whether or not the directory exists.
			return true;
		}

		[SecuritySafeCritical]
		internal static MessageTypes GetMessageType<T0>(T0 message, short key, short salt) where T0 : XRemoting.Data.Message
		{
			if ((key ^ salt) - 7 == 0)
			{
				return message.MessageType;
			}

			return default(MessageTypes);
		}

		[SecuritySafeCritical]
		internal static Process StartProcess<T0>(T0 fileName, short key, char salt) where T0 : class
		{
			if ((key ^ salt) - 85 == 0)
			{
				return Process.Start((string)(object)fileName);
			}

			return null;
		}

		[SecuritySafeCritical]
		internal static int AddRowStyle<T0, T1>(T1 styles, T0 style, short key, char salt) where T0 : RowStyle where T1 : TableLayoutRowStyleCollection
		{
			if ((key ^ salt) - 49 == 0)
			{
				return styles.Add(style);
			}

			// On a mismatch 11 is returned and no style is added to the collection.
			return 11;
		}
	}
}
