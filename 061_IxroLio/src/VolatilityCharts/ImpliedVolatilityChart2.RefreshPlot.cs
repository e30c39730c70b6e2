/*
 * Records the ready flag and, only when it is false, clears any crosshair and lower strip line,
 * resets the retry count and selected index to -1, then posts a message to the window handle.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Comparison;

namespace VolatilityCharts
{
	internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
	{
		private void RefreshPlot(bool d)
		{
			viewState.IsReady = d;
			// A true flag returns here, so the reset steps below run only for false.
			if (viewState.IsReady)
			{
				return;
			}
			if (viewState.CrossHair != null)
			{
				CtlHistoricalImpliedComparison.ClearCrosshair(viewState.CrossHair, '\u0382', 907);
			}
			if (viewState.LowerStripLine != null)
			{
				CtlRealTimeImpliedVolatility.SetStripLineInterval(viewState.LowerStripLine, double.NegativeInfinity, '\u02C9', '\u02DF');
			}
			RetryCount = -1;
			selectedIndex = -1;
			UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
		}
	}
}
