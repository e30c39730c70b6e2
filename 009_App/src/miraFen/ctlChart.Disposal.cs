/*
 * Tears down a chart control in a fixed order. It flags the control as closing, stops the timers
 * and the worker thread, and shuts the chart down. It then detaches data-feed handlers and
 * disposes the host panel and every session before clearing caches and references. Dispose(bool)
 * runs this teardown only on managed disposal, after removing the control from the instance list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using App.Charting;
using DataFeed;
using StockChartDX;
using miraFen.Resources;

namespace miraFen
{
	public partial class ctlChart : UserControl
	{
		public void DisposeEx()
		{
			TradeState.SetFlagValue(Closing, true, 'ă', 269);
			TextWrapper.StopHistory(objectProperties.CurrentId.Set(Guid.Empty), 'ί', 'Ϧ');
			if (refreshTimer2 != null)
			{
				refreshTimer2.Dispose();
				refreshTimer2 = null;
			}
			if (refreshTimer != null)
			{
				refreshTimer.Dispose();
			}
			refreshTimer = null;
			if (objectProperties.RefreshTimer != null)
			{
				objectProperties.RefreshTimer.Dispose();
				objectProperties.RefreshTimer = null;
			}
			if (objectProperties.WorkerThread != null)
			{
				Thread workerThread = objectProperties.WorkerThread;
				// Abort is called only on a thread that has been started, but the reference is
				// cleared in either case.
				if (workerThread.ThreadState != ThreadState.Unstarted)
				{
					workerThread.Abort();
				}
				objectProperties.WorkerThread = null;
			}
			ShutdownChart();
			if (objectProperties.StopSignal != null)
			{
				objectProperties.StopSignal.Close();
				objectProperties.StopSignal = null;
			}

			// Unhooking ProcessOrder and RefreshSymbolIfChanged from each non-null feed stops the
			// feeds' events from keeping references to this control.
			foreach (KeyValuePair<string, IDataFeed> item in AvailableDataFeeds.DataFeeds)
			{
				if (item.Value != null)
				{
					item.Value.OnOrderStatusNotification -= ProcessOrder;
					item.Value.OnPortfolioChanged -= RefreshSymbolIfChanged;
				}
			}
			if (OrdersSymbolSelection is SymbolSelection symbolSelection)
			{
				IDataFeed dataFeed = StrategyOrderPanel.FindDataFeed(symbolSelection, 860, 842);
				dataFeed?.UnSubscribe(symbolSelection);
			}
			if (chartHost != null)
			{
				if (chartHost.bookView != null)
				{
					CtlPriceSyleTPOOther.DisconnectBook(chartHost.bookView, 923, 'Ϛ');
				}
				// The charts are detached from each host view before the host is removed from
				// ChartPanel and disposed.
				chartHost.chartPanel.AttachChart(null);
				chartHost.priceChart.SetSelectedChart(null);
				chartHost.orderChart.AttachChart(null);
				chartHost.backtestChart.AttachChart(null);
				ChartPanel.Controls.Remove(chartHost);
				chartHost.Dispose();
				chartHost = null;
			}
			if (objectProperties.AutoResetSignal != null)
			{
				objectProperties.AutoResetSignal.Close();
				objectProperties.AutoResetSignal = null;
			}
			if (objectProperties.Sessions != null)
			{
				// Copying the sessions and clearing the shared dictionary first means the loop
				// disposes a snapshot rather than the live collection.
				ConcurrentDictionary<Guid, OrderChartHost> sessions = new ConcurrentDictionary<Guid, OrderChartHost>(objectProperties.Sessions);
				objectProperties.Sessions.Clear();
				foreach (KeyValuePair<Guid, OrderChartHost> item2 in sessions)
				{
					item2.Value.Dispose();
				}
			}
			AutoApplyTemplate = null;
			if (indicatorsById != null)
			{
				indicatorsById.Clear();
				indicatorsById = null;
			}
			objectProperties.BarSeries = null;
			if (objectProperties.OrdersById != null)
			{
				objectProperties.OrdersById.Clear();
				objectProperties.OrdersById = null;
			}
			currentSelection = null;
			ChartSelection = null;
			OrdersSymbolSelection = null;
			if (tickQueue != null)
			{
				// Any queued ticks are drained before the queue reference is dropped.
				while (tickQueue.TryDequeue(out var _))
				{
				}
				tickQueue = null;
			}
			SelectedChartGroup = null;
			openPosition.Value = null;
			objectProperties.TemplateHolder.Value = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// When disposing is false, this cleanup is skipped and only base.Dispose runs.
				instances.Remove(this);
				DisposeEx();
				try
				{
					// The field is nulled before disposal, and any exception from disposing the
					// chart is swallowed so the component disposal and base.Dispose still run.
					object stockChartX = StockChartX1;
					StockChartX1 = null;
					if (stockChartX is StockChartControl stockChartControl)
					{
						stockChartControl.Dispose();
					}
				}
				catch
				{
				}
				if (objectProperties.Components != null)
				{
					objectProperties.Components.Dispose();
					objectProperties.Components = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The control's text form is its Title.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public override string ToString()
		{
			return Title;
		}
	}
}
