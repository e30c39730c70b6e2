/*
 * Builds the 3D result view: fills the parameter and measure selectors, configures the first chart
 * of ctl1 as a 3D chart whose axis text contrasts with the Metro canvas, installs a fresh
 * triangulated surface series, and then copies the stored 3D settings into the controls.
 * CreaChart3D clears m.SurfaceReady before any of this and sets it back only after
 * Apply_Actual3dSetting_ToChart has run, just before MySurfaceAssignDelegate is called.
 */
#region


using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using Nevron.Chart;
using Nevron.GraphicsCore;
using beeScripts;



#endregion


namespace beeOptimizer
{
    public partial class ResultAnalyzer : RibbonForm
    {
        /// <summary>
        /// Fills three drop-downs from scratch. Only the per-point parameter list is also indexed
        /// in dictionary_for_parameterization_grid, which is created on first use and cleared on
        /// later calls so that re-adding the same Param keys does not make Dictionary.Add throw.
        /// </summary>
        private void FillParamsAndMeasuresComboBoxes()
        {
            if (dictionary_for_parameterization_grid == null)
                dictionary_for_parameterization_grid = new Dictionary<Param, Object_3DTools_Parameters_ComboBox>();
            else
                dictionary_for_parameterization_grid.Clear();

            comboBoxItem_paramsPerPoint.Items.Clear();

            foreach (var p in m.ႣႤ)
            {
                var tmp = new Object_3DTools_Parameters_ComboBox(p);
                // Items.Add returns the position of the new entry, and the wrapper stores it so it
                // knows its own index in this list.
                var ind = comboBoxItem_paramsPerPoint.Items.Add(tmp);

                tmp.index = ind;
                dictionary_for_parameterization_grid.Add(p, tmp);
            }

            // Selecting only when the list is non-empty avoids setting an out-of-range
            // SelectedIndex.
            if (comboBoxItem_paramsPerPoint.Items.Count > 0)
                comboBoxItem_paramsPerPoint.SelectedIndex = 0;

            comboBoxItem_paramsChangeLine.Items.Clear();

            // This list gets its own wrapper objects, and they are not put in the dictionary,
            // which refers only to the per-point entries.
            foreach (var p in m.ႣႤ)
            {
                var tmp2 = new Object_3DTools_Parameters_ComboBox(p);
                var ind = comboBoxItem_paramsChangeLine.Items.Add(tmp2);
                tmp2.index = ind;
            }

            // Defaults to the second entry. With three parameters index 1 is selected; with one
            // parameter nothing is selected.
            if (comboBoxItem_paramsChangeLine.Items.Count > 1)
                comboBoxItem_paramsChangeLine.SelectedIndex = 1;

            // ComboBox_Measures
            comboBox_measuresChangeLine.Items.Clear();

            // Adds one measure entry per element of _exportToMV, using the same index bookkeeping
            // as the parameter lists.
            foreach (var c in _exportToMV)
            {
                var tmp3 = new Object_3DTools_Measures_ComboBox(c);
                var ind = comboBox_measuresChangeLine.Items.Add(tmp3);
                tmp3.index = ind;
            }

            if (comboBox_measuresChangeLine.Items.Count > 1)
                comboBox_measuresChangeLine.SelectedIndex = 1;
        }

