/*
 * Switches how mouse drags act on the chart between rotate, zoom and pan, and saves the chart as a
 * PNG file. Each tool method creates a Nevron tool, installs it through AddDragTool, then records
 * the matching mode in ChartViewModel.ChartTool. Export builds a default file name, offers it in a
 * save dialog, and writes the image.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;
using galdaLio;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class SimulationAnalysisView : UserControl
    {
        #region Nevron Tool Management
        
        /// <summary>
        /// Installs a trackball tool for rotating the chart.
        /// </summary>
        public void UseTrackballTool()
        {
            NTool tool = new NTrackballTool();
            this.AddDragTool((NDragTool)tool);
            ChartViewModel.ChartTool = Chart3DTool.Rotate;
        }
        
        public void UseZoomTool()
        {
            NTool tool = new NZoomTool();
            this.AddDragTool((NDragTool)tool);
            ChartViewModel.ChartTool = Chart3DTool.Zoom;
        }
        
        public void UseOffsetTool()
        {
            NTool tool = new NOffsetTool();
            this.AddDragTool((NDragTool)tool);
            ChartViewModel.ChartTool = Chart3DTool.Pan;
        }
        
        #endregion
        
        #region Export/Print
        
        public void ExportChartImage()
        {
            // The default name joins a looked-up text with this formatted timestamp.
            DateTime timestamp = PortfolioTabsControl.GetTimestamp(288, 'Č');
            object fileName = CorrelationSettingsControl.BuildFileName(
                TextDecoder.LookupString(1020528796, 15, 0),
                timestamp.ToString(TextDecoder.LookupString(1020528881, 4, 4)),
                'ǁ', 'Ǫ');
            // A non-empty portfolio name replaces the timestamped default; otherwise the default
            // stays.
            if (ChartViewModel.at != null)
            {
                if (!string.IsNullOrEmpty(BackgroundHelpers.GetPortfolioName(ChartViewModel.at, 866, 794)))
                    fileName = BackgroundHelpers.GetPortfolioName(ChartViewModel.at, 693, 717);
            }
            
            // The extension is added after either name is chosen, so both end in ".png".
            fileName = (string)fileName + ".png";
            string file = beeUI.Globals.SaveDialog(
                "png", Global.imagesFolder, (string)fileName);
            
            // A null or empty path returns without writing a file.
            if (string.IsNullOrEmpty(file))
                return;
            
            chartControl.ImageExporter.SaveToFile(file, new NPngImageFormat());
        }
        
        #endregion
    }
}
