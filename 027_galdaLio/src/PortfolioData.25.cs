/*
 * Projects the strategies' underlyings forward in time and returns the set of simulation dates
 * taken from the projected reference series. The first pass finds the strategy whose main
 * underlying ID matches the reference, projects its daily history with the chosen trend and
 * volatility change, and measures the projection's percentage move. The second pass projects each
 * other strategy's underlying with usable history, using either its own trend or the reference
 * move depending on correlation, and swaps the result in as its history. Each strategy reached in
 * either pass is set to what-if mode with theoreticals on, and its extensions are removed and
 * disposed. Any failed check returns null, and an exception is logged and also yields null.
 */
namespace galdaLio
{
   #region Using Directives
using beeCorrelation;
using zalneBex;
using beeUI;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Math;

#endregion Using Directives




   /// <summary>
   /// Portfolio Data class
   /// </summary>
   public partial class PortfolioData : IDisposable
{
   /// <summary>
   /// Builds the set of simulation dates and projects the underlyings of the strategies.
   /// </summary>
   /// <param name="p_parameters">The simulation parameters.</param>
   /// <param name="p_progressForm">The progress form.</param>
   /// <returns></returns>
   HashSet<DateTime> BuildSimulationDateSet(PortfolioSimulationParameters p_parameters, ref frmProgress p_progressForm)
   {
      HashSet<DateTime> l_refDates = null;
      try
      {
         if (p_parameters == null)
            return null;

         if (string.IsNullOrEmpty(p_parameters.ReferenceUnderlying))
            return null;

         // The horizon runs from today to the end date in calendar days and is scaled by 5/7 to
         // approximate business days. For example, 70 calendar days gives 50, and an end date in
         // the past gives a negative count.
         TimeSpan l_span = p_parameters.EndDate.Date - DateTime.Now.Date;
         int l_businessDays = (int)Round(l_span.TotalDays);
         l_businessDays = (int)Round(l_businessDays * 5d / 7d);

         PeriodicityPair l_periodicity = new PeriodicityPair(Periodicity.Daily, 1);

         int l_periodicityID = l_periodicity.GetHashCode();

         galdaLio.Security l_referenceUnderlying = null;

         DataFeed.BarSerie l_BarSerieResult = null;
         Array l_inputValues = null;
         Array l_adjustmentValues = null;
         // The trend stays at 1 only if the reference projection starts at zero, because the
         // percentage calculation below is then skipped.
         double l_trend = 1;

         var l_strats = strategyContexts;

         // Only the first strategy whose main underlying ID string equals the reference setting is
         // used, because the loop breaks after it. If none matches, the reference stays null and
         // the checks after the loop return null.
         foreach (var l_strategy1 in l_strats)
         {
            var l_strategy = l_strategy1.Value;

            if (l_strategy == null)
               continue;

            if (l_strategy.UserDefinedMainUnderlying == null)
               continue;

            if (l_strategy.UserDefinedMainUnderlying.Symbol == null)
               continue;

            if (l_strategy.UserDefinedMainUnderlying.ID.ToString() != p_parameters.ReferenceUnderlying)
               continue;

            l_referenceUnderlying = l_strategy.UserDefinedMainUnderlying;

            int l_tickID = (l_referenceUnderlying as Underlying).Symbol.TickID;
            var l_tmpTrend = 0.0;

            // Trend modes other than these two leave the trend at 0. In Individual mode, a symbol
            // missing from the dictionary falls back to 0.5.
            switch (p_parameters.TrendMode)
            {
               case PortfolioSimulationTrendMode.Single: l_tmpTrend = p_parameters.SingleTrend; break;
               case PortfolioSimulationTrendMode.Individual: if (!p_parameters.IndividualTrend.TryGetValue((l_referenceUnderlying as Underlying).Symbol.ToString(), out l_tmpTrend)) l_tmpTrend = 0.5; break;
            }

            var l_barSerie = (l_referenceUnderlying as Underlying).HistoricalData
               .ProcessTrendOnUnderlying(l_businessDays, l_tmpTrend, p_parameters.VolatilityChange, l_periodicityID, l_tickID, false);

            if ((l_barSerie as DataFeed.BarSerie) == null)
               return null;

            l_BarSerieResult = l_barSerie as DataFeed.BarSerie;
            l_inputValues = l_BarSerieResult.AdjustedClose(-1);
            l_adjustmentValues = (l_barSerie as DataFeed.BarSerie).TimeArray(-1);

            // The projection must produce a double array of closes and a DateTime array of equal
            // length with at least two points, or the whole method returns null.
            if (!(l_inputValues is double[]))
               return null;

            if (!(l_adjustmentValues is DateTime[]))
               return null;

            if ((l_inputValues as double[]).Length != (l_adjustmentValues as DateTime[]).Length)
               return null;

            if ((l_inputValues as double[]).Length < 2)
               return null;

            // The move is the percentage change from the first to the last projected close. For
            // example, 100 rising to 110 gives 10.
            if (Abs((l_inputValues as double[])[0]) > double.Epsilon)
               l_trend = (l_inputValues as double[])[(l_inputValues as double[]).Length - 1] * 100 / (l_inputValues as double[])[0] - 100;

            l_strategy.Settings.WHATIF = true;
            l_strategy.Settings.DisableTheoreticals = false;

            // The extensions are copied with ToList so that removing them does not change the
            // collection being enumerated.
            foreach (var l_extension in l_strategy.Extensions.ToList())
            {
               l_strategy.RemoveExtension(l_extension);
               l_extension.Dispose();
            }

            break;
         }

         Underlying l_reference = l_referenceUnderlying as Underlying;

         if (l_reference == null)
            return null;

         if (l_reference.HistoricalData == null)
            return null;

         if (l_reference.HistoricalData.Count() < 1)
            return null;

         foreach (var l_strategy in strategyContexts)
         {
            if (l_strategy.Value == null)
               continue;

            if (l_strategy.Value.Settings == null)
               continue;

            if (l_strategy.Value.UserDefinedMainUnderlying == null)
               continue;

            if ((l_strategy.Value.UserDefinedMainUnderlying.HistoricalData) == null)
               continue;

            if (l_strategy.Value.UserDefinedMainUnderlying.HistoricalData.Count() < 1)
               continue;

            // The reference underlying is skipped by reference equality, so it is not projected a
            // second time.
            if ((object)l_strategy.Value.UserDefinedMainUnderlying == l_referenceUnderlying)
               continue;

            BarInterface l_bar = l_strategy.Value.UserDefinedMainUnderlying.HistoricalData.Last();

            if (l_bar == null)
               continue;

            // Correlation is measured against the reference's history before the projected bars
            // are appended at the end. This keeps each strategy's result independent of the
            // projection.
            double l_over = CorrelationGetManager.CalculateDynamicCorrelation(
               new CorrelationPair(CorrelationType.Underlying, CorrelationSubType.Trend, l_strategy.Value.UserDefinedMainUnderlying.HistoricalData, l_reference.HistoricalData), 0);

            int l_uId = l_strategy.Value.UserDefinedMainUnderlying.Symbol != null
               ? l_strategy.Value.UserDefinedMainUnderlying.Symbol.TickID
               : -1;

            var l_sVar = 0.0;

            switch (p_parameters.TrendMode)
            {
               case PortfolioSimulationTrendMode.Single: l_sVar = p_parameters.SingleTrend; break;
               case PortfolioSimulationTrendMode.Individual:

                  // Same 0.5 fallback as for the reference, also used when the underlying has no
                  // symbol.
                  if (l_strategy.Value.UserDefinedMainUnderlying.Symbol == null || !p_parameters.IndividualTrend.TryGetValue(l_strategy.Value.UserDefinedMainUnderlying.Symbol.ToString(), out l_sVar))
                     l_sVar = 0.5;
                  break;
            }

            object l_tmpS = null;

            // With absolute correlation below 0.4, the underlying follows its own configured
            // trend. Otherwise it takes the reference's percentage move, negated when the
            // correlation is negative. For example, a correlation of -0.6 with a reference move of
            // 10 gives -10.
            if (Abs(l_over) < 0.4)

               l_tmpS = (l_strategy.Value.UserDefinedMainUnderlying.HistoricalData
                     .ProcessTrendOnUnderlying(l_businessDays, l_sVar, p_parameters.VolatilityChange, l_periodicityID, l_uId, true));

            else
            {
               l_sVar = l_trend;

               if (Sign(l_over) < 0)
                  l_sVar = -l_sVar;

               l_tmpS = (l_strategy.Value.UserDefinedMainUnderlying.HistoricalData
                  .ProcessTrendOnUnderlying(l_businessDays, l_sVar, p_parameters.VolatilityChange, l_periodicityID, l_uId, true));
            }

            // If the projection is not a BarSerie, the cast yields null and null is passed as the
            // new history.
            l_strategy.Value.UserDefinedMainUnderlying.SetHistoricalData(l_tmpS as DataFeed.BarSerie, null);
            l_strategy.Value.Settings.WHATIF = true;
            l_strategy.Value.Settings.DisableTheoreticals = false;

            foreach (var l_extension in l_strategy.Value.Extensions.ToList())
            {
               l_strategy.Value.RemoveExtension(l_extension);
               l_extension.Dispose();
            }

            // Progress is reported only for strategies projected in this loop, not for the
            // reference.
            if (p_progressForm != null)
               p_progressForm.NotifyItemCompleted(l_strategy.Value.Name);
         }

         // The projected reference bars are appended only after every other underlying has been
         // processed.
         foreach (var l_dispatchBar in l_BarSerieResult.GetListFastNOThreadSafe())
         {

            if (l_dispatchBar != null)
               ((BarSerieInterface)l_reference.HistoricalData).Append(l_dispatchBar);
         }

         // The dates come from the projected reference series, and any duplicates collapse in the
         // set.
         l_refDates = new HashSet<DateTime>(l_adjustmentValues as DateTime[]);
      }
      catch (Exception e)
      {
         // An exception thrown by either pass ends the whole build and gives null to the caller.
         Logger.Iceberg.Error(e);
         l_refDates = null;
      }

      return l_refDates;
   }

}
}
