/*
 * Appends a value repeatedly to a list, merges time intervals with the TimePeriod library, and
 * wraps reflection, error-recording, split and replace calls behind a guard that runs the call
 * only when two integer arguments XOR to a fixed constant; otherwise the wrapper returns null or
 * does nothing. No state is shared, so calls may come in any order.
 */
using Microsoft.VisualBasic.CompilerServices;
using Itenso.TimePeriod;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using fenviLin;


namespace AppConfiguration
{
	[StandardModule]
	internal sealed class StringUtils
	{

		/// <summary>
		/// Mutates and returns the same list; with count 3 the value is added three times, and with
		/// zero or a negative count nothing is added.
		/// </summary>
		public static List<T0> AppendRepeated<T0>(List<T0> list, int count, T0 value)
		{
			for (int i = 0; i <= count - 1; i++)
			{
				list.Add(value);
			}
			return list;
		}

		/// <summary>
		/// Each interval is added to the collection by casting it to ITimePeriod, so
		/// TimeInterval_Jalvizo must implement that interface or the cast throws. Overlapping periods
		/// come back merged.
		/// </summary>
		public static TimePeriodCollection CombineIntervals(List<TimeInterval_Jalvizo> intervals)
		{
			TimePeriodCollection timePeriodCollection = new TimePeriodCollection();
			foreach (TimeInterval_Jalvizo item in intervals)
			{
				new TimeRange(item.Interval_start, item.Interval_end, false);
				timePeriodCollection.Add((ITimePeriod)(object)item);
			}
			return (TimePeriodCollection)(object)new TimePeriodCombiner<TimeRange>().CombinePeriods((ITimePeriodContainer)(object)timePeriodCollection);
		}

		[SecuritySafeCritical]
		internal static string GetMemberName<T0>(T0 member, short check, char key) where T0 : MemberInfo
		{
			string name = null;
			// With check 0 and key 63 the expression is zero and the name is returned; any other
			// pair returns null.
			if ((key ^ check) - 63 == 0)
			{
				name = member.Name;
			}
			return name;
		}

		[SecuritySafeCritical]
		internal static void RecordError<T0>(T0 exception, int check, short key) where T0 : Exception
		{
			if ((check ^ key) - 44 == 0)
			{
				// Stores the exception as the Visual Basic runtime's current Err error.
				ProjectData.SetProjectError(exception);
			}
		}

		[SecuritySafeCritical]
		internal static string[] SplitText<T0>(T0 text, char[] separators, char key, int check) where T0 : class
		{
			string[] result = null;
			if ((check ^ key) - 79 == 0)
			{
				// Text must be a string at run time, or the cast throws.
				result = ((string)(object)text).Split(separators);
			}
			return result;
		}

		[SecuritySafeCritical]
		internal static string ReplaceText<T0, T1, T2>(T1 text, T2 oldValue, T0 newValue, int check, char key) where T0 : class where T1 : class where T2 : class
		{
			string result = null;
			// Zero replaces text, one concatenates text, oldValue and newValue in that order, and
			// any other value returns null.
			switch ((check ^ key) - 97)
			{
				case 0:
					result = ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
					break;
				case 1:
					result = string.Concat((string)(object)text, (string)(object)oldValue, (string)(object)newValue);
					break;
			}
			return result;
		}
	}
}
