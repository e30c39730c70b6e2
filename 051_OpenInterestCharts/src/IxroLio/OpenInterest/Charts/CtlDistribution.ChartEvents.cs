/*
 * Handles the events of the chartGex chart and saves it as an image. When a strategy with a
 * PayoffTemplate is set, the legend is rebuilt with one item per series. A left click on one of
 * those items looks up the series through the item's SeriesName and turns it on or off. The range
 * slider sets the X axis window and then rescales the Y axes. SaveAsImage writes the chart to a
 * PNG file chosen in a save dialog.
 */
using zalneBex;
using beeUI;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.OpenInterest.Charts
{
    public partial class CtlDistribution : AbstractPartControl
    {
        /// <summary>
        /// The default legend is replaced only when both strategy and its PayoffTemplate are set;
        /// otherwise the chart's own items are left as they are.
        /// </summary>
        private void OnCustomizeLegend ( Object e , System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs m )
        {
            try
            {
                if ( m != null && m.LegendItems != null )
                {
                    if ( strategy != null && strategy.PayoffTemplate != null )
                    {
                        // The chart's own items are cleared first so that each series appears only
                        // once, as the item built below.
                        m.LegendItems.Clear ( ) ;
                        foreach ( Series ser in chartGex.Series )
                        {
                            String text = ser.LegendText ;
                            // A series with no LegendText is labelled by its Name, and that same
                            // text is used for both the tooltip and the label cell.
                            if ( String.IsNullOrEmpty ( text ) )
                            {
                                text = ser.Name ;
                            }

                            // Color is rebuilt from R, G and B only, so the swatch is always
                            // opaque; a series colour with alpha 100 is shown with alpha 255.
                            // SeriesName is stored so that OnChartMouseClick can find the series
                            // again.
                            LegendItem li = new LegendItem
                                            {
                                                BackGradientStyle         = ser.BackGradientStyle   ,
                                                BackHatchStyle            = ser.BackHatchStyle      ,
                                                BackSecondaryColor        = ser.BackSecondaryColor  ,
                                                BackImageTransparentColor = ser.BackImageTransparentColor ,
                                                BorderDashStyle           = ser.BorderDashStyle     ,
                                                BorderWidth               = ser.BorderWidth         ,
                                                BorderColor               = ser.BorderColor         ,
                                                Color                     = Color.FromArgb ( ser.Color.R , ser.Color.G , ser.Color.B ) ,
                                                ImageStyle                = LegendImageStyle.Rectangle ,
                                                MarkerBorderColor         = ser.MarkerBorderColor   ,
                                                MarkerBorderWidth         = ser.MarkerBorderWidth   ,
                                                MarkerColor               = ser.MarkerColor         ,
                                                MarkerImageTransparentColor = ser.MarkerImageTransparentColor ,
                                                MarkerSize                = ser.MarkerSize          ,
                                                MarkerStyle               = ser.MarkerStyle         ,
                                                SeriesName                = ser.Name                ,
                                                ToolTip                   = text
                                            } ;
                            // The symbol cell is added before the text cell, so the swatch sits to
                            // the left of the name.
                            li.Cells.Add ( LegendCellType.SeriesSymbol , String.Empty , ContentAlignment.MiddleCenter ) ;

                            // A disabled series gets the template's grid colour as its text
                            // colour, which dims the names of hidden series, while enabled series
                            // use the foreground colour.
                            LegendCell nameLegendCell = new LegendCell
                            {
                                Alignment = ContentAlignment.MiddleLeft ,
                                BackColor = Color.Transparent ,
                                CellType = LegendCellType.Text ,
                                Font = Font ,
                                ForeColor = ser.Enabled ? strategy.PayoffTemplate.ForegroundColor : strategy.PayoffTemplate.GridColor ,
                                Text = text
                            } ;

                            li.Cells.Add ( nameLegendCell ) ;

                            m.LegendItems.Add ( li ) ;
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                // Exceptions are logged and not rethrown, so a failure here does not stop the
                // legend event from completing.
                Logger.Iceberg.Error ( ex ) ;
            }

        }

        private void OnChartMouseClick ( Object e , MouseEventArgs m )
        {
            try
            {
                if ( m.Button == MouseButtons.Left )
                {
                    var hit = chartGex.HitTest ( m.X , m.Y ) ;
                    if ( hit != null && hit.ChartElementType == ChartElementType.LegendItem && hit.Object is LegendItem )
                    {
                        // The series is found by the SeriesName set in OnCustomizeLegend, so this
                        // toggle depends on items built there.
                        Series br = chartGex.Series [ ( hit.Object as LegendItem ).SeriesName ] ;
                        if ( br != null )
                        {
                            br.Enabled = !br.Enabled ;
                            // The axes are rescaled so the plot fits the series that are still
                            // enabled.
                            chartGex.ChartAreas [ 0 ].RecalculateAxesScale ( ) ;
                        }
                    }
                }

                // This reset runs after every click, whatever the button and whether or not a
                // legend item was hit.
                chartState.IsContextMenuOpen = false ;
                chartState.SelectedIndex = -1 ;
            }
            catch ( Exception ex )
            {
                Logger.Iceberg.Error ( ex ) ;
            }
        }

        private void OnRangeSliderChanged ( Object e , RangeSliderEventArgs m )
        {
            // Slider changes are ignored unless isRangeUpdating is exactly true.
            if ( isRangeUpdating != true )
            {
                return ;
            }
            chartGex.ChartAreas [ 0 ].AxisX.Minimum = rangeSlider.Range.Begin ;
            chartGex.ChartAreas [ 0 ].AxisX.Maximum = rangeSlider.Range.End ;
            // Auto values are reset for the new X window before the secondary and then the primary
            // Y scale are recalculated.
            chartGex.ResetAutoValues ( ) ;
            chartGex.AutoRecalculateYScale ( -1 , false , AxisType.Secondary , true , 0.0 , true ) ;
            chartGex.AutoRecalculateYScale ( -1 , false , AxisType.Primary , true , 0.0 , true ) ;
        }

        public void SaveAsImage ( )
        {
            // This default name holds the local time to the second, so repeated saves without a
            // strategy name suggest a different file each second.
            Object file = "UnspecifiedCurve" + "_" + DateTime.Now.ToString ( "yyyy.MM.dd-HH.mm.ss" ) ;
            
            if ( strategy != null && !String.IsNullOrEmpty ( strategy.Name ) )
            {
                // A strategy name replaces the whole default, with no time added, so every save
                // for the same strategy suggests the same file name.
                file = strategy.Name ;
            }
            String destinationFilename = Globals.SaveDialog ( "Save as Image" , Global.imagesFolder , file + ".png" ) ;

            // A null or empty result from the dialog means nothing is written.
            if ( !String.IsNullOrEmpty ( destinationFilename ) )
            {
                chartGex.SaveImage ( destinationFilename , System.Drawing.Imaging.ImageFormat.Png ) ;
            }
        }
    }
}
