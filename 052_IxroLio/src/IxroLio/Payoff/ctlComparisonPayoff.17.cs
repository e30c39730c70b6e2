/*
 * Handles mouse input, context-menu state, PNG export and printing for the comparison payoff
 * chart. Releasing the left button while the flag j.Ⴍ is set signals j.ႷႠ, requests a full redraw
 * and clears the flag and two accumulators. A right click opens the settings dialog and raises ႤႠ
 * only when it closes with OK. Printing draws a centred title and date and passes the rest of the
 * page to the chart's own print routine.
 */
using galdaLio;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace IxroLio.Payoff
{
	public partial class ctlComparisonPayoff : AbstractPartControl
	{
		private void chart_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && j.Ⴍ)
			{
				j.ႷႠ.Set();
				m_fullRedrawRequired = true;
				j.Ⴍ = false;
				ႰႷ = 0d;
				ႰႤ = 0d;
			}

			if (e.Button == MouseButtons.Right)
			{
				// A full redraw is requested after the dialog closes, whether it was accepted or
				// cancelled.
				using (frmComparisonPayoffSettings frm = new frmComparisonPayoffSettings(this, ႷႠ.ႭႼ()))
				{
					if (frm.ShowDialog() == DialogResult.OK)
						ႤႠ?.Invoke(this, EventArgs.Empty);
				}
				m_fullRedrawRequired = true;
			}
		}

		private void menuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item == null)
				return;

			item.Checked = !item.Checked;
			INT_FullRedraw();
		}

		private void contextMenu_Opening(object sender, CancelEventArgs e)
		{
			// Each of these items is shown only while its paired item is checked.
			ႨႨ.Visible = ႭႠ.Checked;
			ႨႠ.Visible = ႭႼ.Checked;
			ႨႼ.Visible = j.ႨႠ.Checked;
			j.ႨႰ.Visible = j.ႨႰ.Checked;
			j.ႨႳ.Visible = j.ႨႷ.Checked;
		}

		public void SaveAsImage()
		{
			string fileName = "" + DateTime.Now.ToString("");
			// The timestamped default is replaced by the strategy name when one exists.
			if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
				fileName = strategy.Name;
			fileName = fileName + "";

			j.ႨႤ.InitialDirectory = Global.imagesFolder;
			j.ႨႤ.FileName = fileName;
			if (j.ႨႤ.ShowDialog() == DialogResult.OK)
				j.ႷႼ.SaveImage(j.ႨႤ.FileName, ImageFormat.Png);
		}

		public void PrintPayoff()
		{
			using (PrintDocument document = new PrintDocument())
			{
				document.DefaultPageSettings.Landscape = true;
				document.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);

				using (PrintDialog dialog = new PrintDialog())
				{
					dialog.Document = document;
					if (dialog.ShowDialog() == DialogResult.OK)
						dialog.Document.Print();
				}
			}
		}

		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			int offset = 0;

			using (Font titleFont = new Font("", 12f, FontStyle.Bold))
			{
				string title = "" + DateTime.Now.ToString("");
				if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
					title = strategy.Name;

				SizeF size = e.Graphics.MeasureString(title, titleFont);
				e.Graphics.DrawString(title, titleFont, Brushes.Black,
					e.MarginBounds.Left + (e.MarginBounds.Width - size.Width) / 2f,
					e.MarginBounds.Top);
				// Advancing by 1.5 times the text height leaves a half-line gap; a 20-unit line
				// moves the offset by 30.
				offset += (int)(size.Height * 1.5);

				using (Font dateFont = new Font("", 9f, FontStyle.Regular))
				{
					string date = DateTime.Now.ToString("");
					size = e.Graphics.MeasureString(date, dateFont);
					e.Graphics.DrawString(date, dateFont, Brushes.Black,
						e.MarginBounds.Left + (e.MarginBounds.Width - size.Width) / 2f,
						e.MarginBounds.Top + offset);
					offset += (int)(size.Height * 1.5);
				}
			}

			Rectangle area = e.MarginBounds;
			area.Y = area.Y + offset;
			area.Height = area.Height - offset;

			if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
			{
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				// Print bounds are in hundredths of an inch, so scaling by DPI/100 converts them
				// to pixels: 100 at 600 DPI becomes 600.
				area.X = (int)(area.X * (e.Graphics.DpiX / 100f));
				area.Y = (int)(area.Y * (e.Graphics.DpiY / 100f));
				area.Width = (int)(area.Width * (e.Graphics.DpiX / 100f));
				area.Height = (int)(area.Height * (e.Graphics.DpiY / 100f));
			}

			j.ႷႼ.Printing.PrintPaint(e.Graphics, area);
		}
	}
}
