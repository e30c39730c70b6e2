using System;
using System.Drawing;
using System.Drawing.Printing;
using IxroLio.UI;


namespace OpenInterestCharts;


internal sealed partial class OpenInterestPanel : AbstractPartControl
{
	protected void OnPrintPage(object sender, PrintPageEventArgs e)
	{
            // This is the running vertical offset below the top margin, and it grows by 1.5 times
            // each text line's height.
            int scaledY = 0;

            // Set up the font for the title
            using (Font titleFont = new Font("Arial", 12, FontStyle.Bold))
            {
                // Use the security name as title, or a default title with the date
                string fullTitle = "Open Interest " + DateTime.Now.ToString("dd/MM/yyyy");
                // A non-empty symbol replaces the dated default title, so in that case the date
                // appears only in the subtitle.
                if (strategy != null && !string.IsNullOrEmpty(strategy.Name))
                {
                    fullTitle = strategy.Name;
                }

                SizeF titleSize = e.Graphics.MeasureString(fullTitle, titleFont);

                // Calculate the X position to center the title
                float xPos = e.MarginBounds.Left + (e.MarginBounds.Width - titleSize.Width) / 2;

                // Draw the title
                e.Graphics.DrawString(fullTitle, titleFont, Brushes.Blue, xPos, e.MarginBounds.Top);

                // Adjust the Y position for the chart to account for the title height and some padding
                scaledY += (int)(titleSize.Height * 1.5);

                // Set up the font for the subtitle
                using (Font subtitleFont = new Font("Arial", 9, FontStyle.Regular))
                {
                    string printDate = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
                    SizeF subtitleSize = e.Graphics.MeasureString(printDate, subtitleFont);

                    // Calculate the X position to center the subtitle
                    float subtitleXPos = e.MarginBounds.Left + (e.MarginBounds.Width - subtitleSize.Width) / 2;

                    // Draw the subtitle below the title
                    e.Graphics.DrawString(printDate, subtitleFont, Brushes.Black, subtitleXPos, e.MarginBounds.Top + scaledY);

                    // Adjust the Y position for the chart to account for the subtitle height and some padding
                    scaledY += (int)(subtitleSize.Height * 1.5);
				}
			}

			// Preserve the original margin bounds for width calculations
			Rectangle chartArea = e.MarginBounds;
			// The offset is still in hundredths of an inch here, so the conversion below scales it
			// along with the margins.
			chartArea.Y += scaledY;

			// Move the chart below the titles
			chartArea.Height -= scaledY;

			// Switch to pixel coordinates for the graphics context if needed
			if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
			{
				// Setting PageUnit affects everything drawn afterwards on this Graphics, so the
				// title and date line must be drawn before this switch.
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				// MarginBounds is in hundredths of an inch, so multiplying by DPI/100 gives device
				// pixels. For example, a left margin of 100 at 600 DPI becomes 600 pixels.
				chartArea.X = (int)(chartArea.X * (e.Graphics.DpiX / 100));
				chartArea.Y = (int)(chartArea.Y * (e.Graphics.DpiY / 100));

				chartArea.Width = (int)(chartArea.Width * (e.Graphics.DpiX / 100));

				chartArea.Height = (int)(chartArea.Height * (e.Graphics.DpiY / 100));
			}

			// The chart is drawn into the area left below the titles.
			chart.Printing.PrintPaint(e.Graphics, chartArea);  // Draw the chart
		}
	}
