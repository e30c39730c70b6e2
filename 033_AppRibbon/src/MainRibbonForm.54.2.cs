/*
 * Opens the cointegration result view, routes a selected pair into a spread view, and feeds pairs
 * to a monitor. ShowCointegrationResult attaches the result control's events before docking it.
 * Those events reach a per-result PairViewOpener or the shared DelegateCache.
 * RouteCointegrationView places the spread view in the dock container given by dockId, or in a new
 * window.
 */
using beeChart;

using lorriTix;

using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

using beeUI;

using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
{
	public void ShowCointegrationResult()
	{
		// An `as` cast gives null when the returned object is not a ctlCointegrationResult, so
		// nothing is docked then.
		var result = frmMainImages.ႨႰ(535, 'Ƞ') as ctlCointegrationResult;

		if (result == null)
		{
			return;
		}

		WireResultEvents(result);
		CreateDockItem(result, FrmSettings.ႤႷ<ctlCointegrationResult>(result, 897, 959), ViewMode.Focus, result.ID);
	}

	private void RouteCointegrationView(TCointergationView p, Guid dockId)
	{
		object source = GetCointegrationResult();

		// The monitor is tried only when the result lookup does not give a ctlCointegrationResult,
		// and it must also be one or the method returns.
		if (source is not ctlCointegrationResult)
		{
			source = GetCointegrationMonitor();
		}

		if (source is not ctlCointegrationResult result)
		{
			return;
		}

		var pair = RibbonIcebergVolatilityFinder_it.GetCointegrationPair(result, '\u0310', 789) as CointegrationPair;

		if (pair == null)
		{
			return;
		}

		if (pair.Results == null)
		{
			if (!MethodExtensions.Ⴜ(pair, 373, 369))
			{
				return;
			}

			frmOldFileFormatNotification.ႣႨ(pair, 252, 'Í');
		}

		var spreadView = RibbonOverSpreadView.ႷႣ<SpreadViewTemplate, CointegrationPair>(pair, p, null, dockId, result.ID, 916, 'Ϊ') as ctlSpreadViewControl;

		if (spreadView == null)
		{
			return;
		}

		if (MethodExtensions.Ⴜ(pair, 560, 564))
		{
			frmDataLogin.ႰႥ(pair, 280, 'ĕ');
		}

		// When this check fails, the view opens in a new window with an empty Guid. When the
		// container is not found, it uses the view's own ID.
		if (!DataManager.ႠႭ(dockId, Guid.Empty, 991, 984))
		{
			CreateDockItem(spreadView, spreadView.Title, ViewMode.NewWindow, Guid.Empty);
			return;
		}

		var dockItem = FindDockContainerByGuid(dockId) as beeDockContainerItem;

		if (dockItem == null)
		{
			CreateDockItem(spreadView, spreadView.Title, ViewMode.NewWindow, spreadView.ID);
			return;
		}

		SetDockContent(spreadView, dockItem);
	}

	private static void AddPairsToMonitor(List<CointegrationPair> p)
	{
		if (p == null || p.Count < 1)
		{
			return;
		}

		// Only the first pair picks or creates the monitor, and the whole list is added to it. A
		// null first entry ends the call.
		if (p[0] is not CointegrationPair first)
		{
			return;
		}

		if (GetOrCreateMonitor(first) is not ctlCointegrationMonitor monitor)
		{
			return;
		}

		monitor.AddPairs(p);
	}

	private void WireResultEvents(ctlCointegrationResult p)
	{
		if (p == null)
		{
			return;
		}

		// One opener per result handles filter completion and view creation. The other events go
		// to the shared DelegateCache instance.
		var opener = new PairViewOpener { CointegrationResult = p, Owner = this };

		p.OnFiltersCompleted += opener.OnRefreshClick;
		p.OnCreateView += opener.OpenPairView;
		p.OnAddPairsToMonitor += DelegateCache.Instance.AddPairsToSelected;
		p.OnRemovePair += DelegateCache.Instance.ActivatePairCharts;
		p.OnFiltersSave += DelegateCache.Instance.SaveCointegrationFilters;
		p.OnCreateChart += DelegateCache.Instance.ShowChartSelection;
		p.OnAddToWatchlist += DelegateCache.Instance.AddChartSymbolToWatchlist;
	}
}
