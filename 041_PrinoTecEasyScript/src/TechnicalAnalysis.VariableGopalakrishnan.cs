/*
 * Computes the Gopalakrishnan range index with a period that may vary per bar. It evaluates the
 * whole series once per distinct integer period and copies each bar's value from the matching
 * cached run.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{			
		public static TaSdkField GopalakrishnanRangeIndex(TaSdkField high, TaSdkField low, Variable Periods)
		{
			int DataLength = GetSize(high);
			TaSdkField Result = new TaSdkField(DataLength);
			
			int start = 0;
			// If the range check fails, the result is returned as created, with no values written.
			if (TryCheckBarRange(Periods, 1d, DataLength, out start, true))
			{
				Dictionary<int, TaSdkField> fields = new Dictionary<int, TaSdkField>();

				int key;
				TaSdkField field = null;

				for (int i = start; i< DataLength; i++)
				{					
					key = (int)BacktestErrorArgs.ApplyMathFunction(Periods[i], 'Ũ', 'Ķ');

					field = null;
					if (!fields.TryGetValue(key, out field) || field == null)
					{					 
						field = GopalakrishnanRangeIndex(high, low, key);

						fields.Add(key, field);
					}

					if (field != null)
						Result.Data[i] = field.Data[i];                    
				}
			}
			
			return Result;
		}
	}
}
