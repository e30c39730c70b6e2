/*
 * Aligns two bar series on a shared timeline. Each series' close prices are grouped into buckets
 * of the periodicity interval, and the buckets common to both series are paired into parallel
 * first-price, second-price and timestamp arrays, sorted and capped at 1500 entries. The caller's
 * dictionaries are cleared and refilled with bucket-to-(bar index, close) maps, and the caller's
 * scale factor is doubled for each large close-to-close jump. Two small helpers read an array's
 * last value and build an array filled with one value; both log exceptions instead of throwing
 * them.
 */
using lorriTix.Resources.Classes;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpreadGridViews
{
  internal static partial class BacktestEngine
  {
    /// <summary>
    // Функция для подготовки входных данных
    // сreation of input lists of timestamp and values
    // </summary>
    public static bool TryBuildSpreadSeries(BarSerieInterface dfsFirst, BarSerieInterface dfsSecond, PeriodicityPair selectedPeriodicityPair,
      ref double[] lstFirstPriceList, ref double[] lstSecondPriceList, ref double[] timestamps, ref Dictionary<long, Tuple<int, double>> processedFirst,
      ref Dictionary<long, Tuple<int, double>> processedSecond, out bool error, ref double tempScaleFactor)
    {
      // error can only become true after both series have been bucketed; every early false return
      // leaves it false and leaves the ref arrays unchanged.
      error = false;

      if (dfsFirst == null)
        return false;
      if (dfsSecond == null)
        return false;
      // Fewer than 10 bars in either series rejects the input.
      if (dfsFirst.Count < 10)
        return false;
      if (dfsSecond.Count < 10)
        return false;

      if (processedFirst == null)
        return false;

      if (processedSecond == null)
        return false;

      if (selectedPeriodicityPair == null)
        return false;

      // Вычисляем период
      int intervalInSec = Filters.getIntervalInSec(selectedPeriodicityPair);
      // The interval is clamped to at least one second so the modulo bucketing below never divides
      // by zero.
      if (intervalInSec < 1)
        intervalInSec = 1;

      try
      {
        processedFirst.Clear();
        processedSecond.Clear();
        double[] tempTimestamps = null;
        double[] tempOpen = null;
        double[] tempDown = null;
        double[] tempUp = null;
        double[] tempClose = null;
        double[] tempVolume = null;
        // The same temp arrays are filled again for the second series below, so the first series'
        // values are not kept after its loop.
        SpreadPairsView.FillBarArrays(dfsFirst, dfsFirst.Count, ref tempTimestamps, ref tempOpen, ref tempDown, ref tempUp, ref tempClose, ref tempVolume);
        int tempLength = tempTimestamps.Length;
        int lastIndex = tempLength - 1;
        for (int i = 0; i < tempLength; i++)
        {
          if (i > 0)
          {
            // Close-to-close ratio in percent: closes of 100 then 150 give 150, which is outside
            // 70 to 130, so the scale factor doubles. A previous close at or below double.Epsilon
            // counts as 100, and a jump into the final bar is never counted.
            double val = tempClose[i - 1] > double.Epsilon ? (tempClose[i] * 100 / tempClose[i - 1]) : 100;
            if (val < 70 || val > 130)
            {
              if (i != lastIndex)
                tempScaleFactor *= 2;
            }
          }
          long longtimestamp = TicksToUnixSeconds(tempTimestamps[i]);
          // Floors the Unix second to the start of its interval, so 125 with a 60 second interval
          // becomes 120.
          long longTimeStamp = longtimestamp - (longtimestamp % intervalInSec);
          // Remove followed by Add lets a later bar in the same bucket replace an earlier one, so
          // each key ends with the last bar's index and close.
          processedFirst.Remove(longTimeStamp);
          processedFirst.Add(longTimeStamp, new Tuple<int, double>(i, tempClose[i]));
        }

        SpreadPairsView.FillBarArrays(dfsSecond, dfsSecond.Count, ref tempTimestamps, ref tempOpen, ref tempDown, ref tempUp, ref tempClose, ref tempVolume);
        tempLength = tempTimestamps.Length;
        lastIndex = tempLength - 1;
        for (int i = 0; i < tempLength; i++)
        {
          if (i > 0)
          {
            double val = tempClose[i - 1] > double.Epsilon ? (tempClose[i] * 100 / tempClose[i - 1]) : 100;
            if (val < 70 || val > 130)
            {
              if (i != lastIndex)
                tempScaleFactor *= 2;
            }
          }
          long longtimestamp = TicksToUnixSeconds(tempTimestamps[i]);
          long longTimeStamp = longtimestamp - (longtimestamp % intervalInSec);
          processedSecond.Remove(longTimeStamp);
          processedSecond.Add(longTimeStamp, new Tuple<int, double>(i, tempClose[i]));
        }

        Dictionary<long, Tuple<double, double>> computedSeries = new Dictionary<long, Tuple<double, double>>();
        // Only buckets present in both series are paired as (first close, second close).
        var intersectdLongs = processedFirst.Keys.Intersect(processedSecond.Keys).ToList();
        foreach (var item in intersectdLongs)
        {
          Tuple<int, double> firstVal;
          if (!processedFirst.TryGetValue(item, out firstVal))
            firstVal = null;

          Tuple<int, double> secondVal;
          if (!processedSecond.TryGetValue(item, out secondVal))
            secondVal = null;

          if (firstVal == null)
          {
            processedFirst.Remove(item);
            processedSecond.Remove(item);
            continue;
          }
          if (secondVal == null)
            continue;
          Tuple<double, double> tupleVal = new Tuple<double, double>(firstVal.Item2, secondVal.Item2);
          if (computedSeries.ContainsKey(item)) // такого не возможно, быть не должно. на всякий случай перезаписываем
            computedSeries.Remove(item);
          computedSeries.Add(item, tupleVal);
        }

        // Проверяем вхождение
        int firstLimit = dfsFirst.Count - 11;
        int secondLimit = dfsFirst.Count - 2;
        foreach (var val in processedFirst)
        {
          int index = val.Value.Item1;
          if (!(index >= firstLimit))
            continue;
          if (!(index <= secondLimit))
            continue;

          error = true;
          break;
        }

        if (!error)
        {
          firstLimit = dfsSecond.Count - 11;
          secondLimit = dfsSecond.Count - 2;
          foreach (var val in processedSecond)
          {
            int index = val.Value.Item1;
            if (!(index >= firstLimit))
              continue;
            if (!(index <= secondLimit))
              continue;

            error = true;
            break;
          }
        }

        // At most 1500 keys are taken in the dictionary's enumeration order and then sorted
        // ascending. Fewer than 3 shared buckets returns false before any output array is
        // replaced.
        List<long> timeStamps = computedSeries.Keys.Skip(computedSeries.Keys.Count > 1500 ? computedSeries.Keys.Count - 1500 : 0).OrderBy(arItem => arItem).ToList();
        int countVal = timeStamps.Count;
        if (countVal < 3)
          return false;
        // The arrays start filled with NaN, so any slot not written below stays NaN.
        lstFirstPriceList = CreateFilledArray(countVal, double.NaN);
        lstSecondPriceList = CreateFilledArray(countVal, double.NaN);
        timestamps = CreateFilledArray(countVal, double.NaN);

        int i2 = 0;
        foreach (var val in timeStamps)
        {
          Tuple<double, double> tupleValue;
          if (!computedSeries.TryGetValue(val, out tupleValue))
            continue;

          // Bucket seconds are turned back into DateTime ticks for the timestamp array.
          timestamps[i2] = FromUnixSeconds(val).Ticks;
          lstFirstPriceList[i2] = tupleValue.Item1;
          lstSecondPriceList[i2] = tupleValue.Item2;
          i2++;
        }
      }
      catch (Exception ew)
      {
        zalneBex.Logger.Overspread.Error(ew);
        return false;
      }
      return true;
    }
    /// <summary>
    /// получаем последний элемент массива
    /// </summary>
    public static double LastValueOrDefault(double[] val, double valueAtIndex = double.NaN)
    {
      double currentValue;
      try
      {
        // Null or empty input returns the given default, which is NaN unless overridden. If an
        // exception occurs, 0 is returned instead.
        if (val == null)
          return valueAtIndex;
        if (val.Length < 1)
          return valueAtIndex;
        currentValue = val[val.Length - 1];

      }
      catch (Exception er)
      {
        zalneBex.Logger.Overspread.Error(er);
        currentValue = 0;
      }

      return currentValue;
    }
    /// <summary>
    ///  создания массива указаной длины
    /// </summary>
    public static double[] CreateFilledArray(int len, double valueAtIndex = double.NaN)
    {
      double[] result;
      try
      {
        // A length below 1 yields null rather than an empty array, so callers must check the
        // result for null.
        if (len < 1)
        {
          result = null;
        }
        else
        {
          result = new double[len];
          for (int i = 0; i < len; i++)
            result[i] = valueAtIndex;
        }
      }
      catch (Exception ew)
      {
        zalneBex.Logger.Overspread.Error(ew);
        result = null;
      }

      return result;
    }


  }
}
