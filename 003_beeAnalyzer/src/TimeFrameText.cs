/*
 * Maps a TimeFrame value to its display text. GetDescription chooses one call per enum member,
 * each made with fixed integer and type arguments to a helper that produces the text, and casts
 * the result to string. Values not listed fall through to the default call. The cast throws
 * InvalidCastException if a helper returns an object that is neither null nor a string.
 */
using System;
using beeAnalyzer;
using fenviLin;
using Microsoft.VisualBasic.CompilerServices;

namespace ႷႷ
{
	[StandardModule]
	internal sealed class TimeFrameText
	{
		internal static char[] KeyTable;

		public static string GetDescription(TimeFrame timeFrame, Lingua language)
		{
			// Holds whichever helper's result was chosen, as IComparable, until the single string
			// cast at the end.
			IComparable result;
			switch (timeFrame)
			{
			case TimeFrame.PERIOD_CURRENT:
				result = BackTestReportBase_Aggregate.Ⴓ(null, 286985615, 5);
				break;
			case TimeFrame.PERIOD_M1:
				result = BackTestReport_Summary.ႳႳ(5, 1568489975, typeof(BackTestReport_Summary));
				break;
			case TimeFrame.PERIOD_M5:
				result = BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 6, 1061735903);
				break;
			case TimeFrame.PERIOD_M10:
				result = BackTestresult_Example.Ⴀ(1975285288, 7, 8, 7);
				break;
			case TimeFrame.PERIOD_M15:
				result = BackTestReport_Summary.ႳႷ(531608478, 6, 11L);
				break;
			case TimeFrame.PERIOD_M30:
				result = Informative.Ⴈ(4, 1284033816, null);
				break;
			case TimeFrame.PERIOD_H1:
				result = ႼႠ.Ⴀ(1376381107, 5, typeof(_Mese));
				break;
			case TimeFrame.PERIOD_H4:
				result = BackTestReportBase_Aggregate.Ⴓ(null, 286985607, 7);
				break;
			case TimeFrame.PERIOD_D1:
				result = BackTestReport_Summary.ႳႷ(531608465, 1, 0L);
				break;
			case TimeFrame.PERIOD_W1:
				result = Informative.Ⴈ(7, 1284033824, null);
				break;
			case TimeFrame.PERIOD_MN1:
				result = ႼႠ.Ⴀ(1376381107, 3, typeof(BackTestresult_Example));
				break;
			case TimeFrame.PERIOD_Y1:
				result = BackTestReport_Summary.ႳႳ(8, 1568489970, typeof(beeAnalyzer.beeAnalyzerUI.ႣႷႨႣ));
				break;
			// Any value not matched above, including undefined numbers cast to the enum, gets this
			// fallback text.
			default:
				result = BackTestReportBase_Aggregate.Ⴓ(null, 286985609, 3);
				break;
			}
			return (string)(object)result;
		}
	}
}
