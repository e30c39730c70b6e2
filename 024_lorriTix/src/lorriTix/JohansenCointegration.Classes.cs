/*
 * Holds the outputs of a two-series cointegration analysis: scalar statistics, per-bar arrays such
 * as spread, z-score and indicator series, and nested TALNOTIX, PACF, Q-Q and backtest results.
 * The default constructor leaves the arrays null and gives the nested analysis objects empty
 * instances. The copy constructor builds a separate instance from another one. It duplicates
 * arrays with LINQ ToArray and passes nested results through their own copy constructors, so the
 * copied arrays and nested objects are new rather than shared with the source.
 */
using System;
using System.Linq;

namespace lorriTix
{
	public partial class JohansenCointegrationResults
	{
		public double			approxCointegrationConfidenceLevel;
		public double			averageCrossInterval;
		public double			averageCrossIntervalZScore;
		public double[]			beta;
		public double			cointegrationFactor;
		/// <summary>
		/// Starts as an empty instance rather than null, so a default-constructed result already
		/// has TALNOTIX, PACF and qqplot objects to read.
		/// </summary>
		public TALNOTIXResult		TALNOTIX = new TALNOTIXResult();
		/// <summary>
		/// Starts at -1 rather than 0, and the copy constructor keeps this value when given null.
		/// </summary>
		public int			cointegrationRow = -1;
		/// <summary>
		/// Starts at 1.0 rather than the zero a double field would get, and a null source in the
		/// copy constructor leaves it at 1.0.
		/// </summary>
		public double			cointegrationDivisor = 1.0;
		public System.DateTime[]	dates;
		public double			halfLife;
		public bool			historicalDataLastBarsWarning;
		public bool			historicalDataWarning;
		public double[]			indexed0;
		public double[]			indexed1;
		public int			lastCrossZScore;
		public double			lastZScoreValue;
		public double[]			leadSineWave;
		public double[]			macd;
		public double[]			macdSignal;
		public double[]			macdHistogram;
		public double			maxSpreadValue;
		public double			maxZScoreValue;
		public double			meanReversionCoefficient;
		public double			minSpreadValue;
		public double			minZScoreValue;
		public int			numCrossings;
		public int			numCrossingsZScore;
		/// <summary>
		/// Unlike TALNOTIX, PACF and qqplot, the two backtest results have no initializer, so a
		/// default-constructed instance holds null here and in standardResult.
		/// </summary>
		public ZScoreBacktestResult	optimalResult;
		public TALNOTIXResult		PACF = new TALNOTIXResult();
		public QQResult			qqplot = new QQResult();
		public double[]			rsi;
		public double			serie0Ratio;
		public double			serie1Ratio;
		public double[]			sineWave;
		public double[]			spread;
		public double[]			spreadAverage;
		public double			spreadDivergence;
		public double			spreadExtendOnCrossInterval;
		public int			spreadLastCross;
		public double[]			spreadLRForecast;
		public double[]			spreadLRIntercept;
		public double[]			spreadLRRSquared;
		public double			spreadLRRSquaredCritical;
		public double[]			spreadLRSlope;
		public double[]			spreadStandardDeviation;
		public double[]			spreadVariance;
		public ZScoreBacktestResult	standardResult;
		public double[]			stochasticRsi;
		public double[]			weight0;
		public double[]			weight1;
		public double[]			zscore;
		public double[]			zscore0;
		public double[]			zscore1;
		public double[]			zscoreAverage;
		public double			zscoreDivergence;
		public double			zscoreExtendOnCrossInterval;
		public double[]			zscoreStdDev;

