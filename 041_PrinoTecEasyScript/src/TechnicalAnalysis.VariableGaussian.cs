/*
 * Provides variable-period versions of a Gaussian filter and of Wilder volatility. Each walks the
 * bars from the checked start and derives that bar's integer settings. It computes the full series
 * once per distinct setting through a local cache and copies only the current bar's value into the
 * result. Bars before the start keep the result's initial values.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{		
		public static TaSdkField GaussianFilter(TaSdkField source, Variable periods, Variable poles)
		{
			int DataLength = source.DataLength;
			TaSdkField Result = new TaSdkField(DataLength);			
			int start = 0;
			if (TryCheckBarRange(periods, 1d, DataLength, out start, true))
			{
				// The key is the (period, poles) pair, each truncated toward zero, so period 10
				// with 2 poles and period 10 with 3 poles are cached and computed separately.
				Dictionary<Tuple<int, int>, TaSdkField> fields = new Dictionary<Tuple<int, int>, TaSdkField>();

				Tuple<int,int> key;
				TaSdkField src;
				
				for (int i = start; i< DataLength; i++)
				{
					int p = (int)periods[i];
					int q = (int)poles[i];
					key = new Tuple<int,int>(p, q);

					src = null;
					if (!fields.TryGetValue(key, out src))
					{					
						src = GaussianFilter(source, p, q);
						Result.Data[i] = src.Data[i];
						
						fields.Add(key, src);
					}
					else if (src != null)
						Result.Data[i] = src.Data[i];
                }
			}
			
			return Result;
		}
				
		public static TaSdkField WilderVolatility(TaSdkField high, TaSdkField low, TaSdkField close, Variable periods)
            {
			int DataLength = GetSize(high);
			TaSdkField Result = new TaSdkField(DataLength);			
			int start = 0;
			if (TryCheckBarRange(periods, 1d, DataLength, out start, true))
			{
				Dictionary<int, TaSdkField> fields = new Dictionary<int, TaSdkField>();

				int key;
				TaSdkField field;
				for (int i = start; i< DataLength; i++)
				{
					// Unlike the Gaussian filter, the period passes through ApplyMathFunction
					// before the cast, and the period alone forms the cache key.
					key = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'ɝ', 'ȃ');

					field = null;
					if (!fields.TryGetValue(key, out field) || field == null)
					{
						field = WilderVolatility(high, low, close, key);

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
