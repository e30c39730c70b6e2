/*
 * Holds an ordered list of filter elements and narrows a list of cointegration pairs to those that
 * pass every element, reporting progress and the final count through optional callbacks. Calculate
 * copies the input, then for each non-null element keeps only the pairs whose measured value for
 * that element's column passes ApplyFilter, so the elements combine as a logical AND. AddFilter,
 * RemoveFilter and ClearFilters edit the list between runs. SaveBinaryWriter and ReadBinaryReader
 * store the list as a length-prefixed block holding a marker, a version and the elements, so a
 * reader can take the whole block in one read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using lorriTix.Resources.Classes;
using App.Charting;
using lorriTix.Resources.Forms;
using zalneBex;

namespace lorriTix
{
  [Serializable]
  public partial class Filters
  {
    public List<TFilterElement> filters = new List<TFilterElement>();

    /// <summary>
    /// Replaces a null list with an empty one after deserialization, so the other members can use
    /// filters without a null check.
    /// </summary>
    private void ProtoAfterDeserialization()
    {
      if (filters != null)
        return;

      filters = new List<TFilterElement>();
    }

    internal List<CointegrationPair> Calculate(IList<CointegrationPair> unfiltered, bool hidePairsWithMissingData, OnFilteredDelegate OnFiltered, CointegrationResultForm.CalculateStartHandler OnSetupProgress, CointegrationResultForm.CalculateEndHandler OnProgress, CointegrationResultForm.CalculateFilterHandler OnHideProgress, CointegrationResultForm.CalculateStepHandler OnSetCounterText)
    {
      if (unfiltered == null)
      {
        CointegrationMonitorForm.GetOverspreadLogger(62, 37).Error(lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 0, null, 542937981));

        if (OnFiltered != null)
          OnFiltered(null);

        return null;
      }

      // Works on a copy, so the caller's list is left unchanged, and each pass replaces results
      // with a new list.
      List<CointegrationPair> results = new List<CointegrationPair>(unfiltered);

      try
      {
        if (OnSetCounterText != null)
          OnSetCounterText(string.Empty);

        if (OnSetupProgress != null)
          OnSetupProgress(lorriTix.Resources.Classes.Filters.GetLocalizedText(), filters.Count);

        // Progress counts from 1, so after the last element it equals the filters.Count given to
        // the setup callback; null elements are skipped and do not advance it.
        int progress = 1;

        foreach (TFilterElement elem in filters)
        {
          if (elem == null)
            continue;

          results = results.Where(t => ApplyFilter(t, elem)).ToList();

          if (OnProgress != null)
            OnProgress(progress);

          ++progress;
        }

        // Runs after all column filters, so pairs flagged with the historical-bars warning are
        // dropped whatever the filter order.
        if (hidePairsWithMissingData)
          results = results.Where(t => !t.HistoricalLastBarsWarning).ToList();

        // Holds the number of pairs remaining; with 40 input pairs and 12 survivors, the caption
        // receives 12 and then 40.
        int unfilteredCount = results.Count;

        if (OnHideProgress != null)
          OnHideProgress();

        if (OnSetCounterText != null)
          OnSetCounterText(string.Format(lorriTix.Resources.Classes.Filters.GetLocalizedCaption(), unfilteredCount, unfiltered.Count));
      }
      catch (Exception e)
      {
        // On any exception the error is logged, and results keeps what the last completed pass
        // produced, which is still reported and returned.
        CointegrationMonitorForm.GetOverspreadLogger(72, 83).Error("Filters.Calculate", e);
      }

      if (OnFiltered != null)
        OnFiltered(results);

      return results;
    }

    /// <summary>
    /// Removes only the first element whose column matches id; any further elements on the same
    /// column stay.
    /// </summary>
    internal void RemoveFilter(TGridColumns id)
    {
      TFilterElement current = null;

      foreach (TFilterElement t in filters)
      {
        if (t == null)
          continue;

        if (t.columnID == id)
        {
          current = t;
          break;
        }
      }

      if (current != null)
      {
        filters.Remove(current);
      }
    }

    internal void AddFilter(TFilterElement elem)
    {
      if (elem == null)
        return;

      filters.Add(elem);
    }
    
    public void ClearFilters()
    {
      filters.Clear();
    }

    public bool HasFilters()
    {
      return filters.Count > 0;
    }

    private static bool ApplyFilter(CointegrationPair pair, TFilterElement elem)
    {
      if (pair == null)
        return false;

      if (elem == null)
        return false;

      object cur_value = pair.GetMeasureValue(elem.columnID);
      if (cur_value == null)
        return false;

      // The value stays NaN when the measure is neither an int nor a double, so such pairs are
      // rejected below.
      double value = double.NaN;
      if (cur_value is int)
        value = (int) cur_value;
      else if (cur_value is double)
        value = (double) cur_value;

      if (double.IsNaN(value))
        return false;

      // With absoluteValue set, a value of -3 tested as LESS_THAN 2 becomes 3 and fails.
      if (elem.absoluteValue)
        value = Math.Abs(value);

      TFilterOperator oper = elem.oper;

      switch (oper)
      {
        case TFilterOperator.LESS_THAN:
          return value < elem.value;
        case TFilterOperator.LESS_OR_EQUAL:
          return value <= elem.value;
        case TFilterOperator.EQUAL:
          // The pair passes only when the difference is below Double.Epsilon, so in practice the
          // two values must match exactly.
          return Math.Abs(value - elem.value) < Double.Epsilon;
        case TFilterOperator.GREATER_OR_EQUAL:
          return value >= elem.value;
        case TFilterOperator.GREATER_THAN:
          return value > elem.value;
        case TFilterOperator.NOT_EQUAL:
          return Math.Abs(value - elem.value) > Double.Epsilon;
      }

      // Any operator not listed above rejects the pair.
      return false;
    }

    private const int MAGIC_NUMBER = unchecked(0x2E300690);
    private const int BINARYWRITER_VERSION = 1;

    /// <summary>
    /// Builds the block in memory first, so its byte length can be written ahead of it.
    /// </summary>
    internal void SaveBinaryWriter(BinaryWriter bw)
    {
      if (bw == null)
        return;

      using (MemoryStream ms = new MemoryStream())
      {
        using (BinaryWriter binary = new BinaryWriter(ms))
        {
          binary.Write(MAGIC_NUMBER);
          binary.Write(BINARYWRITER_VERSION);

          int elemCount = filters != null
                            ? filters.Count
                            : 0;

          binary.Write(elemCount);

          if (elemCount > 0)
          {
            foreach (TFilterElement elem in filters)
            {
              SerializationSupport.WriteFilterElement(binary, elem);
            }
          }

          // The length prefix lets ReadBinaryReader take exactly this block's bytes.
          bw.Write((int) ms.Length);
          bw.Write(ms.ToArray());
        }
      }
    }

    internal static Filters ReadBinaryReader(BinaryReader br)
    {
      if (br == null)
        return null;

      using (MemoryStream ms = new MemoryStream())
      {
        // Reads the length prefix and then exactly that many bytes, which leaves the outer reader
        // after this block even when the marker check below fails.
        byte[] bytes = br.ReadBytes(br.ReadInt32());
        ms.Write(bytes, 0, bytes.Length);
        ms.Seek(0, SeekOrigin.Begin);

        using (BinaryReader reader = new BinaryReader(ms))
        {
          // A wrong marker yields null rather than a partly read object.
          if (reader.ReadInt32() != MAGIC_NUMBER)
            return null;

          // The version is read only to move past it; its value is not checked.
          reader.ReadInt32();

          Filters filters = new Filters();

          int num = reader.ReadInt32();
          if (num > 0)
          {
            for (int index = 0; index < num; ++index)
            {
              // Elements that the support reader returns as null are skipped, so the list can end
              // up shorter than num.
              TFilterElement elem = SerializationSupport.ReadFilterElement(reader);

              if (elem == null)
                continue;

              filters.filters.Add(elem);
            }
          }

          filters.ProtoAfterDeserialization();

          return filters;
        }
      }
    }
  }
}
