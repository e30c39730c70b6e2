using System;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Engine;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Sentinel written into bars that have no valid value, such as warm-up bars. Strategy
        /// scripts are expected to treat it as "no data" rather than as a price.
        /// </summary>

        /// <summary>
        /// This indicator computes the historical volatility of a security over a user-specified 
        /// time period. By default, the Kagi and Renko chart data return with a period of #N/A 
        /// (#N/A is treated as "no data"). Kagi and Renko are compressed charts, therefore they 
        /// have different open/high/low/close pricing structures.
        /// </summary>
        /// <param name="source">Required. The Open,High, Low, Close or HLC/3</param>
        /// <param name="periods">Required. The number of periods to use for the historical volatility.</param>
        /// <param name="barHistory">Required. Number of bars to calculate</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField HistoricalVolatility(TaSdkField source, int periods, int barHistory) => HistoricalVolatility(source, periods, barHistory, 1, string.Empty);

        /// <summary>
        /// This indicator computes the historical volatility of a security over a user-specified 
        /// time period. By default, the Kagi and Renko chart data return with a period of #N/A 
        /// (#N/A is treated as "no data"). Kagi and Renko are compressed charts, therefore they 
        /// have different open/high/low/close pricing structures.
        /// </summary>
        /// <param name="source">Required. The Open,High, Low, Close or HLC/3</param>
        /// <param name="periods">Required. The number of periods to use for the historical volatility.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField HistoricalVolatility(TaSdkField source, int periods) => HistoricalVolatility(source, periods, 365);
        /// <summary>
        /// This indicator computes the historical volatility of a security over a user-specified 
        /// time period. By default, the Kagi and Renko chart data return with a period of #N/A 
        /// (#N/A is treated as "no data"). Kagi and Renko are compressed charts, therefore they 
        /// have different open/high/low/close pricing structures.
        /// </summary>
        /// <param name="source">Required. The Open,High, Low, Close or HLC/3</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField HistoricalVolatility(TaSdkField source) => HistoricalVolatility(source, 30);

        /// <summary>
        /// The Chaikin Oscillator indicator is a momentum indicator based on the MACD (Moving Average 
        /// Convergence Divergence) indicator. However, the Chaikin Oscillator indicator is based 
        /// on an accumulation distribution line, and the MACD indicator is based on moving averages. 
        /// The Chaikin Oscillator indicator calculates the difference between the 3 period and the 
        /// 10 period exponential of moving averages of the accumulation distribution line. At the
        /// same time, this indicator monitors price movements through the accumulation distribution line.
        /// You can change the default value of 3 for the fast line and the default of 10 for the slow 
        /// line to other values.
        /// </summary>
        /// <param name="high">Required. The high input array</param>
        /// <param name="low">Required. The low input array</param>
        /// <param name="close">Required. The close input array</param>
        /// <param name="volume">Required. The volume input array</param>
        /// <param name="periods">Required. The time periods</param> 
        /// <param name="name">Required. The name for the returned data if _result_ is any format except for FN_RETURN_DATA.
        /// FN_RETURN_CHART requires a name since charts must have a name.</param>
        /// <returns></returns>
        public static TaSdkField ChaikinMoneyFlow(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int periods, string name)
        {
            int barsBack;

            var buffers = new BufferHolder();
            buffers.First = close;
            buffers.Second = low;
            buffers.Third = high;
            buffers.Fourth = volume;
            // Offset is both the first bar computed and the period length. The first periods bars
            // of the result are never written by Calculate.
            buffers.Offset = periods;

            // The bar count comes from high, and the result series is sized to match.
            barsBack = GetSize(buffers.Third);
            buffers.Fifth = new TaSdkField(barsBack, name);

            // If periods is not valid against barsBack, the named result is returned without being
            // filled.
            if (TryCompareBars(buffers.Offset, 1d, barsBack, true))
            {
                // Each bar index from Offset up to barsBack is handed to Calculate, possibly on
                // different threads.
                Parallel.For(buffers.Offset, barsBack, buffers.Calculate);
            }

            return buffers.Fifth;
        }

        /// <summary>
        /// The Chaikin Oscillator indicator is a momentum indicator based on the MACD (Moving Average 
        /// Convergence Divergence) indicator. However, the Chaikin Oscillator indicator is based 
        /// on an accumulation distribution line, and the MACD indicator is based on moving averages. 
        /// The Chaikin Oscillator indicator calculates the difference between the 3 period and the 
        /// 10 period exponential of moving averages of the accumulation distribution line. At the
        /// same time, this indicator monitors price movements through the accumulation distribution line.
        /// You can change the default value of 3 for the fast line and the default of 10 for the slow 
        /// line to other values.
        /// </summary>
        /// <param name="high">Required. The high input array</param>
        /// <param name="low">Required. The low input array</param>
        /// <param name="close">Required. The close input array</param>
        /// <param name="volume">Required. The volume input array</param>
        /// <param name="periods">Required. The time periods</param> 
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField ChaikinMoneyFlow(TaSdkField high, TaSdkField low, TaSdkField close, TaSdkField volume, int periods) => ChaikinMoneyFlow(high, low, close, volume, periods, string.Empty);

        /// <summary>
        /// The Commodity Channel Index (CCI) measures the difference between the current price 
        /// and the historic average price. A ten-period CCI is typically displayed as a histogram 
        /// running in positive and negative territory around a zero line.
        /// </summary>
        /// <param name="high">Required. The high input array</param>
        /// <param name="low">Required. The low input array</param>
        /// <param name="close">Required. The close input array</param>
        /// <param name="periods">Required. The number of time periods to use in the Commodity Channel Index calculation. The default value is 10. </param>  
        /// <param name="maType">Required. The type of MA to be used in the CCI calculation. The following types are supported: 
        ///     1 Exponential MA 
        ///     2 Simple MA 
        ///     3 Weighted MA 
        ///     4 Double Exponential MA (default). 
        ///     5 Triple Exponential MA (T3)
        ///     6 Triangular MA 
        ///     7 Wilder Exponential MA
        /// </param>
        /// <param name="name">Required. The name for the returned data if _result_ is any format except for FN_RETURN_DATA.
        /// FN_RETURN_CHART requires a name since charts must have a name.</param>
        /// <returns></returns>
        public static TaSdkField CommodityChannelIndex(TaSdkField high, TaSdkField low, TaSdkField close, int periods, int maType, string name)
        {
            int barsBack;

            var cci = new CciCalculator();
            cci.highSeries = high;
            cci.lowSeries = low;
            cci.closeSeries = close;
            cci.period = periods;

            // The bar count comes from high, while CommodityChannelIndexCustomSeries takes it from
            // close.
            barsBack = GetSize(cci.highSeries);
            cci.cciSeries = new TaSdkField(barsBack, name);

            // When the period does not fit the bar count, the empty named series is returned
            // before any intermediate series is allocated.
            if (!TryCompareBars(cci.period, 1d, barsBack, true))
                return cci.cciSeries;

            cci.typicalPrice = new TaSdkField(barsBack);
            // Typical price is filled for every bar first, because the moving average at 152 reads
            // the whole series.
            Parallel.For(0, barsBack, cci.ComputeTypicalPrice);

            // The average must be complete before ComputeCci runs, since each CCI bar reads it.
            cci.smaSeries = SimpleMovingAverage(cci.typicalPrice, cci.period);
            // CCI is computed only from bar period onward. Earlier bars keep the values the series
            // was constructed with.
            Parallel.For(cci.period, barsBack, cci.ComputeCci);

            return (cci.cciSeries);
        }
        
        /// <summary>
        /// The Commodity Channel Index (CCI) measures the difference between the current price 
        /// and the historic average price. A ten-period CCI is typically displayed as a histogram 
        /// running in positive and negative territory around a zero line.
        /// </summary>
        /// <param name="high">Required. The high input array</param>
        /// <param name="low">Required. The low input array</param>
        /// <param name="close">Required. The close input array</param>
        /// <param name="periods">Required. The number of time periods to use in the Commodity Channel Index calculation. The default value is 10. </param>          
        /// <param name="maType">Required. The type of MA to be used in the CCI calculation. The following types are supported:
        ///     1 Exponential MA 
        ///     2 Simple MA 
        ///     3 Weighted MA 
        ///     4 Double Exponential MA (default). 
        ///     5 Triple Exponential MA (T3)
        ///     6 Triangular MA 
        ///     7 Wilder Exponential MA
        /// </param>        
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField CommodityChannelIndex(TaSdkField high, TaSdkField low, TaSdkField close, int periods, int maType) => CommodityChannelIndex(high, low, close, periods, maType, string.Empty);

        /// <summary>
        /// This indicator is used to see where the price of the asset closed between its extremes 
        /// over a set period of time. It shows how much the asset gained or lost as a percentage 
        /// of the total price range over a given time period. The oscillator moves between 0 and 
        /// 100, where 50 is neutral. You can use this indicator in conjunction with other oscillators 
        /// such as the Pring Special K or Kase CD strategies.
        /// </summary>
        /// <param name="sHigh">Required. The high input array</param>
        /// <param name="sLow">Required. The low input array</param>
        /// <param name="sClose">Required. The close input array</param>
        /// <param name="periods">Required. The number of time periods to use in the Commodity Channel Index calculation. The default value is 10. </param>          
        /// <param name="maType">Required. The type of MA to be used in the CCI calculation. The following types are supported:
        /// Integer Type Name
        ///     1 Exponential MA 
        ///     2 Simple MA 
        ///     3 Weighted MA 
        ///     4 Double Exponential MA (default). 
        ///     5 Triple Exponential MA (T3)
        ///     6 Triangular MA 
        ///     7 Wilder Exponential MA
        /// </param>
        /// <param name="name">Required. The name for the returned data if _result_ is any format except for FN_RETURN_DATA.
        /// FN_RETURN_CHART requires a name since charts must have a name.</param> 
        /// <returns></returns>
        public static TaSdkField CommodityChannelIndexCustomSeries(TaSdkField sHigh, TaSdkField sLow, TaSdkField sClose, int periods, int maType, string name)
        {
            int barsBack;

            var rate = new CommodityChannelIndexSeriesState();
            rate.period = periods;

            // Here the bar count is taken from close, not from high.
            barsBack = sClose.DataLength;
            rate.cciSeries = new TaSdkField(barsBack, name);
            // The period is validated before the inputs are attached, so an early return carries
            // only the named empty series.
            if (!TryCompareBars(rate.period, 1d, barsBack, true))
                return rate.cciSeries;

            rate.highSeries = sHigh;
            rate.lowSeries = sLow;
            rate.closeSeries = sClose;

            rate.typicalPriceSeries = new TaSdkField(barsBack);
            // Typical price is needed for all bars before the average at 223 is taken.
            Parallel.For(0, barsBack, rate.ComputeTypicalPrice);

            // This average has to be finished before the parallel CCI pass reads it.
            rate.smaSeries = SimpleMovingAverage(rate.typicalPriceSeries, rate.period);

            // Calculate CCI
            Parallel.For(rate.period, barsBack, rate.ComputeCci);

            return rate.cciSeries;

        }

        /// <summary>
        /// This indicator is used to see where the price of the asset closed between its extremes 
        /// over a set period of time. It shows how much the asset gained or lost as a percentage 
        /// of the total price range over a given time period. The oscillator moves between 0 and 
        /// 100, where 50 is neutral. You can use this indicator in conjunction with other oscillators 
        /// such as the Pring Special K or Kase CD strategies.
        /// </summary>
        /// <param name="sHigh">Required. The high input array</param>
        /// <param name="sLow">Required. The low input array</param>
        /// <param name="sClose">Required. The close input array</param>
        /// <param name="periods">Required. The number of time periods to use in the Commodity Channel Index calculation. The default value is 10. </param>          
        /// <param name="maType">Required. The type of MA to be used in the CCI calculation. The following types are supported:
        /// Integer Type Name
        ///     1 Exponential MA 
        ///     2 Simple MA 
        ///     3 Weighted MA 
        ///     4 Double Exponential MA (default). 
        ///     5 Triple Exponential MA (T3)
        ///     6 Triangular MA 
        ///     7 Wilder Exponential MA
        /// </param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField CommodityChannelIndexCustomSeries(TaSdkField sHigh, TaSdkField sLow, TaSdkField sClose, int periods, int maType) => CommodityChannelIndexCustomSeries(sHigh, sLow, sClose, periods, maType, string.Empty);


        /// <summary>
        /// Attempting to accelerate the change in price.
        /// </summary>
        /// <param name="open">Required. The open input array</param>
        /// <param name="high">Required. The high input array</param>
        /// <param name="low">Required. The low input array</param>
        /// <param name="close">Required. The close input array</param>
        /// <param name="kPeriods">Required. Then number of periods to use when computing the stochastic index.</param>
        /// <param name="kSmooth">Required. The number of periods to use when computing the stochastic index.</param>
        /// <param name="kDoubleSmooth">Required. The number of periods to use when smoothing the stochastic index.</param>
        /// <param name="dPeriods">Required. The number of periods to use when computing the pctD.</param>
        /// <param name="maType">Required. The type of moving average calculation to use in the stochastic index, this can be a number from 1 to 6.</param> 
        /// <param name="pctD_maType">Required. The type of moving average calculation to use when computing the pctD, this can be a number from 1 to 6.</param> 
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ConcurrentDictionary<string, TaSdkField> StochasticMomentumIndex(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, int kPeriods, 
            int kSmooth, int kDoubleSmooth, int dPeriods, int maType, int pctD_maType)
        {
            // StrategyHelpers.HasVectorAcceleration decides between the vectorised
            // ComputeStochasticOscillator and the scalar StochasticMomentumIndexCore; both take
            // the same arguments, so callers get the same named set either way.
            return StrategyHelpers.HasVectorAcceleration(543, 613) ? ComputeStochasticOscillator(open, high, low, close, kPeriods, 
                kSmooth, kDoubleSmooth, dPeriods, maType, pctD_maType) : 
                StochasticMomentumIndexCore(open, high, low, close, kPeriods, kSmooth, kDoubleSmooth, dPeriods, maType, pctD_maType);
        }

        /// <summary>
        /// Private method for streamlining StochasticMomentumIndex.
        /// </summary>
        /// <param name="open"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="close"></param>
        /// <param name="kPeriods"></param>
        /// <param name="kSmooth"></param>
        /// <param name="kDoubleSmooth"></param>
        /// <param name="dPeriods"></param>
        /// <param name="maType"></param>
        /// <param name="pctD_maType"></param>
        /// <returns></returns>
        private static ConcurrentDictionary<string, TaSdkField> StochasticMomentumIndexCore(TaSdkField open, TaSdkField high, TaSdkField low, TaSdkField close, int kPeriods, 
            int kSmooth, int kDoubleSmooth, int dPeriods, int maType, int pctD_maType)
        {
            TaSdkField tStoch;                                     
            TaSdkField tRange;
            TaSdkField htrs,hlrs;
            var barsBack = GetSize(open);
            
            var fields = new EmaKey();
            // Result names encode every parameter as the caller passed it, so different parameter
            // sets produce different keys.
            fields.primarySeries = new TaSdkField(barsBack, $"TStoch_K_{kPeriods}_{kSmooth}_{kDoubleSmooth}_{dPeriods}_{maType}_{pctD_maType}");
            fields.secondarySeries = new TaSdkField(barsBack, $"TStoch_pctD_{kPeriods}_{kSmooth}_{kDoubleSmooth}_{dPeriods}_{maType}_{pctD_maType}");

            var result = new ConcurrentDictionary<string, TaSdkField>();
            // The result holds both empty named series before any validation. Every early return
            // below therefore still hands scripts a set with the two expected keys.
            result.AddOrUpdate(fields.primarySeries.Name, fields.primarySeries, fields.SelectPrimary);
            result.AddOrUpdate(fields.secondarySeries.Name, fields.secondarySeries, fields.SelectSecondary);

            // Types below 1 fall back to 2, which is listed as simple MA. This happens before the
            // names at 323 and 330 are formatted, so those names show the adjusted type.
            if (maType < 1) maType = 2;
            if (pctD_maType < 1) pctD_maType = 2;

            // Each length is checked against the bar count separately, and any failure returns the
            // empty named set.
            if (!TryCompareBars(kPeriods, 1d, barsBack, true)) return result;
            if (!TryCompareBars(kSmooth, 1d, barsBack, true)) return result;
            if (!TryCompareBars(kDoubleSmooth, 1d, barsBack, true)) return result;
            if (!TryCompareBars(dPeriods, 1d, barsBack, true)) return result;

            // From here on kSmooth is one larger than the caller passed. This affects the
            // smoothing lengths, the intermediate series names and startIndex, but not the result
            // names built at 304 and 305, which keep the caller's value. Example: kSmooth 3
            // smooths over 4 bars.
            kSmooth++;

            // The highest high and lowest low over kPeriods bars are shared by the range and the
            // midpoint below.
            htrs = Highest(high, kPeriods, $"__HTRS_{kPeriods}");
            hlrs = Lowest(low, kPeriods, $"__LTRS_{kPeriods}");                                                                      
            tRange = new TaSdkField(barsBack, $"__TStp_{kPeriods}_{kSmooth}_{kDoubleSmooth}_{dPeriods}_{maType}_{pctD_maType}");  
            
            // Index 0 of tRange is not written by this loop and keeps its constructed value.
            for (var i = 1;i<barsBack;i++)
            {
                tRange.Data[i] = htrs.Data[i] - hlrs.Data[i];
            }

            tStoch = new TaSdkField(barsBack, $"__TK{kPeriods}_{kSmooth}_{kDoubleSmooth}_{dPeriods}_{maType}_{pctD_maType}");
            for (var i=0;i<barsBack;i++)
            {
                // This is the distance of the close from the midpoint of the period's range.
                // Example: high 110, low 90 and close 105 give a midpoint of 100 and a value of 5.
                tStoch.Data[i] = close.Data[i] - 0.5 * (htrs.Data[i] + hlrs.Data[i]);
            }

            // The numerator and the range go through the same smoothing steps with the same
            // maType, so both sides of the ratio are averaged alike.
            if (kSmooth > 1)
            {
                tStoch = GetMAByType(tStoch, kSmooth, maType);
            }

            if (kDoubleSmooth > 1)
            {
                tStoch = GetMAByType(tStoch, kDoubleSmooth, maType);
            }

            if (kSmooth > 1)
            {
                tRange = GetMAByType(tRange, kSmooth, maType);
            }

            if (kDoubleSmooth > 1)
            {
                tRange = GetMAByType(tRange, kDoubleSmooth, maType);
            }

            for (var i = kPeriods;i<barsBack;i++)
            {
                var numerator = tStoch.Data[i];
                // Half the range is used, so the ratio is scaled to about ±100. With the example
                // above, the range is 20, the denominator is 10, and 100 * 5 / 10 = 50.
                var denominator = 0.5 * tRange.Data[i];
                // Bars with a flat range keep whatever the new series held, so no division by zero
                // occurs.
                if (denominator != 0d)
                {
                    fields.primarySeries.Data[i] = 100.0 * (numerator / denominator);
                }
            }

            // With dPeriods of 1 or less, pctD is filled with a copy of %K. Either way the values
            // are written into the series created at 305, so it stays under its expected key.
            var pctD = fields.primarySeries;
            if (dPeriods > 1)
            {
                // pctD is an average of the finished %K, using its own moving-average type.
                pctD = GetMAByType(fields.primarySeries, dPeriods, pctD_maType, $"__K{kPeriods}_{kSmooth}_{kDoubleSmooth}_{dPeriods}_{maType}_{pctD_maType}");
            }
            for (var i = 0; i < barsBack; i++)
            {
                fields.secondarySeries.Data[i] = pctD.Data[i];
            }

            // Bars before the sum of all four lengths are overwritten with NULL_VALUE. Because
            // kSmooth was already incremented, kPeriods 10, kSmooth 3, kDoubleSmooth 3 and
            // dPeriods 3 give 10 + 4 + 3 + 3 = 20. The sum can exceed barsBack, so the loop also
            // stops at barsBack.
            var startIndex = kPeriods + kSmooth + kDoubleSmooth + dPeriods;
            // The sentinel is written after pctD has been averaged from %K, so it never feeds into
            // any moving average.
            for (var i = 0;i<startIndex && i<barsBack;i++)
            {
                fields.primarySeries.Data[i] = NULL_VALUE;                                                    
                fields.secondarySeries.Data[i] = NULL_VALUE;
            }

            // Entries are stored under each series' own Name, and the selector decides the value
            // when that key already exists. The secondary series is still the object created at
            // 305, holding the computed pctD values.
            result.AddOrUpdate(fields.primarySeries.Name, fields.primarySeries, fields.SelectPrimaryByName);
            result.AddOrUpdate(fields.secondarySeries.Name, fields.secondarySeries, fields.SelectSecondaryByName);

            return result;
        }
    }
}
