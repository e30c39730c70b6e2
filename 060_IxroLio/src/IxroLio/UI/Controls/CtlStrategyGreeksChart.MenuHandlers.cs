/*
 * Handles the chart's mouse and menu actions. A left click on a legend item shows or hides that
 * item's series and its total series together, then resets both axes. Other actions save the chart
 * as a PNG file or print it landscape under a centred title and date header. SaveAsImage and
 * PrintChart let outside code run the same save and print handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using App.OptionStrategyEditors;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Forms.Securities;

namespace IxroLio.UI.Controls
{
	public partial class CtlStrategyGreeksChart : AbstractPartControl
	{
		private void chart1_MouseClick(object sender, MouseEventArgs e)
		{
			// Only left clicks that land on a legend item go on; any other click does nothing.
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			System.Windows.Forms.DataVisualization.Charting.HitTestResult hitResult = chart.HitTest(e.X, e.Y);
			if (hitResult == null || hitResult.ChartElementType != System.Windows.Forms.DataVisualization.Charting.ChartElementType.LegendItem)
			{
				return;
			}
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem = hitResult.Object as System.Windows.Forms.DataVisualization.Charting.LegendItem;
			if (legendItem == null)
			{
				return;
			}
			string seriesName = legendItem.SeriesName;
			// Each recognised legend name flips an individual series and its total series.
			// Flipping both keeps them in step as long as they started in the same state.
			if (seriesName == CtlPortfolioHistoryDataChart.DecodeString(21, 4, 1119915518, 8))
			{
				serieDelta.Enabled = !serieDelta.Enabled;
				serieTotalDelta.Enabled = !serieTotalDelta.Enabled;
			}
			else if (seriesName == CtlDailyRealizedGeneric.DecodeString(5, null, null, 823595964))
			{
				serieTheta.Enabled = !serieTheta.Enabled;
				serieTotalTheta.Enabled = !serieTotalTheta.Enabled;
			}
			else if (seriesName == frmUnderlyingInfo.DecryptString(1690285583, typeof(SymbolSelectionPanel), null, 7))
			{
				serieVega.Enabled = !serieVega.Enabled;
				serieTotalVega.Enabled = !serieTotalVega.Enabled;
			}
			else if (seriesName == IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246393, 10L, 8, 6))
			{
				serieRho.Enabled = !serieRho.Enabled;
				serieTotalRho.Enabled = !serieTotalRho.Enabled;
			}
			else
			{
				// An unrecognised legend item returns here, so the axes are reset only when a
				// series was toggled.
				return;
			}
			ResetAxisX();
			ResetAxisY();
		}

		private void chartMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The edit item is shown only while a strategy is loaded.
			df.editItem.Visible = strategy != null;
		}

		private void ATool_Save_image_Click(object sender, EventArgs e)
		{
			// The null check means the click does nothing when no handler is attached.
			if (changeHandler != null)
			{
				changeHandler(this, EventArgs.Empty);
			}
		}

		private void savedImage_Click(object sender, EventArgs e)
		{
			DateTime now = FrmPortfolioHistorySettings.GetTimestamp(354, 'ŕ');
			// The default name is a fixed prefix plus the formatted timestamp. A strategy with a
			// non-empty context name replaces the whole name, and the suffix on the next line is
			// added in both cases.
			string fileName = CtlDailyRealizedGeneric.DecodeString(2, null, null, 823595939) + now.ToString(CtlDailyRealizedGeneric.DecodeString(8, null, null, 823595943));
			if (strategy != null && !string.IsNullOrEmpty(CtlDailyRealizedGeneric.GetContextName(strategy, 689, 'ʭ')))
			{
				fileName = CtlDailyRealizedGeneric.GetContextName(strategy, 789, '̉');
			}
			fileName += frmUnderlyingInfo.DecryptString(1690285582, typeof(SecurityLabelFormatter), null, 1);
			saveDialog.InitialDirectory = Global.imagesFolder;
			saveDialog.FileName = fileName;
			// Cancelling the dialog saves nothing.
			if (saveDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// The file is always written as PNG, whatever extension the user typed.
			chart.SaveImage(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
		}

		private void printGreeksControlToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (PrintDocument printDocument = new PrintDocument())
			{
				printDocument.DefaultPageSettings.Landscape = true;
				printDocument.PrintPage += p_PrintPage;
				using (PrintDialog printDialog = new PrintDialog())
				{
					printDialog.Document = printDocument;
					if (printDialog.ShowDialog() == DialogResult.OK)
					{
						printDialog.Document.Print();
					}
				}
			}
		}

		private void p_PrintPage(object sender, PrintPageEventArgs e)
		{
			// offset adds up the vertical space used by the header lines, each taking 1.5 times
			// its text height. For example, a 20-unit title plus a 14-unit date gives 30 + 21 =
			// 51.
			int offset = 0;
			using (Font titleFont = new Font(CtlPortfolioHistoryDataChart.DecodeString(19, 31, 1119915465, 7), 12f, FontStyle.Bold))
			{
				DateTime titleTime = FrmPortfolioHistorySettings.GetTimestamp(90, 'm');
				string title = CtlDailyRealizedGeneric.DecodeString(4, null, null, 823595941) + titleTime.ToString(CtlDailyRealizedGeneric.DecodeString(5, null, null, 823595946));
				if (strategy != null && !string.IsNullOrEmpty(CtlDailyRealizedGeneric.GetContextName(strategy, 840, '͔')))
				{
					title = CtlDailyRealizedGeneric.GetContextName(strategy, 477, 'ǁ');
				}
				SizeF size = e.Graphics.MeasureString(title, titleFont);
				// Centred within the margins: with X=100, Width=900 and text width 300, the title
				// is drawn at 100 + 600/2 = 400.
				e.Graphics.DrawString(title, titleFont, DividendsForm.GetBrush('ė', 'Ł'), e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2f, e.MarginBounds.Y);
				offset += (int)(size.Height * 1.5);
				using (Font dateFont = new Font(CtlPortfolioHistoryDataChart.DecodeString(22, 10, 1119915466, 4), 9f, FontStyle.Regular))
				{
					DateTime printTime = FrmPortfolioHistorySettings.GetTimestamp(81, 'f');
					string dateText = printTime.ToString(UnderlyingEditor.LookupText(null, 351886386, 5, null));
					size = e.Graphics.MeasureString(dateText, dateFont);
					e.Graphics.DrawString(dateText, dateFont, DividendsForm.GetBrush('͂', '̔'), e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2f, e.MarginBounds.Y + offset);
					offset += (int)(size.Height * 1.5);
				}
			}
			// The chart gets the margin area below the header.
			Rectangle bounds = e.MarginBounds;
			bounds.Y += offset;
			bounds.Height -= offset;
			// Margin bounds are in hundredths of an inch. When the page unit is not pixels, it is
			// switched to pixels and each bound is scaled by DPI/100, so at 600 DPI an edge of 100
			// becomes 600.
			if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
			{
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				bounds.X = (int)(bounds.X * (e.Graphics.DpiX / 100f));
				bounds.Y = (int)(bounds.Y * (e.Graphics.DpiY / 100f));
				bounds.Width = (int)(bounds.Width * (e.Graphics.DpiX / 100f));
				bounds.Height = (int)(bounds.Height * (e.Graphics.DpiY / 100f));
			}
			chart.Printing.PrintPaint(e.Graphics, bounds);
		}

		public void SaveAsImage()
		{
			// Passing nulls works because the handler reads neither its sender nor its arguments.
			savedImage_Click(null, null);
		}

		public void PrintChart()
		{
			printGreeksControlToolStripMenuItem_Click(null, null);
		}
	}
}
