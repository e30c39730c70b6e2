/*
 * Builds chart points with tooltips and sign-colored labels, clears and restores point updates
 * across every chart series, keeps keyboard focus moving between the chart and the control that
 * held it, zooms the range slider with the mouse wheel, and toggles series from legend clicks.
 * ClearSeries suspends updates, so ResumeSeriesUpdates must follow it before the points redraw.
 * RestoreFocus records the focused control that FocusSavedControl later refocuses.
 */
#nullable enable

using calneVo;
using galdaLio;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Tools;
using System.Collections.Concurrent;
using IxroLio.Payoff;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using elbeRen;

namespace PortfolioCharts;

internal sealed partial class SeriesPartControl : AbstractPartControl
{
    /// <summary>
    /// Returns null if the series is null or the index from AddY is outside the point collection;
    /// otherwise the returned point has its value stored in Tag.
    /// </summary>
    private DataPoint? CreateDataPoint(Series series, DateTime dt, double value, string format, bool isLastValue)
    {
        int index = -1;
        DataPointCustomProperties? dPoint;
        Color color;

        if (series == null) return null;

        if (!isLastValue)
        {
            index = series.Points.AddY(value);
        }
        else
        {
            // The last value is added by its magnitude, so a negative last value is plotted as
            // its positive.
            index = series.Points.AddY(Math.Abs(value));
        }

        if (index < 0)
        {
            return null;
        }
        else if (index >= series.Points.Count)
        {
            return null;
        }
        else
        {
            dPoint = series.Points[index];
            if (dPoint == null) return null;
        }

        if (string.IsNullOrEmpty(format))
        {
            dPoint.ToolTip = value.ToString(string.Empty);
        }
        else
        {
            dPoint.ToolTip = string.Format(SecurityBuilder.BuildLookupText(998338544, 6, 10),
                                           dt.ToString(format),
                                           value.ToString(string.Empty));
        }

        dPoint.IsValueShownAsLabel = false;
        dPoint.Tag = value;

        // Values within double.Epsilon of zero keep only the tooltip, with no label or color.
        if (Math.Abs(value) < double.Epsilon) return dPoint as DataPoint;

        // A value of -3.5 gets lineColorLow, and 2.0 gets lineColorHigh.
        color = Math.Sign(value) > 0 ? lineColorHigh : lineColorLow;

        dPoint.Label = value.ToScaledString();
        dPoint.LabelForeColor = color;

        // Only the last value also gets its border tinted with the sign color.
        if (isLastValue)
        {
            dPoint.BorderColor = color;
        }

        return dPoint as DataPoint;
    }

    private void ResumeSeriesUpdates()
    {
        foreach (Series mc in chart.Series)
        {
            mc.Points.ResumeUpdates();
        }
    }

    /// <summary>
    /// Points stay suspended after clearing until ResumeSeriesUpdates runs.
    /// </summary>
    private void ClearSeries()
    {
        foreach (Series mc in chart.Series)
        {
            mc.Points.SuspendUpdates();
            mc.Points.Clear();
        }
    }

    private void RestoreFocus(object? sender, EventArgs e)
    {
        nint hwnd;

        // The saved control is reset first, so an inactive form leaves nothing to refocus later.
        bindings.hostControl = null;

        if (Form.ActiveForm != FindForm()) return;

        // A handle is recorded only when GetFocus returns a nonzero one.
        if (!IntPtr.Zero.Equals(hwnd = GetFocus()))
        {
            bindings.hostControl = Control.FromHandle(hwnd);
        }

        chart.Focus();
    }


    private void FocusSavedControl(object? sender, EventArgs e)
    {
        if (bindings.hostControl is not { } mc) return;

        mc.Focus();
    }

    private void OnSliderMouseWheel(object? sender, MouseEventArgs e)
    {
        int begin = (int)bindings.rangeSlider.Minimum;
        int end = (int)bindings.rangeSlider.Maximum;

        // A slider span of one or less leaves no room to zoom.
        if (end - begin <= 1) return;

        // Each wheel notch reports a delta of 120, so one notch forward gives a step of 1 and one
        // notch back gives -1.
        int step = e.Delta / 120;

        begin = (int)bindings.rangeSlider.Range.Begin;
        end = (int)bindings.rangeSlider.Range.End;

        // With the range end at the maximum, only begin moves, by twice the step. At maximum 50, a
        // range of 10..50 with step 1 becomes 12..50, and 10..40 becomes 11..39.
        if (Math.Abs(end - bindings.rangeSlider.Maximum) < double.Epsilon)
        {
            begin += 2 * step;
        }
        else
        {
            begin += step;
            end -= step;
        }

        if (end > bindings.rangeSlider.Maximum)
        {
            end = (int)bindings.rangeSlider.Maximum;
        }

        if (begin < bindings.rangeSlider.Minimum)
        {
            begin = (int)bindings.rangeSlider.Minimum;
        }

        // A range that would collapse or invert is ignored.
        if (begin >= end) return;

        bindings.rangeSlider.Range = new NRange1DD(begin, end);
    }

    private void HandleChartClick(object? sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left) return;

        HitTestResult htr = chart.HitTest(e.X, e.Y);

        if (htr == null || htr.ChartElementType != ChartElementType.LegendItem) return;
        if (htr.Object is not LegendItem legendItem) return;

        Series mc = chart.Series[legendItem.SeriesName];

        mc.Enabled = !mc.Enabled;

        // A mapped companion series takes the same Enabled state as the clicked series.
        if(!bindings.SeriesMap.TryGetValue(mc, out Series? series))
        {
            series = null;
        }

        if (series != null)
        {
            series.Enabled = mc.Enabled;
        }

        UpdateSecondaryAxisScale();
    }
 }
