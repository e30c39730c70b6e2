/*
 * Produces the high and low lines of the random walk index for a period that may vary per bar.
 * Each distinct integer period gets one full computation, cached in a dictionary. For every bar
 * from the checked start, both lines are looked up by name in that period's result, and only the
 * current bar's values are copied.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{	
		public static ConcurrentDictionary<string,TaSdkField> RandomWalkIndex(TaSdkField high, TaSdkField low, TaSdkField close, Variable Periods)
		{
			ConcurrentDictionary<string,TaSdkField> Result = new ConcurrentDictionary<string,TaSdkField>();
			
			int DataLength = GetSize(high);
			
			int start = 0;
			if (TryCheckBarRange(Periods, 1d, DataLength, out start, true))
			{
				TaSdkField hiLine = new TaSdkField(DataLength, Engine.TradeSimulator2.DecodeStringFromCharKey('Ç', 642964930, 4));
				TaSdkField loLine = new TaSdkField(DataLength, BacktestErrorArgs.ResolveCachedText(2, null, 1371956868, 11L));

				Dictionary<int, ConcurrentDictionary<string,TaSdkField>> fields = new Dictionary<int,ConcurrentDictionary<string,TaSdkField>>();

				int period;
				ConcurrentDictionary<string,TaSdkField> ind = null;
				
				for (int i = start; i< DataLength; i++)
				{
					period = (int)BacktestErrorArgs.ApplyMathFunction(Periods[i], '̻', 'ͥ');

					ind = null;
					if (!fields.TryGetValue(period, out ind ) || ind == null)
					{					 
						ind = RandomWalkIndex(high, low, close, period);

						fields.Add(period, ind);
					}

					if (ind != null)
					{
						// The lookup uses the output lines' own names, so each per-period result
						// must hold lines with those same names; a missing line leaves that bar
						// unset.
						TaSdkField hi = GetField(hiLine.Name, ind);
						TaSdkField lo = GetField(loLine.Name, ind);

						if (hi != null) hiLine.Data[i] = hi.Data[i];    
						if (lo != null) loLine.Data[i] = lo.Data[i];    
					}
				}		       

				Result.AddOrUpdate(hiLine.Name, hiLine, (k,v)=>v);			
				Result.AddOrUpdate(loLine.Name, loLine, (k,v)=>v);
			}
			
			return Result;
		}			
	}
}
