/*
 * Turns the pair's computed measures into display strings keyed by grid column, and serves them
 * back one column at a time. Both CalculateGridResults overloads copy the history warning from
 * Results, then clear and rebuild PairState.ColumnTitles from GetMeasureValue. GetFormattedValue
 * only reads that map, so it reflects whichever calculation ran last. Any exception is logged and
 * can leave the map partly filled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using lorriTix.Resources.Forms;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using beeUI;
using lorriTix.Resources.Controls;
using System.Globalization;
using LocalizableStrings = lorriTix.Resources.Classes.CointegrationPair;

namespace lorriTix
{
    public partial class CointegrationPair : IDisposable
    {
        /// <summary>
        /// Returns the cached text for a column, or an empty string if the lookup throws.
        /// </summary>
        public string GetFormattedValue(TGridColumns column)
        {
            try
            {
                string value = string.Empty;
                // The out argument replaces the initial empty string, so a column with no entry
                // returns what TryGetValue assigns on a miss, which is null for a standard
                // dictionary.
                PairState.ColumnTitles.TryGetValue(column, out value);
                return value;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Formats only the measures behind the given grid columns, taking each number format from
        /// the column's tag.
        /// </summary>
        public void CalculateGridResults(List<GridColumn> columns)
        {
            try
            {
                if (columns != null && Results != null)
                {
                    HistoricalLastBarsWarning = Results.historicalDataLastBarsWarning;
                    int count = columns.Count;
                    // Clearing first drops titles for columns no longer shown, so a measure with a
                    // null or unhandled value ends up with no entry.
                    PairState.ColumnTitles.Clear();
                    for (int i = 0; i < count; i++)
                    {
                        GenericColumnTag tag = columns[i].Tag as GenericColumnTag;
                        if (tag is null)
                            continue;

                        // The tag's columnID is taken to be a TGridColumns value. Columns without
                        // a GenericColumnTag were skipped above.
                        TGridColumns measure = (TGridColumns)tag.columnID;

                        object measureValue = GetMeasureValue(measure);

                        if (measureValue is null)
                            continue;

                        string cachedStrValue = null;
                        bool isValidValue = false;

                        if (measure == TGridColumns.ZSCORE_DIRECTION)
                        {
                            // Unboxing to int needs a boxed int; any other type throws, and the
                            // outer catch then stops the whole pass. For example, 0 maps to
                            // LoadLabel, 3 to LoadTitle and -1 to LoadCaption.
                            switch ((int)measureValue)
                            {
                                case 0: cachedStrValue = LocalizableStrings.LoadLabel(); break;
                                case int direction when direction > 0: cachedStrValue = LocalizableStrings.LoadTitle(); break;
                                default: cachedStrValue = LocalizableStrings.LoadCaption(); break;
                            }
                            PairState.ColumnTitles.Add(measure, cachedStrValue);
                            isValidValue = true;
                        }
                        else if (measure == TGridColumns.CURRENT_POSITION)
                        {
                            AssetActionPosition enumValue = AssetActionPosition.Flat;
                            // A value that cannot be unboxed to AssetActionPosition is ignored
                            // here, and the column shows Flat instead.
                            try
                            {
                                enumValue = (AssetActionPosition)measureValue;
                            }
                            catch { }
                            // An undefined numeric enum value prints as its number, not as a name.
                            cachedStrValue = enumValue.ToString();
                            PairState.ColumnTitles.Add(measure, cachedStrValue);
                            isValidValue = true;
                        }

                        if (!isValidValue)
                        {
                            // Only strings, ints and doubles produce text. For example, 1234.5
                            // with format "N2" gives "1,234.50" under the invariant culture.
                            switch (measureValue)
                            {
                                case String str: PairState.ColumnTitles.Add(measure, str); break;

                                case int intVal: PairState.ColumnTitles.Add(measure, intVal.ToString(tag.NumericFormat, CultureInfo.InvariantCulture)); break;

                                case double doubleVal: PairState.ColumnTitles.Add(measure, doubleVal.ToString(tag.NumericFormat, CultureInfo.InvariantCulture)); break;
                            }
                        }
                    }//for
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return;
            }
        }


        /// <summary>
        /// Formats every TGridColumns measure, whatever the grid shows, using the ColumnFormats
        /// table instead of column tags.
        /// </summary>
        public void CalculateGridResults()
        {
            try
            {
                if (Results != null)
                {
                    HistoricalLastBarsWarning = Results.historicalDataLastBarsWarning;

                    PairState.ColumnTitles.Clear();
                    // ColumnValues keeps the raw measure for each enum member, including nulls,
                    // because it is filled before the null check below.
                    ColumnValues.Clear();
                    foreach (TGridColumns measure in Enum.GetValues(typeof(TGridColumns)))
                    {
                        object measureValue = GetMeasureValue(measure);
                        ColumnValues.Add(measure, measureValue);

                        if (measureValue is null)
                            continue;

                        string cachedStrValue = null;
                        bool isValidValue = false;

                        if (measure == TGridColumns.ZSCORE_DIRECTION)
                        {
                            // Uses the same sign rule as the column-based overload: zero,
                            // positive, or negative.
                            switch ((int)measureValue)
                            {
                                case 0: cachedStrValue = LocalizableStrings.LoadLabel(); break;
                                case int direction when direction > 0: cachedStrValue = LocalizableStrings.LoadTitle(); break;
                                default: cachedStrValue = LocalizableStrings.LoadCaption(); break;
                            }
                            PairState.ColumnTitles.Add(measure, cachedStrValue);
                            isValidValue = true;
                        }

                        if (!isValidValue)
                        {
                            switch (measureValue)
                            {
                                case String str: PairState.ColumnTitles.Add(measure, str); break;

                                // ColumnFormats is indexed directly, so it needs a format for each
                                // int or double measure; a missing one ends the pass through the
                                // catch below.
                                case int intVal: PairState.ColumnTitles.Add(measure, intVal.ToString(ColumnFormats[measure], CultureInfo.InvariantCulture)); break;

                                case double doubleVal: PairState.ColumnTitles.Add(measure, doubleVal.ToString(ColumnFormats[measure], CultureInfo.InvariantCulture)); break;

                                // Positions are matched here by value type rather than by measure,
                                // and a wrong type is never coerced to Flat.
                                case AssetActionPosition position: PairState.ColumnTitles.Add(measure, position.ToString()); break;
                            }
                        }

                    }//foreach
                }
            }
            catch (Exception ex)
            {
                // Titles added before the failure remain, so GetFormattedValue may see only part
                // of the measures.
                Logger.Overspread.Error(ex);
                return;
            }
        }
    }
}
