/*
 * Handles panning and zooming of the strike axis on a chart with two chart areas, driven by a
 * Nevron range slider. A left press on the plot starts a drag and stores the pointer X in
 * RefreshCounter. A later move inside the plot turns the pixel shift into a shift of the slider
 * range through ApplyRangeSelection, then moves the anchor. Wheel input zooms by whole bar widths.
 * FocusActiveControl remembers which native control had focus, and ResetControls clears the
 * labels, gives focus back and ends the drag.
 */
namespace GammaExposureCharts
{
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using zalneBex;
    using IxroLio.GammaExposure.Classes;
    using IxroLio.GammaExposure.Resources;
    using IxroLio.UI;
    using Nevron.UI.WinForm.Controls;

    internal sealed partial class GammaExposureChartControl2 : AbstractPartControl
    {
        /// <summary>
        /// Sets the slider limits and the X axes of chart areas 0 and 1 from the first and last
        /// entries of strikeLevels, and keeps a narrower slider selection where the checks below
        /// find one.
        /// </summary>
        private void SyncAxisRangeFromSlider()
        {
            // With no strikes there are no bounds to apply, so the slider and axes are left
            // unchanged.
            if (strikeLevels == null || strikeLevels.Count <= 0)
            {
                return;
            }

            double firstStrike = strikeLevels[0];
            double lastStrike = strikeLevels[strikeLevels.Count - 1];

            // Stays NaN unless the difference checked below exceeds double.Epsilon; a NaN result
            // later falls back to firstStrike for the slider.
            double rangeBegin = double.NaN;
            if (CtlTradingClassExpiry.ApplyMathOperation(CtlTradingClassExpiry.GetRangeSliderValue<NRangeSlider>(viewModel.StrikeSlider, 988, 938) - GammaExposurePanel.GetSliderRange<NRangeSlider>(viewModel.StrikeSlider, 'Ǆ', 423).Begin, 95, 101) > double.Epsilon)
            {
                rangeBegin = GammaExposurePanel.ApplyMathOperation(GammaExposurePanel.GetSliderRange<NRangeSlider>(viewModel.StrikeSlider, 'ƥ', 454).Begin, firstStrike, 13, 1);
            }

            // Same scheme as rangeBegin, but for the upper end; NaN later falls back to
            // lastStrike.
            double rangeEnd = double.NaN;
            if (CtlTradingClassExpiry.ApplyMathOperation(CtlTradingClassExpiry.GetRangeSliderValue<NRangeSlider>(viewModel.StrikeSlider, 124, 11) - GammaExposurePanel.GetSliderRange<NRangeSlider>(viewModel.StrikeSlider, '\u0090', 243).End, 716, 758) > double.Epsilon)
            {
                rangeEnd = GammaExposurePanel.ApplyMathOperation(GammaExposurePanel.GetSliderRange<NRangeSlider>(viewModel.StrikeSlider, 'k', 8).End, lastStrike, 556, 545);
            }

            // The slider limits are set before the selection is assigned.
            SyntheticGexEstimator.ConfigureRangeSlider<NRangeSlider>(viewModel.StrikeSlider, firstStrike, 951, 'μ');
            SyntheticGexEstimator.ConfigureRangeSlider<NRangeSlider>(viewModel.StrikeSlider, lastStrike, 989, 'ϑ');

            // The Range assignment sits between these two writes, so any handler that reads
            // IsLoading while the range is set sees false.
            viewModel.IsLoading = false;
            viewModel.StrikeSlider.Range = new Nevron.GraphicsCore.NRange1DD(
                CtlTradingClassExpiry.IsInvalidPrice(rangeBegin, 886, '\u030C') ? firstStrike : rangeBegin,
                CtlTradingClassExpiry.IsInvalidPrice(rangeEnd, 1001, 'Γ') ? lastStrike : rangeEnd);
            viewModel.IsLoading = true;

            // These may still be NaN, while the slider got the strike fallbacks; in MS Chart a NaN
            // Minimum or Maximum means the axis scales automatically.
            chart.ChartAreas[0].AxisX.Minimum = rangeBegin;
            chart.ChartAreas[0].AxisX.Maximum = rangeEnd;
            chart.ChartAreas[1].AxisX.Minimum = rangeBegin;
            chart.ChartAreas[1].AxisX.Maximum = rangeEnd;
        }

        /// <summary>
        /// Arms a drag only for the left button and only when the press hits the title, plot area,
        /// gridlines or a data point; presses on other elements leave IsActive unchanged.
        /// </summary>
        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            if (CtlViewGammaExposure.GetMouseButton<MouseEventArgs>(e, 241, 131) != MouseButtons.Left)
            {
                return;
            }

