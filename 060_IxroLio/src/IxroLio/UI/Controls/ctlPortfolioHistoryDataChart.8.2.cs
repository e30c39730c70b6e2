/*
 * Customizes the legend of a portfolio history chart, lets legend clicks turn series on and off,
 * and tracks focus and the mouse position for a painted overlay. The legend is rebuilt from one of
 * two series lists, chosen by legend name, and each entry's SeriesName lets a click find its
 * series again. Clicking the primary or secondary series toggles both together. OnRestoreFocus
 * remembers the focused control so RefreshLegendPanel can give focus back after clearing the info
 * panel and cursor position, which SignalRepaint sets from mouse X. Overlay painting errors are
 * logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;
using zalneBex;


namespace IxroLio.UI.Controls
{
    /// <summary>
    /// Displays portfolio snapshot.
    /// </summary>
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        /// <summary>
        /// Sets the fill and border colors of a series.
        /// </summary>
        /// <param name="series"></param>
        /// <param name="color"></param>
        /// <param name="alpha"></param>
        private static void SetBorderColor( Series series , Color color , int alpha =255 )
        {
		    if (series != null){
			    // With the default alpha of 255 the fill is opaque; an alpha such as 64 gives a
			    // translucent fill while the border keeps the full color.
			    series.Color = Color.FromArgb(alpha, color);
			    series.BorderColor = color;
		    }
        }
        /// <summary>
        /// Sets the legend items.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCustomizeLegend( object sender , CustomizeLegendEventArgs e )
        {
    	    LegendImageStyle imageStyle = LegendImageStyle.Line;
            object seriesSource = null;

            // Only this exact legend name takes its entries from allSeries; every other legend
            // uses extraSeriesList.
            if (e.LegendName != "__vsNVAFSC.Security.Future")
            {
                seriesSource = extraSeriesList;
            }
            else
            {
                seriesSource = allSeries;
        	}

        	// The as cast yields null when the chosen field is null or not a List<Series>.
        	List<Series> series = seriesSource as List<Series>;

            if (series == null)
            {
                // Returning here comes before the Clear call below, so the chart's own legend
                // items stay in place.
                return;
        	}

            LegendCell cell;

            MetroColorGeneratorParameters colorParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			// Only the red channel of the Metro canvas color is read, and it decides the symbol
			// size below.
			int canvasRed = colorParameters.CanvasColor.R;

        	e.LegendItems.Clear();

        	foreach (var item in series)
        	{
            	// Series hidden from the legend get no item at all, so they cannot be clicked to
            	// toggle.
            	if (!item.IsVisibleInLegend)
					continue;

				var legendText = item.LegendText;

          		// A null or empty legend text falls back to the series name.
          		if (string.IsNullOrEmpty(legendText))
				{
            	    legendText = item.Name;
				}

				var legendItem = new LegendItem();

                legendItem.BorderWidth = item.BorderWidth;
                legendItem.Color = item.Color;
                legendItem.BorderColor = item.BorderColor;
                legendItem.BorderDashStyle = item.BorderDashStyle;
                legendItem.ImageStyle = imageStyle;
                // OnChartMouseClick looks the series up by this name, so it must match a name in
                // chart.Series.
                legendItem.SeriesName = item.Name;

				LegendItem coloredItem = legendItem;

                cell = new LegendCell();

                cell.CellType = LegendCellType.SeriesSymbol;
                cell.Text = string.Empty;
                cell.Alignment = ContentAlignment.MiddleCenter;

                // With a red value of 200 the symbol height is doubled and its width kept; at 127
                // or below the default size stays.
                if (canvasRed > 127)
                {
                    Size symbolSize = cell.SeriesSymbolSize;
                    cell.SeriesSymbolSize = new Size(symbolSize.Width, symbolSize.Height * 2);
                }

                coloredItem.Cells.Add(cell);

                cell = new LegendCell { Alignment = ContentAlignment.MiddleLeft, CellType = LegendCellType.Text };
                // Disabled series are drawn with the disabled text color, so a toggle from a
                // legend click shows up on the next legend build.
                if (item.Enabled == false)
                    cell.ForeColor = colorScheme.DisabledTextColor;
                else
                    cell.ForeColor = colorScheme.EnabledTextColor;

                cell.Text = legendText;

                coloredItem.Cells.Add(cell);

                e.LegendItems.Add(coloredItem);
            }
        }

        /// <summary>
        /// Toggles a series when its legend item is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChartMouseClick( object sender , MouseEventArgs e )
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            HitTestResult result = chart.HitTest(e.X, e.Y);
            if (result != null && result.ChartElementType == ChartElementType.LegendItem)
            {
                LegendItem item = result.Object as LegendItem;
                if (item != null)
                {
                    Series series = chart.Series[item.SeriesName];

                    // Disable/enable series
                    series.Enabled = !series.Enabled;
                    // Primary and secondary series share one enabled state: clicking either one
                    // sets the other to match.
                    if (series == primarySeries)
                    {
                        secondarySeries.Enabled = series.Enabled;
                    }
                    else if (series == secondarySeries)
                    {
                        primarySeries.Enabled = series.Enabled;
                    }
                }
            }
        }
        /// <summary>
        /// Remembers the focused control and moves the focus to the chart.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRestoreFocus(object sender , EventArgs e )
        {
            // Cleared first, so a control remembered earlier is not refocused when the form is
            // inactive.
            focusedControl = null;

            // Focus is only taken when this control's top-level form is the active form.
            if (Form.ActiveForm != TopLevelControl as Form)
            {
                return;
            }

            IntPtr handle = GetFocus();
            if (handle != IntPtr.Zero)
            {
                // Control.FromHandle returns null for a window that is not a WinForms control, so
                // focusedControl may stay null.
                focusedControl = Control.FromHandle(handle);
            }

            chart.Focus();
        }
        /// <summary>
        /// Clears the info panel and gives the focus back to the remembered control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshLegendPanel(object sender , EventArgs e )
        {
            infoPanel.Clear();

            // remove the strip line.
            if (baselineStripLine != null)
				baselineStripLine.IntervalOffset = double.NegativeInfinity;

			// -1 stands in contrast to the mouse X values SignalRepaint stores, marking that no
			// cursor position is held.
			colorScheme.CursorX = -1;
			if (focusedControl != null)
				focusedControl.Focus();
        }
        /// <summary>
        /// Stores the mouse position and signals a repaint.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SignalRepaint( object sender , MouseEventArgs e )
        {
            colorScheme.CursorX = e.X;

            // Only the position and the signal are set here; the drawing is not done in this
            // handler.
            repaintSignal.Set();
        }

        /// <summary>
        /// Paints the chart overlay.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChartPaint(object sender , ChartPaintEventArgs e )
        {
            // Catching and logging keeps an exception in PaintOverlay from leaving the chart's
            // paint event.
            try{PaintOverlay();}
            catch(Exception ex){Logger.Default.Error(ex);}
        }


    }
}
