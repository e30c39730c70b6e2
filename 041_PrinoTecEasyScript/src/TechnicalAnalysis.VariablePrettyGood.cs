using System.Collections.Generic;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{					
		/// <param name="high">High time series for calculation</param>
		/// <param name="low">Low time series for calculation</param>
		/// <param name="close">Close time series for calculation</param>
		/// <param name="periods">Averaging period parameter</param>
		/// <returns>Discretionary Time Series Field: PrettyGoodOscillator (PGO)</returns>
		public static TaSdkField PrettyGoodOscillator(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods)
        {
			int DataLength = GetSize(high);
			TaSdkField Result = new TaSdkField(DataLength);
			

			int start=0;
			// When the check fails, no bar is filled, and the result stays as constructed.
			if (TryCheckBarRange(periods, 1d, DataLength, out start, true))
			{
				// The cache turns a per-bar period into one full computation per distinct value.
				// For example, periods 5,5,8,8 cost two runs.
				Dictionary<int, TaSdkField> fields = new Dictionary<int, TaSdkField>();

				int key;
				TaSdkField field = null;
				
				for (int i = start; i< DataLength; i++)
				{
					key = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'ͪ', '̴');

					field = null;
					if (!fields.TryGetValue(key, out field ) || field == null)
					{											
						// Only bar i of this fixed-period series is copied, so each bar reflects
						// its own period.
						field = PrettyGoodOscillator(high, low, close, key);
						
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
