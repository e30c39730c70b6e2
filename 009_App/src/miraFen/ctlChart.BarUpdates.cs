// ControllerSelectionForm stands in App.ChartSettings (ChartDialogs holds another version of it).
using ControllerSelectionForm = App.ChartSettings.ControllerSelectionForm;
using App.Charting;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using System;
using System.Threading;
using System.Windows.Forms;

namespace miraFen
{
	public partial class ctlChart : UserControl
	{
		private void ProcessPendingRequests()
		{
			try
			{
				if (IsDisposed || Disposing || Closing.Value)
				{
					return;
				}
				if (UserEditing || isBusy)
				{
					return;
				}
				// num starts at 1 and each dequeued action adds EntryIndex - 1, so actions with
				// EntryIndex 3 and 1 give 1 + 2 + 0 = 3, which is then passed to UpdateChart.
				int num = 1;
				bool dequeued = false;
				PendingAction element;
				// Drains every queued action before the single UpdateChart call, so a burst of
				// ticks costs one chart redraw.
				while (pendingActions2.TryDequeue(out element))
				{
					ApplyTickUpdate(element.EntryId, element.EntryTick, element.EntryIndex);
					num += element.EntryIndex - 1;
					dequeued = true;
				}
				// Skips the redraw when the queue was empty.
				if (dequeued)
				{
					UpdateChart(num);
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void EnqueueChartUpdates(object state)
		{
			if (IsDisposed || Disposing || Closing.Value)
			{
				return;
			}
			// A null ChartSelection counts as false here, so work continues; only an explicit
			// keep-up-to-date setting stops it.
			if (ChartSelection?.DatafeedKeepUpToDate ?? false)
			{
				return;
			}
			DateTime dateTime = BarGridForm.GetNow(476, 505);
			int num = TpoReferenceLinesForm.GetBarInterval(ChartSelection, 115, 20);
			// The timestamp is rebuilt from its date plus a rounded minute count of its time of
			// day, and this is done only when the selection has a positive bar interval.
			if (num > 0)
			{
				DateTime day = dateTime.Date;
				TimeSpan timeOfDay = dateTime.TimeOfDay;
				dateTime = day.AddMinutes(ChartOptionsPanel.RoundValue(timeOfDay.TotalMinutes, 'Ϲ', 908));
			}
			ChartTemplate template = GetChartTemplate(false);
			bool isBacktest;
			// Only a template whose strategy settings have a name and whose exec mode is Backtest
			// gets past this check; any other chart returns before touching bars or orders.
			if (template != null
				&& template.StrategySettings != null
				&& template.StrategySettings.Settings != null
				&& !string.IsNullOrEmpty(ChartSelectionExtensions.GetName((ChartBacktestSettings)template.StrategySettings, 835, 812)))
			{
				isBacktest = miraFen.Resources.ctlSidebarAlerts.GetExecMode(template.StrategySettings.Settings, 122, 'D') == StrategyExecMode.Backtest;
			}
			else
			{
				isBacktest = false;
			}
			if (!isBacktest)
			{
				return;
			}
			if (num > 0)
			{
				BarSerieInterface barSeries = HistoryContextManager.GetBarSeries(objectProperties.CurrentId.Value);
				if (barSeries != null)
				{
					BarInterface lastBar = barSeries.GetLastItem();
					if (lastBar != null)
					{
						// Stamps the last bar of the current series with the rounded time computed
						// above.
						lastBar.Date = dateTime;
					}
				}
			}
			int tradeIndex = -1;
			// tradeIndex starts at -1 and is passed by ref; nothing is queued when PrepareOrder
			// returns null.
			TradeState trade = chartHost.orderChart.Controller.PrepareOrder(true, ref tradeIndex, objectProperties.BarSeries.Count);
			if (trade == null)
			{
				return;
			}
			pendingActions.Enqueue(new PendingAction2
			{
				SecondaryStore = trade
			});
		}

		private void OnStatusTimerTick(object sender, EventArgs e)
		{
			try
			{
				if (Closing.Value)
				{
					return;
				}
				// On a thread whose id differs from pendingCount, the method sends a window
				// message to ChartHandle and returns without touching any controls.
				if (Thread.CurrentThread.ManagedThreadId != pendingCount)
				{
					miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1055u, IntPtr.Zero, IntPtr.Zero, 81, 'a');
					return;
				}
				if (ParameterOptionsPanel.CompareDates(objectProperties.LastUpdate, DateTime.MinValue, 'ϔ', 'ϲ'))
				{
					return;
				}
				ChartSelection selection = ChartSelection;
				if (selection == null)
				{
					return;
				}
				int maxSeconds = TpoReferenceLinesForm.GetBarInterval(selection, 140, 235);
				// The staleness limit is never below 60 seconds: an interval of 15 becomes 60,
				// while 300 stays 300.
				if (maxSeconds < 60)
				{
					maxSeconds = 60;
				}
				TimeSpan elapsed = ControllerSelectionForm.GetElapsed(BarGridForm.GetNow(567, 530), objectProperties.LastUpdate, 387, 447);
				bool stale = elapsed.TotalSeconds >= maxSeconds;
				// The warning visibility follows the current stale state on every tick, before the
				// throttle below, so it still clears or shows even when no notification is sent.
				mnuWarningTick.Visible = stale;
				CtlBaseBook book = chartHost.bookView;
				if (book != null)
				{
					OrderChartHost.ApplyWarningVisibility(book, stale, 950, 910);
				}
				if (!stale)
				{
					return;
				}
				int tickCount = Environment.TickCount;
				// Logs and notifies at most once every 300000 ms (five minutes) while the data
				// stays stale, measured from the tick count saved in retryCount.
				if (tickCount - retryCount <= 300000)
				{
					return;
				}
				string message = string.Format(AreaStyleEditor.DecodeString(608904357, 0, 'Ä'), Title);
				Logger.Main.Warn(message);
				if (beeSettings.brameDor.Sound.Disconnect.Enabled)
				{
					Globals.ShowDesktopNotification(message, null);
				}
				// Records when this warning was issued, which starts the next five-minute wait.
				retryCount = tickCount;
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void RefreshStockChart()
		{
			try
			{
				if (Closing.Value)
				{
					return;
				}
				if (Thread.CurrentThread.ManagedThreadId != pendingCount)
				{
					miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1056u, IntPtr.Zero, IntPtr.Zero, 437, 'ƅ');
					return;
				}
				if (UserEditing || isBusy)
				{
					return;
				}
				// Indicators are reset and the chart redrawn only when at least one indicator
				// exists.
				if (indicatorsById.Count > 0)
				{
					ResetIndicators();
					StockChartX1.Update();
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}

		private void RunBackgroundCalculation()
		{
			try
			{
				IntrabarsVolumeEditor.ApplyThreadName(Thread.CurrentThread, miraFen.Resources.frmOptimizeParameter.DecodeString(6, 403852585, 4), 'ɐ', 523);
				// The loop ends once the control is disposed or closing, or returns early when
				// AutoResetSignal becomes null.
				while (!IsDisposed && !Disposing && !Closing.Value)
				{
					if (objectProperties.AutoResetSignal == null)
					{
						return;
					}
					// The 50 ms timeout lets the loop recheck the closing flags even when no
					// signal arrives.
					if (!objectProperties.AutoResetSignal.WaitOne(50))
					{
						continue;
					}
					if (!FootprintSettingsPanel.IsSymbolInSession(ChartSelection?.SymbolSelection, BarGridForm.GetNow(642, 679), 32, 73))
					{
						// Out-of-session signals still bump lastUpdateTicks but gather nothing.
						Interlocked.Increment(ref lastUpdateTicks);
						continue;
					}
					try
					{
						try
						{
							if (objectProperties.StopSignal != null)
							{
								// StopSignal is waited on before gathering and Set again in the
								// finally block, so it is handed back even when gathering throws;
								// without that, the next wait would block.
								objectProperties.StopSignal.WaitOne();
							}
							string value = string.Empty;
							TradeState value2 = null;
							int value3 = -1;
							object value4 = null;
							if (chartHost.IndicatorView.GetItemCount() > 0)
							{
								value = chartHost.IndicatorView.GetSelectedName();
							}
							if (!string.IsNullOrEmpty(chartHost.orderChart.GetStrategyName()))
							{
								value2 = chartHost.orderChart.Controller.PrepareOrder(false, ref value3, objectProperties.BarSeries.Count);
							}
							if (chartHost.OrderView.GetOrderCount() > 0)
							{
								value4 = chartHost.OrderView.GetOrderSettings();
							}
							// P/L is recalculated only with a named strategy, non-empty alert text
							// and at least one order.
							if (!string.IsNullOrEmpty(chartHost.orderChart.GetStrategyName())
								&& !string.IsNullOrEmpty(chartHost.AlertView.GetAlertText())
								&& objectProperties.OrdersById.Count > 0) // Positions: the orders CalculatePL sums, held as OrdersById
							{
								CalculatePL();
							}
							// An action is queued only when at least one piece of state was
							// gathered; if none was, nothing is enqueued.
							if (!string.IsNullOrEmpty(value) || value2 != null || value4 is OrderSettings || objectProperties.OrdersById.Count > 0)
							{
								PendingAction2 key = new PendingAction2
								{
									CacheLabel = value,
									SecondaryStore = value2,
									PrimaryStore = value4 as OrderSettings
								};
								pendingActions.Enqueue(key);
							}
						}
						catch (Exception ex)
						{
							ChartSettingsForm.GetLogger(189, 'Î').Error(ex);
						}
					}
					finally
					{
						if (objectProperties.StopSignal != null)
						{
							objectProperties.StopSignal.Set();
						}
						// lastUpdateTicks is incremented on every signalled pass, whether or not
						// the gathering succeeded.
						Interlocked.Increment(ref lastUpdateTicks);
					}
				}
			}
			catch (Exception value5)
			{
				Logger.Main.Error(value5);
			}
		}
	}
}
