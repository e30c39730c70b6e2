/*
 * Turns one pair's stored calculation results into the value shown in a single grid column, picked
 * by a TGridColumns member. Before any results exist it serves the cached entry from ColumnValues.
 * Otherwise it requires both AssetA and Actions, then reads the matching field of Results, the
 * pair's bar series, its position state or its update time. Missing sub-results or empty divisors
 * end the call early with a typed zero, an empty string or a flat position. Any exception inside
 * the switch is logged and turned into a null cell.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DataFeed;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using beeHistoricalData;
using lorriTix.Resources.Classes;
using lorriTix.Resources;
using calneVo;
using zalneBex;
using App.Charting;

namespace lorriTix {
  public partial class CointegrationPair :IDisposable{
  
    /// <summary>
    /// Returns a boxed value whose type depends on the column: double, int, string, an alert value
    /// or an AssetActionPosition. Callers must expect both boxed int 0 and boxed double 0d, because
    /// the early returns use 0 for count columns and 0d for money and level columns.
    /// </summary>
    public  object GetMeasureValue(TGridColumns column)
    {
      object valueObject;
      try
      {
        // Without results nothing is computed. The cell shows whatever was last cached for this
        // column in ColumnValues, or null if the column was never cached.
        if (Results == null)
        {
          if (ColumnValues.TryGetValue(column, out object columnValue)) return columnValue;
          return null;
        }
        // Both asset holders must exist, since the symbol, start-date, price and last-bar cases
        // below dereference them without further checks.
        if(AssetA == null || Actions == null) return null;
        // When either selection matches null according to MainRibbonForm.IsSameSelection, the
        // whole row shows blanks rather than partial values.
        if (MainRibbonForm.IsSameSelection<ChartSelection, ChartSelection>(AssetA.selection, null, 804, 768) || MainRibbonForm.IsSameSelection<ChartSelection, ChartSelection>(Actions.selection, null, 902, 930)) return null;
        // Every case either assigns valueObject and breaks to the single return at the end, or
        // returns directly. A direct return skips nothing but that final line, because no finally
        // block exists.
        switch (column)
        {
          // Asset A's name comes from AssetA, while asset B's name comes from the Actions holder.
          // The A and B branches below keep this same pairing.
          case TGridColumns.ASSET_A: valueObject = lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName<SymbolSelection>(AssetA.selection.SymbolSelection, 912, 901); break;
          case TGridColumns.ASSET_B: valueObject = lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName<SymbolSelection>(Actions.selection.SymbolSelection, 586, 607); break;
          case TGridColumns.COINTEGRATION: valueObject = Results.cointegrationFactor; break;
          case TGridColumns.CONFIDENCE_LEVEL: valueObject = Results.approxCointegrationConfidenceLevel; break;
          // LastValueOrDefault is given a fallback per column: 0d for weights, indexed prices,
          // per-asset z-scores and the z-score deviation, but NaN for the spread z-score and
          // R-squared.
          case TGridColumns.ASSET_A_WEIGHT: valueObject = Cointegration.AngleMath.LastValueOrDefault(Results.weight0, 0d); break;
          case TGridColumns.ASSET_B_WEIGHT: valueObject = Cointegration.AngleMath.LastValueOrDefault(Results.weight1, 0d); break;
          // This is the reciprocal of the last beta, with a fallback of 1 so an empty beta shows a
          // ratio of 1. For example, a last beta of 0.5 shows 2. A last beta of 0 gives infinity
          // rather than an exception, because this is double division.
          case TGridColumns.RATIO: valueObject = 1d / Cointegration.AngleMath.LastValueOrDefault(Results.beta, 1d); break;
          case TGridColumns.ASSET_A_INDEXED_PRICE: valueObject = Cointegration.AngleMath.LastValueOrDefault(Results.indexed0, 0d); break;
          case TGridColumns.ASSET_B_INDEXED_PRICE: valueObject = Cointegration.AngleMath.LastValueOrDefault(Results.indexed1, 0d); break;
          case TGridColumns.ESTIMATED_BARS_TO_ZERO: valueObject = Results.halfLife; break;
          case TGridColumns.BARS_FROM_ZERO: valueObject = Results.spreadLastCross; break;
          case TGridColumns.SPREAD_ZERO_CROSSES: valueObject = Results.numCrossings; break;
          case TGridColumns.HISTORICAL_BARS:
            // Both indexed arrays are tested before their Length is read; a missing series shows 0
            // bars.
            if (Results.indexed0 == null) return (0);
            if (Results.indexed1 == null) return (0);
            // The bar count is whatever GetMinimumValue returns for the two indexed series
            // lengths.
            valueObject = lorriTix.Resources.Forms.frmInvalidData.GetMinimumValue(Results.indexed0.Length, (Results.indexed1).Length, 393, 502); 
            break;
          // Each spread extreme is first passed through ComputeAbsoluteValue, and the two results
          // are then combined by GetMaximum. A deep negative minimum can therefore set the
          // divergence as well as a high maximum.
          case TGridColumns.MAX_SPREAD_DIVERGENCE: valueObject = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetMaximum(lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(Results.minSpreadValue, 'ʲ', '˝'), lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(Results.maxSpreadValue, '»', 'Ô'), 612, 571); break;
          case TGridColumns.AVERAGE_SPREAD_CROSSING_INTERVAL: valueObject = Results.averageCrossInterval; break;
          // Falling back to NaN keeps an empty z-score distinguishable from a real value of zero.
          case TGridColumns.ZSCORE_LAST_VALUE: valueObject = Cointegration.AngleMath.LastValueOrDefault(Results.zscore, double.NaN); break;
          case TGridColumns.MAX_ZSCORE: valueObject = Results.maxZScoreValue; break;
          case TGridColumns.MIN_ZSCORE: valueObject = Results.minZScoreValue; break;
          // The optimized and standard backtest cases all guard their own result object, so one
          // missing backtest blanks only its own columns to zero.
          case TGridColumns.OPTIMIZED_PL: if (Results.optimalResult == null) return (0d); valueObject = Results.optimalResult.profitLoss; break;
          case TGridColumns.OPTIMIZED_DRAWDOWN: if (Results.optimalResult == null) return (0d); valueObject = Results.optimalResult.drawDown; break;
          case TGridColumns.OPTIMIZED_UP_LEVEL: if (Results.optimalResult == null) return (0d); valueObject = Results.optimalResult.upLevel; break;
          case TGridColumns.OPTIMIZED_DOWN_LEVEL: if (Results.optimalResult == null) return (0d); valueObject = Results.optimalResult.downLevel; break;
          case TGridColumns.OPTIMIZED_NUM_TRADES: if (Results.optimalResult == null) return (0); valueObject = Results.optimalResult.numTrades; break;
          case TGridColumns.OPTIMIZED_BARS_IN_MARKET: if (Results.optimalResult == null) return (0); valueObject = Results.optimalResult.barsInPosition; break;
          case TGridColumns.STANDARD_PL: if (Results.standardResult == null) return (0d); valueObject = Results.standardResult.profitLoss; break;
          case TGridColumns.STANDARD_DRAWDOWN: if (Results.standardResult == null) return (0d); valueObject = Results.standardResult.drawDown; break;
          case TGridColumns.STANDARD_UP_LEVEL: if (Results.standardResult == null) return (0d); valueObject = Results.standardResult.upLevel; break;
          case TGridColumns.STANDARD_DOWN_LEVEL: if (Results.standardResult == null) return (0d); valueObject = Results.standardResult.downLevel; break;
          case TGridColumns.STANDARD_NUM_TRADES: if (Results.standardResult == null) return (0); valueObject = Results.standardResult.numTrades; break;
          case TGridColumns.STANDARD_BARS_IN_MARKET: if (Results.standardResult == null) return (0); valueObject = Results.standardResult.barsInPosition; break;
          case TGridColumns.ASSET_A_ZSCORE: valueObject = Cointegration.AngleMath.LastValueOrDefault(Results.zscore0, 0d); break;
          case TGridColumns.ASSET_B_ZSCORE: valueObject = Cointegration.AngleMath.LastValueOrDefault(Results.zscore1, 0d); break;
          case TGridColumns.ZSCORE_NUM_CROSSINGS: valueObject = Results.numCrossingsZScore; break;
          case TGridColumns.ZSCORE_DIVERGENCE: valueObject = Results.zscoreDivergence; break;
          case TGridColumns.ZSCORE_LAST_CROSS: valueObject = Results.lastCrossZScore; break;
          case TGridColumns.ZSCORE_AVERAGE_INTERVAL: valueObject = Results.averageCrossIntervalZScore; break;
          case TGridColumns.PROFIT_RATIO:
            if (Results.optimalResult == null) return (0);
            if (Results.standardResult == null) return (0);
            // The ratio is computed only when ComputeAbsoluteValue of the standard profit/loss
            // exceeds double.Epsilon, which avoids dividing by a zero standard result. For
            // example, optimized 150 over standard 100 gives 1.5; otherwise an int 0 is stored.
            if (lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(Results.standardResult.profitLoss, 'ɢ', 'ȍ') > double.Epsilon) valueObject = (Results.optimalResult.profitLoss / Results.standardResult.profitLoss); else valueObject = 0;
            break;
          case TGridColumns.ZSCORE_DIRECTION:
            if (Results.zscore == null) return (0);
            // At least two z-score values are needed to compare the last one with the one before
            // it.
            if (Results.zscore.Length <= 1) return (0);
            // A rising last value gives 1; a value that is equal or falling gives -1. For example,
            // [0.5, 1.2] gives 1, while [1.2, 1.2] gives -1.
            double last = Results.zscore[Results.zscore.Length - 1], last2 = Results.zscore[Results.zscore.Length - 2]; if (last > last2) valueObject = 1; else valueObject = -1;
            break;
          case TGridColumns.ASSET_A_STARTDATE:
            // The first bar, at index 0, is read only when the count from GetSeriesCount is
            // positive. An empty series shows an empty string instead of failing.
            if (lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetSeriesCount<BarSerieInterface>(AssetA.barSeries, '$', 5) > 0)
            {
              DateTime startDateA = ctlSpreadViewStategy.GetBarDate<BarInterface>(lorriTix.Resources.Controls.ctlSpreadViewControl.GetBarItem<BarSerieInterface>(AssetA.barSeries, 0, 89, ':'), '5', 98);
              // The date is formatted with a pattern string decoded at call time; the B branch
              // decodes its own pattern the same way.
              valueObject = SpreadChartControl2.FormatValue<string>(ref startDateA, lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(7, null, 567994269), 'θ', 1021);
            }
            else valueObject = string.Empty;
            break;
          case TGridColumns.ASSET_B_STARTDATE:
            if (lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetSeriesCount<BarSerieInterface>(Actions.barSeries, 'Ų', 339) > 0)
            {
              DateTime startDateB = ctlSpreadViewStategy.GetBarDate<BarInterface>(lorriTix.Resources.Controls.ctlSpreadViewControl.GetBarItem<BarSerieInterface>(Actions.barSeries, 0, 857, '̺'), 'Ν', 970);
              valueObject = SpreadChartControl2.FormatValue<string>(ref startDateB, lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(1, null, 567994267), '\u0008', 77);
            }
            else valueObject = string.Empty;
            break;
          // The last-price lookup is delegated entirely to ComputeLastPriceValue for each asset's
          // bar series.
          case TGridColumns.ASSET_A_LASTPRICE: valueObject = lorriTix.Resources.Forms.frmManualPair.ComputeLastPriceValue<BarSerieInterface>(AssetA.barSeries, 664, 709); break;
          case TGridColumns.ASSET_B_LASTPRICE: valueObject = lorriTix.Resources.Forms.frmManualPair.ComputeLastPriceValue<BarSerieInterface>(Actions.barSeries, 973, 912); break;
          case TGridColumns.RSQUARED: valueObject = Cointegration.AngleMath.LastValueOrDefault(Results.spreadLRRSquared, double.NaN); break;
          // The average trade is profit/loss divided by the trade count, guarded against zero
          // trades. For example, 300 over 4 trades gives 75.
          case TGridColumns.STANDARD_AVG_TRADE: if (Results.standardResult == null) return (0d); if (Results.standardResult.numTrades == 0) return (0d); valueObject = Results.standardResult.profitLoss / Results.standardResult.numTrades; break;
          case TGridColumns.OPTIMIZED_AVG_TRADE: if (Results.optimalResult == null) return (0d); if (Results.optimalResult.numTrades == 0) return (0d); valueObject = (Results.optimalResult.profitLoss / Results.optimalResult.numTrades); break;
          case TGridColumns.STANDARD_NUM_WINNING: if (Results.standardResult == null) return (0); valueObject = Results.standardResult.numWinning; break;
          case TGridColumns.STANDARD_NUM_LOSING: if (Results.standardResult == null) return (0); valueObject = Results.standardResult.numLosing; break;
          case TGridColumns.STANDARD_AVG_WINNING: if (Results.standardResult == null) return (0d); valueObject = Results.standardResult.avgWinning; break;
          case TGridColumns.STANDARD_AVG_LOSING: if (Results.standardResult == null) return (0d); valueObject = Results.standardResult.avgLosing; break;
          case TGridColumns.OPTIMIZED_NUM_WINNING: if (Results.optimalResult == null) return (0); valueObject = Results.optimalResult.numWinning; break;
          case TGridColumns.OPTIMIZED_NUM_LOSING: if (Results.optimalResult == null) return (0); valueObject = Results.optimalResult.numLosing; break;
          case TGridColumns.OPTIMIZED_AVG_WINNING: if (Results.optimalResult == null) return (0d); valueObject = Results.optimalResult.avgWinning; break;
          case TGridColumns.OPTIMIZED_AVG_LOSING: if (Results.optimalResult == null) return (0d); valueObject = Results.optimalResult.avgLosing; break;
          // Casting numTrades to double keeps the division fractional. For example, 7 bars over 2
          // trades gives 3.5, not 3. The guard is <= 0, so a negative count also yields 0d.
          case TGridColumns.STANDARD_AVG_BARS_TRADE: if (Results.standardResult == null) return (0d); if (Results.standardResult.numTrades <= 0) return (0d); valueObject = Results.standardResult.barsInPosition / (double)Results.standardResult.numTrades; break;
          case TGridColumns.OPTIMIZED_AVG_BARS_TRADE: if (Results.optimalResult == null) return (0d); if (Results.optimalResult.numTrades <= 0) return (0d); valueObject = Results.optimalResult.barsInPosition / (double)Results.optimalResult.numTrades; break;
          case TGridColumns.QQPLOT_AVG_DISTANCE: if (Results.qqplot == null) return (0d); valueObject = Results.qqplot.avgDistance; break;
          // The score is quality × cointegrationFactor × 1.1, passed together with 100d to
          // MinimumOfTwo. For example, a quality of 0.8 and a factor of 95 give 83.6.
          case TGridColumns.QQPLOT_QUALITY: if (Results.qqplot == null) return (0d); valueObject = ctlSpreadViewStategy.MinimumOfTwo(100d, ((Results.qqplot).quality * Results.cointegrationFactor) * 1.1, 'ͥ', 882); break;
          case TGridColumns.LAST_RECALC_TIME:
            // This reads LastUpdate.Value without a guard. If no update time is set and the read
            // throws, the catch below logs it and the cell becomes null.
            DateTime lastUpdate = LastUpdate.Value;
            valueObject = SpreadChartControl2.FormatValue<string>(ref lastUpdate, PairChartControl.DecodeString(6, 34843112, 0, typeof(CointegrationMonitorView2.PairUpdateState)), 'Φ', 995);
            break;
          case TGridColumns.ASSET_A_LAST_BAR_DATETIME:
            if (AssetA.barSeries == null) return (string.Empty);
            // The last bar is fetched as an object; the is-test below turns both a null and a
            // non-bar object into an empty string.
            object lastBarA = lorriTix.Resources.Classes.AssetInternalPosition.GetLastBarItem<BarSerieInterface>(AssetA.barSeries, '˷', 759);
            if (lastBarA is BarInterface)
            {
              DateTime lastBarDateA = ctlSpreadViewStategy.GetBarDate<BarInterface>((BarInterface)lastBarA, 'ǭ', 442);
              valueObject = SpreadChartControl2.FormatValue<string>(ref lastBarDateA, lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415459, 8), '\u0096', 211);
            }
            else valueObject = string.Empty;
            break;
          case TGridColumns.ASSET_B_LAST_BAR_DATETIME:
            if (Actions.barSeries == null) return (string.Empty);
            object lastBarB = lorriTix.Resources.Classes.AssetInternalPosition.GetLastBarItem<BarSerieInterface>(Actions.barSeries, 'Ô', 212);
            // Here the object is cast before the null test. A null bar gives an empty string,
            // while an object of another type throws, and the catch turns that into a logged null.
            if ((BarInterface)lastBarB != null)
            {
              DateTime lastBarDateB = ctlSpreadViewStategy.GetBarDate<BarInterface>((BarInterface)lastBarB, '\u0012', 69);
              valueObject = SpreadChartControl2.FormatValue<string>(ref lastBarDateB, lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415470, 5), 'Ė', 339);
            }
            else valueObject = string.Empty;
            break;
          case TGridColumns.PAIR_RECALC_STATUS:
            // Pairs marked IsStatic are judged only by their last-bars warning flag: GetAlertColor
            // when it is set, otherwise the value from ZScoreBacktestResult.Ⴅ.
            if (IsStatic)
            {
              if (Results != null)
              {
                // Results was already checked above, so this branch reads the warning flag stored
                // in the results.
                if (Results.historicalDataLastBarsWarning) valueObject = BinaryIoExtensions.GetAlertColor(168, 'Ö');
                else valueObject = ZScoreBacktestResult.Ⴅ('Ë', 249);
              }
              else
              {
                if (HistoricalLastBarsWarning) valueObject = BinaryIoExtensions.GetAlertColor(906, 'ϴ');
                else valueObject = ZScoreBacktestResult.Ⴅ('Ë', 249);
              }
            }
            else
            {
              // The elapsed time is the current UTC time from GetUtcNow measured against
              // LastUpdate. For example, with a RowIndex of 60000 the threshold is 66000 ms, so 70
              // seconds since the last update gets the alert value.
              TimeSpan sinceUpdate = lorriTix.Resources.Controls.ctlSpreadViewTechnical.GetTimeSpanBetween(TALNOTIXResult.GetUtcNow(618, 558), LastUpdate.Value, 49, 'F');
              // A live pair is flagged when the time since its last update exceeds 1.1 times
              // PairState.RowIndex in milliseconds. The 10% margin keeps a recalculation that is only
              // slightly late from being flagged.
              if (Resources.Controls.ctlSpreadViewStatistical.GetTotalMilliseconds(ref sinceUpdate, 'ķ', 373) > PairState.RowIndex * 1.1) valueObject = BinaryIoExtensions.GetAlertColor(210, '¬');
              else valueObject = ZScoreBacktestResult.Ⴅ('ţ', 337);
            }
            break;
          case TGridColumns.ZSCORE_STANDARD_DEVIATION: valueObject = Cointegration.AngleMath.LastValueOrDefault(Results.zscoreStdDev, 0d); break;
          case TGridColumns.STANDARD_PL_STDDEV: if (Results.standardResult == null) return (0d); valueObject = Results.standardResult.plStdDev; break;
          case TGridColumns.OPTIMIZED_PL_STDDEV: if (Results.optimalResult == null) return (0d); valueObject = Results.optimalResult.plStdDev; break;
          // Position columns depend only on AssetsActions. Without it the position shows Flat and
          // the P/L percentages show 0d.
          case TGridColumns.CURRENT_POSITION: if (AssetsActions == null) return (AssetActionPosition.Flat); valueObject = AssetsActions.CurrentPosition; break;
          case TGridColumns.CURRENT_A_PL_PERCENT: if (AssetsActions == null) return (0d); valueObject = AssetsActions.CurrentAssetAPLPercent; break;
          case TGridColumns.CURRENT_B_PL_PERCENT: if (AssetsActions == null) return (0d); valueObject = AssetsActions.CurrentAssetBPLPercent; break;
          case TGridColumns.CURRENT_TOTAL_PL_PERCENT: if (AssetsActions == null) return (0d); valueObject = AssetsActions.CurrentTotalPLPercent; break;
          // Columns with no case here show null rather than raising an error.
          default: return null;
        }
      }
       catch (Exception ex)
        {
          // Errors from any case, including the helper calls, are logged here and never propagate
          // to the grid.
          Logger.Overspread.Error(ex);
          valueObject = null;
        }

        // Only cases that break reach this line; a null from the catch shows as an empty cell.
        return valueObject;
      }
  }
 }
