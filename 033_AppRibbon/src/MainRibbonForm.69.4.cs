/*
 * Handles ribbon commands for the main form. Most handlers look up the active control of one kind
 * (a cointegration result, a scanner, a price distribution chart or a watchlist) through a
 * Get...Control method, return without action when it is null, and pass it to a helper along with
 * two fixed constants. Several handlers share one helper and differ only in those constants, so a
 * change to a shared helper affects every handler listed beside it. The two chart selection
 * handlers build an empty chart source, show a dialog that works on it, and create a chart only
 * when the dialog returns OK. The remaining handlers forward straight to another method of the
 * form with no lookup.
 */
using System;
using System.Windows.Forms;
using garraTra;
using lorriTix;
using velroLio;
using dalmeRel;
using DataFeed;
using DataFeed.ChartSources;
using DataFeed.Selections;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		#region OnCointegrationPairOpen(object, EventArgs)

		/// <summary>
		/// Opens up to two strategy charts from the active cointegration result. It extracts a pair
		/// from the result control, derives two ChartSelection values from that pair, and opens a
		/// chart for each one that passes its own test. When there is no result control or no pair,
		/// nothing opens.
		/// </summary>
		private void OnCointegrationPairOpen(object p, EventArgs e)
		{
			ctlCointegrationResult result = GetCointegrationResultControl();
			// The conditional skips the extraction call when there is no result control, so the
			// pair becomes null without that call ever being made.
			CointegrationPair pair = result == null
				? null
				: SoundSettingsPanel.GetCointegrationPair<ctlCointegrationResult>(result, '©', '\u0084');
			if (pair == null) { return; }

			// The as cast gives null instead of throwing when the helper returns something that is
			// not a ChartSelection.
			ChartSelection firstSelection = GenericCaller.ႨႭ<CointegrationPair>(pair, 747, '˼') as ChartSelection;
			ChartSelection secondSelection = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.ႰႤ<CointegrationPair>(pair, 819, 839) as ChartSelection;

			// The first chart opens only when this call returns true. The second selection gets a
			// plain null test instead, so the two selections are gated by different rules.
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႨႠ<ChartSelection, ChartSelection>(firstSelection, null, '\u031B', 850))
			{
				// Both charts are created with null as the second argument and Guid.Empty as the
				// third, so the two calls differ only in the selection passed.
				CreateStrategyChart(firstSelection, null, Guid.Empty);
			}

			// This test does not depend on the outcome above: the second chart still opens when
			// the first was skipped.
			if (secondSelection != null)
			{
				CreateStrategyChart(secondSelection, null, Guid.Empty);
			}
		}
		#endregion
		#region OnScannerIvCompare(object, EventArgs)

		/// <summary>
		/// Passes the active scanner to the same helper as OnScannerCompareVolatility, but with
		/// other constant arguments.
		/// </summary>
		private void OnScannerIvCompare(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (scanner == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႳ<ctlScanner>(scanner, '\u035E', 808);
		}
		#endregion
		#region OnScannerWatchlistAdd(object, EventArgs)

		private void OnScannerWatchlistAdd(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			// ReferenceEquals bypasses any user-defined == operator. Other handlers use == for the
			// same test, and the two forms agree unless the control type overloads ==.
			if (ReferenceEquals(scanner, null))
			{
				return;
			}

			// OnScannerWatchlistSync calls this same helper with different constants.
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႭႤ<ctlScanner>(scanner, 316, 'ā');
		}
		#endregion
		#region OnScannerGridAnalysis(object, EventArgs)

		private void OnScannerGridAnalysis(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (ReferenceEquals(scanner, null))
			{
				return;
			}

			// OnScannerGridSummary calls this same helper with different constants.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.ႤႰ<ctlScanner>(scanner, 'Å', '¡');
		}
		#endregion
		#region OnScannerNewChart(object, EventArgs)

		private void OnScannerNewChart(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (ReferenceEquals(scanner, null))
			{
				return;
			}

			// RibbonNew.ႣႥ serves four scanner handlers, this one plus OnScannerNewStrategy,
			// OnScannerNewPortfolio and OnScannerNewReport. Only the two constants tell them
			// apart.
			brameDor.Resources.Forms.Ribbon.RibbonNew.ႣႥ<ctlScanner>(scanner, 427, 'ǥ');
		}
		#endregion
		#region OnScannerStrategyChart(object, EventArgs)

		private void OnScannerStrategyChart(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (ReferenceEquals(scanner, null))
			{
				return;
			}

			// This is the only scanner handler that passes an extra bool, set to true, ahead of
			// the constants.
			brameDor.Resources.UserControls.Sidebar.chartStrategy.ႥႤ<ctlScanner>(scanner, true, 263, 'Ź');
		}
		#endregion
		#region OnScannerNewStrategy(object, EventArgs)

		private void OnScannerNewStrategy(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (scanner == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonNew.ႣႥ<ctlScanner>(scanner, 349, 'Ē');
		}
		#endregion
		#region OnScannerNewPortfolio(object, EventArgs)

		private void OnScannerNewPortfolio(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (ReferenceEquals(scanner, null))
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonNew.ႣႥ<ctlScanner>(scanner, 878, '\u033E');
		}
		#endregion
		#region OnScannerCompareVolatility(object, EventArgs)

		private void OnScannerCompareVolatility(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (scanner == null) { return; }

			brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႳ<ctlScanner>(scanner, '8', 79);
		}
		#endregion
		#region OnScannerGridSummary(object, EventArgs)

		private void OnScannerGridSummary(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (ReferenceEquals(scanner, null))
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.ႤႰ<ctlScanner>(scanner, '\u0339', '\u035C');
		}
		#endregion
		#region OnScannerOrders(object, EventArgs)

		private void OnScannerOrders(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (scanner == null)
			{
				return;
			}

			// The scanner is the only input; the order helper receives nothing from the event
			// arguments.
			brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႭႣ<ctlScanner>(scanner, 226, '³');
		}
		#endregion
		#region OnScannerWatchlistSync(object, EventArgs)

		private void OnScannerWatchlistSync(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			if (scanner == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႭႤ<ctlScanner>(scanner, 664, 'ʦ');
		}
		#endregion
		#region OnScannerNewReport(object, EventArgs)

		private void OnScannerNewReport(object p, EventArgs e)
		{
			ctlScanner scanner = GetScannerControl();
			
			if (scanner == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonNew.ႣႥ<ctlScanner>(scanner, 173, 'ü');
		}
		#endregion
		#region OnResetLayout(object, EventArgs)

		/// <summary>
		/// Forwards to ShowNewsPanel without looking up any active control.
		/// </summary>
		private void OnResetLayout(object p, EventArgs e)
		{
			ShowNewsPanel();
		}
		#endregion
		#region OnRefreshClick(object, EventArgs)

		/// <summary>
		/// Calls OpenAccountPage with null for both sender and event arguments, so that method
		/// receives nothing about which ribbon item fired.
		/// </summary>
		private void OnRefreshClick(object p, EventArgs e)
		{
			OpenAccountPage(null, null);
		}
		#endregion
		#region OnSelectSingleAssetChart(object, EventArgs)

		/// <summary>
		/// Lets the user pick a single asset and opens a chart for it. The dialog works on the
		/// source object created here, and that same object is then used to build the chart.
		/// </summary>
		private void OnSelectSingleAssetChart(object p, EventArgs e)
		{
			// The casts select the (ChartSelection, SymbolSelection) constructor overload, with
			// both values starting as null.
			var source = new SingleAsset((ChartSelection)null, (SymbolSelection)null);

			// The using block disposes the dialog on every path out, including the early return
			// after a cancel.
			using (var form = new FrmSelectSingleAssetChart(source))
			{
				// Any result other than OK, such as Cancel, takes the cancel path.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴃ<Form>(form, 790, 'Ͳ') != DialogResult.OK)
				{
					// On the cancel path the source is passed on as an IChartSource and the
					// handler returns before any chart is built.
					brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႤႰ<IChartSource>(source, 474, 'ǚ');
					return;
				}

				// An exception from chart creation is caught here and passed to Error on the
				// object returned by the call below. It is not rethrown, so the form keeps running
				// with no new chart.
				try
				{
					CreateChartFromSource(source);
				}
				catch (Exception ex)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ(980, 'Ϭ').Error(ex);
				}
			}
		}
		#endregion
		#region OnSelectMultiAssetChart(object, EventArgs)

		private void OnSelectMultiAssetChart(object p, EventArgs e)
		{
			// The cast selects the constructor overload that takes a MultipleAssetsChartSelection.
			var source = new CompositeAsset((MultipleAssetsChartSelection)null);

			using (var form = new FrmSelectMultiAssetChart(source))
			{
				// Follows the same dialog flow as the single-asset handler, but with its own
				// constants for the dialog, cancel and error calls.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴃ<Form>(form, 534, 'ɲ') != DialogResult.OK)
				{
					brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႤႰ<IChartSource>(source, 453, 'ǅ');
					return;
				}

				try
				{
					CreateChartFromSource(source);
				}
				catch (Exception ex)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ(346, 'Ţ').Error(ex);
				}
			}
		}
		#endregion
		#region OnTpoOpen(object, EventArgs)

		private void OnTpoOpen(object p, EventArgs e)
		{
			// Forwards to LoadCharts with no check for an active chart.
			LoadCharts();
		}
		#endregion
		#region OnSidebarRefresh(object, EventArgs)

		private void OnSidebarRefresh(object p, EventArgs e)
		{
			// Forwards to CreateVirtualWatchlist with no argument.
			CreateVirtualWatchlist();
		}
		#endregion
		#region OnTpoNewsRead(object, EventArgs)

		/// <summary>
		/// OnTpoNewsOpen calls the same RibbonNewsReader helper, and only the constants differ.
		/// </summary>
		private void OnTpoNewsRead(object p, EventArgs e)
		{
			// The ralnetec handlers do nothing when no TPOChart is active.
			TPOChart tpoChart1 = GetPriceDistributionControl();
			if (tpoChart1 == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႠႠ<TPOChart>(tpoChart1, 560, 'ɚ');
		}
		#endregion
		#region OnTpoImageAdd(object, EventArgs)

		private void OnTpoImageAdd(object p, EventArgs e)
		{
			TPOChart tpoChart1 = GetPriceDistributionControl();
			if (tpoChart1 == null)
			{
				return;
			}

			// OnTpoImageSet calls this same helper with different constants.
			brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႷႷ<TPOChart>(tpoChart1, '¯', '¹');
		}
		#endregion
		#region OnTpoNewsOpen(object, EventArgs)

		private void OnTpoNewsOpen(object p, EventArgs e)
		{
			TPOChart tpoChart1 = GetPriceDistributionControl();
			if (tpoChart1 == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႠႠ<TPOChart>(tpoChart1, 655, 'ˤ');
		}
		#endregion
		#region OnTpoConnectFeed(object, EventArgs)

		private void OnTpoConnectFeed(object p, EventArgs e)
		{
			TPOChart chart = GetPriceDistributionControl(); if (chart == null)
			{
				return;
			}

			// OnTpoFeedReconnect calls this same helper with different constants.
			brameDor.frmConnectDataFeed.ႤႼ<TPOChart>(chart, 702, 722);
		}
		#endregion
		#region OnTpoTemplateSave(object, EventArgs)

		private void OnTpoTemplateSave(object p, EventArgs e)
		{
			TPOChart chart = GetPriceDistributionControl();
			if (ReferenceEquals(chart, null))
			{
				return;
			}

			// Saving and loading templates both use brameDorFolders.templateFolder. Changing the
			// folder in only one of these handlers would stop saved templates from being found by
			// the loader.
			brameDor.Resources.UserControls.ctlWeb.ႤႣ<string, TPOChart>(chart, calneVo.brameDorFolders.templateFolder, 744, 686);
		}
		#endregion
		#region OnTpoTemplateLoad(object, EventArgs)

		private void OnTpoTemplateLoad(object p, EventArgs e)
		{
			TPOChart chart = GetPriceDistributionControl();
			if (ReferenceEquals(chart, null))
			{
				return;
			}

			// The save call has type arguments <string, TPOChart> and this one has <TPOChart,
			// string>, yet both pass the chart first and the folder second.
			brameDor.Resources.UserControls.ctlWeb.ႤႼ<TPOChart, string>(chart,
				calneVo.brameDorFolders.templateFolder, 232, 192);
		}
		#endregion
		#region OnTpoChartSend(object, EventArgs)

		private void OnTpoChartSend(object p, EventArgs e)
		{
			TPOChart chart = GetPriceDistributionControl(); if (chart == null)
			{
				return;
			}

			// OnTpoChartExport calls this same method with different constants.
			SoundSettingsPanel.ResetTpoChart<TPOChart>(chart, 'ĭ', 333);
		}
		#endregion
		#region OnTpoDefaultTemplate(object, EventArgs)

		private void OnTpoDefaultTemplate(object p, EventArgs e)
		{
			// This call runs before the chart lookup, so it happens even when no
			// ralnetec chart is active. UseDefaultTemplate is then skipped through the
			// null-conditional operator.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴐ('˻', 692);
			GetPriceDistributionControl()?.UseDefaultTemplate();
		}
		#endregion
		#region OnTpoGridAnalysis(object, EventArgs)

		private void OnTpoGridAnalysis(object p, EventArgs e)
		{
			TPOChart chart = GetPriceDistributionControl();
			if (chart == null)
			{
				return;
			}
			
			// Unlike the other shared helpers, this call passes the same character for both
			// constants.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.ႤႼ<TPOChart>(chart, 'ϡ', 'ϡ');
		}
		#endregion
		#region OnTpoImageSet(object, EventArgs)

		private void OnTpoImageSet(object p, EventArgs e)
		{
			TPOChart chart = GetPriceDistributionControl();
			if (chart == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႷႷ<TPOChart>(chart, '\u038B', 'Μ');
		}
		#endregion
		#region OnTpoChartExport(object, EventArgs)

		private void OnTpoChartExport(object p, EventArgs e)
		{
			TPOChart chart = GetPriceDistributionControl();
			if (chart == null)
			{
				return;
			}

			SoundSettingsPanel.ResetTpoChart<TPOChart>(chart, '\u0345', 804);
		}
		#endregion
		#region OnTpoImageFolderSave(object, EventArgs)

		private void OnTpoImageFolderSave(object p, EventArgs e)
		{
			TPOChart chart = GetPriceDistributionControl();
			if (ReferenceEquals(chart, null))
			{
				return;
			}

			// Image saving targets brameDorFolders.imageFolder rather than the template folder
			// used by the template handlers.
			brameDor.GlobalWorkspace.ႤႨ<TPOChart, string>(chart, calneVo.brameDorFolders.imageFolder, 'ū', 279);
		}
		#endregion
		#region OnTpoFeedReconnect(object, EventArgs)

		private void OnTpoFeedReconnect(object p, EventArgs e)
		{
			TPOChart chart = GetPriceDistributionControl(); if (chart == null)
			{
				return;
			}
			
			// Shares its helper with OnTpoConnectFeed; only the two integers differ.
			brameDor.frmConnectDataFeed.ႤႼ<TPOChart>(chart, 973, 928);
		}
		#endregion
		#region OnSelectionReset(object, EventArgs)

		private void OnSelectionReset(object p, EventArgs e)
		{
			// Forwards to CreateDataManagerWatchlist with no check for an active watchlist.
			CreateDataManagerWatchlist();
		}
		#endregion
		#region OnSelectionClear(object, EventArgs)

		private void OnSelectionClear(object p, EventArgs e)
		{
			// Calls RefreshWatchlistView with null for both sender and event arguments.
			RefreshWatchlistView(null, null);
		}
		#endregion
		#region OnWatchlistTemplateSave(object, EventArgs)

		private void OnWatchlistTemplateSave(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			// OnWatchlistWebOpen calls this same ctlWeb helper with different constants.
			brameDor.Resources.UserControls.ctlWeb.ႤႭ<ctlWatchlist>(watchlist, 'ϓ', 975);
		}
		#endregion
		#region OnWatchlistImages(object, EventArgs)

		private void OnWatchlistImages(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl(); if (watchlist == null)
			{
				return;
			}

			// frmMainImages.ႭႰ serves four watchlist handlers, this one plus OnWatchlistImageSet,
			// OnWatchlistImagesFour and OnWatchlistImagesFive, each with its own constants.
			brameDor.Resources.Forms.frmMainImages.ႭႰ<ctlWatchlist>(watchlist, 112, 87);
		}
		#endregion
		#region OnWatchlistImageSet(object, EventArgs)

		private void OnWatchlistImageSet(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			brameDor.Resources.Forms.frmMainImages.ႭႰ<ctlWatchlist>(watchlist, 911, 935);
		}
		#endregion
		#region OnWatchlistGridAnalysis(object, EventArgs)

		private void OnWatchlistGridAnalysis(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			// OnWatchlistGridReport calls this same helper with different constants.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ႭႷ<ctlWatchlist>(watchlist, 'ʤ', 669);
		}
		#endregion
		#region OnWatchlistSidebarExpert(object, EventArgs)

		private void OnWatchlistSidebarExpert(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			// ctlSidebarExpert.ႠႷ serves this handler, OnWatchlistSidebarStrategy and
			// OnWatchlistSidebarExpertThird. OnWatchlistSidebarStrategyThird uses a different
			// helper.
			brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.ႠႷ<ctlWatchlist>(watchlist, 'ɧ', 527);
		}
		#endregion
		#region OnWatchlistSidebarStrategy(object, EventArgs)

		private void OnWatchlistSidebarStrategy(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.ႠႷ<ctlWatchlist>(watchlist, 'ư', 473);
		}
		#endregion
		#region OnWatchlistWorkspace(object, EventArgs)

		private void OnWatchlistWorkspace(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			// The watchlist is the only value passed to the workspace helper besides the two
			// constants.
			brameDor.MainWindowWorkspace.ႭႳ<ctlWatchlist>(watchlist, 15, 96);
		}
		#endregion
		#region OnWatchlistMethodExtension(object, EventArgs)

		private void OnWatchlistMethodExtension(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl(); if (watchlist == null)
			{
				return;
			}

			// OnWatchlistExtensionRun calls this same helper with different constants.
			brameDor.MethodExtensions.ႥႭ<ctlWatchlist>(watchlist, 734, 754);
		}
		#endregion
		#region OnWatchlistClear(object, EventArgs)

		private void OnWatchlistClear(object p, EventArgs e)
		{
			// Calls AddIndicatorFromSearch with null for both arguments. No watchlist is looked up
			// here.
			AddIndicatorFromSearch(null, null);
		}
		#endregion
		#region OnWatchlistVolatilityCone(object, EventArgs)

		private void OnWatchlistVolatilityCone(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			// OnWatchlistVolatilityConeView calls this same helper with different constants.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႣႥ<ctlWatchlist>(watchlist, 947, 1010);
		}
		#endregion
		#region OnWatchlistExtensionRun(object, EventArgs)

		private void OnWatchlistExtensionRun(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			brameDor.MethodExtensions.ႥႭ<ctlWatchlist>(watchlist, 853, 888);
		}
		#endregion
		#region OnWatchlistGridReport(object, EventArgs)

		private void OnWatchlistGridReport(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ႭႷ<ctlWatchlist>(watchlist, '\u000C', 52);
		}
		#endregion
		#region OnWatchlistOptions3DTen(object, EventArgs)

		/// <summary>
		/// Nine handlers call this same evaluator helper with the active watchlist. They differ in
		/// the leading double (0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1.0, 2.0 and 5.0) and in the two
		/// integers after it. Adding another value means adding another handler of this shape.
		/// </summary>
		private void OnWatchlistOptions3DTen(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			// The double is a literal fixed in the handler, so the ribbon item alone decides which
			// value the helper receives.
			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႭႤ<ctlWatchlist>(watchlist, 0.01, 250, 155);
		}
		#endregion
		#region OnWatchlistOptions3DTwenty(object, EventArgs)

		private void OnWatchlistOptions3DTwenty(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl(); if (watchlist == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႭႤ<ctlWatchlist>(watchlist, 0.02, 600, 569);
		}
		#endregion
		#region OnWatchlistOptions3DFifty(object, EventArgs)

		private void OnWatchlistOptions3DFifty(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႭႤ<ctlWatchlist>(watchlist, 0.05, 410, 507);
		}
		#endregion
		#region OnWatchlistOptions3DTenth(object, EventArgs)

		private void OnWatchlistOptions3DTenth(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႭႤ<ctlWatchlist>(watchlist, 0.1, 805, 836);
		}
		#endregion
		#region OnWatchlistOptions3DFifth(object, EventArgs)

		private void OnWatchlistOptions3DFifth(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႭႤ<ctlWatchlist>(watchlist, 0.2, 443, 474);
		}
		#endregion
		#region OnWatchlistOptions3DHalf(object, EventArgs)

		private void OnWatchlistOptions3DHalf(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႭႤ<ctlWatchlist>(watchlist, 0.5, 371, 274);
		}
		#endregion
		#region OnWatchlistOptions3DOne(object, EventArgs)

		private void OnWatchlistOptions3DOne(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႭႤ<ctlWatchlist>(watchlist, 1.0, 457, 424);
		}
		#endregion
		#region OnWatchlistOptions3DTwo(object, EventArgs)

		private void OnWatchlistOptions3DTwo(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႭႤ<ctlWatchlist>(watchlist, 2.0, 732, 701);
		}
		#endregion
		#region OnWatchlistOptions3DFive(object, EventArgs)

		private void OnWatchlistOptions3DFive(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႭႤ<ctlWatchlist>(watchlist, 5.0, 428, 461);
		}
		#endregion
		#region OnWatchlistSidebarExpertThird(object, EventArgs)

		private void OnWatchlistSidebarExpertThird(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.ႠႷ<ctlWatchlist>(watchlist, '˱', 667);
		}
		#endregion
		#region OnWatchlistOverSpreadView(object, EventArgs)

		private void OnWatchlistOverSpreadView(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			// Only this handler uses the RibbonOverSpreadView helper.
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႰ<ctlWatchlist>(watchlist, 196, 188);
		}
		#endregion
		#region OnWatchlistWebOpen(object, EventArgs)

		private void OnWatchlistWebOpen(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			brameDor.Resources.UserControls.ctlWeb.ႤႭ<ctlWatchlist>(watchlist, '\u001B', 6);
		}
		#endregion
		#region OnWatchlistImagesFour(object, EventArgs)

		private void OnWatchlistImagesFour(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			brameDor.Resources.Forms.frmMainImages.ႭႰ<ctlWatchlist>(watchlist, 1020, 981);
		}
		#endregion
		#region OnWatchlistChartImages(object, EventArgs)

		private void OnWatchlistChartImages(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			// Only this handler uses the RibbonChartImages helper, and it passes a character and
			// an integer.
			brameDor.Resources.Forms.Ribbon.RibbonChartImages.ႷႨ<ctlWatchlist>(watchlist, 'Ϲ', 928);
		}
		#endregion
		#region OnWatchlistSidebarStrategyThird(object, EventArgs)

		private void OnWatchlistSidebarStrategyThird(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			// Despite its name, this handler uses ctlSidebarStrategy.ႭႳ rather than the
			// ctlSidebarExpert helper that OnWatchlistSidebarStrategy calls.
			brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.ႭႳ<ctlWatchlist>(watchlist, 82, '\u001F');
		}
		#endregion
		#region OnWatchlistVolatilityConeView(object, EventArgs)

		private void OnWatchlistVolatilityConeView(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl(); if (watchlist == null)
			{
				return;
			}
			
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႣႥ<ctlWatchlist>(watchlist, 635, 569);
		}
		#endregion
		#region OnWatchlistImagesFive(object, EventArgs)

		private void OnWatchlistImagesFive(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (ReferenceEquals(watchlist, null))
			{
				return;
			}

			brameDor.Resources.Forms.frmMainImages.ႭႰ<ctlWatchlist>(watchlist, 844, 870);
		}
		#endregion
		#region OnWatchlistChooseColumns(object, EventArgs)

		/// <summary>
		/// Looks up in two steps: first the active watchlist, then an order manager obtained from
		/// it. A null at either step ends the handler.
		/// </summary>
		private void OnWatchlistChooseColumns(object p, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}

			ctlBaseOrderManager orderManager = 
				SidebarPanel.GetOrderManager<ctlWatchlist>(watchlist, 482, 484);
			if (ReferenceEquals(orderManager, null))
			{
				return;
			}

			// Unlike the other watchlist handlers, this one calls a method on the looked-up object
			// directly instead of going through a helper.
			orderManager.ChooseColumns();
		}
		#endregion
		#region OnSelectionReload(object, EventArgs)

		private void OnSelectionReload(object p, EventArgs e)
		{
			// Calls ShowDockItem with null for both sender and event arguments.
			ShowDockItem(null, null);
		}
		#endregion
		#region OnSessionEnd(object, EventArgs)

		private void OnSessionEnd(object p, EventArgs e)
		{
			// Forwards to RefreshDockContainers with no argument.
			RefreshDockContainers(); 
		}
		#endregion
		#region OnSessionReset(object, EventArgs)

		private void OnSessionReset(object p, EventArgs e)
		{
			// Calls CloseAllDockTabs with null for both sender and event arguments.
			CloseAllDockTabs(null, null);
		}
		#endregion
	}
}
