/*
 * Prints one page: a bold title and a smaller date line are drawn centred at the top of the margin
 * area, and the chart is printed into the space left below them. The running offset num adds up
 * the header height, which is then taken from the chart's rectangle.
 */
#region using required


using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection.Emit;
using System.Timers;
using System.Resources;
using System.Media;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Concurrent;

using DevComponents.DotNetBar;

using IxroLio.UI;

using calneVo;

using zalneBex;

using galdaLio;
using galdaLio.Strategies;
using beeUI;

using IxroLio.OpenInterest.Resources;
using System.Windows.Forms.DataVisualization.Charting;

#endregion using required

namespace OpenInterestCharts
{
	internal sealed partial class OpenInterestChartPart : AbstractPartControl
	{
		
		protected void DrawPrintPage
		(
			object e,
			System.Drawing.Printing.PrintPageEventArgs m
		)
		{
			string text;
			Font font;
			int num;
			Rectangle marginBounds;
			SizeF sizeF;
			Font font2;
			num = 0;
			// Each font is disposed in a finally block, so it is released even if measuring or
			// drawing throws.
			font = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787338, null, 7), 12f, FontStyle.Bold);
			try
			{
				text = CtlTradingClassExpiry.DecodeResourceString(1116787410, null, 0) + DateTime.Now.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787360, null, 8));
				if (strategy != null)
				{
					// A non-empty security name from the strategy replaces the default title built
					// above.
					if (!string.IsNullOrEmpty(CtlViewOpenInterest.GetSecurityName(strategy, 'Ō', 307)))
					{
						text = CtlViewOpenInterest.GetSecurityName(strategy, 'ÿ', 128);
					}
				}
				sizeF = m.Graphics.MeasureString(text, font);
				// Centring adds half the spare width to the left margin, e.g. margin width 650 and
				// text width 250 gives an offset of 200.
				m.Graphics.DrawString(text, font, Brushes.Black, m.MarginBounds.X + (m.MarginBounds.Width - sizeF.Width) / 2f, m.MarginBounds.Y);
				// Advancing by 1.5 line heights leaves half a line of gap, and the result is
				// truncated to an int.
				num += (int)(sizeF.Height * 1.5);
				
				font2 = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787337, null, 4), 9f, FontStyle.Regular);
				try
				{
					text = DateTime.Now.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787335, null, 3));
					sizeF = m.Graphics.MeasureString(text, font2);
					m.Graphics.DrawString(text, font2, Brushes.Black, m.MarginBounds.X + (m.MarginBounds.Width - sizeF.Width) / 2f, m.MarginBounds.Y + num);
					num += (int)(sizeF.Height * 1.5);
				}
				finally
				{
					if (font2 != null)
					{
						font2.Dispose();
					}
				}
			}
			finally
			{
				if (font != null)
				{
					font.Dispose();
				}
			}
			
			// Moving the top down by num and shrinking the height by num keeps the chart inside
			// the bottom margin.
			marginBounds = m.MarginBounds;
			marginBounds.Y = marginBounds.Y + num;
			marginBounds.Height = marginBounds.Height - num;
			// Margin bounds are in hundredths of an inch, so pixel bounds scale by DPI/100, e.g. X
			// 100 at 600 dpi becomes 600.
			if (m.Graphics.PageUnit != GraphicsUnit.Pixel)
			{
				m.Graphics.PageUnit = GraphicsUnit.Pixel;
				marginBounds.X = (int)(marginBounds.X * (m.Graphics.DpiX / 100f));
				marginBounds.Y = (int)(marginBounds.Y * (m.Graphics.DpiY / 100f));
				marginBounds.Width = (int)(marginBounds.Width * (m.Graphics.DpiX / 100f));
				marginBounds.Height = (int)(marginBounds.Height * (m.Graphics.DpiY / 100f));
			}
			chart.Printing.PrintPaint(m.Graphics, marginBounds);
		}
	}
}
