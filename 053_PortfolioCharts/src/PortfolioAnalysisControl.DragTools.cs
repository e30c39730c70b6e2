/*
 * Switches the chart's mouse tool between rotate, zoom and pan, and exports the chart as a PNG.
 * Each Use method builds a Nevron tool, hands it to AttachDragTool and then records the matching
 * mode in the view model. SaveChartImage builds a default file name, asks for a path and writes
 * the image.
 */
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.UI;

using System;
using System.Windows.Forms;
using Nevron.Chart.Windows;


namespace PortfolioCharts
{
    internal sealed partial class PortfolioAnalysisControl : UserControl
    {
        public void AttachDragTool(NDragTool tool)
        {
            try
            {
                // Clearing first leaves the new tool as the controller's only one; an exception is
                // logged and swallowed, so callers still set their mode.
                if (viewModel.ChartControl.Controller.Tools.Count > 0)
                    viewModel.ChartControl.Controller.Tools.Clear();
                viewModel.ChartControl.Controller.Tools.Add(tool);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        public void UseTrackballTool()
        {
            NTool tool = new NTrackballTool();
            AttachDragTool((NDragTool)tool);
            viewModel.ToolMode = Chart3DTool.Rotate;
        }

        public void UseZoomTool()
        {
            NTool tool = new NZoomTool();
            AttachDragTool(tool as NDragTool);
            viewModel.ToolMode = Chart3DTool.Zoom;
        }

        public void UseOffsetTool()
        {
            NTool tool = new NOffsetTool();
            AttachDragTool((NDragTool)tool);
            viewModel.ToolMode = Chart3DTool.Pan;
        }

        public void SaveChartImage()
        {
            string fileName = "Historical Greek 3D Chart"
                + DateTime.Now.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 5, 375084179, null));

            if (viewModel.Portfolio != null)
            {
                string portfolioName = viewModel.Portfolio.Name;
                // A non-blank portfolio name replaces the timestamped default entirely.
                if (!string.IsNullOrWhiteSpace(portfolioName))
                    fileName = portfolioName;
            }

            // The looked-up text is appended to whichever name was chosen.
            fileName = fileName + PortfolioTabView2.LookupString(1879563564, typeof(JsonRestSerializer), 8, '\u0088');

            string path = Globals.SaveDialog("Choose folder to save chart", Global.imagesFolder, fileName);

            // A null or empty path returns without saving anything.
            if (string.IsNullOrEmpty(path))
                return;

            viewModel.ChartControl.ImageExporter.SaveToFile(path, new Nevron.GraphicsCore.NPngImageFormat());
        }
    }
}
