/*
 * Checks the health of the form's data feeds on a periodic tick and shows the result in the
 * ribbon's status area. RefreshDataFeedStatus updates the subscription label and the two progress
 * bars. It also tracks, per feed, how many checks in a row found no fresh quote, raising a
 * disconnect notice and a one-time sound once that run grows long. OnRefreshTimerTick pauses the
 * shared RefreshTimer and sends message 1025 to the form's window before restarting the timer.
 * SetProgressVisibility shows or hides both bars together and repaints the status bar at once.
 */
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using TradingRoom;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
namespace App.Ribbon {
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm {

		private const ctlStrategy.StrategyView DefaultView = 0;
		private const ctlStrategy.StrategyView SnapshotView = ctlStrategy.StrategyView.GammaScalping;
		/// <summary>
		/// Colour used for a bar whose value is above three quarters of its maximum; the other case
		/// uses eProgressBarItemColor.Normal.
		/// </summary>
		private const eProgressBarItemColor OverloadColor = (eProgressBarItemColor)2;

		private void RefreshDataFeedStatus(object p, EventArgs @as)
		{
			// When this check is true the refresh does nothing, so counters, bars and stale-feed
			// tallies all stay as they were.
			if (TradingSettingsPanel.IsControlReady(this, 15, 21))
			{
				return;
			}
			try
			{
				// If any dock item hosts a trading room, the counter is reset here and becomes 1
				// below, so it stays at 1 on each tick while one is docked.
				foreach (DockContainerItem dockItem in GetDockItems())
				{
					if (FindDockContainerControl(dockItem) is ctlTradingRoom)
					{
						settingsPanel.RefreshCount = 0;
						break;
					}
				}
				settingsPanel.RefreshCount++;
				// Without a trading room the counter climbs by one per call; when it reaches 2700
				// it is set back to 0, so it stays between 0 and 2699.
				if (settingsPanel.RefreshCount >= 2700)
				{
					settingsPanel.RefreshCount = 0;
				}
				AbstractPartControl control = GetStrategy();
				ctlStrategy strategy = control as ctlStrategy;
				if (strategy != null)
				{
					if (RibbonIcebergIVCompare.GetCurrentView(strategy, 897, 1015) == DefaultView)
					{
						LogView.UpdateSettingsState(strategy);
					}
					else if (RibbonIcebergIVCompare.GetCurrentView(strategy, 581, 563) == SnapshotView)
					{
						AccountBar2.UpdateSnapshotState(strategy);
					}
				}
				RibbonIcebergStrategyHedgingSettings.ApplyControlLayout(actionButton, 0, 528, 'Ȋ');
				RibbonIcebergStrategyHedgingCharts.SetControlBounds(actionButton, 0, 998, 961);
				ViewControlHelpers.SetControlVisible(actionButton, false, 510, 'ǯ');
				bool refreshToolBar = false;
				int count = 0;

				// Total subscriptions across every connected feed; with no feeds connected the sum
				// is 0.
				count = DataFeed.DataManager.ConnectedDataFeeds.Sum((KeyValuePair<string, DataFeed.IDataFeed> pair) => pair.Value.GetSubscribedCount());
				RibbonIcebergPortfolio.SetItemText(infoLabel, RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(ctlWelcome.DecodeString(604961909, null, 'ý', 1), count, 678, 'ʭ'), 44, 103);

				if (global::App.Ribbon.SettingsPanel.IsItemVisible(loadProgress, 327, 'Ĩ'))
				{
					refreshToolBar |= !global::App.Ribbon.SettingsPanel.IsItemVisible(loadProgress, 278, 'Ź');
					count = IcebergStrategyPanel.CountPendingDownloads(366, 261);
					// The raw count is passed through ComputeMaximum with the bar's minimum and
					// through MinimumOf with its maximum before it becomes the bar's value.
					count = RibbonOverSpreadScanner.ComputeMaximum(count, frmMain.GetProgressMinimum(loadProgress, 'ʕ', 719), '͟', 827);
					count = LanguageSettingsPanel.MinimumOf(count, frmUIPreview.GetProgressMaximum(loadProgress, 927, 'Ί'), 888, '̔');
					frmAbout.ApplyItemDisplayFlags(loadProgress, true, 352, 280);
					ctlSidebarBacktest.SetProgressValue(loadProgress, count, 'ɣ', 639);
					// Threshold example: with a maximum of 200 the product is 0.75 × 200 = 150
					// before RoundOrAbsValue and the int cast, so a value of 151 gets
					// OverloadColor and 150 stays Normal.
					if (count > (int)RibbonIcebergStrategyGeneral.RoundOrAbsValue(0.75 * frmUIPreview.GetProgressMaximum(loadProgress, 698, 'ʯ'), 411, 388))
					{
						brameDor.SplashScreen.SetProgressBarColor(loadProgress, OverloadColor, 354, 360);
					}
					else
					{
						brameDor.SplashScreen.SetProgressBarColor(loadProgress, eProgressBarItemColor.Normal, 200, 194);
					}
					// Uses the text with the count formatted in while work is pending, and the
					// other localized text when the count is zero or less.
					if (count > 0)
					{
						RibbonOverSpreadScanner.SetItemTooltip(loadProgress, RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(frmMain.LocalizedText44(), count, 275, 'Ę'), 17, '*');
					}
					else
					{
						RibbonOverSpreadScanner.SetItemTooltip(loadProgress, frmMain.LocalizedText43(), 484, 'ǟ');
					}
				}

				if (global::App.Ribbon.SettingsPanel.IsItemVisible(progressBarSecondary, 791, '\u0378'))
				{
					count = IcebergStrategyPanel.CountPendingDownloads(265, 357);
					IDataFeed feed;
					// If no feed is stored under that key, feed stays null, the IB button is
					// configured with false, and the queue length is not added.
					DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041028, '÷', typeof(ItemSet), 8), out feed);
					RibbonChart.ConfigureBaseItem(BrokerPanel.IbButton, feed != null, 374, 'Ŗ');
					IB.IBDataFeed ibFeed = feed as IB.IBDataFeed;
					if (ibFeed != null)
					{
						// This bar adds the IB feed's queue length to the pending downloads, so
						// its value can exceed the first bar's for the same moment.
						count += DataFeedGridForm.ReadQueueLength(ibFeed, 429, 499);
					}
					count = RibbonOverSpreadScanner.ComputeMaximum(count, frmMain.GetProgressMinimum(progressBarSecondary, '\u008F', 213), '̆', 866);
					count = LanguageSettingsPanel.MinimumOf(count, frmUIPreview.GetProgressMaximum(progressBarSecondary, 396, 'ƙ'), 397, 'ǡ');
					frmAbout.ApplyItemDisplayFlags(progressBarSecondary, true, 472, 416);
					ctlSidebarBacktest.SetProgressValue(progressBarSecondary, count, 'Ξ', 898);
					if (count > (int)RibbonIcebergStrategyGeneral.RoundOrAbsValue(0.75 * frmUIPreview.GetProgressMaximum(progressBarSecondary, 460, 'Ǚ'), 73, 86))
					{
						brameDor.SplashScreen.SetProgressBarColor(progressBarSecondary, OverloadColor, 992, 1002);
					}
					else
					{
						brameDor.SplashScreen.SetProgressBarColor(progressBarSecondary, eProgressBarItemColor.Normal, 410, 400);
					}
					if (count > 0)
					{
						RibbonOverSpreadScanner.SetItemTooltip(progressBarSecondary, RibbonIcebergStrategyHedgingSettings.FormatText<object, string>(frmMain.LocalizedText46(), count, 294, 'ĭ'), 22, '-');
					}
					else
					{
						RibbonOverSpreadScanner.SetItemTooltip(progressBarSecondary, frmMain.LocalizedText45(), 783, '̴');
					}
				}

				if (refreshToolBar)
				{
					RibbonIcebergStrategyVolatilityIndex.RefreshControl(settingsPanel.statusBar, 'ʱ', 705);
				}

				foreach (KeyValuePair<string, IDataFeed> keyValuePair in DataFeed.DataManager.ConnectedDataFeeds)
				{
					// A feed with no subscriptions is not expected to quote, so its notice is
					// hidden and its stale tally is dropped.
					if (keyValuePair.Value.GetSubscribedCount() < 1)
					{
						brameDor.frmDatafeedConnectionLost.HideDatafeedDisconnected(keyValuePair.Value);
						if (feedCounts.ContainsKey(keyValuePair.Value))
						{
							feedCounts.Remove(keyValuePair.Value);
						}
						continue;
					}
					TimeSpan timeSpan = DateTime.Now - keyValuePair.Value.GetLastQuoteDateTime();
					// A feed counts as stale when its last quote is more than 60 seconds old; a
					// fresh quote hides the notice and clears the tally.
					if (timeSpan.TotalSeconds > 60d)
					{
						int num;
						if (!feedCounts.TryGetValue(keyValuePair.Value, out num))
						{
							num = 0;
						}
						// The tally is stored again by removing the old entry and adding the new
						// value. Example: tallies 1 to 10 skip the notice, and the 11th stale
						// check in a row shows it.
						num++;
						if (feedCounts.ContainsKey(keyValuePair.Value))
						{
							feedCounts.Remove(keyValuePair.Value);
						}
						feedCounts.Add(keyValuePair.Value, num);
						if (num <= 10)
						{
							continue;
						}
						brameDor.frmDatafeedConnectionLost.ShowDatafeedDisconnected(keyValuePair.Value);
						bool soundEnabled = beeSettings.brameDor.Sound.Disconnect.Enabled;
						object sound = beeSettings.brameDor.Sound.Disconnect.DefaultSound;
						// isLoaded limits the sound to one play: once set, later stale feeds show
						// their notice silently until something clears the flag.
						if (!soundEnabled || isLoaded)
						{
							continue;
						}
						// The flag is set before the file check, so a missing or empty sound path
						// also blocks further attempts.
						isLoaded = true;
						string soundFile = sound as string;
						if (string.IsNullOrEmpty(soundFile) || !File.Exists(soundFile))
						{
							continue;
						}
						// Disposing the player at the end of the using block raises Disposed,
						// which runs ResetPendingFlag.
						using (SoundPlayer soundPlayer = new SoundPlayer(soundFile))
						{
							soundPlayer.Disposed += ResetPendingFlag;
							soundPlayer.Play();
						}
					}
					else
					{
						brameDor.frmDatafeedConnectionLost.HideDatafeedDisconnected(keyValuePair.Value);
						if (feedCounts.ContainsKey(keyValuePair.Value))
						{
							feedCounts.Remove(keyValuePair.Value);
						}
					}
				}
				ApplyPriceDistributionOptions();
			}
			catch (Exception ex)
			{
				// Any failure during the refresh is logged and ends that refresh, leaving the rest
				// of the work for the next call.
				zalneBex.Logger.Main.Error(ex);
			}
		}

		private void OnRefreshTimerTick(object p)
		{
			try
			{
				if (settingsPanel.RefreshTimer != null)
				{
					// Change(-1, -1) stops the timer so a slow tick cannot overlap the next;
					// returning early leaves it stopped.
					settingsPanel.RefreshTimer.Change(-1, -1);
				}
				if (global::App.Ribbon.SettingsPanel.IsControlLive(this, 'Ø', 241) || TradingSettingsPanel.IsControlReady(this, 706, 728))
				{
					return;
				}
				// Message 1025 is WM_USER + 1, a private window message for the form's own handle.
				ChartSizeHelper.SendWindowMessage(WindowHandle, 1025u, IntPtr.Zero, IntPtr.Zero, 'Ǿ', 'Ǹ');
				if (settingsPanel.RefreshTimer != null)
				{
					// Restarts the timer with a one-second delay and period; exceptions anywhere
					// in the tick are swallowed.
					settingsPanel.RefreshTimer.Change(1000, 1000);
				}
			}
			catch
			{
			}
		}

		internal void SetProgressVisibility(bool p)
		{
			// Both bars always get the same visibility, and the status bar is refreshed and then
			// forced to repaint immediately through Control.Update.
			frmAbout.ApplyItemDisplayFlags(loadProgress, p, 514, 634);
			frmAbout.ApplyItemDisplayFlags(progressBarSecondary, p, 253, 133);
			RibbonIcebergStrategyVolatilityIndex.RefreshControl(settingsPanel.statusBar, 'Ĵ', 324);
			((System.Windows.Forms.Control)settingsPanel.statusBar).Update();
		}
	}
}
