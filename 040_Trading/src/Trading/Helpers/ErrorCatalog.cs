/*
 * Maps numeric error codes to a pair of a request tag and a message text, built once in a static
 * constructor and then read through a shared dictionary. Code 0 carries an empty tag, and every
 * code from 1000 up carries the tag "ID-Login-Request". Callers look up a code and read Item1 for
 * the tag and Item2 for the text.
 */
using System;
using System.Collections.Generic;

namespace Trading.Helpers
{
	/// <summary>
	/// Static only, so the table is shared process-wide and filled the first time the class is
	/// touched.
	/// </summary>
	internal static class ErrorCatalog
	{
		/// <summary>
		/// The field reference is readonly, but the dictionary itself can still be changed. The
		/// indexer throws KeyNotFoundException for a code that is not listed, so a lookup that may
		/// miss should use TryGetValue or ContainsKey.
		/// </summary>
		public static readonly Dictionary<int, Tuple<string, string>> ErrorEntries;

		/// <summary>
		/// Runs once, before the first access to ErrorEntries, and fills the table.
		/// </summary>
		static ErrorCatalog()
		{

			// Each message method is called only here, so its text is captured once and later
			// changes in what it returns are not picked up. The keys are not contiguous: for
			// example 1014, 1017, 1022, 1023, 1029, 1033 and 1034 have no entry, so those codes
			// miss the lookup.
			ErrorEntries = new Dictionary<int, Tuple<string, string>>
			{
				{ 0, new Tuple<string, string>("", Evdalor.Resources.ErrorMessages.LocalizedText30()) },
				{ 1000, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText19()) },
				{ 1001, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText03()) },
				{ 1002, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText11()) },
				{ 1003, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText31()) },
				{ 1004, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText05()) },
				{ 1005, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText20()) },
				{ 1006, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText06()) },
				{ 1007, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText04()) },
				{ 1008, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText07()) },
				{ 1009, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText22()) },
				{ 1010, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText21()) },
				{ 1011, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText29()) },
				{ 1012, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText27()) },
				{ 1013, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText15()) },
				{ 1015, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText16()) },
				{ 1016, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText14()) },
				{ 1018, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText13()) },
				{ 1019, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText12()) },
				{ 1020, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText10()) },
				{ 1021, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText17()) },
				{ 1024, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText24()) },
				{ 1025, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText25()) },
				{ 1026, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText26()) },
				{ 1027, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText08()) },
				{ 1028, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText09()) },
				{ 1030, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText18()) },
				{ 1031, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText01()) },
				{ 1032, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText02()) },
				{ 1035, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText23()) },
				{ 1036, new Tuple<string, string>("ID-Login-Request", Evdalor.Resources.ErrorMessages.LocalizedText28()) }
		};

		}
	}
}
