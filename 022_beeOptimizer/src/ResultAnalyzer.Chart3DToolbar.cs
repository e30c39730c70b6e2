/*
 * Event handlers for the result analyzer's 3D chart toolbar, its result tab strip and mouse-wheel
 * zoom on the chart. Most handlers follow the same path: read the state of a ribbon control, write
 * the matching property onto the triangulated surface series of the first chart in
 * GetChartControl(), copy the same choice into Actual3dSetting, then refresh the chart.
 * Actual3dSetting is the shared record of what the chart currently shows, so each handler that
 * changes the chart also updates it. The tab strip handler shows and selects ribbon tabs according
 * to the TabType stored in the selected tab's Tag.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nevron.Chart;
using Nevron.Chart.WinForm;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
    {
        private void DragZoomButton_Click(object a, EventArgs e)
        {
            // The checked branch turns zoom off; the other branch turns zoom on. Zoom and pan are
            // exclusive: this handler tests ႨႣႳ(), which DragPanButton_Click unchecks, and it
            // clears ႨႣႼ(), which DragPanButton_Click tests.
            if (global::beeOptimizer.My.Resources.FormResultAnalyzer.GetChecked<ButtonItem>(ႨႣႳ(), 'œ', 376))
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႣႳ(), false, 271, 'ą');
                Actual3dSetting.Actual_CurrentDragMode = DragMode.None;
            }
            else
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႣႳ(), true, 537, 'ȓ');
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႣႰ(), false, 999, 'ϭ');
                ႨႣႼ().Checked = false;
                Actual3dSetting.Actual_CurrentDragMode = DragMode.Zoom;
            }
            // Runs in both branches, so the chart also picks up DragMode.None when zoom is
            // switched off.
            Tools.ApplyDragMode(GetChartControl(), Actual3dSetting);
        }

        private void DragPanButton_Click(object a, EventArgs e)
        {
            // Mirror of DragZoomButton_Click. Turning pan on clears ႨႣႳ(), the button the zoom
            // handler tests, and ႨႣႰ().
            if (global::beeOptimizer.My.Resources.FormResultAnalyzer.GetChecked<ButtonItem>(ႨႣႼ(), 'Ń', 360))
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႣႼ(), false, 999, 'ϭ');
                Actual3dSetting.Actual_CurrentDragMode = DragMode.None;
            }
            else
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႣႼ(), true, 412, 'Ɩ');
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႣႳ(), false, 700, 'ʶ');
                ႨႣႰ().Checked = false;
                Actual3dSetting.Actual_CurrentDragMode = DragMode.Pan;
            }
            Tools.ApplyDragMode(GetChartControl(), Actual3dSetting);
        }

        private void PaletteButton_Click(object a, EventArgs e)
        {
            // The series is taken as item 0 of the series of chart 0. The cast throws
            // InvalidCastException if that series is not an NTriangulatedSurfaceSeries.
            NTriangulatedSurfaceSeries nTriangulatedSurfaceSeries = (NTriangulatedSurfaceSeries)ResultAnalyzer.ႰႠႥႼ.ႰႭ<NSeriesCollection>(beeOptimizerBase.ႰႠႤႰ.GetSeries<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(GetChartControl(), 663, 640), 0, 'Ʀ', 395), 337, 'ž'), 0, 159, 207);
            ResultAnalyzer.TagPerPoints.ႳႳ<NSurfaceSeriesBase>(nTriangulatedSurfaceSeries, true, 361, 'Ř');
            // With data the palette uses 15 colour steps. With an empty value list PaletteSteps is
            // set to 0 instead.
            if (((NDataSeries<double>)User_3D_Settings.GetValues<NTriangulatedSurfaceSeries>(nTriangulatedSurfaceSeries, 'ȗ', 595)).Count != 0)
            {
                nTriangulatedSurfaceSeries.PaletteSteps = 15;
            }
            else
            {
                nTriangulatedSurfaceSeries.PaletteSteps = 0;
            }
            ((NAutoLegend)nTriangulatedSurfaceSeries.Legend).Format = ResultAnalyzer.ႰႠႤႷ.Ⴃ(0, null, 13, 617784372);
            GetChartControl().Refresh();
        }

        private void DrawFlatButton_Click(object a, EventArgs e)
        {
            // Toggles the button and stores the new state, so Actual_DrawFlat always ends up as
            // the opposite of the state tested here.
            if (global::beeOptimizer.My.Resources.FormResultAnalyzer.GetChecked<ButtonItem>(ႨႰႼ(), 'õ', 222))
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႰႼ(), false, 692, 'ʾ');
                Actual3dSetting.Actual_DrawFlat = false;
            }
            else
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႰႼ(), true, 641, 'ʋ');
                Actual3dSetting.Actual_DrawFlat = true;
            }
            ((NTriangulatedSurfaceSeries)beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(GetChartControl(), 876, 891), 0, 'ȅ', 552).Series[0]).DrawFlat = ႨႰႼ().Checked;
            GetChartControl().Refresh();
        }

        /// <summary>
        /// Checking the box sets smooth shading; unchecking it switches back to flat shading.
        /// </summary>
        private void SmoothShadingCheckBox_CheckedChanged(object a, CheckBoxChangeEventArgs e)
        {
            NTriangulatedSurfaceSeries nTriangulatedSurfaceSeries = (NTriangulatedSurfaceSeries)ResultAnalyzer.ႰႠႥႼ.ႰႭ<NSeriesCollection>(beeOptimizerBase.ႰႠႤႰ.GetSeries<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(GetChartControl(), 848, 839), 0, 't', 89), 24, '7'), 0, 52, 100);
            nTriangulatedSurfaceSeries.ShadingMode = e.NewChecked ? ShadingMode.Smooth : ShadingMode.Flat;
            // Stored alongside the series change so Actual3dSetting stays in step with the shading
            // shown.
            Actual3dSetting.Actual_SmoothShading = e.NewChecked;
            GetChartControl().Refresh();
        }

        private void FillModeCombo_SelectedIndexChanged(object a, EventArgs e)
        {
            NTriangulatedSurfaceSeries nTriangulatedSurfaceSeries = (NTriangulatedSurfaceSeries)ResultAnalyzer.ႰႠႥႼ.ႰႭ<NSeriesCollection>(beeOptimizerBase.ႰႠႤႰ.GetSeries<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(GetChartControl(), 927, 904), 0, '¨', 133), 51, '\u001C'), 0, 163, 243);
            // Combo items map by position: 0 to None, 1 to Uniform, 2 to Zone. Any other index
            // leaves both the series and Actual_FillMode unchanged, but the chart is still
            // refreshed.
            switch (MyGridLabelEditControl.GetSelectedIndex<ComboBoxItem>(ႨႰႣ(), 703, '˭'))
            {
                case 0:
                    MyTextBoxEditControl.SetFillMode<NSurfaceSeriesBase>(nTriangulatedSurfaceSeries, SurfaceFillMode.None, 530, 593);
                    Actual3dSetting.Actual_FillMode = FillMode.None;
                    break;
                case 1:
                    nTriangulatedSurfaceSeries.FillMode = SurfaceFillMode.Uniform;
                    Actual3dSetting.Actual_FillMode = FillMode.Uniform;
                    break;
                case 2:
                    nTriangulatedSurfaceSeries.FillMode = SurfaceFillMode.Zone;
                    Actual3dSetting.Actual_FillMode = FillMode.Zone;
                    break;
            }
            GetChartControl().Refresh();
        }

        private void FrameModeCombo_SelectedIndexChanged(object a, EventArgs e)
        {
            NTriangulatedSurfaceSeries nTriangulatedSurfaceSeries = (NTriangulatedSurfaceSeries)ResultAnalyzer.ႰႠႥႼ.ႰႭ<NSeriesCollection>(beeOptimizerBase.ႰႠႤႰ.GetSeries<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(GetChartControl(), 676, 691), 0, 'Ϙ', 1013), 80, '\u007F'), 0, 123, 43);
            // The selected index is cast straight to SurfaceFrameMode, so the combo items must
            // stay in the same order as that enum's values. Reordering the items would silently
            // pick a different frame mode.
            Tools.ႰႠႨႣ.SetFrameMode<NSurfaceSeriesBase>(nTriangulatedSurfaceSeries, (SurfaceFrameMode)MyGridLabelEditControl.GetSelectedIndex<ComboBoxItem>(ႨႷႰ(), 739, 'ʱ'), 614, 'ɻ');
            // The same index is cast to SurfaceMode for storage, so the item order must also match
            // that enum.
            Actual3dSetting.Actual_SurfaceFrameMode = (SurfaceMode)ႨႷႰ().SelectedIndex;
            GetChartControl().Refresh();
            // Reads the FrameMode back from the series after setting it. The frame colour combo is
            // enabled only while some frame is drawn.
            ႨႷႼ().Enabled = nTriangulatedSurfaceSeries.FrameMode != SurfaceFrameMode.None;
        }

        private void FrameColorCombo_SelectedIndexChanged(object a, EventArgs e)
        {
            NTriangulatedSurfaceSeries nTriangulatedSurfaceSeries = (NTriangulatedSurfaceSeries)ResultAnalyzer.ႰႠႥႼ.ႰႭ<NSeriesCollection>(beeOptimizerBase.ႰႠႤႰ.GetSeries<NChart>(beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(GetChartControl(), 275, 260), 0, '÷', 218), 485, 'Ǌ'), 0, 94, 14);
            int selectedIndex = MyGridLabelEditControl.GetSelectedIndex<ComboBoxItem>(ႨႷႼ(), 237, '¿');
            // Index 0 selects zone colouring and index 1 selects uniform colouring. Other indexes
            // change neither the series nor Actual_SurfaceColor.
            if (selectedIndex == 0)
            {
                nTriangulatedSurfaceSeries.FrameColorMode = SurfaceFrameColorMode.Zone;
                Actual3dSetting.Actual_SurfaceColor = SurfaceColor.Zone;
            }
            else if (selectedIndex == 1)
            {
                MyGridGaugeEditControl.SetFrameColorMode<NSurfaceSeriesBase>(nTriangulatedSurfaceSeries, SurfaceFrameColorMode.Uniform, 130, 213);
                Actual3dSetting.Actual_SurfaceColor = SurfaceColor.Uniform;
            }
            GetChartControl().Refresh();
        }

        private void ShowMaxButton_Click(object a, EventArgs e)
        {
            if (global::beeOptimizer.My.Resources.FormResultAnalyzer.GetChecked<ButtonItem>(ႨႤႣ(), 'ɇ', 620))
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႤႣ(), false, 58, '0');
            }
            else
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႤႣ(), true, 967, 'ύ');
            }
            // The setting is read back from the button after the toggle rather than computed, so
            // it records whatever state the button ended in.
            Actual3dSetting.Actual_ShowMax = global::beeOptimizer.My.Resources.FormResultAnalyzer.GetChecked<ButtonItem>(ႨႤႣ(), '\u0004', 47);
            // Both flags are passed, so the minimum marker is reapplied with its stored value
            // while only the maximum changes.
            ApplyShowMaxMin(Actual3dSetting.Actual_ShowMax, Actual3dSetting.Actual_ShowMin);
        }

        private void ShowMinButton_Click(object a, EventArgs e)
        {
            if (global::beeOptimizer.My.Resources.FormResultAnalyzer.GetChecked<ButtonItem>(ႨႤႰ(), 'ã', 200))
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႤႰ(), false, 557, 'ȧ');
            }
            else
            {
                beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႨႤႰ(), true, 758, '˼');
            }
            // Same read-back as ShowMaxButton_Click, applied to the minimum flag.
            Actual3dSetting.Actual_ShowMin = global::beeOptimizer.My.Resources.FormResultAnalyzer.GetChecked<ButtonItem>(ႨႤႰ(), 'ϓ', 1016);
            ApplyShowMaxMin(Actual3dSetting.Actual_ShowMax, Actual3dSetting.Actual_ShowMin);
        }

        private void ResultTabStrip_SelectedTabChanged(object a, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // Each guard returns before any ribbon tab is touched. Nothing happens while m.ႣႰ is
            // false or when no tab is selected.
            if (!m.ႣႰ)
            {
                return;
            }
            if (global::beeOptimizer.My.MyComputer.GetSelectedTab<SuperTabControl>(ႨႼႰ(), 804, 861) == null)
            {
                return;
            }
            if (MyTextBoxEditControl.Ⴄ<object>(Tools.ႰႠႨႰ.GetObjectValue<object>(global::beeOptimizer.My.MyApplication.GetTag<BaseItem>(global::beeOptimizer.My.MyComputer.GetSelectedTab<SuperTabControl>(ႨႼႰ(), 928, 985), 99, '\u0019'), 772, 854), 994, 'Ι'))
            {
                return;
            }
            // The Tag must hold a TabType value. Otherwise the handler returns, which also keeps
            // the unboxing cast below from throwing.
            if (!(global::beeOptimizer.My.MyApplication.GetTag<BaseItem>(global::beeOptimizer.My.MyComputer.GetSelectedTab<SuperTabControl>(ႨႼႰ(), 691, 714), 709, 'ʿ') is TabType))
            {
                return;
            }
            TabType tabType = (TabType)global::beeOptimizer.My.MyComputer.GetObjectValue<object>(global::beeOptimizer.My.MyApplication.GetTag<BaseItem>(global::beeOptimizer.My.MyComputer.GetSelectedTab<SuperTabControl>(ႨႼႰ(), 654, 759), 491, 'Ƒ'), 'ʁ', 766);
            switch (tabType)
            {
                // Grid shows only ႭႰႳ() and selects it. The 3D and 2D cases keep ႭႰႳ() visible
                // too, and show and select only their own tab. A TabType not listed here changes
                // no visibility, but the ribbon is still refreshed.
                case TabType.Grid:
                    beeOptimizerBase.SetVisible<BaseItem>(ႭႰႳ(), true, '˟', 'ʎ');
                    beeOptimizerBase.SetVisible<BaseItem>(ႨႭႰ(), false, 'Ɩ', 'Ǉ');
                    beeOptimizerBase.SetVisible<BaseItem>(ႨႭႣ(), false, 'ʯ', '˾');
                    global::ႠႠ.ႼႨ.SetSelectedRibbonTabItem<RibbonControl, RibbonTabItem>(ႭႣႰ(), ႭႰႳ(), 'ɛ', 545);
                    break;
                case TabType._3D:
                    ႭႰႳ().Visible = true;
                    ႨႭႣ().Visible = false;
                    ႨႭႰ().Visible = true;
                    ႭႣႰ().SelectedRibbonTabItem = ႨႭႰ();
                    break;
                case TabType._2D:
                    ႭႰႳ().Visible = true;
                    ႨႭႰ().Visible = false;
                    ႨႭႣ().Visible = true;
                    ႭႣႰ().SelectedRibbonTabItem = ႨႭႣ();
                    break;
            }
            ႭႣႰ().Refresh();
        }

        private void ChartControl_Changed(object a, EventArgs e)
        {
        }

        private void ChartControl_Invalidated(object a, InvalidateEventArgs e)
        {
        }

        private void ChartControl_MouseWheel(object a, MouseEventArgs e)
        {
            NChart chart = null;
            try
            {
                chart = beeOptimizerBase.Ⴃ<NChartCollection>(Tools.ႰႠႨႣ.GetCharts<NChartControl>(GetChartControl(), 632, 623), 0, '΄', 937);
                Nevron.GraphicsCore.NProjection projection = MyGridGaugeEditControl.GetProjection<NChart>(chart, 'ċ', 'Ā');
                double currentZoom = GetZoom<Nevron.GraphicsCore.NProjection>(projection, 'ς', 976);
                // One wheel notch reports a Delta of 120. Negating it makes scrolling forward give
                // negative steps, so the subtraction below zooms in. The checked negation throws
                // OverflowException for int.MinValue, which the catch below handles.
                double wheelSteps = checked(0 - beeOptimizerBruteForce.ႰႠႨႷ.GetDelta<MouseEventArgs>(e, '\u009E', 160)) / 120d;
                // The step is scaled by the current zoom divided by 100, so each notch moves the
                // zoom by about a tenth of its current value.
                double zoomFactor = GetZoom<Nevron.GraphicsCore.NProjection>(MyGridGaugeEditControl.GetProjection<NChart>(chart, 'ι', 'β'), 'Ũ', 378) / 100f;
                // Worked example: if GetZoom returns 100, a Delta of 120 gives steps of -1 and a
                // factor of 1, so the zoom becomes 100 - (-1 × 1 × 10) = 110. A Delta of -120
                // gives 90 instead.
                projection.Zoom = (float)(currentZoom - wheelSteps * zoomFactor * 10d);
            }
            catch (Exception)
            {
                // Any exception thrown while computing or setting the zoom resets the chart's zoom
                // to 100.
                chart.Projection.Zoom = 100f;
            }
        }
    }
}
