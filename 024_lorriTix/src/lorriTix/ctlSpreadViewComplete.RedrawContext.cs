/*
 * Part of the spread view control: resetting views only restarts the statistics worker, and a
 * small context object pairs the control with one cointegration pair so that pair's redraw can be
 * run later as a parameterless call.
 */
using System;
using System.Windows.Forms;
using beeHistoricalData;
using zalneBex;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Extensions = calneVo.Extensions;
using LoadSave = calneVo.LoadSave;
using System.Windows.Forms.DataVisualization.Charting;

namespace lorriTix
{
	public partial class ctlSpreadViewComplete : ctlSpreadViewControl, IDisposable
	{
		#region Methods (1)

		private void ResetViews()
		{
			RunStatisticsWorker();
		}

		#endregion Methods

		#region Structs (1)

		/// <summary>
		/// Owner must be assigned before RedrawPair runs, or the call throws a
		/// NullReferenceException; dc is passed to Redraw as it stands.
		/// </summary>
		private sealed class RedrawContext
		{
			public ctlSpreadViewComplete Owner;
			public CointegrationPair dc;

			public RedrawContext()
			{
			}

			/// <summary>
			/// Takes no arguments, so it can serve where only a parameterless callback fits.
			/// </summary>
			internal void RedrawPair()
			{
				Owner.Redraw(dc);
			}
		}

		#endregion Structs
	}
}
