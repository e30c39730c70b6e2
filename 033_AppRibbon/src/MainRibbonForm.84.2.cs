/*
 * Event handlers for the main ribbon window pass actions from symbol lists, watchlists, dock tabs
 * and ribbon buttons on to form methods defined elsewhere in the class. Many handlers first check
 * a licence with HasPermission and return silently when it fails, so the user sees no message.
 * SyncChartSelection links the active dock tab to shared state. It records the tab's Guid in
 * selectedIds and applies ribbon tabs for the tab's content. When that content is a strategy, it
 * also points the open chart at the strategy's main underlying. The two DOM handlers set a
 * callback so that opening an order manager from a DOM window rebinds order managers.
 */
using calneVo;
using zalneBex;
using galdaLio;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void OnSymbolSelected(object sender, SymbolSelection selection)
		{
			CreateChartFromSelection(selection);
		}

		private void OnChartSelected(object sender, ChartSelection selection)
		{
			OpenChartSelection(selection);
		}

		/// <summary>
		/// Adapts the event signature to the one-argument overload and ignores sender.
		/// </summary>
		private string GetWatchlistTitle(object sender, dalmeRel.ctlWatchlist watchlist)
		{
			return this.GetWatchlistTitle(watchlist);
		}

		private void OnWatchlistChanged(object sender, dalmeRel.ctlWatchlist watchlist, string label)
		{
			this.SetItemLabel(watchlist, label);
		}

		private void AttachUnderlyingToStrategy(object sender, SymbolSelection selection)
		{
			// Without the IxroLio licence the selected underlying is ignored.
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio, 'd', '\r'))
			{
				return;
			}
			// The result is checked by type, and anything other than a ctlStrategy causes the
			// selection to be dropped without notice.
			object control = this.CreateStrategyControl(false);
			if (!(control is IxroLio.Strategy.Controls.ctlStrategy))
			{
				return;
			}
			((IxroLio.Strategy.Controls.ctlStrategy)control).AddUnderlying(selection);
		}

		/// <summary>
		/// Clears the ribbon's SettingsChanged flag, whatever the sender or event data.
		/// </summary>
		private void ResetSettingsFlag(object sender, EventArgs e)
		{
			this.ribbonControl.SettingsChanged = false;
		}

		private void OnContextMenuOpening(object sender, MouseEventArgs e)
		{
			// Only a right click opens the dock context menu, and every other button is ignored.
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			// A null result from GetDockItems counts as zero tabs, and Close Others is enabled
			// only above one tab. For example, with one tab open the count is 1, so the item is
			// disabled.
			object dockItems = this.GetDockItems();
			int count;
			if (dockItems != null)
			{
				count = (dockItems as List<DockContainerItem>).Count;
			}
			else
			{
				count = 0;
			}
			frmMain_it.SetEnabled(this.ribbonControl.CloseOthersItem, count > 1, 385, 400);
			((ToolStripDropDown)this.ribbonControl.DockContextMenu).Show(Cursor.Position);
		}

		/// <summary>
		/// Runs for the active dock tab and updates the selection history, the ribbon tabs and, for
		/// strategy content, the linked chart's symbol.
		/// </summary>
		private void SyncChartSelection()
		{
			try
			{
				beeDockContainerItem activeItem = RibbonIcebergStrategyVolatilityIndex.GetActiveDockItem(this.ribbonControl.DockManager, '\u03DD', 929) as beeDockContainerItem;
				if (activeItem == null)
				{
					// Falls back to the form's dockItem field when the dock manager reports no
					// active item.
					activeItem = this.dockItem as beeDockContainerItem;
				}
				// Items whose Guid is Guid.Empty are not added to the history.
				if (activeItem != null && RibbonIcebergIVCompare.GetItemGuid(activeItem, 183, 156) != Guid.Empty)
				{
					Guid itemId = RibbonIcebergIVCompare.GetItemGuid(activeItem, 310, 285);
					// Removing the id before appending it keeps each id in the list once, with the
					// most recently used one last.
					this.selectedIds.RemoveAll(id => id == itemId);
					this.selectedIds.Add(itemId);
					// Caps the history at 64 entries by dropping the oldest. For example, with 64
					// ids a new one makes 65, so index 0 is removed and 64 remain.
					while (this.selectedIds.Count > 64)
					{
						this.selectedIds.RemoveAt(0);
					}
				}
				// Ribbon tabs are applied even when the tab had no Guid and was left out of the
				// history.
				object content = this.GetDockedContent(activeItem);
				this.ApplyRibbonTabs(content as Control, false);
				miraFen.ctlChart chartContent = content as miraFen.ctlChart;
				if (chartContent != null)
				{
					RibbonIcebergStrategyComparison.RefreshChart(chartContent, '\u0015', 'a');
				}
				// The remaining steps apply only when the docked content is a strategy control.
				IxroLio.Strategy.Controls.ctlStrategy strategyControl = content as IxroLio.Strategy.Controls.ctlStrategy;
				if (strategyControl == null)
				{
					return;
				}
				RibbonIcebergVolatilityFinder_it.InvokeStrategyAction(strategyControl, '\u0306', '\u0325');
				miraFen.ctlChart chart = this.FindOpenChart();
				if (chart == null)
				{
					return;
				}
				// Each guard below ends the method and leaves the chart's current selection
				// unchanged.
				if (RibbonIcebergVolatilityFinder.GetStrategyContext(strategyControl, '\u02D9', 677) == null)
				{
					return;
				}
				if (RibbonFile.GetMainUnderlying(RibbonIcebergVolatilityFinder.GetStrategyContext(strategyControl, '~', 2), 414, 388) == null)
				{
					return;
				}
				// Takes the symbol from the strategy's main underlying, and falls back to the
				// user-defined main underlying's symbol when none is found.
				SymbolSelection symbol = frmMainImages.GetSymbolSelection(RibbonFile.GetMainUnderlying(RibbonIcebergVolatilityFinder.GetStrategyContext(strategyControl, '4', 72), 543, 517), 'P', 'M');
				if (symbol == null)
				{
					symbol = strategyControl.Strategy.UserDefinedMainUnderlying.Symbol;
					if (symbol == null)
					{
						return;
					}
				}
				// A result of zero ends the method, so the chart is not given a selection it
				// already shows.
				if (chart.ChartSelection.SymbolSelection.CompareForOrders(symbol) == 0)
				{
					return;
				}
				// Starts from the chart's current ChartSelection and replaces only its
				// SymbolSelection with the result of CreateCopy.
				ChartSelection newSelection = new ChartSelection(chart.ChartSelection)
				{
					SymbolSelection = symbol != null ? symbol.CreateCopy() : null
				};
				chart.ChangeChartSelection(newSelection, true);
			}
			catch (Exception ex)
			{
				// Any exception is logged and swallowed, so the tab change that triggered this
				// sync is not interrupted.
				Logger.Main.Error(ex);
			}
		}

		private void OnSymbolOpenDom(object sender, SymbolSelection selection)
		{
			// GetDomWindow sets alreadyOpen through the ref argument. When an existing window
			// comes back, the callback is not wired again and Show is not called.
			bool alreadyOpen = false;
			FrmBaseDOM frmBaseDOM = RibbonChartImages.GetDomWindow(selection, 0.0, ref alreadyOpen, 39, 102) as FrmBaseDOM;
			if (frmBaseDOM == null)
			{
				return;
			}
			if (alreadyOpen)
			{
				return;
			}
			// When the DOM opens an order manager, the order managers are rebound through
			// BindOrderManagers.
			frmBaseDOM.OnOpenOrderManager = new Action<object>(this.OnOrderManagerOpened);
			ctlWeb.SetStartPosition(frmBaseDOM, FormStartPosition.WindowsDefaultLocation, 375, '\u011D');
			frmBaseDOM.Show();
		}

		private void OnOrderManagerOpened(object sender)
		{
			this.BindOrderManagers(null, true);
		}

		/// <summary>
		/// Follows the same steps as OnSymbolOpenDom but wires OnDomOrderManagerOpened, which calls
		/// BindOrderManagers in the same way.
		/// </summary>
		private void OnSymbolDomRequested(object sender, SymbolSelection selection)
		{
			bool alreadyOpen = false;
			RibbonForm ribbonForm = RibbonChartImages.GetDomWindow(selection, 0.0, ref alreadyOpen, 120, 57) as FrmBaseDOM;
			if (ribbonForm == null)
			{
				return;
			}
			if (alreadyOpen)
			{
				return;
			}
			(ribbonForm as FrmBaseDOM).OnOpenOrderManager = new Action<object>(this.OnDomOrderManagerOpened);
			ctlWeb.SetStartPosition(ribbonForm as FrmBaseDOM, FormStartPosition.WindowsDefaultLocation, 256, '\u016A');
			ribbonForm.Show();
		}

		private void OnDomOrderManagerOpened(object sender)
		{
			this.BindOrderManagers(null, true);
		}

		private void OnSymbolsRequested(object sender, string fileName)
		{
			// Wraps the single file name in a one-element array for the multi-file loader.
			this.OpenPortfolioFiles(new string[]
			{
				fileName
			});
		}

		private void OnPortfolioChanged(object sender, PortfolioData portfolio)
		{
			this.ShowPortfolio(portfolio);
		}

		/// <summary>
		/// This handler and the forwarders below it call the target with this form as sender and
		/// empty event data, so the original sender is discarded.
		/// </summary>
		private void OnRefreshRequested2(object sender, EventArgs e)
		{
			this.LoadRibbonCharts(this, EventArgs.Empty);
		}

		private void OnLayoutRequested(object sender, EventArgs e)
		{
			this.OpenReportAnalyzer(this, EventArgs.Empty);
		}

		private void OnSettingsRequested(object sender, EventArgs e)
		{
			this.LoadOptimizationResult(this, EventArgs.Empty);
		}

		private void OnAlertsRequested(object sender, EventArgs e)
		{
			this.OnWatchlistActivated(this, EventArgs.Empty);
		}

		private void OnStrategiesRequested(object sender, EventArgs e)
		{
			this.OnDocumentOpenClicked(this, EventArgs.Empty);
		}

		private void OnStartupTasks(object sender, EventArgs e)
		{
			// Requires the Cointegration permission before opening the ribbon page.
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.Cointegration, '\u02DA', '\u02B3'))
			{
				return;
			}
			this.OpenRibbonPage();
		}

		private void OnCommissionsRequested(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio, '\u017E', '\u0117'))
			{
				return;
			}
			// Opens the portfolio dialog with a string built by DecodeString.
			ShowOpenPortfolioDialog(frmMain_it.DecodeString(1083112268, 10, 1));
		}

		private void OnStrategyMenuRequested(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio, '\u02FD', '\u0294'))
			{
				return;
			}
			LoadStrategyFiles();
		}

		private void OnOrdersRequested(object sender, EventArgs e)
		{
			this.ShowSelectedPanel(this, EventArgs.Empty);
		}

		private void OnDomRequested(object sender, EventArgs e)
		{
			this.OnCloseDockTabsClicked(this, EventArgs.Empty);
		}

		private void OnPanelRequested(object sender, EventArgs e)
		{
			this.OnSaveWorkspaceClicked(this, EventArgs.Empty);
		}

		private void OnCloseRequested(object sender, EventArgs e)
		{
			this.ShowDockContainer();
		}

		private void OnChartRequested(object sender, EventArgs e)
		{
			this.OnRefreshClick(this, EventArgs.Empty);
		}

		private void OnWatchlistRequested(object sender, EventArgs e)
		{
			this.InitializeAnalyzerReports(this, EventArgs.Empty);
		}

		private void OnAlertPanelRequested(object sender, EventArgs e)
		{
			this.OnReloadWorkspaceClicked(this, EventArgs.Empty);
		}

		private void OnPortfolioRequested(object sender, EventArgs e)
		{
			this.OnNewChartClicked(this, EventArgs.Empty);
		}

		private void OnSidebarRequested(object sender, EventArgs e)
		{
			// Requires the ChartSettings permission.
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.ChartSettings, '\u00AE', '\u00C7'))
			{
				return;
			}
			this.SelectChartSettings(this, EventArgs.Empty);
		}

		private void OnSearchRequested(object sender, EventArgs e)
		{
			this.OnResetLayoutClicked(this, EventArgs.Empty);
		}

		private void OnSettingsMessagesRequested(object sender, EventArgs e)
		{
			// Either the IxroLio or the Dpd licence is enough to open this tool.
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio, '\u00E5', '\u008C')
				&& !RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.Dpd, '\u0304', '\u036D'))
			{
				return;
			}
			this.OpenDpdTool();
		}

		private void OnWorkspaceReset(object sender, EventArgs e)
		{
			// Either the IxroLio or the MarketStrategy licence is enough to open this tool.
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio, '\u01B6', '\u01DF')
				&& !RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.MarketStrategy, '%', 'L'))
			{
				return;
			}
			this.OpenMarketStrategyTool();
		}

		private void OnToolbarRequested(object sender, EventArgs e)
		{
			this.MessageBoxHelper(this, EventArgs.Empty);
		}

		private void OnWhatIfRequested(object sender, EventArgs e)
		{
			// Requires the Cointegration permission before the result is shown.
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.Cointegration, '\u01C8', '\u01A1'))
			{
				return;
			}
			ShowCointegrationResult();
		}

		private void OnStrategyCloseRequested(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio, '\u02D2', '\u02BB'))
			{
				return;
			}
			InitializePortfolioView();
		}

		private void OnStrategyLoopRequested(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio, '\u00F5', '\u009C'))
			{
				return;
			}
			// Passes true and discards the returned control, whereas AttachUnderlyingToStrategy
			// passes false and uses the result.
			CreateStrategyControl(true);
		}

		private void OnAlertsSidebarRequested(object sender, EventArgs e)
		{
			// Requires the IxroLio permission before the compare view is built.
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio, '\u00A6', '\u00CF'))
			{
				return;
			}
			BuildCompareView();
		}
	}
}
