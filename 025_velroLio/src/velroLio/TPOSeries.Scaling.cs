/*
 * Derives a bar step size for the TPO series from its points and rebuilds the series' profiles.
 * Both step methods return the configured MinPriceStep when automatic stepping is off and that
 * step is valid. Otherwise they take the smallest gap between distinct sorted values and raise it
 * to the value range divided by the on-screen point count. RecalculateSeries runs BuildProfiles
 * and logs failures instead of throwing.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Chart;
using Nevron.GraphicsCore;

#endregion

namespace velroLio
{
    public partial class TPOSeries : INCustomSeriesCallback
        
    {
        internal double CalculatePriceIncrement(int pointsCountOnScreen)
        {
            // MinPriceStep is both the manual answer and the fallback returned when there are no
            // points.
            var barWidth = options.MinPriceStep;

            if (!options.AutomaticPriceStep && !TPOViewPoint.IsInvalidPrice(barWidth) &&
                !TPOViewPoint.IsInvalidPrice(barWidth) && !(barWidth < double.Epsilon))
                return barWidth;

            if (points.Count() == 0) return barWidth;

            var sortedPriceList = new List<double>();
            points.ForEach(p => sortedPriceList.Add(p.Price));

            var uniqueSortedPriceList = sortedPriceList.Distinct().ToList();

            uniqueSortedPriceList = uniqueSortedPriceList.OrderBy(p => p).ToList();

            // The gap search starts at 100, so its result never exceeds 100, and with one distinct
            // price 100 is kept.
            var minDelta = (double) 100;

            for (var i = 1; i < uniqueSortedPriceList.Count(); i++)
            {
                var delta = uniqueSortedPriceList[i] - uniqueSortedPriceList[i - 1];
                if (delta < minDelta) minDelta = delta;
            }

            barWidth = minDelta;

            // Example: prices 10, 10.25 and 12 with 4 points on screen give a smallest gap of 0.25
            // and a range step of 2 / 4 = 0.5, so 0.5 is returned.
            var calupatedHeight =
                (uniqueSortedPriceList[uniqueSortedPriceList.Count() - 1] -
                 uniqueSortedPriceList[0])/pointsCountOnScreen;

            calupatedHeight = Math.Round(calupatedHeight, 6, MidpointRounding.AwayFromZero);

            if (barWidth < calupatedHeight) barWidth = calupatedHeight;

            return barWidth;
        }

        internal double CalculateTimeStep(int pointsCountOnScreen, double minPrice, double maxPrice)
        {
            var barHeight = options.MinPriceStep;

            if (!options.AutomaticPriceStep && !TPOViewPoint.IsInvalidPrice(barHeight) &&
                !TPOViewPoint.IsInvalidPrice(barHeight) && !(barHeight < double.Epsilon))
                return barHeight;

            if (points.Count() == 0) return barHeight;

            var pointTimes = points.Select(p => p.Time).ToList();
            var minPointTime = pointTimes.Min();
            var maxPointTime = pointTimes.Max();

            // minPrice and maxPrice are read as OLE Automation dates, then clamped to the points'
            // own time span.
            var startTime = DateTime.FromOADate(minPrice);
            var endTime = DateTime.FromOADate(maxPrice);

            if (startTime < minPointTime) startTime = minPointTime;
            if (endTime > maxPointTime) endTime = maxPointTime;

            var sortedDateList = new List<double>();
            // Only points whose Time lies in the window count, and their Price values, not their
            // times, are collected.
            points.Where(p => p.Time >= startTime && p.Time <= endTime).ToList()
                .ForEach(p => sortedDateList.Add(p.Price));

            var uniqueSortedDatesList = sortedDateList.Distinct().ToList();

            uniqueSortedDatesList = uniqueSortedDatesList.OrderBy(d => d).ToList();

            var minDelta = (double) 100;

            for (var i = 1; i < uniqueSortedDatesList.Count(); i++)
            {
                var delta = uniqueSortedDatesList[i] - uniqueSortedDatesList[i - 1];
                if (delta < minDelta) minDelta = delta;
            }

            barHeight = minDelta;

            // With one value or none, minDelta is still 100 and is returned as is.
            if(uniqueSortedDatesList.Count <= 1) return barHeight;

            var calupatedHeight =
                (uniqueSortedDatesList[uniqueSortedDatesList.Count() - 1] -
                 uniqueSortedDatesList[0])/pointsCountOnScreen;

            calupatedHeight = Math.Round(calupatedHeight, 6, MidpointRounding.AwayFromZero);

            if(barHeight < calupatedHeight) barHeight = calupatedHeight;

            return barHeight;
        }

        public void RecalculateSeries()
        {
            try
            {
                // Exceptions from BuildProfiles are logged and swallowed, so callers get no
                // failure signal.
                BuildProfiles();
            }
            catch (Exception ex)
            {
                TPOChart.GetMainLogger(53, '\0').Error(ex);
            }
        }
    }
}
