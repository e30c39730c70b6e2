/*
 * Prints the real-time price chart and starts a volatility-surface acquisition, then shows its
 * progress and result in the panel. PrintChart prints only after the user confirms the dialog, and
 * DrawPrintPage renders the chart in landscape inside the page margins. StartAcquisition continues
 * only when the strategy yields a main underlying and the running flag can be taken, then gives
 * the acquisition routine its callbacks and a new cancellation source. ApplyAcquisitionResult
 * resets lastUpdateTime to DateTime.MinValue, which stops the refresh timer from updating the
 * elapsed-time label.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using IxroLio.UI;

namespace VolatilityCharts
{
	internal sealed partial class RealTimeVolatilityPanel : AbstractPartControl
	{
		public void PrintChart()
		{
			using (PrintDocument printDocument = new PrintDocument())
			{
				printDocument.DefaultPageSettings.Landscape = true;
				printDocument.PrintPage += DrawPrintPage;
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

		private void DrawPrintPage(object sender, PrintPageEventArgs e)
		{
			// MarginBounds is in hundredths of an inch, so each coordinate is multiplied by
			// DPI/100 when switching to pixels; at 600 DPI a left margin of 100 becomes 600
			// pixels.
			Rectangle rectangle = e.MarginBounds;
			if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
			{
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				rectangle.X = (int)(rectangle.X * (e.Graphics.DpiX / 100f));
				rectangle.Y = (int)(rectangle.Y * (e.Graphics.DpiY / 100f));
				rectangle.Width = (int)(rectangle.Width * (e.Graphics.DpiX / 100f));
				rectangle.Height = (int)(rectangle.Height * (e.Graphics.DpiY / 100f));
			}
			realTimeView.PriceChart.Printing.PrintPaint(e.Graphics, rectangle);
		}

		private void StartAcquisition(object sender, EventArgs e)
		{
			StrategyContext context = strategy;
			Underlying underlying = context != null
				? IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying(context, 368, 377)
				: null;
			if (underlying == null)
			{
				return;
			}
			// Returns without starting anything if the flag could not be taken, so only one
			// acquisition runs at a time.
			if (!StringTable.TryAcquireFlag(isRunning, false, true, 43, 99))
			{
				return;
			}
			Action beginLoading = BeginLoading;
			Action<string, int, int, int> progressUpdateCallback = PostViewState;
			Action<bool, TheoreticalSurfacesCollection> fullRedrawCallback = RefreshSurfaces;
			// A new source is created for each run and stored in a field, which lets that run be
			// cancelled from outside.
			refreshCancellation = new CancellationTokenSource();
			frmVolatilitySurface.RunAcquisition(strategy, refreshCancellation, beginLoading, progressUpdateCallback, fullRedrawCallback);
		}

		private void ReportProgress(string text, int maximum, int total, int current)
		{
			if (IsDisposed || Disposing)
			{
				return;
			}
			// The progress bar changes only when both values are positive; otherwise it keeps its
			// last state while the caption still updates.
			if (maximum > 0 && total > 0)
			{
				if (progressBar.Maximum != maximum)
				{
					progressBar.Maximum = maximum;
				}
				progressBar.Value = total;
			}
			double percent = 0d;
			if (total > 0)
			{
				// The percentage is current over total; for example, current 3 and total 12 give
				// 25.
				percent = current / (double)total * 100d;
			}
			SnapshotCache.LogDebug(ImpliedVolatilityChart.ResolveLogger(247, 141), text, 'Ͼ', 'ϓ');
			string status = string.Format(IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceString2(), text, current, total, percent.ToString(StringTable.LookupString(0L, 7, 1668618780, null), SnapshotCache.GetCulture('˪', 762)));
			captionLabel.Text = status;
			realTimeView.RetryCount = maximum;
			realTimeView.ProgressValue = total;
			lastStep = current;
			// Invalidate followed by Update repaints the caption at once, without waiting for the
			// message loop.
			captionLabel.Invalidate();
			captionLabel.Update();
		}

		private void ApplyAcquisitionResult(bool fullRedraw, TheoreticalSurfacesCollection surfaces)
		{
			if (IsDisposed || Disposing)
			{
				return;
			}
			// Off the GUI thread the result is only stored, and a window message is posted so the
			// controls are never touched from the calling thread.
			if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
			{
				pendingSurfaces.Value = new Tuple<bool, TheoreticalSurfacesCollection>(fullRedraw, surfaces);
				IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.PostWindowMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero, 354, 'Ğ');
				return;
			}
			try
			{
				bottomPanel.Visible = false;
				elapsedLabel.Text = string.Empty;
				lastUpdateTime = DateTime.MinValue;
			}
			finally
			{
				// The cursor is reset in the finally block, so it returns to default even if
				// hiding the progress area throws.
				Cursor = Cursors.Default;
			}
			m_fullRedrawRequired = fullRedraw;
		}

		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			// The timer is disabled while the label is built and re-enabled in finally, so an
			// exception, which the empty catch swallows, never leaves it stopped.
			refreshTimer.Enabled = false;
			try
			{
				// MinValue means no run is being timed, so the label is left as it is.
				if (lastUpdateTime == DateTime.MinValue)
				{
					return;
				}
				TimeSpan elapsed = TimeSpan.Zero;
				// MaxValue shows a zero elapsed time instead of a difference from now.
				if (lastUpdateTime != DateTime.MaxValue)
				{
					elapsed = DateTime.Now - lastUpdateTime;
				}
				elapsedLabel.Text = string.Format(IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceString3(), elapsed.ToString(StringTable.LookupString(5L, 6, 1668619067, null)));
			}
			catch
			{
			}
			finally
			{
				refreshTimer.Enabled = true;
			}
		}
	}
}
