using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using miraFen;
using beeExpertGenerator.Forms;
using beeUI;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	// HandleCreateChartImage, which the start's ChartHandlers (MainForm.ChartHandlers.cs) and ChartImageSaver
	// (frmMainCore2ExEx.DynObfusc.cs) call, stands in no file under that name; its twin of the same shape is SaveChartImage
	// (MainRibbonForm.48.3.cs, which keeps it: the worker-thread request object {owner form, args}.method through Invoke),
	// taken here under the start's names: ChartImageRequest{OwnerForm, ImageArgs}.CreateChartImage is the start's
	// ChartImageSaver{Form, Args}.SaveChartImage, and the args' ChartSelection is 016's CreateChartImageEventArgs.Selection
	// (as RibbonIcebergOptionsEvaluator3D.GetChartSelectionFromArgs reads it); the UI thread's id is the start's RefreshCount
	// (as FrmMain.Docking.cs's twin and MainRibbonForm.ProgressBar.cs test it) and the flag set before Close is the start's isLoaded2
	// (set as MainRibbonForm.ProgressBar.cs sets it, read by frmMain.SplitView.cs where 53.3.cs's IsLoaded stands). Its step
	// UpdateRibbonState(null, null) is that build's watchlist handler (MainRibbonForm.46.3.cs, hooked to each watchlist in
	// 45.3.cs), the start's UpdateWatchlistMenuChecks (MainRibbonForm.WatchlistView.cs: the same body, hooked the same way).
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal void HandleCreateChartImage(CreateChartImageEventArgs p)
		{
			if (p == null)
			{
				return;
			}

			// FileName is cleared first, so any early return tells the caller that no image was
			// saved.
			p.FileName = string.Empty;

			// Calls from a worker thread are re-run on the UI thread through Invoke. The call
			// blocks until the chart image is made, so the caller can read FileName once it
			// returns.
			if (InvokeRequired && Thread.CurrentThread.ManagedThreadId != RefreshCount)
			{
				if (IsDisposed)
				{
					return;
				}

				if (p.Selection == null)
				{
					return;
				}

				Invoke(new MethodInvoker(new ChartImageSaver
				{
					Form = this,
					Args = p,
				}.SaveChartImage));

				return;
			}

			ctlChart chart = CreateChart(p.Selection, null, Guid.Empty);

			if (chart == null)
			{
				return;
			}

			int start = Environment.TickCount;
			while (chart.LoadingData.Value)
			{
				// DoEvents pumps messages while the data loads, so other UI events can run during
				// this loop.
				Application.DoEvents();

				// TickCount differences stay correct across wraparound. The wait gives up after 15
				// seconds, which leaves FileName empty.
				if (Environment.TickCount - start > 15000)
				{
					return;
				}
			}

			if (!string.IsNullOrEmpty(p.Template))
			{
				chart.SetChartTemplate(p.Template, true);
			}

			if (p.NumViewBars > 0)
			{
				// Scrolls so the last NumViewBars records are visible. With 500 records and
				// NumViewBars 120, the first visible record is 380. A NumViewBars larger than
				// RecordCount gives a negative index.
				chart.StockChartX1.FirstVisibleRecord = chart.StockChartX1.RecordCount - p.NumViewBars;
				chart.StockChartX1.Update();
			}

			UpdateWatchlistMenuChecks(null, null);

			if (Instance2 == null)
			{
				return;
			}

			if (p.Width > 0 || p.Height > 0)
			{
				Size size = Instance2.Size;
				if (p.Width > 0)
				{
					size = new Size(p.Width, size.Height);
				}

				if (p.Height > 0)
				{
					size = new Size(size.Width, p.Height);
				}

				Instance2.Size = size;
			}

			string fileName = string.Concat(
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeString(30, 7, 1871524395),
				DateTime.Now.ToString(PowerSavingsPanel.DecodeString(25443672, 7, 7, 7)),
				PowerSavingsPanel.DecodeString(25443695, 0, 3, 2));

			string path = Path.Combine(brameDorFolders.imageFolder, fileName);

			if (!chart.StockChartX1.SaveChartImage(path))
			{
				return;
			}

			p.FileName = path;
			Instance2.isLoaded2 = true;
			Instance2.Close();
		}
	}
}
