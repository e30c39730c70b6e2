/*
 * Applies the user's 3D display settings to the form's Nevron surface chart and marks the
 * surface's maximum and minimum points on it. ApplyVisualSettingMode takes a User_3D_Settings
 * object and pushes drag mode, max/min markers, data labels, legend, fill, frame and frame colour
 * onto the first series of the first chart, then refreshes the chart. It calls ApplyShowMaxMin,
 * which removes every watermark and callout panel tagged with TagPerWatermark. Depending on its
 * two flags, it then adds a fresh watermark and an anchored callout for the maximum, the minimum,
 * or both. The anchors come from the Actual_Min and Actual_Max fields, which must be set before
 * the call; the remaining fields hold the form's controls.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
    {
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl _dgdMarkerPosition;

        private Button _btnEditMarkerLine;

        private Button _cmdCancel;

        private Button _cmdFitToAll;

        private Label _lblStatus;

        private OpenFileDialog odOptionFile;

        private System.Windows.Forms.DataVisualization.Charting.Chart _chartWFRegression1;

        private Nevron.UI.WinForm.Controls.NButton _btnTrailing;

        private ToolStripMenuItem _miA128_Copy;

        private DevComponents.DotNetBar.ApplicationButton _bBtnM;

        private DevComponents.DotNetBar.ItemContainer _iSave;

        private DevComponents.DotNetBar.ButtonItem _bBtnSave;

        private DevComponents.DotNetBar.ButtonItem _bBtnSaveAs;

        private DevComponents.DotNetBar.ItemContainer _iOpen;

        private DevComponents.DotNetBar.ButtonItem _btnOpen;

        private DevComponents.DotNetBar.ButtonItem _btnOpenFolder;

        private SaveFileDialog _saveFileDialog;

        private DevComponents.DotNetBar.ButtonItem _btnClose;

        private DevComponents.DotNetBar.ComboBoxItem _cmbShowOnlyBeforeFittingFactor;

        private DevComponents.DotNetBar.CheckBoxItem _checkShowBeforeFittingData;

        private DevComponents.DotNetBar.ComboBoxItem _cmbMarkerSize;

        private DevComponents.DotNetBar.RibbonBar _rbMarkers;

        /// <summary>
        /// False from the start of ApplyShowMaxMin until its last step, and true once it finishes;
        /// an exception in between leaves it false.
        /// </summary>
        private bool Actual_AllowRefreshingOfSurfaceMinMaxValue;

        /// <summary>
        /// The six Actual_Min and Actual_Max values are in axis scale units. ApplyShowMaxMin
        /// converts X through PrimaryX, Y through PrimaryY and Z through the Depth axis to get the
        /// point each callout arrow targets. Nothing in this part writes them, so they must be set
        /// before markers are shown.
        /// </summary>
        private double Actual_MinXValue;

        private double Actual_MinYValue;

        private double Actual_MinZValue;

        private double Actual_MaxXValue;

        private double Actual_MaxYValue;

        private double Actual_MaxZValue;

        /// <summary>
        /// ApplyVisualSettingMode reads the show-max and show-min flags from this field, not from
        /// its argument, so this field must already hold the intended flags when that method runs.
        /// </summary>
        public User_3D_Settings Actual3dSetting;

        /// <summary>
        /// Precondition: Actual_NChart.Charts[0].Series[0] must exist and be an
        /// NTriangulatedSurfaceSeries. Otherwise the cast below throws after the drag mode and
        /// max/min markers have already been changed, and the fill and frame settings are never
        /// applied.
        /// </summary>
        public void ApplyVisualSettingMode(User_3D_Settings _3D_Settings)
        {
            Tools.ApplyDragMode(_3D_Settings.Actual_CurrentDragMode, Actual_NChart);
            ApplyShowMaxMin(Actual3dSetting.Actual_ShowMax, Actual3dSetting.Actual_ShowMin);
            Nevron.Chart.NTriangulatedSurfaceSeries val = (Nevron.Chart.NTriangulatedSurfaceSeries)Actual_NChart.Charts[0].Series[0];
            // Data labels are configured only when the series holds points; an empty surface skips
            // this step but still gets its legend, fill and frame settings.
            if (val.Count > 0)
            {
                Tools.ApplyVisualSettingModeForDataLabels(val);
            }

            beeOptimizer.My.Resources.Images.PrepareNGridForPrinting_WithLegendText(val);
            Tools.ApplyVisualSettingModeForLegend(val, _3D_Settings.Actual_DrawFlat);
            beeOptimizer.My.Resources.Images.PrepareNGridForPrinting_WithoutLegendText(val, Nevron.Chart.ShadingMode.Smooth);
            // Zone maps to Nevron's CustomColors fill. A FillMode value outside these three cases
            // leaves val.FillMode as it was.
            switch (_3D_Settings.Actual_FillMode)
            {
                case FillMode.None:
                    val.FillMode = Nevron.Chart.SurfaceFillMode.None;
                    break;
                case FillMode.Uniform:
                    val.FillMode = Nevron.Chart.SurfaceFillMode.Uniform;
                    break;
                case FillMode.Zone:
                    val.FillMode = Nevron.Chart.SurfaceFillMode.CustomColors;
                    break;
            }

            // Direct numeric cast: each value of the settings' frame mode must match the Nevron
            // SurfaceFrameMode member with the same number, or a different frame mode is applied.
            val.FrameMode = (Nevron.Chart.SurfaceFrameMode)_3D_Settings.Actual_SurfaceFrameMode;
            // The copy menu item is usable only while a frame is drawn, so SurfaceFrameMode.None
            // disables it and any other frame mode enables it.
            _miA128_Copy.Enabled = val.FrameMode != Nevron.Chart.SurfaceFrameMode.None;
            // Only SurfaceColor.Zone gives zone-coloured frame lines; every other value falls to
            // the default and gives a uniform frame colour.
            switch (_3D_Settings.Actual_SurfaceColor)
            {
                default:
                    val.FrameColorMode = Nevron.Chart.SurfaceFrameColorMode.Uniform;
                    break;
                case SurfaceColor.Zone:
                    val.FrameColorMode = Nevron.Chart.SurfaceFrameColorMode.Zone;
                    break;
            }

            // One redraw after all series properties are set.
            Actual_NChart.Refresh();
        }

        public void ApplyShowMaxMin(bool ShowMax, bool ShowMin)
        {
            checked
            {
                Actual_AllowRefreshingOfSurfaceMinMaxValue = false;
                List<Nevron.Chart.NWatermark> list = new List<Nevron.Chart.NWatermark>();
                List<Nevron.Chart.NCallout> list2 = new List<Nevron.Chart.NCallout>();
                // Matching panels are collected first and removed afterwards, because removing
                // items from Actual_NChart.Panels while this foreach enumerates it would break the
                // enumeration. Only panels whose Tag is a TagPerWatermark are collected, so other
                // watermarks and callouts stay on the chart.
                foreach (object panel in Actual_NChart.Panels)
                {
                    if (panel is Nevron.Chart.NWatermark)
                    {
                        Nevron.Chart.NWatermark nWatermark = (Nevron.Chart.NWatermark)panel;
                        if (nWatermark.Tag != null && nWatermark.Tag is TagPerWatermark)
                        {
                            list.Add(nWatermark);
                        }
                    }

                    if (panel is Nevron.Chart.NCallout)
                    {
                        Nevron.Chart.NCallout nCallout = (Nevron.Chart.NCallout)panel;
                        if (nCallout.Tag != null && nCallout.Tag is TagPerWatermark)
                        {
                            list2.Add(nCallout);
                        }
                    }
                }

                foreach (Nevron.Chart.NWatermark item in list)
                {
                    Actual_NChart.Panels.Remove(item);
                }

                foreach (Nevron.Chart.NCallout item2 in list2)
                {
                    Actual_NChart.Panels.Remove(item2);
                }

                // Every call starts by removing the old tagged markers. Calling with both flags
                // false just clears them, and repeated calls with true never stack duplicates.
                if (ShowMax)
                {
                    Nevron.Chart.NWatermark nWatermark2 = new Nevron.Chart.NWatermark { Tag = new TagPerWatermark
                    {
                        myWatermarkType = WatermarkType.MaxValue
                    } };
                    // The max watermark takes its colour from ReturnColorForMarkers(20), while the
                    // min watermark uses fixed red, so the two markers differ in colour.
                    Bitmap watermarkBitmap = Tools.GetWatermarkBitmap(Tools.ReturnColorForMarkers(20));
                    nWatermark2.FillStyle = new Nevron.GraphicsCore.NImageFillStyle(watermarkBitmap);
                    // A zero-pixel inner border, so only the image fill of the watermark is drawn.
                    nWatermark2.StandardFrameStyle.InnerBorderWidth = new Nevron.GraphicsCore.NLength(0f, (Nevron.GraphicsCore.NMeasurementUnit)Nevron.GraphicsCore.NGraphicsUnit.Pixel);
                    nWatermark2.ContentAlignment = ContentAlignment.MiddleCenter;
                    Actual_NChart.Panels.Add(nWatermark2);
                    Nevron.Chart.NCallout nCallout2 = new Nevron.Chart.NRoundedRectangularCallout { Tag = new TagPerWatermark
                    {
                        myWatermarkType = WatermarkType.MaxValue
                    } };
                    // With UseAutomaticSize the callout box sizes itself to its text, and the
                    // arrow is 80 points long.
                    nCallout2.ArrowLength = new Nevron.GraphicsCore.NLength(80f, (Nevron.GraphicsCore.NMeasurementUnit)Nevron.GraphicsCore.NGraphicsUnit.Point);
                    nCallout2.UseAutomaticSize = true;
                    nCallout2.Orientation = 90f;
                    nCallout2.ContentAlignment = ContentAlignment.MiddleCenter;
                    nCallout2.Text = "XXX";
                    nCallout2.TextStyle.FontStyle.EmSize = new Nevron.GraphicsCore.NLength(10f);
                    _ = (Nevron.Chart.NTriangulatedSurfaceSeries)Actual_NChart.Charts[0].Series[0];
                    Nevron.GraphicsCore.NVector3DF nVector3DF = default(Nevron.GraphicsCore.NVector3DF);
                    // TransformScaleToModel turns each stored scale value into the chart's model
                    // coordinate on that axis. The resulting point is wrapped in an
                    // NModelPointAnchor, which ties the callout arrow to that point in model
                    // space.
                    nVector3DF.X = Actual_NChart.Charts[0].Axis(Nevron.Chart.StandardAxis.PrimaryX).TransformScaleToModel(false, Actual_MaxXValue);
                    nVector3DF.Y = Actual_NChart.Charts[0].Axis(Nevron.Chart.StandardAxis.PrimaryY).TransformScaleToModel(false, Actual_MaxYValue);
                    nVector3DF.Z = Actual_NChart.Charts[0].Axis(Nevron.Chart.StandardAxis.Depth).TransformScaleToModel(false, Actual_MaxZValue);
                    object anchor = new Nevron.Chart.NModelPointAnchor(Actual_NChart.Charts[0], new Nevron.GraphicsCore.NVector3DF(nVector3DF.X, nVector3DF.Y, nVector3DF.Z));
                    nCallout2.Anchor = (Nevron.Chart.NAnchor)(anchor as Nevron.Chart.NModelPointAnchor);
                    Actual_NChart.Panels.Add(nCallout2);
                }

                if (ShowMin)
                {
                    Nevron.Chart.NWatermark nWatermark3 = new Nevron.Chart.NWatermark { Tag = new TagPerWatermark
                    {
                        myWatermarkType = WatermarkType.MinValue
                    } };
                    Bitmap watermarkBitmap2 = Tools.GetWatermarkBitmap(Color.Red);
                    nWatermark3.FillStyle = new Nevron.GraphicsCore.NImageFillStyle(watermarkBitmap2);
                    nWatermark3.StandardFrameStyle.InnerBorderWidth = new Nevron.GraphicsCore.NLength(0f, (Nevron.GraphicsCore.NMeasurementUnit)Nevron.GraphicsCore.NGraphicsUnit.Pixel);
                    nWatermark3.ContentAlignment = ContentAlignment.MiddleCenter;
                    Actual_NChart.Panels.Add(nWatermark3);
                    // Same callout settings as the max branch, written as an object initializer;
                    // it differs only in its MinValue tag and its anchor.
                    Nevron.Chart.NCallout nCallout3 = new Nevron.Chart.NRoundedRectangularCallout
                    {
                        Tag = new TagPerWatermark { myWatermarkType = WatermarkType.MinValue },
                        ArrowLength = new Nevron.GraphicsCore.NLength(80f, (Nevron.GraphicsCore.NMeasurementUnit)Nevron.GraphicsCore.NGraphicsUnit.Point),
                        UseAutomaticSize = true,
                        Orientation = 90f,
                        ContentAlignment = ContentAlignment.MiddleCenter,
                        Text = "XXX",
                        TextStyle =
                        {
                            FontStyle = { EmSize = new Nevron.GraphicsCore.NLength(10f) }
                        }
                    };
                    _ = (Nevron.Chart.NTriangulatedSurfaceSeries)Actual_NChart.Charts[0].Series[0];
                    Nevron.GraphicsCore.NVector3DF nVector3DF2 = default(Nevron.GraphicsCore.NVector3DF);
                    // Same scale-to-model conversion as for the maximum, but fed with the stored
                    // minimum values.
                    nVector3DF2.X = Actual_NChart.Charts[0].Axis(Nevron.Chart.StandardAxis.PrimaryX).TransformScaleToModel(false, Actual_MinXValue);
                    nVector3DF2.Y = Actual_NChart.Charts[0].Axis(Nevron.Chart.StandardAxis.PrimaryY).TransformScaleToModel(false, Actual_MinYValue);
                    nVector3DF2.Z = Actual_NChart.Charts[0].Axis(Nevron.Chart.StandardAxis.Depth).TransformScaleToModel(false, Actual_MinZValue);
                    object anchor2 = new Nevron.Chart.NModelPointAnchor(Actual_NChart.Charts[0], new Nevron.GraphicsCore.NVector3DF(nVector3DF2.X, nVector3DF2.Y, nVector3DF2.Z));
                    nCallout3.Anchor = (Nevron.Chart.NAnchor)(anchor2 as Nevron.Chart.NModelPointAnchor);
                    Actual_NChart.Panels.Add(nCallout3);
                }

                // Reached only if no step above throws.
                Actual_AllowRefreshingOfSurfaceMinMaxValue = true;
            }
        }
    }
}
