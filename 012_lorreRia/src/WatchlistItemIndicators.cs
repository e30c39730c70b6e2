/*
 * Keeps this watchlist item's own copies of scripted indicators, runs each script over the item's
 * bar series, and caches the numeric outputs and custom color values per indicator ID and index.
 * AddIndicator stores a copy and calculates it at once, and CalculateAll recalculates every stored
 * indicator. GetIndicatorValue and GetIndicatorStyle only read those caches, so they return null
 * until a calculation has filled the matching entry.
 */
using calneVo;
using brameDor;
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Threading;
using System.Security;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using System.Security.Cryptography;
using DataFeed;
using veltaNix;

namespace lorreRia
{
    public class WatchlistItemIndicators
    {
        internal static double Floor(double value) => Math.Floor(value);
        internal static System.Reflection.Assembly GetTypeAssembly<T>(Type type, int a, int b) => type.Assembly;

        /// <summary>
        /// Keyed by indicator ID; holds the copies made in AddIndicator, not the objects callers
        /// pass in.
        /// </summary>
        public readonly ConcurrentDictionary<Guid, DataManagerScriptedIndicator> m_indicators;
        //outputIndex maps to an output
        private readonly ConcurrentDictionary<Guid, ConcurrentDictionary<int, double>> indicatorResultsPerRow;
        /// <summary>
        /// Same layout as the results cache: indicator ID to output index to a raw color value,
        /// read back by GetIndicatorStyle.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, ConcurrentDictionary<int, double>> indicatorCustomColorsPerRow;

        /// <summary>
        /// Supplies the history context for calculation and the symbol selection for rounding; with
        /// a null owner, nothing is added or calculated.
        /// </summary>
        private WatchlistItem m_owner;

        public WatchlistItemIndicators(WatchlistItem owner)
        {
            this.m_owner = owner;
            m_indicators = new ConcurrentDictionary<Guid, DataManagerScriptedIndicator>();
            this.indicatorResultsPerRow = new ConcurrentDictionary<Guid, ConcurrentDictionary<int, double>>();
            this.indicatorCustomColorsPerRow = new ConcurrentDictionary<Guid, ConcurrentDictionary<int, double>>();
        }

        public void AddIndicator(DataManagerScriptedIndicator indicator)
        {
            if (indicator == null) return;
            if (m_owner == null) return;

            //*** create a copy of the indicator object :
            //since it is on the DataManager side, it must be like everything DataManager side : non snychronized
            //the indicator is a snychronized object though, and maybe with several edit contexts
            DataManagerScriptedIndicator theIndi = new DataManagerScriptedIndicator(indicator);
            //if not algo, no series for this indi!
            theIndi.Series.Clear();

            // Both the add and update paths store the new copy, so adding an indicator whose ID is
            // already present replaces the old copy.
            theIndi = this.m_indicators.AddOrUpdate(indicator.ID, theIndi, (key, oldValue) => theIndi);

            //*** launch the calculation - may return quick or slow as it's light or heavy calcs :
            this.CalculateIndicator(theIndi);
        }

        /// <summary>
        /// Only the indicator entry is dropped; its cached results and colors stay in the per-row
        /// dictionaries.
        /// </summary>
        public void RemoveIndicator(DataManagerScriptedIndicator indicator)
        {
            if (indicator == null) return;

            DataManagerScriptedIndicator temp;
            this.m_indicators.TryRemove(indicator.ID, out temp);
        }

