using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{

	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// Trade Volume Index displays the supply/demand of a security on a net volume basis.
		/// </summary>
		/// <param name="source">Source data series.</param>
		/// <param name="volume">Volume data of your source.</param>
		/// <param name="minTickValue">The Mintick value of your security.</param>
		/// <param name="name">The unique name of this indicator.</param>
		/// <returns>Trade Volume Index values.</returns>
		public static TaSdkField TradeVolumeIndex(TaSdkField source, TaSdkField volume, Variable minTickValue, string name)
		{
			int length = source.DataLength;
			object result = new TaSdkField(length, name);

			int periodError = 0;

			// The NaN bounds leave the value range unchecked. Only the bar range sets periodError,
			// and an empty series is returned if the check fails.
			if (!TryCheckBarRange(minTickValue, double.NaN, double.NaN, out periodError, true)) return result as TaSdkField;

			// The key is the raw double, so values that differ only in their last bits get
			// separate entries. Dictionary equality treats NaN as equal to NaN, so all NaN bars
			// share one entry.
			Dictionary<double, TaSdkField> cache = new Dictionary<double, TaSdkField>();

			for (int i = periodError; i < length; i++)
			{
				// Bars with the same minimum tick reuse one full-length series computed by the
				// overload that takes a single value.
				double key = minTickValue[i];
				TaSdkField tvi = null;
				if (cache.TryGetValue(key, out tvi) == false)
				{
					if (tvi == null)
					{
						tvi = TradeVolumeIndex(source, volume, key);
					}
					// A null series from the single-value overload is still stored, so that value
					// is never computed again. Bars that use it keep their default values.
					cache.Add(key, tvi);
				}

				if (tvi != null)
				{
					(result as TaSdkField).Data[i] = tvi.Data[i];
					continue;

				}
			}
			return (result as TaSdkField);
		}
		/// <summary>
		/// Trade Volume Index displays the supply/demand of a security on a net volume basis.
		/// </summary>
		/// <param name="source">Source data series.</param>
		/// <param name="volume">Volume data of your source.</param>
		/// <param name="minTickValue">The Mintick value of your security.</param>
		/// <returns>Trade Volume Index values.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField TradeVolumeIndex(TaSdkField source, TaSdkField volume, Variable minTickValue)
		{
			// The name is left empty.
			return TradeVolumeIndex(source, volume, minTickValue, string.Empty);
		}
	}

	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// Used to measure a market's internal strength or weakness based on a comparison between prior
		/// open, high, low and close prices. The Swing Index is a component of the Accumulative Swing
		/// Index and soley line charts can be plotted for the results.
		/// </summary>
		/// <param name="open">Open data of your source.</param>
		/// <param name="high">High data of your source.</param>
		/// <param name="low">Low data of your source.</param>
		/// <param name="close">Close data of your source.</param>
		/// <param name="volume">Volume data of your source.</param>
		/// <param name="limitMoveValue">The limit move amount of the market.</param>
		/// <param name="name">The unique name of this indicator.</param>
		/// <returns>SwingIndex values.</returns>
		public static TaSdkField SwingIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, Variable limitMoveValue, string name)
		{
			// The output length comes from the open series. The high, low, close and volume series
			// are read at the same indexes.
			int length = TechnicalAnalysis.GetSize(open);
			object result = new TaSdkField(length, name);

			int periodError = 0;
			// The limit move value has no bounds. periodError is the first bar the loop fills.
			if (!TryCheckBarRange(limitMoveValue, double.NaN, double.NaN, out periodError, true)) return result as TaSdkField;

			Dictionary<double, TaSdkField> cache = new Dictionary<double, TaSdkField>();

			for (int i = periodError; i < length; i++)
			{
				// Every distinct limit move value computes the full swing index once; after that,
				// each bar reads only its own index.
				double key = limitMoveValue[i];
				TaSdkField accSi = null;
				if (cache.TryGetValue(key, out accSi) == false)
				{
					if (accSi == null)
					{
						accSi = SwingIndex(open, high, low, close, volume, key);
					}
					// Null results are cached as well, so a failing value is computed only once.
					cache.Add(key, accSi);
				}

				if (accSi != null)
				{
					(result as TaSdkField).Data[i] = accSi.Data[i];
					continue;

				}
			}
			return result as TaSdkField;
		}

		/// <summary>
		/// Used to measure a market's internal strength or weakness based on a comparison between prior
		/// open, high, low and close prices. The Swing Index is a component of the Accumulative Swing
		/// Index and soley line charts can be plotted for the results.
		/// </summary>
		/// <param name="open">Open data of your source.</param>
		/// <param name="high">High data of your source.</param>
		/// <param name="low">Low data of your source.</param>
		/// <param name="close">Close data of your source.</param>
		/// <param name="volume">Volume data of your source.</param>
		/// <param name="limitMoveValue">The limit move amount of the market.</param>
		/// <returns>SwingIndex values.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField SwingIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, Variable limitMoveValue)
		{
			return SwingIndex(open, high, low, close, volume, limitMoveValue, string.Empty);
		}
	}

	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// The Accumulative Swing Index measures a market's strength or weakness based on a running
		/// total of prior open, high, low and close prices.
		/// </summary>
		/// <param name="open">Open data of your source.</param>
		/// <param name="high">High data of your source.</param>
		/// <param name="low">Low data of your source.</param>
		/// <param name="close">Close data of your source.</param>
		/// <param name="volume">Volume data of your source.</param>
		/// <param name="limitMoveValue">The limit move amount of the market.</param>
		/// <param name="name">The unique name of this indicator.</param>
		/// <returns>AccumulativeSwingIndex values.</returns>
		public static TaSdkField AccumulativeSwingIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, Variable limitMoveValue, string name)
		{
			// The output length comes from the open series, as in SwingIndex.
			int length = (TechnicalAnalysis.GetSize(open));
			object result = new TaSdkField(length, name);

			int periodError = 0;
			// This check is the same as the one in SwingIndex: no value bounds, and a failed check
			// returns the empty series.
			if (!TryCheckBarRange(limitMoveValue, double.NaN, double.NaN, out periodError, true)) return result as TaSdkField;

			Dictionary<double, TaSdkField> cache = new Dictionary<double, TaSdkField>();

			for (int i = periodError; i < length; i++)
			{
				double key = limitMoveValue[i];
				TaSdkField accSi = null;
				if (cache.TryGetValue(key, out accSi) == false)
				{
					if (accSi == null)
					{
						// The accumulated total is computed over the whole series for one limit
						// move value. A bar copies the running total of the series that matches
						// its own value, so when the value changes, the output can jump between
						// totals.
						accSi = AccumulativeSwingIndex(open, high, low, close, volume, key);
					}
					cache.Add(key, accSi);
				}

				if (accSi != null)
				{
					(result as TaSdkField).Data[i] = accSi.Data[i];
					continue;

				}
			}
			return result as TaSdkField;
		}

		/// <summary>
		/// The Accumulative Swing Index measures a market's strength or weakness based on a running
		/// total of prior open, high, low and close prices.
		/// </summary>
		/// <param name="open">Open data of your source.</param>
		/// <param name="high">High data of your source.</param>
		/// <param name="low">Low data of your source.</param>
		/// <param name="close">Close data of your source.</param>
		/// <param name="volume">Volume data of your source.</param>
		/// <param name="limitMoveValue">The limit move amount of the market.</param>
		/// <returns>AccumulativeSwingIndex values.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField AccumulativeSwingIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, Variable limitMoveValue)
		{
			return AccumulativeSwingIndex(open, high, low, close, volume, limitMoveValue, string.Empty);
		}
	}

	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// A technical momentum indicator that uses historical price action to determine when a financial
		/// instrument is oversold or overbought. Typically the RSI is plotted beneath the price chart of
		/// a financial instrument.
		/// </summary>
		/// <param name="source">Source data series.</param>
		/// <param name="periods">The number of periods used to calculate the RSI.</param>
		/// <param name="name">The unique name of this indicator.</param>
		/// <returns>RSI values.</returns>
		public static TaSdkField RelativeStrengthIndex(TaSdkField source, Variable periods, string name)
		{
			int length = source.DataLength;
			object result = new TaSdkField(length, name);
			int periodError = 0;

			// Periods must lie between 1 and the series length. If the check fails, the result is
			// an all-default series of full length. Otherwise periodError is the first bar the
			// loop fills, and earlier bars keep their default values.
			if (!TryCheckBarRange(periods, 1, length, out periodError, true)) return result as TaSdkField;

			Dictionary<int, TaSdkField> cache = new Dictionary<int, TaSdkField>();

			for (int i = periodError; i < length; i++)
			{
				// The cast truncates toward zero, so 14.0 and 14.7 both use key 14 and share one
				// computed series.
				int key = (int)periods[i];
				TaSdkField rsi = null;
				if (cache.TryGetValue(key, out rsi) == false)
				{
					if (rsi == null)
					{
						// Each cached series covers the whole source, so bar i reads index i from
						// the series for its own period. With periods of 10 on bars 0-49 and 20 on
						// bars 50-99, the output takes bars 0-49 from the 10-period series and
						// bars 50-99 from the 20-period series.
						rsi = RelativeStrengthIndex(source, key);
						if (rsi == null)
						{
							// A null series is not cached, so a later bar with the same key tries
							// the computation again, and this bar keeps its default value.
							continue;
						}
					}
					cache.Add(key, rsi);
				}

				if (rsi != null)
				{
					(result as TaSdkField).Data[i] = rsi.Data[i];
					continue;

				}
			}
			return (result as TaSdkField);
		}
		/// <summary>
		/// A technical momentum indicator that uses historical price action to determine when a financial
		/// instrument is oversold or overbought. Typically the RSI is plotted beneath the price chart of
		/// a financial instrument.
		/// </summary>
		/// <param name="source">Source data series.</param>
		/// <param name="periods">The number of periods used to calculate the RSI.</param>
		/// <returns>RSI values.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField RelativeStrengthIndex(TaSdkField source, Variable periods)
		{
			return RelativeStrengthIndex(source, periods, string.Empty);
		}
	}

	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// The RSI Percent is the RSI difference, in percent, from the lowest RSI and highest RSI value over
		/// the same period.
		/// </summary>
		/// <param name="source">Source data series.</param>
		/// <param name="periods">The number of periods used to calculate the RSI Percent.</param>
		/// <returns>RSI Percent values.</returns>
		public static TaSdkField RSIPercent(TaSdkField source, Variable periods)
		{
			int length = (source.DataLength);
			object result = new TaSdkField(length);
			int periodError = 0;

			// The result has no name. The period bounds are the same as for the RSI: from 1 to the
			// series length.
			if (!TryCheckBarRange(periods, 1, length, out periodError, true)) return result as TaSdkField;

			Dictionary<int, TaSdkField> cache = new Dictionary<int, TaSdkField>();

			for (int i = periodError; i < length; i++)
			{
				// The cast truncates, so fractional periods that truncate to the same integer
				// share one entry.
				int key = (int)periods[i];
				TaSdkField rsiPercent = null;
				bool cached = false;
				if (cache.TryGetValue(key, out rsiPercent))
				{
					cached = true;
				}
				if (cached == false)
				{
					if (rsiPercent == null)
					{
						// Each distinct period is computed and cached once, and bars with the same
						// period then read from that series.
						rsiPercent = RSIPercent(source, key);
						cache.Add(key, rsiPercent);
					}
				}
				(result as TaSdkField).Data[i] = rsiPercent.Data[i];
				continue;
			}
			return (result as TaSdkField);
		}
	}

	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// The Mass Index is used to spot trend reversals in financial instruments by studying the range
		/// between the high and low prices over specific periods of time.
		/// </summary>
		/// <param name="high">High data of your source.</param>
		/// <param name="low">Low data of your source.</param>
		/// <param name="periods">The "look back" period for the calculations.</param>
		/// <param name="name">The unique name of this indicator.</param>
		/// <returns>Mass Index values.</returns>
		public static TaSdkField MassIndex(TaSdkField high, TaSdkField low, Variable periods, string name)
		{
			// The output length comes from the high series, and low is read at the same indexes.
			int length = (TechnicalAnalysis.GetSize(high));
			object result = new TaSdkField(length, name);
			int periodError = 0;

			// If the period range check fails, an empty, named series is returned.
			if (!TryCheckBarRange(periods, 1, length, out periodError, true)) return result as TaSdkField;
			Dictionary<int, TaSdkField> cache = new Dictionary<int, TaSdkField>();

			for (int i = periodError; i < length; i++)
			{
				// The period goes through ApplyMathFunction before the int cast. The cache key is
				// that converted value, not the raw period.
				int key = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'Ʉ', 'Ț');
				TaSdkField mi = null;
				if (cache.TryGetValue(key, out mi) == false)
				{
					if (mi == null)
					{
						mi = MassIndex(high, low, key);
					}
					// Null results are cached, so a period that yields nothing is not computed
					// again.
					cache.Add(key, mi);
				}

				if (mi != null)
				{
					(result as TaSdkField).Data[i] = mi.Data[i];
					continue;

				}
			}
			return (result as TaSdkField);
		}
		/// <summary>
		/// The Mass Index is used to spot trend reversals in financial instruments by studying the range
		/// between the high and low prices over specific periods of time.
		/// </summary>
		/// <param name="high">High data of your source.</param>
		/// <param name="low">Low data of your source.</param>
		/// <param name="periods">The "look back" period for the calculations.</param>
		/// <returns>Mass Index values.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField MassIndex(TaSdkField high, TaSdkField low, Variable periods)
		{
			return MassIndex(high, low, periods, string.Empty);
		}
	}

	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// Historical volatility measures the speed at which the price of a financial instrument rises and
		/// falls over a specific period of time.
		/// </summary>
		/// <param name="source">Source data series.</param>
		/// <param name="periods">The "look back" period for the calculations.</param>
		/// <param name="barHistory">The number of periods over which to calculate the number of periods</param>
		/// <param name="standardDeviations">The 'Standard Deviations' percent boundary above or below
		/// the Historical Volatility.</param>
		/// <param name="name">The unique name of this indicator.</param>
		/// <returns>Historical Volatility values.</returns>
		public static TaSdkField HistoricalVolatility(TaSdkField source, Variable periods, Variable barHistory, Variable standardDeviations, string name)
		{
			int length = (source.DataLength);
			object result = new TaSdkField(length, name);
			int periodError = 0;
			int sdError = 0;
			int barError = 0;

			// All three settings must pass their checks, or an empty series is returned. Periods
			// run from 1 to the length, and standard deviations from 0 to 100. Bar history has no
			// value bounds.
			if (!TryCheckBarRange(periods, 1, length, out periodError, true)) return result as TaSdkField;
			if (!TryCheckBarRange(standardDeviations, 0, 100, out sdError, false)) return result as TaSdkField;
			if (!TryCheckBarRange(barHistory, double.NaN, double.NaN, out barError, true)) return result as TaSdkField;

			// The first filled bar comes from combining the three start bars that the checks
			// return.
			periodError = MathHelpers.ComputeExtremum(MathHelpers.ComputeExtremum(periodError, sdError, 509, 449), barError, 584, 628);

			// The cache key combines period, bar history and standard deviation. A new series is
			// computed only when one of the three changes.
			Dictionary<Tuple<int, int, double>, TaSdkField> cache = new Dictionary<Tuple<int, int, double>, TaSdkField>();

			for (int i = periodError; i < length; i++)
			{
				int pk = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'ʔ', 'ˊ');
				int bar = (int)BacktestErrorArgs.ApplyMathFunction(barHistory[i], 'ŷ', 'ĩ');
				// The standard deviation is kept as a double, so 2.0 and 2.5 produce separate
				// cache entries, while periods and bar history are reduced to integers.
				double sd = standardDeviations[i];
				Tuple<int, int, double> key = new Tuple<int, int, double>(pk, bar, sd);

				TaSdkField hv = null;
				if (cache.TryGetValue(key, out hv) == false)
				{
					if (hv == null)
					{
						// The inner call gets an empty name, and only the outer result carries the
						// caller's name.
						hv = HistoricalVolatility(source, pk, bar, sd, string.Empty);
					}
					// Null results are cached too, so a key combination that fails is not computed
					// again.
					cache.Add(key, hv);
				}

				if (hv != null)
				{
					(result as TaSdkField).Data[i] = hv.Data[i];
					continue;

				}
			}
			return (result as TaSdkField);
		}
		/// <summary>
		/// Historical volatility measures the speed at which the price of a financial instrument rises and
		/// falls over a specific period of time.
		/// </summary>
		/// <param name="source">Source data series.</param>
		/// <param name="periods">The "look back" period for the calculations.</param>
		/// <param name="barHistory">The number of periods over which to calculate the number of periods</param>
		/// <param name="standardDeviations">The 'Standard Deviations' percent boundary above or below
		/// the Historical Volatility.</param>
		/// <returns>Historical Volatility values.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField HistoricalVolatility(TaSdkField source, Variable periods, Variable barHistory, Variable standardDeviations)
		{
			return HistoricalVolatility(source, periods, barHistory, standardDeviations, string.Empty);
		}
	}

	public static partial class TechnicalAnalysis
	{
		/// <summary>
		/// A volume-weighted average price technical indicator that is based on the Chaikin Oscillator.
		/// The CMF oscillates around zero.  Greater volume on days when price closes higher indicates
		/// buying pressure.  Greater volume on days when price closes lower indicates selling pressure.
		/// Divergence between CMF and price may indicate an upcoming change in price action.  Chaikin
		/// Money Flow is shown for each bar within your For Loop.
		/// </summary>
		/// <param name="high">High data of your source.</param>
		/// <param name="low">Low data of your source.</param>
		/// <param name="close">Close data of your source.</param>
		/// <param name="volume">Volume data of your source.</param>
		/// <param name="periods">The "look back" period for the calculations.</param>
		/// <param name="name">The unique name of this indicator.</param>
		/// <returns>Chaikin Money Flow values.</returns>
		public static TaSdkField ChaikinMoneyFlow(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, Variable periods, string name)
		{
			// The output length comes from the high series, and the other inputs are read at the
			// same indexes.
			int length = (TechnicalAnalysis.GetSize(high));
			object result = new TaSdkField(length, name);
			int periodError = 0;

			// If the range check fails, an empty, named series of full length is returned.
			if (!TryCheckBarRange(periods, 1, length, out periodError, true)) return result as TaSdkField;

			Dictionary<int, TaSdkField> cache = new Dictionary<int, TaSdkField>();

			for (int i = periodError; i < length; i++)
			{
				// The period is converted before the int cast, and bars whose converted periods
				// are equal share one money flow series.
				int key = (int)BacktestErrorArgs.ApplyMathFunction(periods[i], 'ñ', '¯');
				TaSdkField cmf = null;
				if (cache.TryGetValue(key, out cmf) == false)
				{
					if (cmf == null)
					{
						cmf = ChaikinMoneyFlow(high, low, close, volume, key);
					}
					// Null results are cached, so they are not recomputed for later bars.
					cache.Add(key, cmf);
				}

				if (cmf != null)
				{
					(result as TaSdkField).Data[i] = cmf.Data[i];
					continue;

				}
			}
			return (result as TaSdkField);
		}
		/// <summary>
		/// A volume-weighted average price technical indicator that is based on the Chaikin Oscillator.
		/// The CMF oscillates around zero.  Greater volume on days when price closes higher indicates
		/// buying pressure.  Greater volume on days when price closes lower indicates selling pressure.
		/// Divergence between CMF and price may indicate an upcoming change in price action.  Chaikin
		/// Money Flow is shown for each bar within your For Loop.
		/// </summary>
		/// <param name="high">High data of your source.</param>
		/// <param name="low">Low data of your source.</param>
		/// <param name="close">Close data of your source.</param>
		/// <param name="volume">Volume data of your source.</param>
		/// <param name="periods">The "look back" period for the calculations.</param>
		/// <returns>Chaikin Money Flow values.</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static TaSdkField ChaikinMoneyFlow(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, Variable periods)
		{
			return ChaikinMoneyFlow(high, low, close, volume, periods, string.Empty);
		}
	}
}
