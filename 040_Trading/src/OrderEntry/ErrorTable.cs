/*
 * Builds a lookup from numeric codes to a pair of strings once, when the class is first used, and
 * exposes it through a single static field. Each pair's first item comes from one of three string
 * helpers. Its second item comes from the ErrorMessages resource method whose number matches the
 * key. Callers index by code and read Item1 and Item2. The whole table is filled inside the static
 * constructor, after a one-time ControlHelpers initialization call.
 */
using System;
using System.Collections.Generic;

namespace OrderEntry
{
	internal static class ErrorTable
	{
		/// <summary>
		/// Keys are 0 plus codes from 1000 to 1036, 31 entries in all; 1014, 1017, 1022, 1023,
		/// 1029, 1033 and 1034 are absent. Indexing a code that is not listed throws
		/// KeyNotFoundException, so use TryGetValue for codes that may be missing. The field cannot
		/// be reassigned, but the dictionary it holds can still be changed, and writes are not
		/// synchronized.
		/// </summary>
		public static readonly Dictionary<int, Tuple<string, string>> ErrorLookup;

		[global::System.Security.SecuritySafeCritical]
		static ErrorTable()
		{
			// This runs before any entry is built, so every helper call below happens after it
			// returns. An exception here or in any entry surfaces as TypeInitializationException
			// and leaves the class unusable for the rest of the process.
			ControlHelpers.EnsureInitialized();
			// The collection initializer calls Add for each entry, so repeating a key that is
			// already listed throws ArgumentException during type initialization instead of
			// overwriting the entry. Each entry passes its own helper arguments, so keep them
			// unchanged when moving or copying an entry.
			ErrorLookup = new Dictionary<int, Tuple<string, string>>
			{
				{ 0, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754866500, 'ÿ', 5), global::Evdalor.Resources.ErrorMessages.Message0()) },
				{ 1000, new Tuple<string, string>(ComponentHelper.DecodeText(null, 1, null, 1984322549), global::Evdalor.Resources.ErrorMessages.Message1000()) },
				{ 1001, new Tuple<string, string>(ResourceStore.DecodeString(null, 102030057, 1), global::Evdalor.Resources.ErrorMessages.Message1001()) },
				{ 1002, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754866518, '8', 1), global::Evdalor.Resources.ErrorMessages.Message1002()) },
				{ 1003, new Tuple<string, string>(ComponentHelper.DecodeText(null, 8, null, 1984322524), global::Evdalor.Resources.ErrorMessages.Message1003()) },
				{ 1004, new Tuple<string, string>(ResourceStore.DecodeString(null, 102030022, 5), global::Evdalor.Resources.ErrorMessages.Message1004()) },
				{ 1005, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754866535, '\u0087', 7), global::Evdalor.Resources.ErrorMessages.Message1005()) },
				{ 1006, new Tuple<string, string>(ComponentHelper.DecodeText(null, 3, null, 1984322477), global::Evdalor.Resources.ErrorMessages.Message1006()) },
				{ 1007, new Tuple<string, string>(ResourceStore.DecodeString(null, 102029984, 4), global::Evdalor.Resources.ErrorMessages.Message1007()) },
				{ 1008, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754866559, 'Ã', 2), global::Evdalor.Resources.ErrorMessages.Message1008()) },
				{ 1009, new Tuple<string, string>(ComponentHelper.DecodeText(null, 6, null, 1984322490), global::Evdalor.Resources.ErrorMessages.Message1009()) },
				{ 1010, new Tuple<string, string>(ResourceStore.DecodeString(null, 102030010, 7), global::Evdalor.Resources.ErrorMessages.Message1010()) },
				{ 1011, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754866449, 'G', 5), global::Evdalor.Resources.ErrorMessages.Message1011()) },
				{ 1012, new Tuple<string, string>(ComponentHelper.DecodeText(null, 8, null, 1984322455), global::Evdalor.Resources.ErrorMessages.Message1012()) },
				{ 1013, new Tuple<string, string>(ResourceStore.DecodeString(null, 102029974, 3), global::Evdalor.Resources.ErrorMessages.Message1013()) },
				{ 1015, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754866470, 'G', 8), global::Evdalor.Resources.ErrorMessages.Message1015()) },
				{ 1016, new Tuple<string, string>(ComponentHelper.DecodeText(null, 7, null, 1984322428), global::Evdalor.Resources.ErrorMessages.Message1016()) },
				{ 1018, new Tuple<string, string>(ResourceStore.DecodeString(null, 102029668, 8), global::Evdalor.Resources.ErrorMessages.Message1018()) },
				{ 1019, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754865870, '§', 1), global::Evdalor.Resources.ErrorMessages.Message1019()) },
				{ 1020, new Tuple<string, string>(ComponentHelper.DecodeText(null, 0, null, 1984322388), global::Evdalor.Resources.ErrorMessages.Message1020()) },
				{ 1021, new Tuple<string, string>(ResourceStore.DecodeString(null, 102029688, 2), global::Evdalor.Resources.ErrorMessages.Message1021()) },
				{ 1024, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754865895, 'T', 2), global::Evdalor.Resources.ErrorMessages.Message1024()) },
				{ 1025, new Tuple<string, string>(ComponentHelper.DecodeText(null, 8, null, 1984322336), global::Evdalor.Resources.ErrorMessages.Message1025()) },
				{ 1026, new Tuple<string, string>(ResourceStore.DecodeString(null, 102029652, 8), global::Evdalor.Resources.ErrorMessages.Message1026()) },
				{ 1027, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754865797, '\u001D', 0), global::Evdalor.Resources.ErrorMessages.Message1027()) },
				{ 1028, new Tuple<string, string>(ComponentHelper.DecodeText(null, 2, null, 1984322319), global::Evdalor.Resources.ErrorMessages.Message1028()) },
				{ 1030, new Tuple<string, string>(ResourceStore.DecodeString(null, 102029617, 7), global::Evdalor.Resources.ErrorMessages.Message1030()) },
				{ 1031, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754865822, 'p', 7), global::Evdalor.Resources.ErrorMessages.Message1031()) },
				{ 1032, new Tuple<string, string>(ComponentHelper.DecodeText(null, 8, null, 1984321775), global::Evdalor.Resources.ErrorMessages.Message1032()) },
				{ 1035, new Tuple<string, string>(ResourceStore.DecodeString(null, 102029582, 7), global::Evdalor.Resources.ErrorMessages.Message1035()) },
				{ 1036, new Tuple<string, string>(OrderEntryPanel.GetLocalizedString(1754865846, '{', 1), global::Evdalor.Resources.ErrorMessages.Message1036()) }
			};
		}
	}
}
