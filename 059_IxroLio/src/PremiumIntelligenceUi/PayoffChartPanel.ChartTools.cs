/*
 * Handles mouse picking and view tools for a 3D triangulated surface chart. A mouse press stores
 * its position in analysisSource.anchorPoint, and (-1,-1) marks that no point is waiting.
 * UpdateChartData takes that point, hit-tests it against the chart and shows the values found for
 * the surface triangle under it. The remaining methods set the projection and default layout, swap
 * the single active drag tool, and export the chart as a PNG file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Analysis;
using Nevron.Chart;
using Nevron.Chart.Windows;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using IxroLio.UI;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PayoffChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Only records where the press happened; the hit test runs later in UpdateChartData. The
        /// press is ignored while the source is expanded or the panel is locked, so any earlier
        /// point stays in place.
        /// </summary>
        private void HandleMouseDown(Object sender, MouseEventArgs e)
        {
            if (analysisSource.isExpanded)
            {
                return;
            }
            if (IsLocked)
            {
                return;
            }
            Point point = new Point(e.X, e.Y);
            analysisSource.anchorPoint = point;
        }

        /// <summary>
        /// Drops any waiting point and blanks every readout, where NaN and null mean nothing is
        /// shown. It does nothing while the panel is locked.
        /// </summary>
        private void ResetSelection(Object sender, EventArgs e)
        {
            if (IsLocked)
            {
                return;
            }
            Point point = new Point(-1, -1);
            analysisSource.anchorPoint = point;
            ShowInputValue(Double.NaN);
            RenderValues(Double.NaN);
            ShowAnalysisValues(null);
            ShowAnalysisDifferences(null);
        }

        /// <summary>
        /// Does nothing unless a point is waiting, that is, both coordinates are zero or more.
        /// refreshTimer stays off for the whole run and is turned back on in the final finally on
        /// every exit path.
        /// </summary>
        private void UpdateChartData(Object sender, EventArgs e)
        {
            if (analysisSource.anchorPoint.X < 0)
            {
                return;
            }
            if (analysisSource.anchorPoint.Y < 0)
            {
                return;
            }
            refreshTimer.Enabled = false;
            Double firstValue = Double.NaN;
            Double secondValue = Double.NaN;
            Object averagePoint = null;
            try
            {
                Point point = analysisSource.anchorPoint;
                // The point is taken and reset before any check, so each press is handled once
                // even when the hit test finds nothing.
                analysisSource.anchorPoint = new Point(-1, -1);
                // Readouts are blanked first, so an early return leaves them empty. The finally
                // block then shows the NaN and null values that are still set.
                ShowInputValue(Double.NaN);
                RenderValues(Double.NaN);
                ShowAnalysisValues(null);
                ShowAnalysisDifferences(null);
                if (EvaluatorInput == null || SecondEvaluatorInput == null)
                {
                    return;
                }
                NChart chart = analysisSource.ChartControl.Charts[0] as NChart;
                if (chart == null)
                {
                    return;
                }
                if (chart.Axis(StandardAxis.SecondaryY) == null)
                {
                    return;
                }
                if (chart.Axis(StandardAxis.Depth) == null)
                {
                    return;
                }
                if (chart.Axis(StandardAxis.PrimaryY) == null)
                {
                    return;
                }
                // Values come only from a hit on an NSurfaceTriangle of the first series of the
                // first chart. A miss on any object or axis check ends with blank readouts.
                NHitTestResult hitTestResult = analysisSource.ChartControl.HitTest(point.X, point.Y);
                if (hitTestResult == null)
                {
                    return;
                }
                NSurfaceTriangle triangle = hitTestResult.Object as NSurfaceTriangle;
                if (triangle == null)
                {
                    return;
                }
                NTriangulatedSurfaceSeries series = chart.Series[0] as NTriangulatedSurfaceSeries;
                if (series == null)
                {
                    return;
                }
                AnalysisPointData firstPoint = null;
                AnalysisPointData secondPoint = null;
                AnalysisPointData thirdPoint = null;
                // Fills the three vertex points of the hit triangle and the two values shown by
                // ShowInputValue and RenderValues.
                CalculatePointStatistics(triangle, series, out firstPoint, out secondPoint, out thirdPoint, out firstValue, out secondValue);
                // The result is held as Object and cast back to AnalysisPointData in finally. If
                // an exception happens first, it stays null and the analysis readouts stay blank.
                averagePoint = AverageAnalysisPoints(firstPoint, secondPoint, thirdPoint);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The display calls have their own try, so an error while showing values is logged
                // and the timer is still turned back on.
                try
                {
                    ShowInputValue(firstValue);
                    RenderValues(secondValue);
                    ShowAnalysisValues((AnalysisPointData)averagePoint);
                    ShowAnalysisDifferences((AnalysisPointData)averagePoint);
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    refreshTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sets an isometric view at zoom 100 and docks the chart 10% of the parent's size in from
        /// the left and top edges.
        /// </summary>
        public void ApplyDefaultLayout()
        {
            SetProjection(PredefinedProjection.Isometric);
            NChart chart = analysisSource.ChartControl.Charts[0] as NChart;
            chart.Projection.Zoom = 100f;
            NLength left = new NLength(10f, NRelativeUnit.ParentPercentage);
            NLength top = new NLength(10f, NRelativeUnit.ParentPercentage);
            ((NDockPanel)analysisSource.ChartControl.Charts[0]).Location = new NPointL(left, top);
        }

        /// <summary>
        /// Any exception is silently discarded. If the chart has no projection, the method returns
        /// without refreshing.
        /// </summary>
        public void SetProjection(PredefinedProjection projectionType)
        {
            try
            {
                NChart chart = analysisSource.ChartControl.Charts[0] as NChart;
                NProjection projection = chart.Projection;
                if (projection == null)
                {
                    return;
                }
                projection.SetPredefinedProjection(projectionType);
                analysisSource.ChartControl.Refresh();
            }
            catch
            {
            }
        }

        public void ClearTool()
        {
            SetDragTool(null);
            ChartTool = Chart3DTool.None;
        }

        /// <summary>
        /// Keeps at most one drag tool. The controller's tools are cleared first, so passing null
        /// leaves no tool active.
        /// </summary>
        public void SetDragTool(NDragTool tool)
        {
            try
            {
                if (analysisSource.ChartControl.Controller.Tools.Count > 0)
                {
                    analysisSource.ChartControl.Controller.Tools.Clear();
                }
                if (tool != null)
                {
                    analysisSource.ChartControl.Controller.Tools.Add(tool);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Each Use method pairs the new drag tool with the matching ChartTool value, and ClearTool
        /// resets both.
        /// </summary>
        public void UseTrackballTool()
        {
            NDragTool tool = new NTrackballTool();
            SetDragTool(tool);
            ChartTool = Chart3DTool.Rotate;
        }

        public void UseZoomTool()
        {
            NDragTool tool = new NZoomTool();
            SetDragTool(tool);
            ChartTool = Chart3DTool.Zoom;
        }

        public void UseOffsetTool()
        {
            NDragTool tool = new NOffsetTool();
            SetDragTool(tool);
            ChartTool = Chart3DTool.Pan;
        }

        public void SaveChartImage()
        {
            String title = PremiumIntelligenceData.LookupString(26, 8, 2000926627);
            DateTime timestamp = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(519, 621);
            String dateFormat = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(
                typeof(IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.SymbolContext), 1, 518045361);
            // The default name is the looked-up title followed by the timestamp formatted with the
            // looked-up format string.
            String fileName = title + timestamp.ToString(dateFormat);
            if (strategy != null)
            {
                String contextText = AnalysisGridPanel.ReadContextText(strategy, 641, 754);
                // Non-empty context text from the strategy replaces the whole default name,
                // including the timestamp.
                if (!String.IsNullOrEmpty(contextText))
                {
                    fileName = contextText;
                }
            }
            fileName = fileName + IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438894696, null, 3, null);
            Object selectedFile = beeUI.Globals.SaveDialog(SymbolDefinitionList.DecodeString(8, null, 235150863), Global.imagesFolder, fileName);
            // A cancelled dialog, an empty path or a result that is not a string ends the save
            // without exporting.
            if (String.IsNullOrEmpty(selectedFile as String))
            {
                return;
            }
            // The image is always written in PNG format, whatever suffix the chosen path has.
            analysisSource.ChartControl.ImageExporter.SaveToFile(selectedFile as String, new NPngImageFormat());
        }
    }
}
