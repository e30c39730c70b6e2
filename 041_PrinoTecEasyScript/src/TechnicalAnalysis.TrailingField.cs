/*
 * Walks the series r bar by bar and fills a mark field of the same length, using a combined input
 * built from b, e, f and r and a MarkState of 1, -1 or 0 held in a SignalState. On each bar, the
 * previous input value is compared with the previous close widened by s, and the branch for the
 * current state updates EntryPrice or ExitPrice and calls the state's mark methods.
 */
using System;
namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        internal static TaSdkField BuildTrailingField(TaSdkField a, TaSdkField b, TaSdkField e, TaSdkField f, TaSdkField r, double s,bool t){
			var state = new SignalState();
			var count = GetSize(r);
			state.Marks = new TaSdkField(count);
			// An empty r returns the zero-length field before any input is computed.
			if (count < 1)
			{
				return state.Marks;
			}
			var input = ComputeVectorSum(b, e, f, r);
			state.MarkState = 0;
			state.EntryPrice = double.NaN;
			state.ExitPrice = double.NaN;
			var markEntryLong = new Action<int, double>(state.MarkEntryLong);
			var markEntryShort = new Action<int, double>(state.MarkEntryShort);
			var markFlat = new Action<int>(state.MarkFlat);
			var markNeutral = new Action<int>(state.MarkNeutral);
			// Starts at 1 because each bar reads index i - 1; index 0 is never written here.
			for (var i = 1; i < count; i++)
			{
				state.Marks.Data[i] = 0.0;
				var reference = input[i - 1];
				var previousClose = r[i - 1];
				var close = r[i];
				// With previousClose 100 and s 2, above needs reference > 102 and below needs
				// reference < 98, so 98 to 102 triggers neither.
				var above = reference > previousClose + s;
				var below = reference < previousClose - s;
				if (state.MarkState == 1)
				{
					if (above)
					{
						state.EntryPrice = SerializationSupport.ComputeMaximum(state.EntryPrice, reference, 477, 501);
					}
					if (close >= state.EntryPrice)
					{
						if (markFlat != null)
						{
							markFlat(i);
						}
					}
					else if (t)
					{
						if (below)
						{
							state.ExitPrice = (Variable.IsValidValue(state.ExitPrice, 425, 'Ǉ') ? reference : SerializationSupport.ComputeMaximum(state.ExitPrice, reference, 471, 511));
							if (close <= state.ExitPrice)
							{
								if (markEntryShort != null)
								{
									markEntryShort(i, reference);
								}
							}
						}
						else if (!Variable.IsValidValue(state.ExitPrice, 6, 'h') && close < state.ExitPrice)
						{
							if (markNeutral != null)
							{
								markNeutral(i);
							}
						}
					}
				}
				// These state checks are separate ifs, not else-if, so a later check on the same
				// bar sees MarkState as left by an earlier branch.
				if (state.MarkState == -1)
				{
					if (below)
					{
						state.EntryPrice = Constants.SelectMinOrPower(state.EntryPrice, reference, 54, 7);
					}
					if (close <= state.EntryPrice)
					{
						if (markFlat != null)
						{
							markFlat(i);
						}
					}
					else if (t)
					{
						if (above)
						{
							state.ExitPrice = (Variable.IsValidValue(state.ExitPrice, 857, '̷') ? reference : Constants.SelectMinOrPower(state.ExitPrice, reference, 343, 358));
							if (close >= state.ExitPrice)
							{
								if (markEntryLong != null)
								{
									markEntryLong(i, reference);
								}
							}
						}
						else if (!Variable.IsValidValue(state.ExitPrice, 367, 'ā') && close > state.ExitPrice)
						{
							if (markNeutral != null)
							{
								markNeutral(i);
							}
						}
					}
				}
				if (state.MarkState == 0)
				{
					if (above)
					{
						if (markEntryLong != null)
						{
							markEntryLong(i, reference);
						}
					}
					else if (below)
					{
						if (markEntryShort != null)
						{
							markEntryShort(i, reference);
						}
					}
				}
			}
			return state.Marks;
		}
    }
}