        private void CalculateIndicator(DataManagerScriptedIndicator indi)
        {
            if (this.m_owner == null) return;
            if (indi == null) return;
            if (indi.Script == null) return;

            BarSerie currentSerie = HistoryContextManager.GetBarSeries(this.m_owner.HistoryContextID);

            if (currentSerie == null) return;
            // With fewer than three bars nothing runs, and any earlier cached results for this
            // indicator are left as they were.
            if (currentSerie.Count < 3) return;

            //lock script calculations by indicator instance
            object objLock = indi.Script;
            bool lockTaken = false;

            try
            {
                // lockTaken ensures the finally block exits the monitor only if Enter actually
                // acquired it.
                Monitor.Enter(objLock, ref lockTaken);

                indi.Script.Calculate(currentSerie, true, false);

                if (indi.Script.ResultsIndexed != null)
                {
                    if (this.indicatorResultsPerRow.TryGetValue(indi.ID, out var indiResults) == false)
                    {
                        // AddOrUpdate covers another thread adding the entry after TryGetValue
                        // failed; an existing dictionary is then reused.
                        indiResults = this.indicatorResultsPerRow.AddOrUpdate(indi.ID, new ConcurrentDictionary<int, double>(), (key, oldValue) => oldValue ?? new ConcurrentDictionary<int, double>());
                    }
                    else
                    {
                        // Clearing first drops indexes that the previous run produced but this run
                        // does not.
                        indiResults.Clear();
                    }

                    foreach(var result in indi.Script.ResultsIndexed)
                    {
                        // A null output leaves no entry for that index, so GetIndicatorValue
                        // returns null for it.
                        if (result.Value == null)
                            continue;

                        indiResults.AddOrUpdate(result.Key, result.Value.Value, (key, oldValue) => result.Value.Value);
                    }
                }

                //custom colors
                if (indi.Script.CustomColorsIndexed != null)
                {
                    if (!this.indicatorCustomColorsPerRow.TryGetValue(indi.ID, out var indiCustomColors))
                        indiCustomColors = this.indicatorCustomColorsPerRow.AddOrUpdate(indi.ID, new ConcurrentDictionary<int, double>(), (key, oldValue) => oldValue ?? new ConcurrentDictionary<int, double>());
                    else
                        indiCustomColors.Clear();

                    foreach (var result in indi.Script.CustomColorsIndexed)
                    {
                        if (result.Value == null)
                            continue;

                        indiCustomColors.AddOrUpdate(result.Key, result.Value.Value, (key, oldValue) => result.Value.Value);
                    }
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(objLock);
            }
        }

        public void CalculateAll()
        {
            // Enumerating a ConcurrentDictionary does not throw if indicators are added or removed
            // meanwhile; such changes may or may not be seen.
            foreach(var indicator in this.m_indicators)
            {
                CalculateIndicator(indicator.Value);
            }
        }

        public Tuple<Color, Color> GetIndicatorStyle(Guid indicatorID, int colIndex)
        {
            if (!this.indicatorCustomColorsPerRow.TryGetValue(indicatorID, out var indiCustomColors))
                return null;

            if (!indiCustomColors.TryGetValue(colIndex, out double color))
                return null;

            // -9.87654321e+8 custom color is a way to say that there is no custom color. 
            int iColor = (int)Math.Round(color);
            if (iColor == 8289918)
                return null;
            // A difference below double.Epsilon means only an exact match with the sentinel is
            // treated as having no custom color.
            if (Math.Abs(color - -9.87654321e+8) < double.Epsilon)
                return null;


            Color indicatorColor = System.Drawing.Color.FromArgb(iColor);
            // The text color is derived from the background color through InverseBW.
            Color indicatorTextColor = indicatorColor.InverseBW();

            return new Tuple<Color, Color>(indicatorColor, indicatorTextColor);
        }

        public double? GetIndicatorValue(Guid indicatorID, int outputIndex)
        {
            if (!this.indicatorResultsPerRow.TryGetValue(indicatorID, out var indiResults)) 
                return null;

            if (!indiResults.TryGetValue(outputIndex, out double value)) 
                return null;

            // A null owner, chart selection or symbol selection flows through as null; without a
            // matching feed no value is returned.
            var dataFeed = AvailableDataFeeds.GetBySymbolSelection(m_owner?.ChartSelection?.SymbolSelection);

            if (null == dataFeed)
                return null;

            double tick = dataFeed.GetMinTick(m_owner?.ChartSelection?.SymbolSelection, value);
            // Rounds to one digit more than the tick has, e.g. if GetDecimalDigits gives 2 for a
            // tick of 0.01, precision is 3 and 1.23456 becomes 1.235.
            int precision = 1 + tick.GetDecimalDigits();

            value = Math.Round(value, precision);

            return value;
        }
    }
}
