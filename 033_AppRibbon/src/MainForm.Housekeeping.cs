/*
 * Runs the main form's background upkeep: a timer callback that re-arms itself and profiles a
 * forced full garbage collection, one-time disposal of an idle timer followed by a feature notice,
 * and naming of a strategy whose symbols changed before showing a task message. Static helpers
 * reconnect controllers whose room is missing, wait for session updates to go quiet before setting
 * the status label, and re-run a ribbon command on charts bound to one trading-room channel.
 */
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using brameDor.Forms;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TradingRoom;

namespace App.Ribbon
{
	internal sealed partial class MainForm : DevComponents.DotNetBar.Metro.MetroAppForm
	{
		private void OnHousekeepingTick(object state)
		{
			// The field is copied to a local so a concurrent reset to null cannot break the check;
			// each tick re-arms the timer for 300000 ms, five minutes.
			System.Threading.Timer timer = housekeepingTimer;
			if (timer != null)
				timer.Change(300000, 300000);

			if (Thread.CurrentThread.ManagedThreadId == refreshInterval)
			{
				Task.Run(() => ProfileGcCycle());
				return;
			}

			ProfileGcCycle();
		}

		private static void ProfileGcCycle()
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();

			// Memory is read without forcing a collection, then after a forced generation-2
			// collection and pending finalizers; a positive difference is the bytes freed.
			long start = GC.GetTotalMemory(false);
			GC.Collect(2, GCCollectionMode.Forced);
			GC.WaitForPendingFinalizers();
			long diff = start - GC.GetTotalMemory(false);

			sw.Stop();

			// Nothing is logged when memory stayed the same or grew.
			if (diff <= 0)
				return;

			// The scaled string becomes the numeric format string passed to ToString below.
			string delta = calneVo.Extensions.ScaleString((double)diff, "n1", 1);

			Logger.Main.DebugFormat("Freed {0}, spent {1}", diff.ToString(delta, CultureInfo.InvariantCulture), sw.ElapsedMilliseconds);
		}

		private void DisposeOptimizeTimer(object state)
		{
			if (idleTimer != null)
			{
				idleTimer.Change(Timeout.Infinite, Timeout.Infinite);
				idleTimer.Dispose();
				// Nulling the field makes a repeated call skip disposal.
				idleTimer = null;
			}

			if (beeSettings.brameDor.Misc.DontShowNewFeatureTriggerLevel)
				return;

			// Invoke runs the modal dialog on the form's UI thread and blocks this caller until it
			// closes.
			Invoke(new MethodInvoker(() =>
			{
				using (FrmNotifyFeatureTriggerLevels form = new FrmNotifyFeatureTriggerLevels())
					form.ShowDialog();
			}));
		}

		private void HandleSymbolsChanged(object sender, SymbolsChangedWithPendingOrdersEventArgs e)
		{
			if (e == null)
			{
				return;
			}

			StrategyContext strategyContext = e.Strategy;

			if (strategyContext == null) return;

			// The name falls back in order: matching dock tab text, strategy name, file name
			// without extension, suggested name, then a localized default.
			string name = string.Empty;

			foreach (KeyValuePair<MainRibbonForm, int> entry in MainRibbonForm.InstanceCounts)
			{
				if (entry.Key == null) continue;

				List<DockContainerItem> controllerItems = entry.Key.GetDockItems();

				if (controllerItems == null) continue;

				foreach (DockContainerItem tab in controllerItems)
				{
					if (!(MainRibbonForm.FindDockContainerControl(tab) is ctlStrategy ctlStrategy))
						continue;

					// The match is by reference, not by equal content.
					if (ReferenceEquals(ctlStrategy.Strategy, e.Strategy))
					{
						name = tab.Text;
						// Break leaves only the inner loop, so a later form with a matching tab
						// replaces the name.
						break;
					}
				}
			}

			if (string.IsNullOrEmpty(name))
				name = strategyContext.Name;

			if (string.IsNullOrEmpty(name))
			{
				if (!string.IsNullOrEmpty(strategyContext.FileName))
					name = Path.GetFileNameWithoutExtension(e.Strategy.FileName);

				if (string.IsNullOrEmpty(name))
					name = Path.GetFileNameWithoutExtension(e.Strategy.GetSuggestedName());
			}

			if (string.IsNullOrEmpty(name))
				name = brameDor.Resources.Forms.frmMain.LocalizedText63();

			beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.frmMain.LocalizedText48(), string.Format(brameDor.Resources.Forms.frmMain.LocalizedText47(), name, Environment.NewLine), true, null);
		}

		private static void RemoveStaleControllers()
		{
			foreach (KeyValuePair<int, ControllerItem> pair in TradingRoom.TradingRoom.tradingRoom.Controllers)
			{
				// The type pattern also skips null values.
				if (!(pair.Value is ControllerItem controller))
					continue;

				// Controllers whose channel id is a key in Rooms are left alone.
				if (TradingRoom.TradingRoom.tradingRoom.Rooms.ContainsKey(controller.idcanale))
					continue;

				WelcomePanel.ConnectControllerToRoom(controller, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(8, null, 5, 1391151677), 529, 'ɇ');
			}
		}

		private static void WaitUntilSessionReady()
		{
			Thread.CurrentThread.Priority = ThreadPriority.Lowest;

			DateTime start = DateTime.UtcNow;

			while (true)
			{
				// Before the first update the wait counts from start; afterwards from the last
				// update, so the loop ends only after more than 10 seconds without an update,
				// checked every 100 ms.
				TimeSpan elapsed = LastUpdated.Value == DateTime.MinValue
					? DateTime.UtcNow - start
					: DateTime.UtcNow - LastUpdated.Value;

				if (elapsed.TotalSeconds > 10d)
					break;

				Thread.Sleep(100);
			}

			if (ControlStateHelper.CountRooms(TradingRoom.TradingRoom.tradingRoom, 'ǥ', 'Ƴ') <= 0)
				return;

			MainRibbonForm form = MainRibbonForm.FindExistingInstance();

			if (form == null)
				return;

			bool hadStatus = !string.IsNullOrEmpty(form.StatusLabel.Text);

			form.StatusLabel.Text = brameDor.Resources.Forms.frmUIPreview.DecodeString(20, 15, 4, 1081817693);
			form.StatusLabel.Tooltip = brameDor.Resources.Forms.frmMain.LocalizedText32();

			// The spoken notice happens only when the label was empty before.
			if (hadStatus)
				return;

			bool speak = false;

			foreach (MainRibbonForm item in MainRibbonForm.InstanceCounts.Keys)
			{
				// The loop stops at the first form whose chart button is checked.
				speak |= item.ChartPanel3.ChartButton.Checked;

				if (speak)
					break;
			}

			if (speak)
				AppStartup.SpeakMessage(form.StatusLabel.Tooltip);
		}

		private static void RefreshChartsForRoom(int channel)
		{
			foreach (MainRibbonForm form in MainRibbonForm.InstanceCounts.Keys)
			{
				foreach (DockContainerItem tab in form.GetDockItems())
				{
					if (!(MainRibbonForm.FindDockContainerControl(tab) is miraFen.ctlChart ctlChart))
						continue;

					// Only charts bound to the given channel get the ribbon command.
					if (ctlChart.TradingRoomChannel != channel)
						continue;

					brameDor.Resources.Forms.frmUIPreview.ExecuteRibbonCommand(ctlChart, 'ɢ', 519);
				}
			}
		}
	}
}
