/*
 * Gives keyed access to the parameter lists, z-order and fill style of chart objects by searching
 * each panel in seriesList in order and acting on the first one that holds the key. Setters that
 * change how an object is drawn set needsRedraw, call Update and then
 * VolumeOverlayExtensions.InvalidateControl on this control. Every public method catches
 * exceptions, passes them to HandleException and returns a default (null, zOrderBack or
 * fsTransparent). The internal helpers switch renderer flags by ChartMode, call Update when
 * RedrawPending reads true, and clear per-object markers, repainting only panels that changed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Charting;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Within each panel, annotations are checked before indicators, so a key present in both
        /// yields the annotation's Items. The result is null when no panel holds the key, when the
        /// stored entry is null, or when an exception occurs.
        /// </summary>
        public List<object> GetLineStudyParams(string key)
        {
            try
            {
                // The caller's key is converted by AreaSeriesRenderer.ToLowerText, and only the
                // converted value is used for the lookups below.
                key = Charting.AreaSeriesRenderer.ToLowerText<string>(key, 577, 'ɚ');
                foreach (var l in seriesList)
                {
                    if (l.Annotations.TryGetValue(key, out var v))
                    {
                        // A key mapped to a null entry ends the search here with null, even if a
                        // later panel holds the same key.
                        return v == null ? null : v.Items;
                    }

                    if (l.Indicators.TryGetValue(key, out var i))
                    {
                        return i == null ? null : i.Items;
                    }
                }

                return null;
            }
            catch (Exception e)
            {
                HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// Replaces the contents of the first matching object's Items in place, so the list
        /// instance the object holds stays the same. A null values list, a null entry or a null
        /// Items leaves everything untouched. No redraw is requested.
        /// </summary>
        public void SetLineStudyParams(string key, List<object> values)
        {
            try
            {
                if (values == null)
                {
                    return;
                }

                // Copying first means the list being cleared is never the caller's own list. If a
                // caller passed the Items list obtained from GetLineStudyParams, Clear would
                // otherwise empty it before AddRange read from it.
                values = new List<object>(values);
                key = Charting.AreaSeriesRenderer.ToLowerText<string>(key, 68, '_');
                foreach (var l in seriesList)
                {
                    if (l.Annotations.TryGetValue(key, out var v))
                    {
                        if (v == null)
                        {
                            // Returning instead of moving on means a null entry in an earlier
                            // panel hides the same key in later panels.
                            return;
                        }

                        if (v.Items == null)
                        {
                            return;
                        }

                        v.Items.Clear();
                        v.Items.AddRange(values);
                        return;
                    }

                    if (l.Indicators.TryGetValue(key, out var i))
                    {
                        if (i == null)
                        {
                            return;
                        }

                        if (i.Items == null)
                        {
                            return;
                        }

                        i.Items.Clear();
                        i.Items.AddRange(values);
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        /// <summary>
        /// Returns the z-order from the first panel whose ContainsObject reports the key. Because
        /// zOrderBack is also returned for a missing key or a failure, callers cannot tell those
        /// cases from an object really placed at the back.
        /// </summary>
        public ZOrder GetObjectZOrder(string key)
        {
            try
            {
                foreach (var l in seriesList)
                {
                    if (l.ContainsObject(key))
                    {
                        return l.GetZOrder(key);
                    }
                }

                return ZOrder.zOrderBack;
            }
            catch (Exception e)
            {
                HandleException(e);
                return ZOrder.zOrderBack;
            }
        }

        /// <summary>
        /// Stops at the first panel whose TrySetZOrder returns true. If no panel accepts the key,
        /// nothing is redrawn.
        /// </summary>
        public void SetObjectZOrder(string key, ZOrder value)
        {
            try
            {
                foreach (var l in seriesList)
                {
                    if (l.TrySetZOrder(key, value))
                    {
                        // The redraw flag, the Update call and the invalidation happen only after
                        // a successful change; SetObjectFillStyle uses the same three steps.
                        needsRedraw = true;
                        Update();
                        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '©', '\u009C');
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        /// <summary>
        /// Follows the same lookup rule as GetObjectZOrder, with fsTransparent as the default for a
        /// missing key or an error.
        /// </summary>
        public FillStyle GetObjectFillStyle(string key)
        {
            try
            {
                foreach (var l in seriesList)
                {
                    if (l.ContainsObject(key))
                    {
                        return l.GetFillStyle(key);
                    }
                }

                return FillStyle.fsTransparent;
            }
            catch (Exception e)
            {
                HandleException(e);
                return FillStyle.fsTransparent;
            }
        }

        /// <summary>
        /// Like SetObjectZOrder, only the first panel that accepts the key is changed and
        /// repainted.
        /// </summary>
        public void SetObjectFillStyle(string key, FillStyle value)
        {
            try
            {
                foreach (var l in seriesList)
                {
                    if (l.TrySetFillStyle(key, value))
                    {
                        needsRedraw = true;
                        Update();
                        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, 'Ί', 'ο');
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        /// <summary>
        /// Each handled mode sets exactly one renderer flag to enabled, and other modes are
        /// ignored. There is no try/catch here, so an exception from a renderer setter reaches the
        /// caller.
        /// </summary>
        internal void ApplyToggle(Charting.ChartMode mode, bool enabled)
        {
            switch (mode)
            {
                case Charting.ChartMode.Enabled:
                    renderer.IsEnabled = enabled;
                    return;
                case Charting.ChartMode.Selected:
                    renderer.IsSelected = enabled;
                    return;
                case Charting.ChartMode.Locked:
                    renderer.IsLocked = enabled;
                    return;
                case Charting.ChartMode.Pinned:
                    renderer.IsPinned = enabled;
                    return;
                case Charting.ChartMode.Expanded:
                    renderer.IsExpanded = enabled;
                    return;
                case Charting.ChartMode.Highlighted:
                    renderer.IsHighlighted = enabled;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Calls Update only when the ReadValue call on RedrawPending returns true; this method
        /// does not reset that state.
        /// </summary>
        internal void InvalidateIfSet()
        {
            try
            {
                if (CustomCursors.ReadValue<calneVo.ThreadSafeBool>(chartState.RedrawPending, 16, 115))
                {
                    Update();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Clears selected, hidden, change and edit markers on every object of every panel, and
        /// repaints only panels where at least one marker was actually set.
        /// </summary>
        internal void ResetDirtyFlags()
        {
            // changed is reset at the start of each panel, so markers found in one panel never
            // cause another panel to repaint.
            bool changed;
            try
            {
                foreach (var chart in seriesList)
                {
                    changed = false;
                    // None of the five loops stop early, so every marker in the panel is cleared
                    // even after changed has already become true.
                    foreach (var x in chart.Indicators2)
                    {
                        if (x.Value.Selected)
                        {
                            x.Value.Selected = false;
                            changed = true;
                        }
                    }

                    foreach (var x in chart.Lines)
                    {
                        if (x.Value.Hidden)
                        {
                            x.Value.Hidden = false;
                            changed = true;
                        }
                    }

                    foreach (var x in chart.Annotations)
                    {
                        if (x.Value.HasChanged)
                        {
                            x.Value.HasChanged = false;
                            changed = true;
                        }
                    }

                    foreach (var x in chart.Indicators)
                    {
                        if (x.Value.HasChanged)
                        {
                            x.Value.HasChanged = false;
                            changed = true;
                        }
                    }

                    foreach (var x in chart.Annotations2)
                    {
                        if (x.Value.IsEditing)
                        {
                            x.Value.IsEditing = false;
                            changed = true;
                        }
                    }

                    if (changed)
                    {
                        // Only this panel is invalidated, not the whole control.
                        chart.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
    }
}
