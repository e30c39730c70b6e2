/*
 * Builds fractal chaos band lines whose period may change from bar to bar. For each bar it turns
 * that bar's period into an integer key and computes the full bands once per distinct key. It then
 * copies only that bar's upper and lower values into two output lines, which are returned by name.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{		
		public static ConcurrentDictionary<string,TaSdkField> FractalChaosBands(TaSdkField high, TaSdkField low, Variable periods)
		{
			ConcurrentDictionary<string,TaSdkField> Result = new ConcurrentDictionary<string,TaSdkField>();
						
			int DataLength = GetSize(high);
			
			int start = 0;
			// If the range check fails, an empty dictionary is returned; otherwise bars before the
			// start stay unset.
			if (TryCheckBarRange(periods, 1d, DataLength, out start, true))
			{
				TaSdkField upLine = new TaSdkField(DataLength, Engine.ScriptState.DecodeText(2, null, 289584153));
				TaSdkField dnLine = new TaSdkField(DataLength, SerializationSupport.DecodeCachedString(0, null, 1586999668));			

				Dictionary<int, ConcurrentDictionary<string,TaSdkField>> fields = new Dictionary<int, ConcurrentDictionary<string,TaSdkField>>();				

				ConcurrentDictionary<string,TaSdkField> ind;	
				int key ;
				for (int i = start; i< DataLength; i++)
				{
					key = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'Ά', 'Ϙ');
		
					ind = null;
					// The cache is keyed by integer period, so periods 5, 5, 8 cost two full
					// computations and the second bar reuses the first.
					if (!fields.TryGetValue(key, out ind ) || ind == null)
					{
						ind = FractalChaosBands(high, low, key);

						fields.Add(key, ind);
					}

					if (ind != null)
					{	
						TaSdkField up = GetField(upLine.Name, ind);
						TaSdkField dn= GetField(dnLine.Name, ind);

						if (up != null) upLine.Data[i] = up.Data[i];
						if (dn != null) dnLine.Data[i] = dn.Data[i];
					}
				}

				// The update delegate keeps the entry already stored, so if both lines shared a
				// name, only the upper line would remain.
				Result.AddOrUpdate(upLine.Name, upLine, (k,v)=>v);			
				Result.AddOrUpdate(dnLine.Name, dnLine, (k,v)=>v);
			}	
						
			return Result;
		}		
	}
}
