using AxSTOCKCHARTXLib;
using calneVo;
using zalneBex;
using Charting;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using System;
using System.Threading;
using System.Windows.Forms;
using TradingRoom;

namespace beeChart
{
	public partial class ctlChart2 : UserControl
	{
		private void UpdateChartState()
		{
			try
			{
				if (beeChart.Resources.DataManager.ReadThreadSafeBool<ThreadSafeBool>(this.Closing, '\u0013', 93))
				{
					return;
				}
				if (!ProgressPanel2.ReadChartOptions<AxStockChartX>(this.StockChartX1, 421, 436))
				{
					return;
				}
				if (this.UserEditing)
				{
					return;
				}
				if (!this.backtest.IsDirty)
				{
					return;
				}
				if (this.backtest.Indicators.Count > 0)
				{
					this.ClearIndicators();
					ChartSettingsPanel.ResetChartSeries<AxStockChartX>(this.StockChartX1, 593, 571);
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void ProcessEventQueue()
		{
			try
			{
				beeChart.Resources.Common.GetCurrentThread(177, 157).Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366411, 4, 22);
				// Background loop: it exits once the control is disposed, disposing or Closing is
				// set, and it also returns at once if ResetSignal is null. Each pass waits at most
				// 50 ms on ResetSignal, so a timeout just re-checks the exit conditions.
				while (!base.IsDisposed && !base.Disposing && !this.Closing.Value)
				{
					if (this.backtest.ResetSignal == null)
					{
						return;
					}
					if (!beeChart.Resources.frmSelectChartGroup.WaitForHandle<WaitHandle>(this.backtest.ResetSignal, 50, 989, 1018))
					{
						continue;
					}
					if (this.backtest.SourceChart == null)
					{
						continue;
					}
					if (!beeChart.Resources.chartStrategy.IsInSession<IChartSource>(this.backtest.SourceChart, ChartSettingsPanel2.CurrentTimestamp('j', '\u001F'), '˼', 681))
					{
						continue;
					}
					try
					{
						int total = 0;
						int value;
						// Drain every queued id and sum the values, so several queued updates
						// collapse into one pass. An empty queue leaves total at 0, and
						// ReadSignal below then gets false; a queued update gives true.
						while (this.backtest.PendingIds.TryDequeue(out value))
						{
							total += value;
						}
						string title = string.Empty;
						string description = string.Empty;
						int index = -1;
						object parameters = null;
						if (this.chartHost.StatusPanel.GetAlertCount() > 0)
						{
							title = this.chartHost.StatusPanel.GetAlertDescription();
						}
						if (!ChartExtensions.IsStringEmpty<string>(this.chartHost.OptionsPanel.GetCurrentName(), 153, 223))
						{
							description = this.chartHost.OptionsPanel.ReadSignal(total > 0, ref index);
						}
						if (this.chartHost.ContentPanel.GetCount() > 0)
						{
							parameters = this.chartHost.ContentPanel.GetStatistics();
						}
						// Profit and loss is recalculated only when neither a strategy nor a chart
						// is selected in the side panels and at least one order exists.
						// ApplyTradingUpdate assigns it under the same condition.
						if (ChartExtensions.IsStringEmpty<string>(this.chartHost.OptionsPanel.GetCurrentName(), 809, 879)
							&& ChartExtensions.IsStringEmpty<string>(this.chartHost.ChartPanel.GetCurrentName(), 809, 879)
							&& this.backtest.Orders.Count > 0)
						{
							this.CalculatePL();
						}
						// Queue an update only when something changed or orders are open. Open
						// orders always enqueue, so with orders the UI gets an update on every
						// signalled pass even when title and description are empty.
						if (!ChartExtensions.IsStringEmpty<string>(title, 166, 224)
							|| !ChartExtensions.IsStringEmpty<string>(description, 120, 62)
							|| parameters is TradeParams
							|| this.backtest.Orders.Count > 0)
						{
							ctlChart2.PendingUpdate update = new ctlChart2.PendingUpdate
							{
								Title2 = title,
								Description = description,
								Index = index,
								Definition = parameters as TradeParams
							};
							// The update is only queued here; ApplyTradingUpdate takes the same
							// fields and shows them on the side panels.
							this.pendingUpdates.Enqueue(update);
						}
					}
					catch (Exception ex)
					{
						Logger.Main.Error(ex);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void ApplyTradingUpdate(string title, string description, int index, TradeParams parameters)
		{
			try
			{
				if (!ChartExtensions.IsStringEmpty<string>(title, 213, 147))
				{
					this.chartHost.StatusPanel.RunAlertActions(this, title);
				}
				if (!ChartExtensions.IsStringEmpty<string>(this.chartHost.OptionsPanel.GetCurrentName(), 573, 635)
					&& !ChartExtensions.IsStringEmpty<string>(description, 950, 1008))
				{
					this.chartHost.OptionsPanel.BindChart(this, description, index);
				}
				if (parameters != null)
				{
					this.chartHost.ContentPanel.UpdateGauge(this, parameters);
				}
				if (ChartExtensions.IsStringEmpty<string>(this.chartHost.OptionsPanel.GetCurrentName(), 148, 210)
					&& ChartExtensions.IsStringEmpty<string>(this.chartHost.ChartPanel.GetCurrentName(), 926, 984)
					&& this.backtest.Orders.Count > 0)
				{
					this.AssignPL();
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void ShutdownServices()
		{
			try
			{
				if (this.chartHost == null)
				{
					return;
				}
				this.chartHost.OptionsPanel.SetActive(false);
				ChartPropertyApplier.CloseForm<Form>(this.chartHost.OptionsPanel.GetNotification(), 805, '̸');
				if (this.chartHost.ChartPanel.GetCancelSource() != null)
				{
					beeChart.Resources.ctlSidebarAlerts.CancelToken<CancellationTokenSource>(this.chartHost.ChartPanel.GetCancelSource(), 427, 440);
				}
				ChartPropertyApplier.CloseForm<Form>(this.chartHost.StatusPanel.SignalNotifier, 361, 'Ŵ');
				this.chartHost.ContentPanel.Clear();
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void HandleSymbolSelection(SymbolSelection symbol)
		{
			try
			{
				if (beeChart.Resources.ctlSidebarBacktest.IsControlDisposed<Control>(this, 574, 572))
				{
					return;
				}
				if (!beeChart.Resources.Common.GetControlState<Control>(this, '̺', 882))
				{
					return;
				}
				if (beeChart.Resources.DataManager.ReadThreadSafeBool<ThreadSafeBool>(this.Closing, 'ɬ', 546))
				{
					return;
				}
				// Calls that do not arrive on the thread whose id is held in barCount are
				// re-posted through BeginInvoke and return at once. The work then runs later on
				// that thread, with the guards above checked again.
				if (beeChart.Resources.Common.GetCurrentThread(139, 167).ManagedThreadId != this.barCount)
				{
					ChartOrder.BeginInvokeControl<Control, Delegate>(this, new MethodInvoker(() => this.HandleSymbolSelection(symbol)), 71, 71);
					return;
				}
				this.RedrawOpenPositionLine(false, true);
				this.ClearOrders2();
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		public void DrawSelection()
		{
			int count = 0;
			foreach (ctlChart2 chart in ctlChart2.instances)
			{
				if (chart == null)
				{
					continue;
				}
				MetroColorGeneratorParameters parameters = beeChart.Resources.DataManager.GetMetroColorParameters('ƅ', 428);
				ParameterInputForm.SetBackColor<Control>(chart.backtest.panelEx1, beeChart.Resources.ctlSidebarBacktest.GetCanvasColor(ref parameters, 416, 456), 263, 'Č');
				if (beeChart.Resources.Common.GetControlState<Control>(chart, '͂', 779))
				{
					count++;
				}
			}
			// When more than one chart reports the state, this chart's top panel gets lineColor
			// over the colour just reset on every panel, which highlights it.
			if (count > 1)
			{
				this.backtest.panelEx1.BackColor = this.lineColor;
			}
		}

		public string SelectTradingRoom()
		{
			// zoomLevel holds the joined room id, and -1 means no room. A chart already in a room
			// returns empty without showing the dialog.
			if (this.zoomLevel != -1)
			{
				return string.Empty;
			}
			using (ControllerSelectionForm form = new ControllerSelectionForm())
			{
				if (form.ItemCount < 1)
				{
					ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.ctlChart.LocalizedText70(), beeChart.Resources.ctlChart.LocalizedText69(), true, null, 250, 153);
					return string.Empty;
				}
				if (form.ShowDialog() != DialogResult.OK)
				{
					return string.Empty;
				}
				if (form.SelectedController == null)
				{
					return string.Empty;
				}
				// The room id is stored before the connect call, so the chart counts as joined
				// even when that call is skipped.
				this.zoomLevel = form.SelectedController.idcanale;
				// The connect call runs only when the selected room's counter is zero or below.
				if (form.SelectedController.counter <= 0)
				{
					BacktestChartPanel.ConnectTradingRoom<ControllerItem, string>(form.SelectedController, beeChart.Resources.frmEditData.DecodeString(typeof(ctlChart2.HLineHolder), 1554630482, 3), 249, 'ù');
				}
				return form.SelectedController.nome;
			}
		}

		public void StopTradingRoom()
		{
			if (this.zoomLevel != -1)
			{
				this.zoomLevel = -1;
			}
		}

		public void StoppedTradingRoom()
		{
			this.zoomLevel = -1;
		}

		/// <summary>
		/// Returns empty when no room is joined, or when the stored id is no longer found in the
		/// controllers map, or maps to null.
		/// </summary>
		public string GetTradingRoomName()
		{
			if (this.zoomLevel == -1)
			{
				return string.Empty;
			}
			ControllerItem controllerItem;
			if (!TradingRoom.TradingRoom.tradingRoom.Controllers.TryGetValue(this.zoomLevel, out controllerItem))
			{
				return string.Empty;
			}
			if (controllerItem == null)
			{
				return string.Empty;
			}
			return controllerItem.nome;
		}

		/// <summary>
		/// Returns null for an unknown id instead of throwing.
		/// </summary>
		internal OrderQuantityView GetOrder(Guid id)
		{
			OrderQuantityView order;
			if (!this.pendingOrders.TryGetValue(id, out order))
			{
				order = null;
			}
			return order;
		}
	}
}
