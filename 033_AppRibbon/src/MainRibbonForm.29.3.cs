/*
 * Builds the historical/implied comparison control, hosts it in a dock container and keeps that
 * container's caption in step with the control's title. BuildComparisonControl also routes the
 * control's chart and strategy events to this form's handlers, which act on the chosen symbol.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.Volatility.Controls.Comparison;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Display mode given to CreateDockContainer by both comparison builders.
		/// </summary>
		private const ChartDisplayMode ComparisonDisplayMode = (ChartDisplayMode)21;

		/// <summary>
		/// Permission checked before a symbol is added to the strategy control.
		/// </summary>
		private const UserPermissions StrategyPermission = (UserPermissions)67;

		internal ChartPanel3 ChartHost;

		internal ChartTabState ComparisonPanel;

		internal SettingsGroup ScannerPanel;

		internal ComparisonView AlertControlField;

		internal ConnectionState AccountPanel;

		private AlertPanel2 activePanel;

		internal AlertBarState LayoutPanel;

		internal AccountPanelItem ActiveTabs;

		private Control activeControl;

		private int retryCount;

		/// <summary>
		/// Constructs a fresh control, fills its host and docks it, without subscribing the chart
		/// or strategy handlers.
		/// </summary>
		internal CtlHistoricalImpliedComparison CreateComparisonControl()
		{
			CtlHistoricalImpliedComparison ctlHistoricalImpliedComparison = new CtlHistoricalImpliedComparison();
			RibbonIcebergStrategyComparison.Ⴄ<Control>(ctlHistoricalImpliedComparison, DockStyle.Fill, 'ă', 345);
			UserControl control = ctlHistoricalImpliedComparison;
			if (!(control is CtlHistoricalImpliedComparison))
			{
				return null;
			}
			CreateDockContainer((CtlHistoricalImpliedComparison)control, Aphorisms.ႰႳ<CtlHistoricalImpliedComparison>((CtlHistoricalImpliedComparison)control, 13, 106), ComparisonDisplayMode, Guid.Empty);
			return (CtlHistoricalImpliedComparison)control;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void HandleOpenChart(object p, SymbolSelection sender)
		{
			// The chart dialog opens only when this check on the selection passes.
			if (RibbonOverSpreadScanner.ႳႳ<SymbolSelection, SymbolSelection>(sender, null, 416, 502))
			{
				OpenChartDialog(sender);
			}
		}

		/// <summary>
		/// Stops at the first failing check: the selection test, then the permission, then whether
		/// a strategy control is available, before adding the symbol as an underlying.
		/// </summary>
		private void HandleCreateStrategy(object p, SymbolSelection sender)
		{
			if (RibbonOrderManager.ႳႥ<SymbolSelection, SymbolSelection>(sender, null, 499, 396))
			{
				return;
			}
			if (!ctlSidebarStrategy.Ⴍ(StrategyPermission, 336, 'ŏ'))
			{
				return;
			}
			ctlStrategy ctlStrategy = GetOrCreateStrategyControl(false) as ctlStrategy;
			if (object.ReferenceEquals(ctlStrategy, null))
			{
				return;
			}
			ctlStrategy.AddUnderlying(sender);
		}

		internal CtlHistoricalImpliedComparison BuildComparisonControl()
		{
			// A result that is not a comparison control yields null and nothing is docked or
			// subscribed.
			UserControl control = ctlOptimizationEstimate.ႠႷ(true, 'Ȑ', 'ȕ');
			if (!(control is CtlHistoricalImpliedComparison))
			{
				return null;
			}
			RibbonIcebergStrategyComparison.Ⴄ<Control>(control as CtlHistoricalImpliedComparison, DockStyle.Fill, 'Ȏ', 596);
			((CtlHistoricalImpliedComparison)control).OnOpenChart += HandleOpenChart;
			((CtlHistoricalImpliedComparison)control).OnCreateStrategy += HandleCreateStrategy;
			CreateDockContainer((CtlHistoricalImpliedComparison)control, Aphorisms.ႰႳ<CtlHistoricalImpliedComparison>(control as CtlHistoricalImpliedComparison, 361, 270), ComparisonDisplayMode, Guid.Empty);
			// activePanel must already be set, or this call throws.
			activePanel.RefreshHistoricalCheck((CtlHistoricalImpliedComparison)control);
			return (CtlHistoricalImpliedComparison)control;
		}

		/// <summary>
		/// Does nothing when no comparison control exists; otherwise copies its Title onto the dock
		/// item's Text so the tab label matches.
		/// </summary>
		private void RefreshComparisonTitle()
		{
			object comparison = GetHistoricalImpliedComparison();
			if (!(comparison is CtlHistoricalImpliedComparison))
			{
				return;
			}
			RibbonIcebergStrategyGeneral.ႳႳ<CtlHistoricalImpliedComparison>((CtlHistoricalImpliedComparison)comparison, 'ŏ', 352);
			object dockItem = FindDockItemForControl(comparison as CtlHistoricalImpliedComparison);
			// The caption is updated only when the found item is a DockContainerItem.
			if (dockItem is DockContainerItem)
			{
				((BaseItem)(dockItem as DockContainerItem)).Text = ((CtlHistoricalImpliedComparison)comparison).Title;
			}
		}
	}
}
