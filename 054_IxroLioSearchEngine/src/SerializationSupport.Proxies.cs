/*
 * Holds the static constructor of SerializationSupport and a group of thin wrappers, each making
 * one library or strategy call only when its last two arguments XOR to a fixed constant. The calls
 * read an Int32, fetch a resource object, clear or stop a strategy context, add months, truncate a
 * double, set a moneyness mode, read a thread-safe long and create a future. On a mismatch a
 * wrapper returns a default, returns its input, or leaves its target unchanged.
 */
using System;
using System.Globalization;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using EasyScript;
using elbeRen;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	/// <summary>
	/// Support methods to serialize and deserialize strategy search objects.
	/// </summary>
	public static partial class SerializationSupport
	{
		/// <summary>
		/// Runs SearchEnginePreview.Initialize once, before the first use of any
		/// SerializationSupport member, including every Write and Read extension.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static SerializationSupport()
		{
			SearchEnginePreview.Initialize();
		}

		/// <summary>
		/// Return an integer read from a BinaryReader.
		/// </summary>
		/// <param name="reader">An instance of a BinaryReader</param>
		/// <returns>An integer</returns>
		[System.Security.SecuritySafeCritical]
		internal static int ReadInt32<TReader>(TReader reader, short first, int second) where TReader : System.IO.BinaryReader
		{
			var value = default(int);
			// Any other pair returns 0 without reading, so the reader's position does not advance.
			if ((first ^ second) - 44 == 0)
				value = reader.ReadInt32();

			return value;
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetResourceObject<TCulture, TManager, TName>(TManager manager, TName name, TCulture culture, short first, char second)
			where TCulture : System.Globalization.CultureInfo where TManager : System.Resources.ResourceManager where TName : class
		{
			object result = null;
			// The name is passed with an as cast, so a name that is not a string reaches GetObject
			// as null.
			if ((first ^ second) - 14 == 0)
				result = manager.GetObject(name as string, culture);

			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ResetContext<TContext>(TContext context, short first, short second)
			where TContext : galdaLio.Strategies.StrategyContext
		{
			// An XOR result of 19 clears the context, 20 stops real time, and any other result
			// does nothing.
			switch ((first ^ second) - 19)
			{
				case 0:
					context.Clear();
					break;
				case 1:
					context.StopRealTime();
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static System.DateTime AddMonths(ref System.DateTime date, int months, int first, short second)
		{
			// A mismatch gives default(DateTime), not the input date; date is taken by ref but is
			// not changed, since AddMonths returns a new value.
			var result = default(System.DateTime);
			if ((first ^ second) - 16 == 0)
				result = date.AddMonths(months);

			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static double Truncate(double value, int first, int second)
		{
			// Starting from value makes a mismatch return the input, so 2.7 stays 2.7 instead of
			// becoming 2.
			var result = value;
			if ((second ^ first) - 105 == 0)
				result = System.Math.Truncate(value);

			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetMoneynessMode<TSettings>(TSettings settings, galdaLio.Strategies.StrategyMoneynessMode mode, char first, short second)
			where TSettings : galdaLio.Strategies.StrategySettings
		{
			// There is no else branch, so a mismatch keeps the previous MoneynessMode.
			if ((first ^ second) - 28 == 0)
				settings.MoneynessMode = mode;
		}

		[System.Security.SecuritySafeCritical]
		internal static long GetValue<TLong>(TLong item, int first, char second)
			where TLong : calneVo.ThreadSafeLong
		{
			// A mismatch returns 0, which looks the same as a stored value of 0.
			var value = default(long);
			if ((first ^ second) - 105 == 0)
				value = item.Value;

			return value;
		}

		[System.Security.SecuritySafeCritical]
		internal static galdaLio.Underlyings.UnderlyingFuture CreateFuture<TSelection>(TSelection selection, int first, short second)
			where TSelection : DataFeed.SymbolSelection
		{
			object future = null;
			// The result passes through object and an as cast, so a mismatch returns null.
			if ((second ^ first) - 21 == 0)
				future = galdaLio.Underlyings.UnderlyingFuture.CreateFuture(selection);

			return future as galdaLio.Underlyings.UnderlyingFuture;
		}
	}


}