            object hitResult = GammaExposureCalculator.HitTestChart<Chart>(chart, GammaExposureCalculator.GetMouseValue<MouseEventArgs>(e, 'ƞ', 411), GammaExposureCalculator.GetMouseValue<MouseEventArgs>(e, 'ǚ', 476), 487, 425);
            // A result that is not a HitTestResult ends the handler with no state change.
            if (!(hitResult is HitTestResult))
            {
                return;
            }

            ChartElementType elementType = CtlStrikes.GetHitTestElementType<HitTestResult>(hitResult as HitTestResult, 'H', '\u0002');
            if (elementType == ChartElementType.Title
                || elementType == ChartElementType.PlottingArea
                || elementType == ChartElementType.Gridlines
                || elementType == ChartElementType.DataPoint)
            {
                viewModel.IsActive = true;
                // Stores the press X as the drag anchor that OnChartMouseMove measures from.
                RefreshCounter = e.X;
            }
        }

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            // When no drag is active, the pointer X is recorded and the ready signal is set.
            if (!viewModel.IsActive)
            {
                ColumnCount = GammaExposureCalculator.GetMouseValue<MouseEventArgs>(e, '\u009F', 154);

                System.Threading.ManualResetEvent readySignal = viewModel.ReadySignal;
                if (readySignal != null)
                {
                    readySignal.Set();
                }
                return;
            }

            // The drag is ignored only when both axis-bound reads are invalid.
            if (CtlTradingClassExpiry.IsInvalidPrice(IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadAxisBounds<Axis>(CtlViewGammaExposure.GetChartAxis<ChartArea>(CtlViewGammaExposure.GetChartAreas<Chart>(chart, 385, 486)[0], 'Ð', 204), '˖', '˪'), 891, '\u0301')
                && CtlTradingClassExpiry.IsInvalidPrice(IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadAxisBounds<Axis>(CtlViewGammaExposure.GetChartAxis<ChartArea>(CtlViewGammaExposure.GetChartAreas<Chart>(chart, 338, 309)[0], 'Ω', 949), 'Ƚ', 'Ȁ'), 321, 'Ļ'))
            {
                return;
            }

            int mouseX = GammaExposureCalculator.GetMouseValue<MouseEventArgs>(e, 'ʸ', 701);
            float areaWidthPercent = GammaExposureData.GetElementPositionValue<ElementPosition>(CtlViewGammaExposure.GetChartAreas<Chart>(chart, 936, 975)[0].Position, '˂', 700);
            System.Drawing.Size clientSize = IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadControlClientSize<Control>(chart, 547, 617);
            // Element positions are percentages, so the area's share is scaled by the client
            // dimension: 90 with a client size of 800 gives an areaWidth of 720.
            float areaWidth = areaWidthPercent * GammaExposurePanel.GetSizeDimension(ref clientSize, 160, 'Ê') / 100f;

            // Scaled against areaWidth rather than the client size: an inner value of 10 gives 72
            // px and a width of 80 gives 576 px, so plotRight is 648.
            float plotLeft = GammaExposureData.GetElementPositionValue<ElementPosition>(CtlTradingClassExpiry.GetInnerPlotPosition<ChartArea>(CtlViewGammaExposure.GetChartAreas<Chart>(chart, 511, 408)[0], 'æ', '¾'), 'ϯ', 912) * areaWidth / 100f;
            float plotWidth = GammaExposureData.GetElementPositionValue<ElementPosition>(CtlTradingClassExpiry.GetInnerPlotPosition<ChartArea>(CtlViewGammaExposure.GetChartAreas<Chart>(chart, 622, 521)[0], 'ϡ', 'ι'), 'ˢ', 668) * areaWidth / 100f;
            float plotRight = plotLeft + plotWidth;

            // Both the anchor and the current pointer must lie within the plot span; otherwise the
            // move is dropped and the anchor stays where it was.
            if (!(RefreshCounter >= plotLeft) || !(RefreshCounter <= plotRight) || !(mouseX >= plotLeft) || !(mouseX <= plotRight))
            {
                return;
            }

            // Capped at 1 only from above. With an anchor of 300, a pointer at 372 and a plotWidth
            // of 576, the offset is 0.125.
            double xOffset = Math.Min((mouseX - RefreshCounter) / (double)plotWidth, 1d);
            // With a range of 100..200 and an offset of 0.125, deltaX is 12.5, and both ends then
            // get −12.5, so dragging right moves the window toward lower strikes.
            double deltaX = (viewModel.StrikeSlider.Range.End - viewModel.StrikeSlider.Range.Begin) * xOffset;

