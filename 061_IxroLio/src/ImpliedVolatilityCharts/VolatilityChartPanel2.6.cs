/*
 * Prints the panel's chart on a landscape page. PrintReport shows a print dialog and prints only
 * if the user confirms, and PrintPage then draws the chart through the chart's printing object
 * inside the page margins.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using IxroLio.UI;

namespace ImpliedVolatilityCharts
{
	internal sealed partial class VolatilityChartPanel2 : AbstractPartControl
	{
		public void PrintReport()
		{
			using (PrintDocument printDocument = new PrintDocument())
			{
				printDocument.DefaultPageSettings.Landscape = true;
				printDocument.PrintPage += new PrintPageEventHandler(this.PrintPage);
				using (PrintDialog printDialog = new PrintDialog())
				{
					printDialog.Document = printDocument;
					if (printDialog.ShowDialog() == DialogResult.OK)
						printDialog.Document.Print();
				}
			}
		}

		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle rectangle = e.MarginBounds;
			// The margins are converted only when the page unit is switched to pixels here;
			// otherwise they are passed on unchanged.
			if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
			{
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				// Margin bounds are in hundredths of an inch, so they are scaled by DPI/100. At
				// 600 DPI, an X of 100 becomes 600 pixels.
				rectangle.X = (int)(rectangle.X * (e.Graphics.DpiX / 100f));
				rectangle.Y = (int)(rectangle.Y * (e.Graphics.DpiY / 100f));
				rectangle.Width = (int)(rectangle.Width * (e.Graphics.DpiX / 100f));
				rectangle.Height = (int)(rectangle.Height * (e.Graphics.DpiY / 100f));
			}
			this.viewModel.Chart.Printing.PrintPaint(e.Graphics, rectangle);
		}
	}
}
