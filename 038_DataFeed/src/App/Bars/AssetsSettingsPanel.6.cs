/*
 * Turns the panel's cancel and continue click events into calls to FireOnCancel and
 * FireOnContinue, adding no checks of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using DataFeed;
using DataFeedUI;
using BaseDataFeedUI = global::DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace App.Bars
{
	internal sealed partial class AssetsSettingsPanel : IChartSourceAssetsSettingsControl
	{
		/// <summary>
		/// Has the EventHandler signature, so it can be wired to a Click event; it ignores the
		/// sender and the event arguments.
		/// </summary>
		private void OnCancelClicked(object sender, EventArgs e)
		{
			FireOnCancel();
		}

		private void OnContinueClicked(object sender, EventArgs e)
		{
			FireOnContinue();
		}
	}
}
