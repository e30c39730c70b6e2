/*
 * Fits the secondary Y axis of two charts to their data. UpdateAxisRange merges the enabled series
 * of the simulation result chart (each measured by TryGetSeriesRange) with three reference values
 * from simulationState and CachedValue. RefreshSimulationBands refills priceChart's first series
 * from the simulator, moves three strip lines to those reference values and fits its axis in a
 * similar way. Both pad the range by 5%, clamp the lower bound at zero, fall back to NaN bounds
 * when no usable range is found, and set a label format ending in ColumnCount zeros.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace IxroLio.Tools
{
public partial class ctlMontecarlo : UserControl
{
      private void UpdateAxisRange()
      {
         Chart chart = simulationState.ResultChart;
         // The default format applies when ColumnCount is zero; otherwise a looked-up prefix plus
         // one '0' per column is used, so ColumnCount 3 appends "000".
         string format = GetCachedString( 6, 2, 300327535 );
         if ( simulationState.ColumnCount > 0 )
         {
            format = frmVolatilityCalculator.LookupString( typeof( PremiumIntelligenceUi.SymbolGridControl.ChainDisplayClosure ), 6, 518045613 ) +
                     new string( '0', simulationState.ColumnCount );
         }
         chart.ChartAreas[0].AxisY2.LabelStyle.Format = format;

         // Starting at opposite infinities lets the first contributing value set both bounds; if
         // nothing contributes, maximum > minimum fails below and the axis reverts to NaN bounds.
         double minimum = double.PositiveInfinity;
         double maximum = double.NegativeInfinity;
         foreach ( Series series in chart.Series )
         {
            double seriesMinimum;
            double seriesMaximum;
            // Null and disabled series are skipped, so hidden series do not stretch the axis.
            if ( series != null && series.Enabled && TryGetSeriesRange( series, out seriesMinimum, out seriesMaximum ) )
            {
               minimum = Math.Min( minimum, seriesMinimum );
               maximum = Math.Max( maximum, seriesMaximum );
            }
         }

         // Each reference value that passes IsValidPrice widens the range so that it falls inside
         // the axis.
         if ( frmOptionEvaluator.IsValidPrice( simulationState.MinimumValue, 242, 223 ) )
         {
            minimum = Math.Min( minimum, simulationState.MinimumValue );
            maximum = Math.Max( maximum, simulationState.MinimumValue );
         }
         if ( frmOptionEvaluator.IsValidPrice( simulationState.StepSize, 619, 582 ) )
         {
            minimum = Math.Min( minimum, simulationState.StepSize );
            maximum = Math.Max( maximum, simulationState.StepSize );
         }
         if ( frmOptionEvaluator.IsValidPrice( CachedValue, 435, 414 ) )
         {
            minimum = Math.Min( minimum, CachedValue );
            maximum = Math.Max( maximum, CachedValue );
         }

         // The strict comparison sends a zero-width range, where every value is equal, to the NaN
         // branch instead of producing an empty axis span.
         if ( frmOptionEvaluator.IsValidPrice( minimum, 195, 238 ) &&
              frmOptionEvaluator.IsValidPrice( maximum, 152, 181 ) &&
              maximum > minimum )
         {
            // For example, 90..110 gives a margin of 1 and an axis of 89..111, while 1..41 gives a
            // margin of 2 and a lower bound of -1 that is clamped to 0.
            double margin = ( maximum - minimum ) * 0.05D;
            maximum += margin;
            minimum -= margin;
            if ( minimum < 0.0D )
            {
               minimum = 0.0D;
            }
            chart.ChartAreas[0].AxisY2.Minimum = minimum;
            chart.ChartAreas[0].AxisY2.Maximum = maximum;
         }
         else
         {
            // NaN bounds let the chart scale this axis itself.
            chart.ChartAreas[0].AxisY2.Minimum = double.NaN;
            chart.ChartAreas[0].AxisY2.Maximum = double.NaN;
         }
      }
      /// <summary>
      /// The lower and upper bounds come from different filters and selectors, so each bound is
      /// computed over its own subset of points.
      /// </summary>
      private static bool TryGetSeriesRange( Series series, out double chartLowerYV, out double chartUpperYV )
      {
         chartLowerYV = double.PositiveInfinity;
         chartUpperYV = double.NegativeInfinity;
         if ( series == null || series.Points.Count < 1 )
         {
            return false;
         }
         // Points that fail the filter are skipped; if none pass, false is returned, so callers
         // only get true when at least one point survives.
         if ( !series.Points.Any( Callbacks.Instance.IsValidPoint ) || !series.Points.Any( Callbacks.Instance.MarkValid ) )
         {
            return false;
         }
         // The Any checks above guarantee that Min and Max never run on an empty sequence, which
         // would throw.
         chartLowerYV = series.Points.Where( Callbacks.Instance.IsValidPoint ).Select( Callbacks.Instance.MinValue ).Min();
         chartUpperYV = series.Points.Where( Callbacks.Instance.MarkValid ).Select( Callbacks.Instance.MaxValue ).Max();
         return true;
      }
      private void RefreshSimulationBands()
      {
         // These lookups sit outside the try, so priceChart must hold a series and three strip
         // lines on AxisY2, or the exception escapes uncaught.
         Series series = priceChart.Series[0];
         StripLine item = priceChart.ChartAreas[0].AxisY2.StripLines[0];
         StripLine item2 = priceChart.ChartAreas[0].AxisY2.StripLines[1];
         StripLine stripLine = priceChart.ChartAreas[0].AxisY2.StripLines[2];
         try
         {
            // ResumeUpdates in the finally block runs on the early returns too, which leave the
            // series empty.
            series.Points.SuspendUpdates();
            series.Points.Clear();
            if ( simulator == null || CachedValue < double.Epsilon || simulationState.StepSize < double.Epsilon )
            {
               return;
            }
            double[] prices = PremiumIntelligenceData.GetSimulatedPrices( simulator, 26, 1 );
            if ( prices == null || prices.Length < 1 )
            {
               return;
            }
            foreach ( double price in prices )
            {
               series.Points.Add( price );
            }

            item.IntervalOffset = simulationState.MinimumValue;
            item2.IntervalOffset = simulationState.StepSize;
            stripLine.IntervalOffset = CachedValue;

            double minimum = 0.0D;
            double maximum = 0.0D;
            // After this call, CachedValue can only lower the minimum and StepSize can only raise
            // the maximum.
            ProbabilityMapCalculator.GetPriceExtremes( simulator, ref minimum, ref maximum, 27, 4 );
            if ( !double.IsNaN( CachedValue ) && !double.IsInfinity( CachedValue ) && CachedValue > double.Epsilon )
            {
               minimum = Math.Min( minimum, CachedValue );
            }
            if ( !double.IsNaN( simulationState.StepSize ) && !double.IsInfinity( simulationState.StepSize ) &&
                 simulationState.StepSize > double.Epsilon )
            {
               maximum = Math.Max( maximum, simulationState.StepSize );
            }

            // Unlike UpdateAxisRange, equal bounds are accepted here, and the margin is then zero.
            if ( frmOptionEvaluator.IsValidPrice( minimum, 145, 188 ) &&
                 frmOptionEvaluator.IsValidPrice( maximum, 657, 700 ) &&
                 !( minimum > maximum ) )
            {
               double margin = ( maximum - minimum ) * 0.05D;
               maximum += margin;
               minimum -= margin;
               if ( minimum < 0.0D )
               {
                  minimum = 0.0D;
               }
               priceChart.ChartAreas[0].AxisY2.Minimum = minimum;
               priceChart.ChartAreas[0].AxisY2.Maximum = maximum;
            }
            else
            {
               priceChart.ChartAreas[0].AxisY2.Minimum = double.NaN;
               priceChart.ChartAreas[0].AxisY2.Maximum = double.NaN;
            }

            string format = GetCachedString( 8, 8, 300327521 );
            if ( simulationState.ColumnCount > 0 )
            {
               // ColumnCount zeros follow a decoded suffix appended to the cached format.
               format = format + PremiumIntelligenceUi.SymbolGridControl.DecodeString( 151283251, 2, 12 ) +
                        new string( '0', simulationState.ColumnCount );
            }
            priceChart.ChartAreas[0].AxisY2.LabelStyle.Format = format;
         }
         catch ( Exception value )
         {
            // Errors are logged and not rethrown, so the chart keeps whatever state it reached.
            Logger.Iceberg.Error( value );
         }
         finally
         {
            series.Points.ResumeUpdates();
         }
      }
}
}
