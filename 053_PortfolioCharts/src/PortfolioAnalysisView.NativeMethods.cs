/*
 * Declares the Win32 PostMessage import, which the view uses to queue its own tab-change message.
 */
using System;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioAnalysisView
	{
		#region API CALL
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		#endregion
	}
}
