/*
 * Chart interaction for the strategy Greeks chart. A left click on a legend item toggles a pair of
 * series and then refits both axes. The save and print handlers build a default name from the
 * strategy's instrument file name, or from the current time when that name is empty. Printing
 * draws a centred header first and then paints the chart into the space left below it. The public
 * SaveAsImage and PrintChart methods call the same handlers as the menu does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI.Controls
{
    public partial class ctlStrategyGreeksChart : AbstractPartControl
	{
		/// <summary>
		/// Only a left click that lands on a legend item does anything; any other click returns
		/// before the axes are reset.
		/// </summary>
		private void HandleChartMouseUp(object d, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			object m = GreeksChart.HitTest(e.X, e.Y);
			if (!(m is HitTestResult))
			{
				return;
			}
			if ((m as HitTestResult).ChartElementType != ChartElementType.LegendItem)
			{
				return;
			}
			LegendItem legendItem = (m as HitTestResult).Object as LegendItem;
			if (legendItem is LegendItem)
			{
				// The item's name chooses which pair of series to toggle. A name that matches none
				// of the four branches toggles nothing, but the axes are still reset.
				object value = legendItem.Name;
				if ((string)value == "Delta")
				{
					serieDelta.Enabled = !serieDelta.Enabled;
					serieTotalDelta.Enabled = !serieTotalDelta.Enabled;
				}
				else if ((string)value == "TotalDelta")
				{
					serieTheta.Enabled = !serieTheta.Enabled;
					serieTotalTheta.Enabled = !serieTotalTheta.Enabled;
				}
				else if ((string)value == "Theta")
				{
					serieVega.Enabled = !serieVega.Enabled;
					serieTotalVega.Enabled = !serieTotalVega.Enabled;
				}
				else if ((string)value == "TotalTheta")
				{
					serieRho.Enabled = !serieRho.Enabled;
					serieTotalRho.Enabled = !serieTotalRho.Enabled;
				}
			}
			// Both axes are refit after each legend click, because the set of visible series may
			// have changed.
			ResetXAxis();
			ResetYAxis();
		}

		private void OnMenuOpening(object d, CancelEventArgs e)
		{
			// The submenu is usable only once a strategy is loaded.
			chartState.SubMenuItem.Enabled = strategy != null;
		}

		private void OnStatusChanged(object d, EventArgs e)
		{
			// The event is passed on with this control as the sender, and only if a handler is
			// attached.
			chartState.ChangedHandler?.Invoke(this, EventArgs.Empty);
		}

		private void ShowSaveImageDialog(object d, EventArgs e)
		{
			// The timestamp name is a fallback, replaced below when the instrument file name is
			// not empty.
			object m = "Chart-" + DateTime.Now.ToString("yyyyMMdd-HHmmss");
			if (strategy != null && !string.IsNullOrEmpty(Global.InstFileName(strategy)))
			{
				m = Global.InstFileName(strategy);
			}
			m = (string)m + ".png";
			saveImageDialog.InitialDirectory = Global.imagesFolder;
			saveImageDialog.FileName = m as string;
			if (saveImageDialog.ShowDialog() == DialogResult.OK)
			{
				GreeksChart.SaveImage(saveImageDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
			}
		}

		private void ShowPrintDialog(object d, EventArgs e)
		{
			PrintDocument obj = new PrintDocument();
			try
			{
				// Each print job is created in landscape, and both the document and the dialog are
				// disposed in the finally blocks.
				obj.DefaultPageSettings.Landscape = true;
				obj.PrintPage += PrintPage;
				PrintDialog printDialog = new PrintDialog();
				try
				{
					printDialog.Document = obj;
					if (printDialog.ShowDialog() == DialogResult.OK)
					{
						printDialog.Document.Print();
					}
				}
				finally
				{
					if (printDialog != null)
					{
						printDialog.Dispose();
					}
				}
			}
			finally
			{
				if (obj != null)
				{
					obj.Dispose();
				}
			}
		}

		private void PrintPage(object d, PrintPageEventArgs e)
		{
			// num is the vertical space used by the header. Each line adds 1.5 times its text
			// height, so a 20-unit title adds 30.
			int num = 0;
			using (Font font = new Font("Tahoma", 12f, FontStyle.Bold))
			{
				string title = "Chart-" + DateTime.Now.ToString("yyyyMMdd-HHmmss");
				if (strategy != null && !string.IsNullOrEmpty(Global.InstFileName(strategy)))
				{
					title = Global.InstFileName(strategy);
				}
				SizeF sizeF = e.Graphics.MeasureString(title, font);
				float num2 = e.MarginBounds.X + (e.MarginBounds.Width - sizeF.Width) / 2f;
				e.Graphics.DrawString(title, font, Brushes.Black, num2, e.MarginBounds.Y);
				num += (int)(sizeF.Height * 1.5);
				using (Font font2 = new Font("Tahoma", 9f, FontStyle.Regular))
				{
					string subtitle = DateTime.Now.ToString("G");
					sizeF = e.Graphics.MeasureString(subtitle, font2);
					float num3 = e.MarginBounds.X + (e.MarginBounds.Width - sizeF.Width) / 2f;
					e.Graphics.DrawString(subtitle, font2, Brushes.Black, num3, e.MarginBounds.Y + num);
					num += (int)(sizeF.Height * 1.5);
				}
			}
			Rectangle bounds = e.MarginBounds;
			bounds.Y += num;
			bounds.Height -= num;
			// Printer graphics use hundredths of an inch by default. Switching to pixels means
			// scaling the bounds by DPI/100, so at 600 DPI an X of 100 becomes 600.
			if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
			{
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				bounds.X = (int)(bounds.X * (e.Graphics.DpiX / 100f));
				bounds.Y = (int)(bounds.Y * (e.Graphics.DpiY / 100f));
				bounds.Width = (int)(bounds.Width * (e.Graphics.DpiX / 100f));
				bounds.Height = (int)(bounds.Height * (e.Graphics.DpiY / 100f));
			}
			GreeksChart.Printing.PrintPaint(e.Graphics, bounds);
		}

		public void SaveAsImage()
		{
			// The handlers never read their sender or event arguments, so passing null is fine
			// here.
			ShowSaveImageDialog(null, null);
		}

		public void PrintChart()
		{
			ShowPrintDialog(null, null);
		}
	}
}