		/// <summary>
		/// Leaves every array and both backtest results null. Only cointegrationRow,
		/// cointegrationDivisor and the three nested analysis objects get non-default values, and
		/// those come from their initializers.
		/// </summary>
		public				JohansenCointegrationResults()
		{
		}
		/// <summary>
		/// Copies rhs field by field: scalars by assignment, arrays through ToArray, which
		/// allocates a new array with the same elements, and nested results through newly
		/// constructed instances.
		/// </summary>
		public				JohansenCointegrationResults(JohansenCointegrationResults rhs)
		{
			// A null source yields the same state as the default constructor, because the field
			// initializers have already run before this check.
			if (rhs == null)
			{
				return;
			}
			this.cointegrationRow = rhs.cointegrationRow;
			this.cointegrationFactor = rhs.cointegrationFactor;
			this.cointegrationDivisor = rhs.cointegrationDivisor;
			this.serie0Ratio = rhs.serie0Ratio;
			this.serie1Ratio = rhs.serie1Ratio;
			this.halfLife = rhs.halfLife;
			this.meanReversionCoefficient = rhs.meanReversionCoefficient;
			this.approxCointegrationConfidenceLevel = rhs.approxCointegrationConfidenceLevel;
			// Each array is copied only when present, because ToArray on a null array throws. A
			// null array in rhs therefore stays null here. Since double and DateTime are value
			// types, the new arrays share no element storage with rhs.
			if (rhs.dates != null)
			{
				this.dates = rhs.dates.ToArray();
			}
			if (rhs.indexed0 != null)
			{
				this.indexed0 = rhs.indexed0.ToArray();
			}
			if (rhs.indexed1 != null)
			{
				this.indexed1 = rhs.indexed1.ToArray();
			}
			if (rhs.spread != null)
			{
				this.spread = rhs.spread.ToArray();
			}
			if (rhs.zscore != null)
			{
				this.zscore = rhs.zscore.ToArray();
			}
			if (rhs.zscore0 != null)
			{
				this.zscore0 = rhs.zscore0.ToArray();
			}
			if (rhs.zscore1 != null)
			{
				this.zscore1 = rhs.zscore1.ToArray();
			}
			if (rhs.zscoreAverage != null)
			{
				this.zscoreAverage = rhs.zscoreAverage.ToArray();
			}
			if (rhs.zscoreStdDev != null)
			{
				this.zscoreStdDev = rhs.zscoreStdDev.ToArray();
			}
			if (rhs.beta != null)
			{
				this.beta = rhs.beta.ToArray();
			}
			if (rhs.weight0 != null)
			{
				this.weight0 = rhs.weight0.ToArray();
			}
			if (rhs.weight1 != null)
			{
				this.weight1 = rhs.weight1.ToArray();
			}
			if (rhs.spreadAverage != null)
			{
				this.spreadAverage = rhs.spreadAverage.ToArray();
			}
			if (rhs.spreadVariance != null)
			{
				this.spreadVariance = rhs.spreadVariance.ToArray();
			}
			if (rhs.spreadStandardDeviation != null)
			{
				this.spreadStandardDeviation = rhs.spreadStandardDeviation.ToArray();
			}
			if (rhs.spreadLRForecast != null)
			{
				this.spreadLRForecast = rhs.spreadLRForecast.ToArray();
			}
			if (rhs.spreadLRIntercept != null)
			{
				this.spreadLRIntercept = rhs.spreadLRIntercept.ToArray();
			}
			if (rhs.spreadLRSlope != null)
			{
				this.spreadLRSlope = rhs.spreadLRSlope.ToArray();
			}
			if (rhs.spreadLRRSquared != null)
			{
				this.spreadLRRSquared = rhs.spreadLRRSquared.ToArray();
			}
			// Unlike its neighbours this is a scalar, so it is assigned directly without a null
			// check.
			this.spreadLRRSquaredCritical = rhs.spreadLRRSquaredCritical;
			if (rhs.sineWave != null)
			{
				this.sineWave = rhs.sineWave.ToArray();
			}
			if (rhs.leadSineWave != null)
			{
				this.leadSineWave = rhs.leadSineWave.ToArray();
			}
			if (rhs.macd != null)
			{
				this.macd = rhs.macd.ToArray();
			}
			if (rhs.macdSignal != null)
			{
				this.macdSignal = rhs.macdSignal.ToArray();
			}
			if (rhs.macdHistogram != null)
			{
				this.macdHistogram = rhs.macdHistogram.ToArray();
			}
			if (rhs.rsi != null)
			{
				this.rsi = rhs.rsi.ToArray();
			}
			if (rhs.stochasticRsi != null)
			{
				this.stochasticRsi = rhs.stochasticRsi.ToArray();
			}
			// The range, crossing-count and divergence statistics for both the spread and the
			// z-score are plain values and are copied as they stand.
			this.maxSpreadValue = rhs.maxSpreadValue;
			this.minSpreadValue = rhs.minSpreadValue;
			this.spreadDivergence = rhs.spreadDivergence;
			this.numCrossings = rhs.numCrossings;
			this.averageCrossInterval = rhs.averageCrossInterval;
			this.spreadExtendOnCrossInterval = rhs.spreadExtendOnCrossInterval;
			this.spreadLastCross = rhs.spreadLastCross;
			this.maxZScoreValue = rhs.maxZScoreValue;
			this.minZScoreValue = rhs.minZScoreValue;
			this.lastZScoreValue = rhs.lastZScoreValue;
			this.numCrossingsZScore = rhs.numCrossingsZScore;
			this.lastCrossZScore = rhs.lastCrossZScore;
			this.zscoreDivergence = rhs.zscoreDivergence;
			this.averageCrossIntervalZScore = rhs.averageCrossIntervalZScore;
			this.zscoreExtendOnCrossInterval = rhs.zscoreExtendOnCrossInterval;
			// Each nested result is rebuilt through its own copy constructor, so this copy does
			// not share TALNOTIX, PACF, qqplot or backtest objects with rhs.
			this.TALNOTIX = new TALNOTIXResult(rhs.TALNOTIX);
			this.PACF = new TALNOTIXResult(rhs.PACF);
			this.qqplot = new QQResult(rhs.qqplot);
			// The backtest results are wrapped in new instances even though these fields can be
			// null in rhs, as they are after default construction. How a null argument is handled
			// rests with the ZScoreBacktestResult constructor.
			this.optimalResult = new ZScoreBacktestResult(rhs.optimalResult);
			this.standardResult = new ZScoreBacktestResult(rhs.standardResult);
		}
	}
}
