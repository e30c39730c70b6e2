/*
 * Manages colored areas, each a ColoredAreaRenderer stored in a panel's Subscriptions map under a
 * Guid, along with a few panel series queries and a screen capture of the control. Every panel
 * operation begins with FindPanel and returns an empty list, null, Guid.Empty or false when the
 * index matches no panel. Adding, editing and removing resolve both AreaSeriesIdentifier values
 * through FindSeries, copy the settings onto the renderer and then call Update so the change is
 * redrawn; clearing calls RefreshSeries(true) instead. Areas are read back through BuildAreaData,
 * and the list reader also drops entries that produce no data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using calneVo;
using Charting;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

#pragma warning disable CS1591

namespace StockChartDX
{
    /// <summary>
    ///     The Stock chart class.
    /// </summary>
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Returns the data of every live colored area on the panel and, as a side effect, prunes
        /// the panel's Subscriptions of entries whose renderer is null or whose BuildAreaData
        /// returns null.
        /// </summary>
        public List<ColoredAreaData> GetColoredAreas(int panelIndex)
        {
            List<ColoredAreaData> list2 = new List<ColoredAreaData>();
            ChartObjectStore d2DPanel = FindPanel(panelIndex);
            if (d2DPanel == null)
            {
                return list2;
            }

            // Keys of dead entries are gathered here and removed only after the enumeration ends,
            // so the loop reads Subscriptions without changing it. For example, with three entries
            // where the second has a null renderer, two data objects are returned and the second
            // key is removed.
            List<Guid> list = new List<Guid>();
            foreach (KeyValuePair<Guid, ColoredAreaRenderer> keyValuePair in d2DPanel.Subscriptions)
            {
                ColoredAreaData coloredAreaData = keyValuePair.Value?.BuildAreaData();
                if (coloredAreaData != null)
                {
                    list2.Add(coloredAreaData);
                }
                else
                {
                    list.Add(keyValuePair.Key);
                }
            }

            foreach (Guid current in list)
            {
                ColoredAreaRenderer removed;
                // The removed renderer is discarded, and a key already removed elsewhere makes
                // TryRemove return false without error.
                d2DPanel.Subscriptions.TryRemove(current, out removed);
            }
            return list2;
        }

        /// <summary>
        /// Returns null both for a missing panel and for an unknown id, so callers cannot tell the
        /// two cases apart. A found renderer builds a fresh ColoredAreaData on each call.
        /// </summary>
        public ColoredAreaData GetColoredAreaByID(int panelIndex, Guid id)
        {
            ChartObjectStore d2DPanel = FindPanel(panelIndex);
            if (d2DPanel == null)
            {
                return null;
            }

            ColoredAreaRenderer area;
            // The null assignment after a failed lookup is followed by a second null check, which
            // also covers a key that is present but stored with a null renderer.
            if (!d2DPanel.Subscriptions.TryGetValue(id, out area))
            {
                area = null;
            }
            if (area == null)
            {
                return null;
            }
            return area.BuildAreaData();
        }

        /// <summary>
        /// Both series must resolve before anything is created. If either FindSeries call returns
        /// null, the method returns Guid.Empty and leaves the panel unchanged.
        /// </summary>
        public Guid AddColoredArea(int panelIndex, string name, AreaSeriesIdentifier series1, AreaSeriesIdentifier series2, AreaDrawingMode mode, D2DColor color, D2DColor color1GT2, D2DColor color1LT2)
        {
            ChartObjectStore d2DPanel = FindPanel(panelIndex);
            if (d2DPanel == null)
            {
                return Guid.Empty;
            }

            ChartIndicator2 firstSeries = FindSeries(series1);
            ChartIndicator2 secondSeries = FindSeries(series2);
            if (firstSeries == null || secondSeries == null)
            {
                return Guid.Empty;
            }

            ColoredAreaRenderer area = new ColoredAreaRenderer(this);
            area.Name = name;
            area.Series1 = firstSeries;
            area.Series2 = secondSeries;
            area.Element1 = series1.Element;
            area.Element2 = series2.Element;
            area.DrawingMode = mode;
            area.Color = color;
            area.ColorWhen1GreaterThan2 = color1GT2;
            area.ColorWhen1LessThan2 = color1LT2;

            // The renderer is stored under its own SeriesId, and the update delegate replaces any
            // existing renderer under that key rather than keeping it.
            d2DPanel.Subscriptions.AddOrUpdate(area.SeriesId, area, (key, existing) => area);
            Update();
            // The key under which the area was stored is returned, so callers should pass it to
            // GetColoredAreaByID, EditColoredArea and RemoveColoredArea.
            return area.SeriesId;
        }

        /// <summary>
        /// Same steps as the other overload, except that the renderer is constructed with the
        /// supplied id. Because AddOrUpdate replaces an entry with the same SeriesId, calling this
        /// again with an id already in use swaps in a new renderer.
        /// </summary>
        public Guid AddColoredArea(int panelIndex, Guid id, string name, AreaSeriesIdentifier series1, AreaSeriesIdentifier series2, AreaDrawingMode mode, D2DColor color, D2DColor color1GT2, D2DColor color1LT2)
        {
            ChartObjectStore d2DPanel = FindPanel(panelIndex);
            if (d2DPanel == null)
            {
                return Guid.Empty;
            }

            ChartIndicator2 firstSeries = FindSeries(series1);
            ChartIndicator2 secondSeries = FindSeries(series2);
            if (firstSeries == null || secondSeries == null)
            {
                return Guid.Empty;
            }

            // The caller's id goes to the renderer constructor, and the stored key is read back
            // from area.SeriesId.
            ColoredAreaRenderer area = new ColoredAreaRenderer(this, id);
            area.Name = name;
            area.Series1 = firstSeries;
            area.Series2 = secondSeries;
            area.Element1 = series1.Element;
            area.Element2 = series2.Element;
            area.DrawingMode = mode;
            area.Color = color;
            area.ColorWhen1GreaterThan2 = color1GT2;
            area.ColorWhen1LessThan2 = color1LT2;

            d2DPanel.Subscriptions.AddOrUpdate(area.SeriesId, area, (key, existing) => area);
            Update();
            return area.SeriesId;
        }

        /// <summary>
        ///     Edits the colored area.
        /// </summary>
        /// <param name="panelIndex">Index of the panel.</param>
        /// <param name="coloredAreaID">The colored area identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="series1">The series1.</param>
        /// <param name="series2">The series2.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="color">The color.</param>
        /// <param name="color1GT2">The color1 gt2.</param>
        /// <param name="color1LT2">The color1 lt2.</param>
        /// <returns></returns>
        public bool EditColoredArea(int panelIndex, Guid coloredAreaID, string name, AreaSeriesIdentifier series1, AreaSeriesIdentifier series2, AreaDrawingMode mode, D2DColor color, D2DColor color1GT2, D2DColor color1LT2)
        {
            ChartObjectStore d2DPanel = FindPanel(panelIndex);
            if (d2DPanel == null)
            {
                return false;
            }

            ColoredAreaRenderer item;
            if (!d2DPanel.Subscriptions.TryGetValue(coloredAreaID, out item))
            {
                item = null;
            }
            if (item == null)
            {
                return false;
            }

            // Name is assigned before the series are validated, so a false return caused by an
            // unresolved series still leaves the renamed area in place.
            item.Name = name;
            ChartIndicator2 firstSeries = FindSeries(series1);
            ChartIndicator2 secondSeries = FindSeries(series2);
            if (firstSeries == null || secondSeries == null)
            {
                return false;
            }

            // The remaining settings are written to the existing renderer object in place and are
            // not replaced by a new instance, so earlier references to this renderer see the new
            // values.
            item.Series1 = firstSeries;
            item.Series2 = secondSeries;
            item.Element1 = series1.Element;
            item.Element2 = series2.Element;
            item.DrawingMode = mode;
            item.Color = color;
            item.ColorWhen1GreaterThan2 = color1GT2;
            item.ColorWhen1LessThan2 = color1LT2;
            Update();
            return true;
        }

        /// <summary>
        ///     Removes the colored area.
        /// </summary>
        /// <param name="panelIndex">Index of the panel.</param>
        /// <param name="coloredAreaID">The colored area identifier.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool RemoveColoredArea(int panelIndex, Guid coloredAreaID)
        {
            ChartObjectStore d2DPanel = FindPanel(panelIndex);
            if (d2DPanel == null)
            {
                return false;
            }

            ColoredAreaRenderer value;
            // Update runs only when an entry was actually removed, so removing an unknown id
            // triggers no redraw.
            bool num4 = d2DPanel.Subscriptions.TryRemove(coloredAreaID, out value);
            if (num4)
            {
                Update();
            }
            return num4;
        }

        /// <summary>
        ///     Clears the colored areas.
        /// </summary>
        /// <param name="panelIndex">Index of the panel.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ClearColoredAreas(int panelIndex)
        {
            ChartObjectStore d2DPanel = FindPanel(panelIndex);
            var dictionary = d2DPanel != null ? d2DPanel.Subscriptions : null;
            if (dictionary == null)
            {
                return;
            }
            // Clearing an empty map returns early, which skips the RefreshSeries call.
            if (dictionary.Count <= 0)
            {
                return;
            }

            dictionary.Clear();
            // RefreshSeries(true) is used here instead of the Update called by the single-area
            // methods.
            RefreshSeries(true);
        }

        /// <summary>
        ///     GetSeriesByPanel
        /// </summary>
        public List<string> GetSeriesByPanel(int panelIndex)
        {
            ChartObjectStore d2DPanel = FindPanel(panelIndex);
            if (d2DPanel == null)
            {
                return null;
            }
            // The keys are copied into a new list, so later changes to Indicators2 do not affect
            // the returned list. A missing panel yields null, not an empty list.
            return d2DPanel.Indicators2.Keys.ToList();
        }

        /// <summary>
        ///     Gets the series information.
        /// </summary>
        /// <param name="panelIndex">Index of the panel.</param>
        /// <param name="seriesName">Name of the series.</param>
        /// <returns></returns>
        public SeriesInfo GetSeriesInfo(int panelIndex, string seriesName)
        {
            ChartObjectStore d2DPanel = FindPanel(panelIndex);
            if (d2DPanel == null)
            {
                return null;
            }

            ChartIndicator2 series;
            if (!d2DPanel.Indicators2.TryGetValue(seriesName, out series))
            {
                series = null;
            }
            if (series == null)
            {
                return null;
            }

            // Both casts are attempted independently, so one series can fill both the historical
            // and the indicator fields of the result.
            AverageTrueRangeIndicator historicalSeries = series as AverageTrueRangeIndicator;
            ChartIndicator indicatorSeries = series as ChartIndicator;
            SeriesInfo seriesInfo = new SeriesInfo
            {
                IsHistoricalSeries = historicalSeries != null
            };
            // HistoricalID is taken from GetPrimaryColor and remains null unless the series is an
            // AverageTrueRangeIndicator.
            seriesInfo.HistoricalID = historicalSeries != null ? new Guid?(historicalSeries.GetPrimaryColor()) : null;
            seriesInfo.IndicatorSeriesName = indicatorSeries != null ? indicatorSeries.Name : null;
            string text = indicatorSeries != null ? indicatorSeries.BuildDescription() : null;
            // Title falls back to the series Label when the series is not a ChartIndicator or when
            // BuildDescription returns null.
            seriesInfo.Title = text ?? series.Label;
            return seriesInfo;
        }

        /// <summary>
        ///     Sets the chart group.
        /// </summary>
        /// <param name="historicalSeriesID">The historical series identifier.</param>
        /// <param name="group">The group.</param>
        public void SetChartGroup(Guid historicalSeriesID, ChartGroup group)
        {
            AverageTrueRangeIndicator value;
            // This lookup uses the control-level ColoredAreas map keyed by Guid, not a panel's
            // Subscriptions. An unknown id or a null entry returns silently.
            if (!ColoredAreas.TryGetValue(historicalSeriesID, out value))
            {
                value = null;
            }
            if (value == null)
            {
                return;
            }
            value.ChartGroup(group);
        }

        /// <summary>
        ///     Saves the chart image.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public bool SaveChartImage(string fileName)
        {
            try
            {
                // The image is captured from the screen pixels within the control's bounds and is
                // not re-rendered, so it reflects whatever is displayed there at that moment.
                int num = base.Width;
                int num2 = base.Height;
                // A width or height below one pixel cannot form a Bitmap, and a control with no
                // Parent cannot be mapped to screen coordinates. Both cases return false before
                // any capture.
                if (num < 1 || num2 < 1)
                {
                    return false;
                }
                if (Parent == null)
                {
                    return false;
                }

                // Location is relative to the parent, so it is converted through the parent to get
                // the control's top-left corner in screen coordinates.
                Point screenLocation = Parent.PointToScreen(Location);
                using (Bitmap bitmap = new Bitmap(num, num2, PixelFormat.Format32bppArgb))
                {
                    Graphics.FromImage(bitmap).CopyFromScreen(screenLocation.X, screenLocation.Y, 0, 0, bitmap.Size, CopyPixelOperation.SourceCopy);
                    bitmap.Save(fileName);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as an invalid path or a capture error, is passed to
                // HandleException and reported to the caller only as a false result.
                HandleException(ex);
            }
            return false;
        }
    }
}