            if (ApplyRangeSelection(-deltaX, -deltaX, false))
            {
                // Moving the anchor only after a successful change makes the next move measure
                // from here, so the shifts add up step by step instead of being counted twice.
                RefreshCounter = mouseX;
            }
        }

        /// <summary>
        /// Clears the displayed values and the five labels, then gives focus back to the control
        /// recorded by FocusActiveControl. Clearing ParentControl and IsActive afterwards ends the
        /// drag and drops the stored control.
        /// </summary>
        private void ResetControls(object sender, EventArgs e)
        {
            ClearDisplayValues();

            System.Threading.Timer refreshTimer = viewModel.RefreshTimer;
            if (refreshTimer != null)
            {
                GammaExposurePanel.ChangeTimer<System.Threading.Timer>(refreshTimer, -1, -1, 'ȝ', 578);
            }

            IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyControlNameAndText<string, Control>(statusLabel, string.Empty, 621, 564);
            IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyControlNameAndText<string, Control>(viewModel.TitleLabel, string.Empty, 1003, 946);
            IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyControlNameAndText<string, Control>(viewModel.HintLabel, string.Empty, 546, 635);
            IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyControlNameAndText<string, Control>(viewModel.ValueLabel, string.Empty, 765, 676);
            IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyControlNameAndText<string, Control>(viewModel.FooterLabel, string.Empty, 568, 609);

            Control parentControl = viewModel.ParentControl;
            if (parentControl != null)
            {
                parentControl.Focus();
            }

            viewModel.ParentControl = null;
            viewModel.IsActive = false;
        }

        /// <summary>
        /// Runs only when the active form is this control's parent form, and then moves focus to
        /// the chart. Exceptions are logged and not rethrown.
        /// </summary>
        private void FocusActiveControl(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, so an early return for another form cannot leave a stale control
                // for ResetControls.
                viewModel.ParentControl = null;

                Form activeForm = CtlTradingClassExpiry.GetActiveForm('η', 965);
                object parentForm = CtlTradingClassExpiry.FindParentForm<Control>(this, 'ȧ', 550);
                if (activeForm != parentForm as Form)
                {
                    return;
                }

                // GetFocus returns a native handle; a zero handle means no control is recorded.
                IntPtr focusedHandle = GetFocus();
                if (!CtlTradingClassExpiry.AreHandlesEqual(focusedHandle, IntPtr.Zero, 'Ų', 'ı'))
                {
                    viewModel.ParentControl = (Control)GammaExposureCalculator.FindControlFromHandle(focusedHandle, 491, 'ƫ');
                }

                chart.Focus();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void RecalculateSliderSteps(object sender, MouseEventArgs e)
        {
            // Integer division truncates, so 240 gives 2 and any value whose size is under 120
            // gives 0, which makes both zoom offsets zero.
            int wheelClicks = GammaExposureCalculator.GetMouseValue<MouseEventArgs>(e, 'α', 950) / 120;

            // ReferenceStrike is used unless it is invalid or not above double.Epsilon; only then
            // is a width taken from the strike spacing.
            double barWidth = ReferenceStrike;
            if (CtlTradingClassExpiry.IsInvalidPrice(barWidth, 250, '\u0086')
                || CtlTradingClassExpiry.IsInvalidPrice(barWidth, 678, '˜')
                || barWidth < double.Epsilon)
            {
                // With one strike or none, no spacing exists, and barWidth keeps the rejected
                // ReferenceStrike value.
                if (strikeLevels.Count > 1)
                {
                    // Ищем расстояние между страйками – это и есть ширина барчика.
                    barWidth = double.PositiveInfinity;

                    for (int i = 1; i < strikeLevels.Count; i++)
                    {
                        double pointWidth = strikeLevels[i] - strikeLevels[i - 1];
                        // Starts from positive infinity, and each adjacent difference is folded in
                        // in turn.
                        barWidth = GammaExposurePanel.ApplyMathOperation(barWidth, pointWidth, 643, 654);
                    }
                }
            }

            // Unlike the drag, the two ends get opposite signs: a barWidth of 5 and 2 clicks give
            // 10 and −10.
            ApplyRangeSelection(barWidth * wheelClicks, barWidth * -wheelClicks, true); // Зуммируем
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            UpdateLayout();
        }
    }
}