        public void CreaChart3D()
        {
            NChart oChart;
            Color AxesColor;

            panel_Chart3D.Visible = true;
            // Stays false throughout the rebuild so the surface is not treated as ready while the
            // series is being replaced.
            m.SurfaceReady = false;

            FillParamsAndMeasuresComboBoxes();

            ctl1.Settings.ShapeRenderingMode = ShapeRenderingMode.AntiAlias;
            oChart = ctl1.Charts[0];

            RiempiDropDownRelativaAlleProjezioni(oChart);
            radioButton_DragPan.Visible = false;

            oChart.Enable3D = true;
            oChart.BoundsMode = (BoundsMode)1;
            oChart.Width = 60; // 60
            oChart.Height = 50; // 50
            oChart.Depth = 60;

            MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
            // Contrast is decided from the red channel alone: a canvas with R = 200 gets black
            // axis text, and one with R = 30 gets white.
            if (metroParameters.CanvasColor.R > 127)
                AxesColor = Color.Black;
            else
                AxesColor = Color.White;

            metroParameters = StyleManager.MetroColorGeneratorParameters;
            oChart.BackgroundFillStyle = new NColorFillStyle(metroParameters.CanvasColor);

            oChart.DockMode = (PanelDockMode)1;

            //'''''''''''''''''''''
            var sc1 = (NStandardScaleConfigurator)oChart.Axis(StandardAxis.SecondaryY).ScaleConfigurator;
            ((NColorFillStyle)sc1.LabelStyle.TextStyle.FillStyle).Color = AxesColor;

            //'''''''''''''''''''''
            var sc2 = (NStandardScaleConfigurator)oChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator;
            ((NColorFillStyle)sc2.LabelStyle.TextStyle.FillStyle).Color = AxesColor;

            //'''''''''''''''''''''
            var sc3 = (NStandardScaleConfigurator)oChart.Axis(StandardAxis.Depth).ScaleConfigurator;
            ((NColorFillStyle)sc3.LabelStyle.TextStyle.FillStyle).Color = AxesColor;

            // All three axis titles share the same bold 9.25-point font in the contrasting colour.
            sc1.Title.TextStyle = new NTextStyle(new Font("FONT_NAME", 9.25f, FontStyle.Bold), AxesColor);
            sc2.Title.TextStyle = new NTextStyle(new Font("FONT_NAME", 9.25f, FontStyle.Bold), AxesColor);
            sc3.Title.TextStyle = new NTextStyle(new Font("FONT_NAME", 9.25f, FontStyle.Bold), AxesColor);

            ((NColorFillStyle)ctl1.Charts[0].Wall((ChartWallType)1).FillStyle).Color = Color.Transparent;
            ((NColorFillStyle)ctl1.Charts[0].Wall((ChartWallType)0).FillStyle).Color = Color.Transparent;
            ((NColorFillStyle)ctl1.Charts[0].Wall((ChartWallType)4).FillStyle).Color = Color.Transparent;

            oChart.Projection.SetPredefinedProjection((PredefinedProjection)15);
            oChart.Projection.PerspectiveAngle = 160;

            var s = new NTriangulatedSurfaceSeries();

            // Clearing first leaves the new surface as the only series, and that is the series
            // stored in m.SurfaceSeries.
            oChart.Series.Clear();
            oChart.Series.Add(s);

            s.Legend.Mode = SeriesLegendMode.SeriesLogic;
            // Values are shown with two decimals, so 3.14159 displays as 3.14.
            s.ValueFormatter.FormatSpecifier = "N2";


            m.SurfaceSeries = s;
            // Adds the chart to the controller selection so the interactive drag tools act on it.
            ctl1.Controller.Selection.Add(oChart);


            ctl1.AutoRefresh = true;
            ႰႳႭ = true;
            ctl1.Charts[0].PaintCallback = new ႰႠႥႠ(this);

            // Layout and refresh run before the stored settings are applied, so those settings act
            // on a chart that has already been laid out.
            ctl1.RecalcLayout();
            ctl1.Refresh();
            ctl1.Charts[0].Refresh();

            Apply_Actual3dSetting_ToChart();
            m.SurfaceReady = true;
            MySurfaceAssignDelegate();

            // The zoom is set last, after the settings and the surface hookup.
            oChart.Projection.Zoom = 99;
        }

        #region Grafico 3D Impostations


        /// <summary>
        /// Applies the current 3D visual settings to the chart and its controls.
        /// </summary>
        public void Apply_Actual3dSetting_ToChart()
        {
            // Turning AutoRefresh off keeps each control change below from triggering its own
            // redraw. It is switched back on at the end.
            ctl1.AutoRefresh = false;

            // The enum's numeric value is used directly as the item index, so the order of items
            // in the combo must match the enum order.
            ComboBox_FillMode.SelectedIndex = (int)Actual3dSetting.Actual_FillMode;

            comboBoxItem_SurfaceFrameMode.Checked = true;
            Combo_FrameModality.SelectedIndex = (int)Actual3dSetting.Actual_SurfaceFrameMode;

            Combo_SurfaceColor.SelectedIndex = (int)Actual3dSetting.Actual_SurfaceColor;
            // The checkbox shows the inverse of the stored flag: a smooth palette leaves "use
            // default palette" unchecked.
            comboBoxItem_UseDefaultPalette.Checked = !Actual3dSetting.Actual_SmoothPalette;

            comboBoxItem_DrawFlat.Checked = Actual3dSetting.Actual_DrawFlat;
            comboBoxItem_ShowRedArea.Checked = Actual3dSetting.Actual_ShowMax;
            comboBoxItem_ShowBlueArea.Checked = Actual3dSetting.Actual_ShowMin;

            // At most one drag radio button ends up checked, and None clears all three. Any value
            // outside these four cases leaves the buttons as they were.
            switch (Actual3dSetting.Actual_CurrentDragMode)
            {
                case DragMode.None:
                    {
                        radioButton_DragRotate.Checked = false;
                        radioButton_DragZoom.Checked = false;
                        radioButton_DragPan.Checked = false;
                        break;
                    }

                case DragMode.Rotate:
                    {
                        radioButton_DragRotate.Checked = true;
                        radioButton_DragZoom.Checked = false;
                        radioButton_DragPan.Checked = false;
                        break;
                    }

                case DragMode.Zoom:
                    {
                        radioButton_DragRotate.Checked = false;
                        radioButton_DragZoom.Checked = true;
                        radioButton_DragPan.Checked = false;
                        break;
                    }

                case DragMode.Pan:
                    {
                        radioButton_DragRotate.Checked = false;
                        radioButton_DragZoom.Checked = false;
                        radioButton_DragPan.Checked = true;
                        break;
                    }
            }

            // After the controls are synced, the whole settings object is handed on so the chart
            // itself picks up the same modes.
            ApplyVisualSettingMode(Actual3dSetting);

            ctl1.AutoRefresh = true;
        }
        #endregion
    }
}
