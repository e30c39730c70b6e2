/*
 * Defines a symbol selection that treats every time as in session and reports a trading window
 * covering the whole day. Order amounts are the price scaled by the base point value. The object
 * saves and loads itself through the base class's binary routines, passing the same constant on
 * both sides. CreateCopy copies base state through a helper and then carries the Tables reference
 * over to the copy.
 */
using System;
using System.IO;
using DataFeed;

namespace App.Trading
{
	internal sealed partial class EmbeddedAssemblyResolver : SymbolSelection
	{
		internal OptionChainMapper Tables;

		private static readonly object SecondaryChars;

		private static readonly Array EmptyValues;

		private static readonly object StringTable;

		public override SymbolSelection CreateCopy()
		{
			EmbeddedAssemblyResolver copy = new EmbeddedAssemblyResolver();
			HelperMethods.CopySymbolSelection(copy, this, 512, 559);
			copy.Tables = Tables;
			return copy;
		}

		public override double GetOrderAmount(double price, double futurePrice)
		{
			// futurePrice is ignored here; for example, price 10 with PointValue 50 gives 500.
			return price * base.PointValue;
		}

		public override bool IsInSession(DateTime t)
		{
			// Both IsInSession overloads answer true for any time and price, so nothing is
			// filtered out by session.
			return true;
		}

		public override bool IsInSession(DateTime t, double price, bool allowEquals)
		{
			return true;
		}

		public override void GetCurrentTimeSession(DateTime barTime, out DateTime startOfDay, out DateTime endOfDay)
		{
			// barTime is not used; the day is derived from the helper's base date.
			DateTime dateTime = CollectionHelpers.GetBaseDate('ǎ', 470);
			startOfDay = FendetixOrderRequest.GetDate(ref dateTime, '˴', 765);
			DateTime dateTime2 = ControlHelpers.AddDays(ref startOfDay, 1.0, 19, 75);
			// Stepping back one millisecond from the next day's start ends the window just before
			// it, so consecutive days never overlap.
			endOfDay = dateTime2.AddMilliseconds(-1.0);
		}

		public override void GetTodayTimeSession(DateTime t, out DateTime startOfDay, out DateTime endOfDay)
		{
			DateTime dateTime = CollectionHelpers.GetBaseDate('ɭ', 629);
			startOfDay = FendetixOrderRequest.GetDate(ref dateTime, '\u0093', 154);
			DateTime dateTime2 = ControlHelpers.AddDays(ref startOfDay, 1.0, 776, 848);
			endOfDay = dateTime2.AddMilliseconds(-1.0);
		}

		public override void GetTradingHours(DateTime t, Action<TimeSpan, TimeSpan, bool> addTradingHours)
		{
			if (addTradingHours != null)
			{
				// The callback is invoked once with the whole-day window and skipped when it is
				// null.
				addTradingHours(TimeSpan.Zero, new TimeSpan(0, 23, 59, 59, 999), true);
			}
		}

		public override void GetTradingHours(DateTime t, out TimeSpan start, out TimeSpan end, out bool basedOnSettlement)
		{
			start = TimeSpan.Zero;
			end = new TimeSpan(0, 23, 59, 59, 999);
			basedOnSettlement = true;
		}

		public override void SaveBinaryWriter(BinaryWriter writer)
		{
			SaveBinaryWriterBase(writer, 512995918);
		}

		internal void SaveToWriter(BinaryWriter writer)
		{
			HelperMethods.SaveToBinaryWriter(this, writer, 683, 665);
		}

		internal static EmbeddedAssemblyResolver LoadFromStream(MemoryStream stream)
		{
			EmbeddedAssemblyResolver obj = new EmbeddedAssemblyResolver();
			// This constant matches the one SaveBinaryWriter writes with; a failed read returns
			// null rather than a partly filled object.
			if (!obj.ReadBinaryReaderBase(stream, 512995918))
			{
				return null;
			}
			return obj;
		}
	}
}
