// Missing from the source: the fixed-period averages and regression that the per-bar (Variable) overloads and the
// indicators call, the moving-average type codes and the regression output names, written from their callers.
using System;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
    public enum MAType
    {
        SMA = Constants.SIMPLE, EMA = Constants.EXPONENTIAL, TSMA = Constants.TIME_SERIES, VAR = Constants.VARIABLE, TMA = Constants.TRIANGULAR,
        WIS = Constants.WEIGHTED, VMA = Constants.VOLATILITY, WWIS = Constants.WILDER, DEMA = Constants.DEMA, TEMA = Constants.TEMA
    }

    public enum RegressionField { TimeSeriesForecast }

    public static partial class TechnicalAnalysis
    {
        public static TaSdkField SimpleMovingAverage(TaSdkField source, int periods) { return SimpleMovingAverage(source, periods, string.Empty); }

        public static TaSdkField SimpleMovingAverage(TaSdkField source, int periods, int startIndex) { return SimpleMovingAverage(source, periods, string.Empty, startIndex); }

        public static TaSdkField SimpleMovingAverage(TaSdkField source, int periods, string name, int startIndex = 0)
        {
            int length = source.DataLength;
            var result = new TaSdkField(length, name);
            if (!TryCompareBars(periods, 1, length, true)) return result;
            double sum = 0;
            for (int i = 0; i < length; i++)
            {
                sum += source.Data[i];
                if (i >= periods) sum -= source.Data[i - periods];
                if (i >= periods - 1 && i >= startIndex) result.Data[i] = sum / periods;
            }
            return result;
        }

        public static TaSdkField ExponentialMovingAverage(TaSdkField source, int periods) { return ExponentialMovingAverage(source, periods, string.Empty); }

        public static TaSdkField ExponentialMovingAverage(TaSdkField source, int periods, int startIndex) { return ExponentialMovingAverage(source, periods, string.Empty, startIndex); }

        public static TaSdkField ExponentialMovingAverage(TaSdkField source, int periods, string name, int startIndex = 0)
        {
            int length = source.DataLength;
            var result = new TaSdkField(length, name);
            if (!TryCompareBars(periods, 1, length, true)) return result;
            // Seeded with the simple average of the first window, then smoothed by 2 / (periods + 1).
            double alpha = 2.0 / (periods + 1), ema = 0;
            for (int i = 0; i < periods; i++) ema += source.Data[i];
            ema /= periods;
            for (int i = periods - 1; i < length; i++)
            {
                if (i >= periods) ema += alpha * (source.Data[i] - ema);
                if (i >= startIndex) result.Data[i] = ema;
            }
            return result;
        }

        public static TaSdkField WeightedMovingAverage(TaSdkField source, int periods) { return WeightedMovingAverage(source, periods, string.Empty); }

        public static TaSdkField GetMAByType(TaSdkField source, int periods, int maType) { return GetMAByType(source, periods, maType, string.Empty); }

        public static TaSdkField GetMAByType(TaSdkField source, int periods, int maType, string name)
        {
            return GetMAByType(source, new Variable() { Value = periods }, maType, name);
        }

        /// <summary>
        /// Least-squares line over each window of periods bars ending at the bar: the line's value at the bar, its
        /// intercept, slope, r-squared and the value it forecasts for the next bar, named as the per-bar overload reads them.
        /// </summary>
        public static ConcurrentDictionary<string, TaSdkField> Regression(TaSdkField source, int periods)
        {
            int length = source.DataLength;
            var curve = new TaSdkField(length, Engine.TradeSimulator2.DecodeStringFromCharKey('\u008B', 642964815, 6), 0);
            var intercept = new TaSdkField(length, BacktestErrorArgs.ResolveCachedText(1, null, 1371957014, 9L), 0);
            var slope = new TaSdkField(length, Engine.TradeSimulator.DecodeLookup(1743619833, null, 1), 0);
            var rSquared = new TaSdkField(length, Engine.ScriptState.DecodeString(typeof(BoundedCopyCalculator), 1, 1652895778, null), 0);
            var forecast = new TaSdkField(length, Engine.TradeSimulator2.DecodeStringFromCharKey('A', 642964819, 2), 0);
            var toReturn = new ConcurrentDictionary<string, TaSdkField>();
            foreach (var field in new[] { curve, intercept, slope, rSquared, forecast })
                toReturn[field.Name] = field;
            if (!TryCompareBars(periods, 2, length, true)) return toReturn;
            double sumX = periods * (periods - 1) / 2.0, sumXX = (periods - 1) * periods * (2.0 * periods - 1) / 6.0;
            for (int i = periods - 1; i < length; i++)
            {
                double sumY = 0, sumXY = 0, sumYY = 0;
                for (int x = 0; x < periods; x++)
                {
                    double y = source.Data[i - periods + 1 + x];
                    sumY += y; sumXY += x * y; sumYY += y * y;
                }
                double divisor = periods * sumXX - sumX * sumX;
                double b = (periods * sumXY - sumX * sumY) / divisor;
                double a = (sumY - b * sumX) / periods;
                double r = periods * sumYY - sumY * sumY;
                slope.Data[i] = b;
                intercept.Data[i] = a;
                curve.Data[i] = a + b * (periods - 1);
                forecast.Data[i] = a + b * periods;
                rSquared.Data[i] = r > 0 ? (periods * sumXY - sumX * sumY) * (periods * sumXY - sumX * sumY) / (divisor * r) : 0;
            }
            return toReturn;
        }
    }
}
