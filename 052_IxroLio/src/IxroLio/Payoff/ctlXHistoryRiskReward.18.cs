/*
 * Prints the control's chart on a landscape page picked through a print dialog, and applies the
 * strategy's payoff template when allowed. PrintChart attaches Pd_PrintPage to the document. That
 * handler draws a centred title and a timestamp line at the top of the margin area. It then passes
 * the remaining area, converted to pixels if needed, to ႥႳ.Printing.PrintPaint.
 */
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace IxroLio.Payoff
{
	/// <summary>
	/// Shows the risk and reward of a strategy over its history.
	/// </summary>
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		#region Globals required for printing

		/// <summary>
		/// Prints the current chart.
		/// </summary>
		public void PrintChart()
		{
			using (var pd = new PrintDocument())
			{
				pd.DefaultPageSettings.Landscape = true;
				pd.PrintPage += Pd_PrintPage;
				var printDialog = new PrintDialog();
				try
				{
					printDialog.Document = pd;
					// Printing happens only when the user confirms; a cancel just disposes
					// everything.
					if (printDialog.ShowDialog()==DialogResult.OK) printDialog.Document.Print();
				}
				finally
				{
					// Runs even if Print throws, so the dialog is always disposed.
					if (printDialog != null) printDialog.Dispose();
				}
			}
		}

		/// <summary>
		/// Prints the page.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Drawing.Printing.PrintPageEventArgs"/> instance containing the event data.</param>
		protected void Pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Running vertical offset of the header lines, so the chart area starts below them.
			int dy=0;
			using (var font = new Font(global::ႳႨ.ႭႼ.Ⴐ(8, 895128840, 9, '\u0003'), 12f, FontStyle.Bold))
			{
				var s = "Made with IxroLio"+Environment.NewLine+DateTime.Now.ToString(global::ႳႨ.ႭႼ.Ⴐ(7,895128879, 4,'Ü'));
				if(this.strategy != null)
				{
					// The default title is replaced by the strategy description unless
					// InfoBarData.ႠႠ returns true for it.
					if (!InfoBarData.ႠႠ<string>(strategy.Description, 'Ɂ', 580))
						s = strategy.Description;
				}
				var msize = InfoBarData.ႨႠ<Graphics, string, Font>(e.Graphics, s , (Font)font, 980, 'Β');
				// Centred: left 100, width 900, text 300 wide gives x = 100 + 300 = 400.
				e.Graphics.DrawString(s, font, ctlChartsCompound.ႣႠႠ('ƀ', 'Ǉ'), e.MarginBounds.Left + (e.MarginBounds.Width - msize.Width) / 2f, e.MarginBounds.Top);
				// Advances by 1.5 line heights, e.g. height 20 adds 30.
				dy+=(int)(msize.Height*1.5);
			}
			using (var font = new Font(global::ႳႨ.ႭႼ.Ⴐ(7,895128839, 2,'Þ'), 9f, FontStyle.Regular))
			{
				var s = DateTime.Now.ToString(global::ႳႨ.ႭႼ.Ⴐ(4, 895129094, 20, 'é'));
				var msize = InfoBarData.ႨႠ<Graphics, string, Font>(e.Graphics, s , (Font)font, 616, 'Ȯ');
				e.Graphics.DrawString(s, font, ctlChartsCompound.ႣႠႠ('ͬ', '̫'), e.MarginBounds.Left + (e.MarginBounds.Width - msize.Width) / 2f, e.MarginBounds.Top + dy);
				dy+=(int)(msize.Height*1.5);
			}
			Rectangle rc = e.MarginBounds;
			rc.Y += dy;
			rc.Height = rc.Height - dy;
			// MarginBounds is in hundredths of an inch, so switching to pixels scales by dpi/100,
			// e.g. at 600 dpi an X of 100 becomes 600.
			if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
			{
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				rc.X = (int)(rc.X * (e.Graphics.DpiX / 100.0f));
				rc.Y = (int)(rc.Y * (e.Graphics.DpiY / 100.0f));
				rc.Width = (int)(rc.Width * (e.Graphics.DpiX / 100.0f));
				rc.Height = (int)(rc.Height * (e.Graphics.DpiY / 100.0f));
			}
			ႥႳ.Printing.PrintPaint(e.Graphics, rc);
		}

		#endregion

		/// <summary>
		/// Applies the current template.
		/// </summary>
		public void ApplyTemplate()
		{
			// Does nothing without a strategy, without its template, or when ႭႠ is false.
			if (strategy == null) return;
			if (strategy.PayoffTemplate == null) return;
			if (ႭႠ== false) return;
			ApplyTemplate(strategy.PayoffTemplate);
		}
	}
}
