/*
 * Provides panel-level lookups and adjustments for the chart control, working over the panels in
 * seriesList: fonts and indicator-line names, drawing objects by key, Y-axis zoom and pan, and
 * symbol objects. Key-based lookups scan seriesList in order and return the first panel's usable
 * answer, or else null, -1 or NaN. Most methods catch any exception, pass it to HandleException
 * and return that same fallback. Y-axis moves take a step of 5% of the span between BaseValue and
 * LinearMin and pass the new bounds to SetYScale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Charting;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// A null font returns without any change. Otherwise the font is offered to each panel in
        /// order, stopping at the first whose SetFont returns true, so at most one panel is updated
        /// even if several hold the key.
        /// </summary>
        public void SetObjectFont(string key, System.Drawing.Font font)
        {
            try
            {
                if (font == null)
                    return;

                foreach (var item in seriesList)
                {
                    if (item.SetFont(key, font))
                        break;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the first non-null result of GetFont across panels, cast to Font. It returns
        /// null when no panel knows the key or when an exception is caught.
        /// </summary>
        public System.Drawing.Font GetObjectFont(string key)
        {
            System.Runtime.Serialization.ISerializable v;
            try
            {
                foreach (var item in seriesList)
                {
                    v = item.GetFont(key);
                    if (v != null)
                        return (System.Drawing.Font)v;
                }

                return null;
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Each panel is asked with the same seriesName. Null or empty lists from earlier panels
        /// are skipped, so the first non-empty list wins. The result is null if none is found.
        /// </summary>
        public List<string> GetIndicatorLinesNames(string seriesName)
        {
            try
            {
                foreach (var item in seriesList)
                {
                    var v = item.GetIndicatorLines(seriesName);
                    List<string> v2 = v;
                    // v2 is the same reference as v, so the null check on v guards the Count call.
                    if ((v != null) && (v2.Count > 0))
                        return v2;
                }

                return null;

            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CreateLineStudy(string key, int panelIndex, ObjectType lineStudyType, int X1, double Y1, int X2, double Y2, bool selectable, string text)
        {
            // Forwards all arguments unchanged. There is no try/catch here, so exception handling
            // is whatever CreateDrawingObject does.
            CreateDrawingObject(key, panelIndex, lineStudyType, X1, Y1, X2, Y2, selectable, text);
        }

        /// <summary>
        /// Returns the ActiveIndex of the first panel containing the key, not its position in
        /// seriesList. Returns -1 when no panel holds the key or an exception is caught.
        /// </summary>
        public int GetPanelByDrawingObjectKey(string key)
        {
            try
            {
                var index = 0;
                while (index < seriesList.Count)
                {
                    if (seriesList[index].ContainsObject(key))
                    {
                        return seriesList[index].ActiveIndex;
                    }

                    index++;
                }

                return -1;
            }
            catch(Exception ex)
            {
                HandleException(ex);
                return -1;
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored silently. Example: BaseValue 110 and LinearMin 90 give
        /// a delta of 1, so the bounds become 109 and 91, shrinking the span by 10%.
        /// </summary>
        public void ZoomInYAxis(int panelIndex)
        {
            try
            {
                if (panelIndex >= 0)
                {
                    if (panelIndex < seriesList.Count)
                    {
                        var panel = seriesList[panelIndex];
                        var delta = 0.05 * (panel.BaseValue - panel.LinearMin);
                        SetYScale(panelIndex, panel.BaseValue - delta, panel.LinearMin + delta);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// With the same example (110 and 90, delta 1), the bounds become 111 and 89, widening the
        /// span by 10%.
        /// </summary>
        public void ZoomOutYAxis(int panelIndex)
        {
            try
            {
                if (panelIndex >= 0)
                {
                    if (panelIndex < seriesList.Count)
                    {
                        var panel = seriesList[panelIndex];
                        var delta = 0.05 * (panel.BaseValue - panel.LinearMin);
                        SetYScale(panelIndex, panel.BaseValue + delta, panel.LinearMin - delta);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Both bounds move up by delta, so the span is unchanged. For example, 110 and 90 become
        /// 111 and 91.
        /// </summary>
        public void PanHighYAxis(int panelIndex)
        {
            try
            {
                if (panelIndex >= 0)
                {
                    if (panelIndex < seriesList.Count)
                    {
                        var panel = seriesList[panelIndex];
                        var delta = 0.05 * (panel.BaseValue - panel.LinearMin);
                        SetYScale(panelIndex, panel.BaseValue + delta, panel.LinearMin + delta);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Both bounds move down by delta, so the span is unchanged. For example, 110 and 90 become
        /// 109 and 89.
        /// </summary>
        public void PanLowYAxis(int panelIndex)
        {
            try
            {
                if (panelIndex >= 0)
                {
                    if (panelIndex < seriesList.Count)
                    {
                        var panel = seriesList[panelIndex];
                        var delta = 0.05 * (panel.BaseValue - panel.LinearMin);
                        SetYScale(panelIndex, panel.BaseValue - delta, panel.LinearMin - delta);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// The object is added only when the index is valid and that panel's IsCrosshairVisible is
        /// true. Otherwise the call does nothing and reports nothing.
        /// </summary>
        public void AddSymbolObjectExt(int panelIndex, double value, int record, ObjectType type, string key, string text,
            double extendedValue, D2DColor primaryColor, D2DColor secondaryColor, D2DColor extendedColor)
        {
            try
            {
                if (panelIndex > -1)
                {
                    if (panelIndex < seriesList.Count)
                    {
                        if (seriesList[panelIndex].IsCrosshairVisible)
                        {
                            AddChartObjectWithColors(panelIndex, type, record, value, extendedValue, key, text, primaryColor, secondaryColor, extendedColor);
                            // Sets the redraw flag, then requests a repaint so the new object
                            // appears.
                            needsRedraw = true;
                            Invalidate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the first GetObjectY value that is not near zero. A real Y value near zero is
        /// treated like a missing key, and NaN is returned if no other panel gives a value.
        /// </summary>
        public double GetObjectY1Value(string key)
        {
            try
            {
                foreach (var item in seriesList)
                {
                    double v = item.GetObjectY(key);
                    if (!DateTimeConversions.IsNearZero(v))
                        return v;
                }

                return double.NaN;
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return double.NaN;
            }
        }

        /// <summary>
        /// Mirrors GetObjectY1Value but reads GetObjectYAlt, with the same near-zero rule and NaN
        /// fallback.
        /// </summary>
        public double GetObjectY2Value(string key)
        {
            try
            {
                foreach (var item in seriesList)
                {
                    double v = item.GetObjectYAlt(key);
                    if (!DateTimeConversions.IsNearZero(v))
                        return v;
                }

                return double.NaN;
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return double.NaN;
            }
        }

        /// <summary>
        /// Finds the panel by ActiveIndex, not by list position. Returns null if no panel matches
        /// or its crosshair flag is off. Keys are gathered from Annotations, then Lines, then
        /// Annotations2, keeping duplicates. This method has no try/catch, so exceptions reach the
        /// caller.
        /// </summary>
        public List<string> GetObjectsByPanelIndex(int panelIndex)
        {
            var panel = seriesList.FirstOrDefault(item => item.ActiveIndex == panelIndex);
            if (panel == null || !panel.IsCrosshairVisible)
                return null;

            var keys = new List<string>();

            foreach (var item in panel.Annotations)
                keys.Add(item.Key);

            foreach (var item in panel.Lines)
                keys.Add(item.Key);

            foreach (var item in panel.Annotations2)
                keys.Add(item.Key);

            return keys;
        }
    }
}
