/*
 * Ribbon click handlers for the cointegration views of the main form. Most handlers first fetch
 * their target, either the monitor from GetCointegrationMonitor or the result control from
 * GetCointegrationResult, and return quietly when it is null. They then open a file dialog, show a
 * comparison, open charts for the selected pair, or switch the view. The monitor handlers and the
 * result handlers mirror each other nearly one for one. RefreshSpreadView passes UpdateSpreadView
 * to InvokeOnControl together with this form, so the watchlist panel receives the current monitor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using lorriTix;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Loads a filter file into the monitor. Nothing happens if there is no monitor or if the
		/// dialog returns a name that IsNullOrEmptyText treats as empty.
		/// </summary>
		private void OnLoadFiltersClick(object p, EventArgs @as)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitor();
			if (monitor == null)
			{
				return;
			}
			// The open dialog starts in brameDorFolders.filtersFolder. Its caption joins looked-up
			// text with the filters caption.
			string fileName = frmCalcoliRapidi.ShowOpenFileDialog<string, string, string>(RibbonOverSpreadView.FormatText<string, object>(ResourceLookup.GetText('²', 144712733, null, 7), RibbonOverSpreadScanner.GetFiltersCaption(), 249, '\u009C'), brameDorFolders.filtersFolder, frmMain_it.DecodeString(1083112270, 8, 3), 'ˋ', 'ʂ');
			if (LanguageSelectorControl.IsNullOrEmptyText<string>(fileName, 895, '̾'))
			{
				return;
			}
			// The true flag goes to LoadFilters unchanged.
			monitor.LoadFilters(fileName, true);
		}

		private void OnCompareClick(object p, EventArgs @as)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitor();
			if (monitor == null)
			{
				return;
			}
			// The second argument is a fresh call to GetCointegrationMonitor, not the local, so it
			// is whatever that call returns at this moment.
			RibbonWindow.ShowComparison<ctlCointegrationResult, ctlCointegrationResult>(monitor, GetCointegrationMonitor(), 827, 822);
		}

		/// <summary>
		/// Opens a chart for the first chart selection of the monitor's selected pair.
		/// </summary>
		private void OnOpenPairClick(object p, EventArgs @as)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitor();
			// The conditional means GetSelectedPair is never called with a null monitor. Either a
			// missing monitor or no selection leaves pair null.
			CointegrationPair pair = (monitor == null) ? null : chartSignal.GetSelectedPair<ctlCointegrationResult>(monitor, 570, 'ɓ');
			if (pair == null)
			{
				return;
			}
			ChartSelection chart = RibbonIcebergStrategyMontecarlo.GetFirstChartSelection<CointegrationPair>(pair, 447, 'ǥ') as ChartSelection;
			// The as cast yields null when the returned object is not a ChartSelection, so this
			// comparison with null guards that case too.
			if (TextBuilder.AreEqual<ChartSelection, ChartSelection>(chart, null, 289, 270))
			{
				return;
			}
			CreateChart(chart, null, Guid.Empty);
		}

		/// <summary>
		/// Same flow as OnOpenPairClick, but it uses GetSecondChartSelection.
		/// </summary>
		private void OnChartSelectionClick(object p, EventArgs @as)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitor();
			CointegrationPair pair = (monitor == null) ? null : chartSignal.GetSelectedPair<ctlCointegrationResult>(monitor, 731, 'ʲ');
			if (pair == null)
			{
				return;
			}
			ChartSelection chart = RibbonOrderManager.GetSecondChartSelection<CointegrationPair>(pair, 637, 532) as ChartSelection;
			if (TextBuilder.AreEqual<ChartSelection, ChartSelection>(chart, null, 542, 561))
			{
				return;
			}
			CreateChart(chart, null, Guid.Empty);
		}

		/// <summary>
		/// Opens both charts for the selected pair. Each is checked on its own, so a missing first
		/// selection does not stop the second chart from opening. The second check is a plain null
		/// test rather than AreEqual.
		/// </summary>
		private void OnPairStateClick(object p, EventArgs @as)
		{
			ctlCointegrationMonitor monitor = GetCointegrationMonitor();
			CointegrationPair pair = (monitor == null) ? null : chartSignal.GetSelectedPair<ctlCointegrationResult>(monitor, 274, 'Ż');
			if (pair == null)
			{
				return;
			}
			ChartSelection firstChart = RibbonIcebergStrategyMontecarlo.GetFirstChartSelection<CointegrationPair>(pair, 517, 'ɟ') as ChartSelection;
			ChartSelection secondChart = RibbonOrderManager.GetSecondChartSelection<CointegrationPair>(pair, 505, 400) as ChartSelection;
			if (!TextBuilder.AreEqual<ChartSelection, ChartSelection>(firstChart, null, 345, 361))
			{
				CreateChart(firstChart, null, Guid.Empty);
			}
			if (secondChart != null)
			{
				CreateChart(secondChart, null, Guid.Empty);
			}
		}

		private void RefreshSpreadView()
		{
			// The form itself is the control passed to InvokeOnControl, with UpdateSpreadView
			// wrapped in a MethodInvoker.
			frmOptimizeParameter.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(this.UpdateSpreadView), 608, 627);
		}

		private void UpdateSpreadView()
		{
			// The monitor may be null here. It is passed to UpdateMonitorState without a check.
			this.WatchlistPanel.UpdateMonitorState(GetCointegrationMonitor());
		}

		private void OnShowResultClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			if (result == null)
			{
				return;
			}
			// Adds a cointegration pair from the active result control.
			RibbonIcebergVolatilityFinder_it.AddCointegrationPair<ctlCointegrationResult>(result, 'ȶ', 567);
		}

		/// <summary>
		/// These five handlers differ only in the view they route to: Overview goes to Spread,
		/// Filters to Ratio, History to ZScore, Layout to Prices and Orders to Residuals. Each
		/// passes Guid.Empty as the second argument.
		/// </summary>
		private void OnOverviewClick(object p, EventArgs @as)
		{
			this.RouteCointegrationView(TCointergationView.Spread, Guid.Empty);
		}

		private void OnFiltersClick(object p, EventArgs @as)
		{
			this.RouteCointegrationView(TCointergationView.Ratio, Guid.Empty);
		}

		private void OnHistoryClick(object p, EventArgs @as)
		{
			this.RouteCointegrationView(TCointergationView.ZScore, Guid.Empty);
		}

		private void OnLayoutClick(object p, EventArgs @as)
		{
			this.RouteCointegrationView(TCointergationView.Prices, Guid.Empty);
		}

		private void OnOrdersClick(object p, EventArgs @as)
		{
			this.RouteCointegrationView(TCointergationView.Residuals, Guid.Empty);
		}

		/// <summary>
		/// Opens the grid view for the selected pair of the result control. If the pair has no
		/// Results yet, they are calculated first, but only after ConfirmCalculation returns true.
		/// </summary>
		private void OnPairContextAction(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			CointegrationPair pair = (result == null) ? null : chartSignal.GetSelectedPair<ctlCointegrationResult>(result, 98, '\u000B');
			if (pair == null)
			{
				return;
			}
			if (pair.Results == null)
			{
				// If the confirmation is declined, the handler returns before anything else runs.
				// The pair is left without results, the grid is not opened and its static flag is
				// unchanged.
				if (!MethodExtensions.ConfirmCalculation<CointegrationPair>(pair, 372, 368))
				{
					return;
				}
				frmOldFileFormatNotification.CalculatePairResults<CointegrationPair>(pair, 42, '\u001B');
			}
			pair.OpenGridView();
			// The pair is marked static after the grid opens, and only if it is not static
			// already.
			if (!pair.IsStatic)
			{
				pair.SetAsStaticPair();
			}
		}

		private void OnPairDeleteClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			if (result == null)
			{
				return;
			}
			// Calls OpenResultSettings on the result control with false. Nothing is removed here
			// directly.
			brameDor.Properties.Resources.OpenResultSettings<ctlCointegrationResult>(result, false, 'Ȣ', 'ɗ');
		}

		private void OnPairListClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			// pairs is null either when there is no result control or when GetPairs returns null.
			// Both cases end silently.
			List<CointegrationPair> pairs = (result == null) ? null : result.GetPairs();
			if (pairs == null)
			{
				return;
			}
			// A non-empty list goes to AddPairsToMonitor. An empty list falls through to the
			// no-pairs message, shown over the owner window from GetOwnerWindow.
			if (pairs.Count > 0)
			{
				this.AddPairsToMonitor(pairs);
				return;
			}
			LanguageSelectorControl.CreateMessageForm<IWin32Window, string, string>(RibbonOverSpreadScanner.GetOwnerWindow(), RibbonOverSpreadScanner.GetNoPairsMessage(), true, null, 'ż', 371);
		}

		private void OnAlertClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			if (result == null)
			{
				return;
			}
			// Shows the alert dialog for the active result control.
			RibbonIcebergSearchSpecificStrategyConversion.ShowResultAlert<ctlCointegrationResult>(result, 'Ʀ', 'Ƌ');
		}

		/// <summary>
		/// Loads a column layout file chosen from brameDorFolders.layoutFolder into the result
		/// control.
		/// </summary>
		private void OnLoadColumnLayoutClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			if (result == null)
			{
				return;
			}
			string fileName = frmCalcoliRapidi.ShowOpenFileDialog<string, string, string>(RibbonOverSpreadView.FormatText<string, object>(RibbonIcebergIVCompare.DecodeText(2, 12, 2046526365, 1), RibbonOverSpreadScanner.GetLayoutCaption(), 752, 'ʕ'), brameDorFolders.layoutFolder, frmMain_it.DecodeString(1083112271, 5, 2), 'Ͽ', 'ζ');
			if (LanguageSelectorControl.IsNullOrEmptyText<string>(fileName, 74, '\u000B'))
			{
				return;
			}
			result.LoadColumnLayout(fileName);
		}

		/// <summary>
		/// Save counterpart of OnLoadColumnLayoutClick. It uses the same layout folder and caption,
		/// but a save dialog from brameDor.Properties.Resources.
		/// </summary>
		private void OnSaveColumnLayoutClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			if (result == null)
			{
				return;
			}
			string fileName = brameDor.Properties.Resources.ShowSaveFileDialog<string, string, string>(RibbonOverSpreadView.FormatText<string, object>(RibbonIcebergIVCompare.DecodeText(8, 6, 2046526359, 7), RibbonOverSpreadScanner.GetLayoutCaption(), 778, 'ͯ'), brameDorFolders.layoutFolder, frmMain_it.DecodeString(1083112267, 0, 6), 937, 998);
			if (LanguageSelectorControl.IsNullOrEmptyText<string>(fileName, 242, '³'))
			{
				return;
			}
			result.SaveColumnLayout(fileName);
		}

		private void OnHelpClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			if (result == null)
			{
				return;
			}
			// Shows help for the active result control.
			RibbonHelp.ShowResultHelp<ctlCointegrationResult>(result, 36, 'r');
		}

		/// <summary>
		/// Mirrors OnLoadFiltersClick, but applies the chosen filter file to the result control
		/// instead of the monitor.
		/// </summary>
		private void OnApplyFiltersClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			if (result == null)
			{
				return;
			}
			string fileName = frmCalcoliRapidi.ShowOpenFileDialog<string, string, string>(RibbonOverSpreadView.FormatText<string, object>(ResourceLookup.GetText('J', 144712730, null, 0), RibbonOverSpreadScanner.GetFiltersCaption(), 463, 'ƪ'), brameDorFolders.filtersFolder, frmMain_it.DecodeString(1083112271, 15, 2), '˞', 'ʗ');
			if (LanguageSelectorControl.IsNullOrEmptyText<string>(fileName, 12, 'M'))
			{
				return;
			}
			result.LoadFilters(fileName, true);
		}

		private void OnDetailCompareClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			if (result == null)
			{
				return;
			}
			// As in OnCompareClick, the second argument comes from a new GetCointegrationResult
			// call rather than the local.
			RibbonWindow.ShowComparison<ctlCointegrationResult, ctlCointegrationResult>(result, GetCointegrationResult(), 974, 963);
		}

		/// <summary>
		/// Result-side counterpart of OnOpenPairClick. It opens the first chart selection of the
		/// selected pair.
		/// </summary>
		private void OnSelectPairClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			CointegrationPair pair = (result == null) ? null : chartSignal.GetSelectedPair<ctlCointegrationResult>(result, 861, '̴');
			if (pair == null)
			{
				return;
			}
			ChartSelection chart = RibbonIcebergStrategyMontecarlo.GetFirstChartSelection<CointegrationPair>(pair, 767, 'ʥ') as ChartSelection;
			if (TextBuilder.AreEqual<ChartSelection, ChartSelection>(chart, null, 369, 350))
			{
				return;
			}
			CreateChart(chart, null, Guid.Empty);
		}

		/// <summary>
		/// Result-side counterpart of OnChartSelectionClick. It opens the second chart selection.
		/// </summary>
		private void OnOrderClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			CointegrationPair pair = (result == null) ? null : chartSignal.GetSelectedPair<ctlCointegrationResult>(result, 286, 'ŷ');
			if (pair == null)
			{
				return;
			}
			ChartSelection chart = RibbonOrderManager.GetSecondChartSelection<CointegrationPair>(pair, 971, 930) as ChartSelection;
			if (TextBuilder.AreEqual<ChartSelection, ChartSelection>(chart, null, 759, 728))
			{
				return;
			}
			CreateChart(chart, null, Guid.Empty);
		}

		/// <summary>
		/// Result-side counterpart of OnPairStateClick. Both charts are opened independently, and
		/// either may be skipped.
		/// </summary>
		private void OnChartSignalClick(object p, EventArgs @as)
		{
			ctlCointegrationResult result = GetCointegrationResult();
			CointegrationPair pair = (result == null) ? null : chartSignal.GetSelectedPair<ctlCointegrationResult>(result, 755, 'ʚ');
			if (pair == null)
			{
				return;
			}
			ChartSelection firstChart = RibbonIcebergStrategyMontecarlo.GetFirstChartSelection<CointegrationPair>(pair, 392, 'ǒ') as ChartSelection;
			ChartSelection secondChart = RibbonOrderManager.GetSecondChartSelection<CointegrationPair>(pair, 83, 58) as ChartSelection;
			if (!TextBuilder.AreEqual<ChartSelection, ChartSelection>(firstChart, null, 189, 141))
			{
				CreateChart(firstChart, null, Guid.Empty);
			}
			if (secondChart != null)
			{
				CreateChart(secondChart, null, Guid.Empty);
			}
		}
	}
}
