using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ႭႷ;

[StandardModule]
internal sealed class ႰႠႠ
{
	private static bool initialized;

	public static List<T> Ⴐ<T>(List<T> list, int count, T item)
	{
		// Adds item count times; a zero or negative count leaves the list unchanged.
		for (int i = count - 1; i >= 0; i += -1)
		{
			list.Add(item);
		}
		return list;
	}

	public static Itenso.TimePeriod.TimePeriodCollection ႨႥ(List<fenviLin.TimeInterval_Jalvizo> intervals)
	{
		Itenso.TimePeriod.TimePeriodCollection collection = new Itenso.TimePeriod.TimePeriodCollection();
		foreach (fenviLin.TimeInterval_Jalvizo interval in intervals)
		{
			_ = new Itenso.TimePeriod.TimeRange(interval.Interval_start, interval.Interval_end, false);
			fenviLin.My.Resources.Resources.Add<Itenso.TimePeriod.ITimePeriod, Itenso.TimePeriod.TimePeriodCollection>(collection, (Itenso.TimePeriod.ITimePeriod)(object)interval, 923, 970);
		}
		// Overlapping or touching periods are merged into single combined ranges.
		return (Itenso.TimePeriod.TimePeriodCollection)(object)new Itenso.TimePeriod.TimePeriodCombiner<Itenso.TimePeriod.TimeRange>().CombinePeriods(collection);
	}

	[SecuritySafeCritical]
	static ႰႠႠ()
	{
		Ⴍ();
	}

	[SecuritySafeCritical]
	internal static void Ⴍ()
	{
		if (initialized)
		{
			return;
		}
		// Second check under the lock stops two threads racing past the first check from both
		// subscribing the handler.
		lock (typeof(ႰႠႠ))
		{
			if (!initialized)
			{
				initialized = true;
				// Runs at most once per type load, so the resolve handler is attached only one
				// time for the domain.
				AppDomain.CurrentDomain.ResourceResolve += fenviLin.My.MyApplication.Ⴓ;
			}
		}
	}

	[SecuritySafeCritical]
	internal static void Ⴗ<T0, T1>(T0 writer, T1 value, char key1, int key2) where T0 : BinaryWriter where T1 : class
	{
		// The write happens only when key1 XOR key2 equals 47, e.g. 'a' (97) with 78; any other
		// pair writes nothing.
		if ((key1 ^ key2) - 47 == 0)
		{
			writer.Write((string)(object)value);
		}
	}

	[SecuritySafeCritical]
	internal static object[] Ⴄ<T0>(T0 source, MemberInfo[] members, int key1, int key2)
	{
		object result = null;
		if ((key1 ^ key2) - 118 == 0)
		{
			result = FormatterServices.GetObjectData(source, members);
		}
		// Null when the keys do not match.
		return result as object[];
	}

	[SecuritySafeCritical]
	internal static object Ⴀ<T0, T1>(bool condition, T1 truePart, T0 falsePart, short key1, char key2)
	{
		object result = null;
		if ((key1 ^ key2) - 1 == 0)
		{
			result = Interaction.IIf(condition, truePart, falsePart);
		}
		return result;
	}

	[SecuritySafeCritical]
	internal static double Ⴈ<T0>(T0 value, char key1, char key2)
	{
		double result;
		if ((key1 ^ key2) - 87 == 0)
		{
			result = Conversions.ToDouble(value);
		}
		else
		{
			// If the keys do not match, this fixed value is returned and the input is never
			// converted.
			result = 0.34799556310357144;
		}
		return result;
	}

	[SecuritySafeCritical]
	internal static bool Ⴃ<T0, T1>(T0 first, T1 second, short key1, char key2) where T0 : Assembly where T1 : Assembly
	{
		// When the keys fail to match, the result stays true, meaning the assemblies are reported
		// as different.
		bool result = true;
		if ((key1 ^ key2) - 97 == 0)
		{
			result = first != second;
		}
		return result;
	}

	[SecuritySafeCritical]
	internal static Assembly Ⴅ(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, short key1, int key2)
	{
		ISerializable result = null;
		if ((key1 ^ key2) - 25 == 0)
		{
			result = Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
		}
		return (object)result as Assembly;
	}
}
