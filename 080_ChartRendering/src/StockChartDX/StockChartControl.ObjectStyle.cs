using System;
using System.Collections.Generic;
using Charting;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    /// <summary>
    /// Line width and line style of a drawing object, by key (009's chart sets and reads them);
    /// same pattern as SetObjectColor / SetObjectFillStyle: the first panel holding the key wins.
    /// </summary>
    public partial class StockChartControl
    {
        public int GetObjectWeight(string key)
        {
            try
            {
                foreach (ChartObjectStore po in seriesList)
                {
                    if (po.ContainsObject(key))
                        return po.GetLineWidth(key);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return 0;
        }

        public void SetObjectWeight(string key, int weight)
        {
            try
            {
                foreach (ChartObjectStore po in seriesList)
                {
                    if (po.TrySetLineWidth(key, weight))
                    {
                        needsRedraw = true;
                        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, 'Ί', 'ο');
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public LineStyle GetObjectStyle(string key)
        {
            try
            {
                foreach (ChartObjectStore po in seriesList)
                {
                    if (po.ContainsObject(key))
                        return po.GetLineStyle(key);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return LineStyle.Solid;
        }

        public void SetObjectStyle(string key, LineStyle style)
        {
            try
            {
                foreach (ChartObjectStore po in seriesList)
                {
                    if (po.TrySetLineStyle(key, style))
                    {
                        needsRedraw = true;
                        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, 'Ί', 'ο');
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>The index-th parameter of a line study, or null past the last one.</summary>
        public object GetLineStudyParam(string key, int index)
        {
            List<object> values = GetLineStudyParams(key);
            return values != null && index >= 0 && index < values.Count ? values[index] : null;
        }

        /// <summary>Replaces the index-th parameter of a line study (the list is copied, since SetLineStudyParams refills the study's own list).</summary>
        public void SetLineStudyParam(string key, int index, object value)
        {
            List<object> current = GetLineStudyParams(key);
            if (current == null || index < 0 || index >= current.Count)
                return;
            List<object> values = new List<object>(current);
            values[index] = value;
            SetLineStudyParams(key, values);
        }

        // 009's chart and its settings dialogs set the panel separators (read as PanelSeparatorsVisible) under this name.
        public bool HorizontalSeparators { get => horizontalSeparatorsEnabled; set => horizontalSeparatorsEnabled = value; }
    }
}
