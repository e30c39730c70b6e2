/*
 * Keeps the strike range slider and the X axes of the chart's first two chart areas in step, and
 * handles mouse, focus and reset events for the chart. ApplyRangeToAxes resizes the slider to the
 * strike count while keeping a narrowed range, and OnRangeSliderChanged copies later slider moves
 * onto both axes. Dragging pans and the wheel zooms through ApplyAxisRange. view.IsLoading gates
 * the slider handler, and view.Offset holds the last drag pixel between mouse moves.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;

namespace GammaExposureCharts;

internal sealed partial class GammaExposureChartControl : AbstractPartControl
{
    void ApplyRangeToAxes()
    {
        // With no expiry states there is nothing to size the slider against.
        if (expiryStates == null || expiryStates.Count <= 0) return;

        // NaN means the begin sits at the slider's minimum and is not narrowed, so the axis
        // minimum stays automatic.
        double num = double.NaN;
        if (Math.Abs(view.StrikeRangeSlider.Minimum - view.StrikeRangeSlider.Range.Begin) > double.Epsilon) num = Math.Max(view.StrikeRangeSlider.Range.Begin, 0.0);

        double num2 = double.NaN;
        // Example: with 10 states and a range ending at 15 against a maximum of 20, the end
        // becomes 9.
        if (Math.Abs(view.StrikeRangeSlider.Maximum - view.StrikeRangeSlider.Range.End) > double.Epsilon) num2 = Math.Min(view.StrikeRangeSlider.Range.End, expiryStates.Count - 1);

        view.StrikeRangeSlider.Minimum = 0.0;
        view.StrikeRangeSlider.Maximum = expiryStates.Count - 1;

        // OnRangeSliderChanged returns early while IsLoading is false, so setting Range here does
        // not push values to the axes before they are set below.
        view.IsLoading = false;

        // An unnarrowed end widens to the full 0 to Count-1 span.
        view.StrikeRangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(double.IsNaN(num) ? 0 : num,
                                                                         double.IsNaN(num2) ? expiryStates.Count - 1 : num2);

        view.IsLoading = true;

        chart.ChartAreas[0].AxisX.Minimum = num;
        chart.ChartAreas[0].AxisX.Maximum = num2;

        chart.ChartAreas[1].AxisX.Minimum = num;
        chart.ChartAreas[1].AxisX.Maximum = num2;
    }

    void OnRangeSliderChanged(object m, RangeSliderEventArgs am)
    {
        // Skips slider changes made by ApplyRangeToAxes while IsLoading is false.
        if (!view.IsLoading) return;

        chart.ChartAreas[0].AxisX.Minimum = view.StrikeRangeSlider.Range.Begin;
        chart.ChartAreas[0].AxisX.Maximum = view.StrikeRangeSlider.Range.End;

        chart.ChartAreas[1].AxisX.Minimum = view.StrikeRangeSlider.Range.Begin;
        chart.ChartAreas[1].AxisX.Maximum = view.StrikeRangeSlider.Range.End;

        // Clears cached auto values so the Y scale is recalculated for the new visible strikes.
        chart.ResetAutoValues();
        beeUI.UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0d, true);
    }

    void OnChartMouseMove(object m, MouseEventArgs am)
    {
        // Outside a drag, the X and Y pixels are stored and ResetSignal is set.
        if (!isDragging)
        {
            view.Index = am.X;
            selectedIndex = am.Y;
            ResetSignal?.Set();
            return;
        }

        Axis axis = chart.ChartAreas[0].AxisX;
        if (double.IsNaN(axis.Minimum) && double.IsNaN(axis.Maximum)) return;

        int num = am.X;

        // Chart positions are percentages, so they are converted to pixels of the client width.
        float areaWidth = chart.ChartAreas[0].Position.Width * chart.ClientSize.Width / 100f;
        float plotLeft = chart.ChartAreas[0].InnerPlotPosition.X * areaWidth / 100f;
        float plotWidth = chart.ChartAreas[0].InnerPlotPosition.Width * areaWidth / 100f;
        float plotRight = plotLeft + plotWidth;

        if (view.Offset < plotLeft || view.Offset > plotRight) return;
        if (num < plotLeft || num > plotRight) return;

        // Example: a 40 pixel move over a 400 pixel plot with a visible span of 20 gives 0.1 times
        // 20, a step of 2.
        double num2 = Math.Min((double)(num - view.Offset) / plotWidth, 1.0);
        int step = (int)Math.Round((view.StrikeRangeSlider.Range.End - view.StrikeRangeSlider.Range.Begin) * num2);
        // Moves too small to shift a whole strike leave Offset unchanged, so they add up.
        if (step == 0) return;

        // Both ends get the same negated step, so the range pans without changing its width.
        ApplyAxisRange(-step, -step, false);

        // The next move is measured from this pixel.
        view.Offset = num;
    }

    void OnParentActivated(object m, EventArgs am)
    {
        try
        {
            hostControl = null;

            if (Form.ActiveForm != FindForm()) return;

            // Records the focused control through GetFocus so ResetView can give focus back to it.
            IntPtr focus = GetFocus();
            if (focus != IntPtr.Zero) hostControl = Control.FromHandle(focus);

            chart.Focus();
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);
        }
    }

    void ResetView(object m, EventArgs am)
    {
        UpdateDisplay();

        // Stops the refresh timer.
        view.RefreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);

        StatusLabel.Text = string.Empty;
        titleLabel.Text = string.Empty;
        view.TitleLabel.Text = string.Empty;
        PutLabel.Text = string.Empty;
        view.StatusLabel.Text = string.Empty;

        hostControl?.Focus();
        hostControl = null;
        isDragging = false;
    }

    void OnMouseWheelZoom(object m, MouseEventArgs am)
    {
        // Integer division counts whole wheel notches, so a delta of 240 gives 2 and a delta under
        // 120 gives 0.
        int num = am.Delta / 120;

        // The two ends get opposite signs, which changes the range width rather than panning it.
        ApplyAxisRange(num, -num, true);
    }
}
