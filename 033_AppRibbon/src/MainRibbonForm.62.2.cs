/*
 * Keeps the main ribbon form's dock area and status bar in step with the rest of the app.
 * OpenNewsReaders reuses a docked news reader if one exists; otherwise it builds and docks a new
 * one. MonitorDataFeeds is an event handler that, on each call, tracks whether a trading room is
 * docked, refreshes the strategy buttons, shows subscription and request counts in two progress
 * items, and flags connected data feeds whose quotes have gone stale. The stale-feed counters in
 * feedCounts and the DisconnectSoundPlayed flag carry over between calls, so a disconnect warning
 * needs several calls in a row, not just one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using garraTra;
using zalneBex;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		public void OpenNewsReaders()
		{
			foreach (DockContainerItem dockContainerItem in this.GetDockItems())
			{
				// Empty dock slots are skipped so the type test below only sees real items.
				if (dockContainerItem == null)
				{
					continue;
				}
				NewsReader existingReader = GetDockedContent(dockContainerItem) as NewsReader;
				if (existingReader != null)
				{
					// The first docked news reader found is refreshed and reused, so repeated
					// calls never dock a second reader.
					RefreshControlOwner(existingReader);
					return;
				}
			}

			NewsReader newsReader = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.CreateNewsReader(17, 23) as NewsReader;
			// If the factory returns something that is not a NewsReader, nothing is docked.
			if (newsReader == null)
			{
				return;
			}
			brameDor.Forms.Subviews.CtlSettingsSpeech.SetDock<Control>(newsReader, DockStyle.Fill, 29, 33);
			this.CreateDockItem(newsReader, brameDor.Resources.Forms.frmMain.GetNewsReaderCaption(), ViewMode.News, Guid.Empty);
		}

		private void MonitorDataFeeds(object p, EventArgs e)
		{
			// The handler may still fire after the form is disposed, so it returns before touching
			// any control.
			if (brameDor.Resources.Forms.Ribbon.RibbonTPO.IsControlDisposed<Control>(this, 560, 564))
			{
				return;
			}
			try
			{
				// Any docked trading room resets the tick counter to zero before the increment
				// below.
				foreach (DockContainerItem dockContainerItem in this.GetDockItems())
				{
					if (GetDockedContent(dockContainerItem) is TradingRoom.ctlTradingRoom)
					{
						this.ribbonControl.TradingRoomTicks = 0;
						break;
					}
				}

				// With a trading room docked, the counter ends at 1 after every call. Otherwise it
				// climbs by one per call and wraps: 2699 becomes 2700 and is set back to 0.
				this.ribbonControl.TradingRoomTicks = this.ribbonControl.TradingRoomTicks + 1;
				if (this.ribbonControl.TradingRoomTicks >= 2700)
				{
					this.ribbonControl.TradingRoomTicks = 0;
				}

				ctlStrategy strategy = GetStrategyControl() as ctlStrategy;
				if (strategy != null)
				{
					// The view is read again for the second test, so the Backtest branch only runs
					// when the view is not Payoff.
					if (brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetStrategyView<ctlStrategy>(strategy, 556, 586) == ctlStrategy.StrategyView.Payoff)
					{
						ButtonRow.UpdateSecurityButtons(strategy);
					}
					else if (brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetStrategyView<ctlStrategy>(strategy, 412, 506) == ctlStrategy.StrategyView.Backtest)
					{
						ChartButtonsPanel.RefreshReportItems(strategy);
					}
				}

				// These three calls shrink the refresh button to zero size and hide it on every
				// call.
				brameDor.Resources.Forms.Ribbon.RibbonNew.SetControlWidth<Control>(buttonRefresh, 0, 916, '΄');
				SoundSettingsControl.SetControlHeight<Control>(buttonRefresh, 0, 738, 744);
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetControlVisible<Control>(buttonRefresh, false, 'ϼ', 1013);

				bool layoutChanged = false;
				// The total counts subscriptions across all connected feeds and appears only in
				// the status label. The progress item below uses a separate count.
				int count = global::DataFeed.DataManager.ConnectedDataFeeds.Sum(feed => feed.Value.GetSubscribedCount());
				brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(labelStatus, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.FormatText<string, object>(brameDor.Resources.Forms.frmMain_it.DecodeString(1083110151, 11, 4), count, 330, 'į'), 323, 'ć');

				// Records whether the progress item was hidden before it is made visible, so the
				// layout is redone only on the call that first shows it.
				layoutChanged |= !brameDor.frmCalcoliRapidi.IsItemVisible<BaseItem>(progressItem, 'ɐ', 'ɹ');

				count = brameDor.Forms.Subviews.CtlSettingsSpeech.GetBaseCount(769, '\u034D');
				// The count is combined with the bar's minimum and then its maximum before it
				// becomes the bar's value.
				count = global::App.Ribbon.SettingsPanel.GetMaxValue(count, ThemePickerControl.GetMinimum<ProgressBarItem>(progressItem, '\u0321', 860), 153, 163);
				count = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetMinValue(count, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetMaximum<ProgressBarItem>(progressItem, 'ď', 'Ě'), 'ʅ', 640);
				brameDor.Resources.UserControls.DataManager.SetItemVisible<BaseItem>(progressItem, true, 437, 'Ǝ');
				ChartTimers.SetProgressValue<ProgressBarItem>(progressItem, count, 'Ȉ', 631);
				// The bar turns to the error colour above 75% of its maximum. For example, with a
				// maximum of 200 the limit is 150: a count of 151 shows the error colour and 150
				// stays normal.
				if (count > (int)PowerSavingsPanel.RoundValue(0.75 * brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetMaximum<ProgressBarItem>(progressItem, 'Τ', 'α'), 'ƌ', 484))
				{
					StartupForm.SetColorTable<ProgressBarItem>(progressItem, eProgressBarItemColor.Error, 231, 188);
				}
				else
				{
					StartupForm.SetColorTable<ProgressBarItem>(progressItem, eProgressBarItemColor.Normal, 638, 549);
				}
				// A count of zero or less shows the fixed no-subscriptions text instead of the
				// formatted count.
				if (count > 0)
				{
					brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(progressItem, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.FormatText<string, object>(brameDor.Resources.Forms.frmMain.GetSubscriptionsFormat(), count, 147, 'ö'), 30, ']');
				}
				else
				{
					brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(progressItem, brameDor.Resources.Forms.frmMain.GetNoSubscriptionsText(), 969, 'Ί');
				}

				// The request bar is updated only while it is visible, using the same combine,
				// colour and text steps as the subscription bar.
				if (brameDor.frmCalcoliRapidi.IsItemVisible<BaseItem>(ribbonControl.FeedProgressItem, 'ư', 'ƙ'))
				{
					count = brameDor.Forms.Subviews.CtlSettingsSpeech.GetBaseCount(98, ',');
					global::DataFeed.IDataFeed connectedFeed;
					global::DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(OrderConfirmationPanel.DecodeString(1955390899, 2, 5L, 22), out connectedFeed);
					// The connect button is enabled only when the looked-up feed is connected.
					brameDor.Resources.Forms.frmUIPreview.SetItemEnabled<BaseItem>(CommandBar.ConnectButton, connectedFeed != null, 534, 'Ȉ');
					IB.IBDataFeed ibFeed = connectedFeed as IB.IBDataFeed;
					if (ibFeed != null)
					{
						// Only an IB feed adds its pending count; other feeds use the base count
						// alone.
						count += brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetPendingCount<IB.IBDataFeed>(ibFeed, 762, 'ˇ');
					}
					count = global::App.Ribbon.SettingsPanel.GetMaxValue(count, ThemePickerControl.GetMinimum<ProgressBarItem>(ribbonControl.FeedProgressItem, '\u0304', 889), 140, 182);
					count = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetMinValue(count, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetMaximum<ProgressBarItem>(ribbonControl.FeedProgressItem, 'ǈ', 'ǝ'), 'ί', 938);
					brameDor.Resources.UserControls.DataManager.SetItemVisible<BaseItem>(ribbonControl.FeedProgressItem, true, 148, '¯');
					ChartTimers.SetProgressValue<ProgressBarItem>(ribbonControl.FeedProgressItem, count, 'ƍ', 498);
					if (count > (int)PowerSavingsPanel.RoundValue(0.75 * brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetMaximum<ProgressBarItem>(ribbonControl.FeedProgressItem, 'ï', 'ú'), 'ϲ', 922))
					{
						StartupForm.SetColorTable<ProgressBarItem>(ribbonControl.FeedProgressItem, eProgressBarItemColor.Error, 254, 165);
					}
					else
					{
						StartupForm.SetColorTable<ProgressBarItem>(ribbonControl.FeedProgressItem, eProgressBarItemColor.Normal, 722, 649);
					}
					if (count > 0)
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(ribbonControl.FeedProgressItem, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.FormatText<string, object>(brameDor.Resources.Forms.frmMain.GetRequestsFormat(), count, 81, '4'), 426, 'ǩ');
					}
					else
					{
						brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(ribbonControl.FeedProgressItem, brameDor.Resources.Forms.frmMain.GetNoRequestsText(), 214, '\u0095');
					}
				}

				if (layoutChanged)
				{
					brameDor.frmConnectDataFeed.UpdateLayout<Control>(ribbonControl.LayoutHost, 759, 766);
				}

				foreach (KeyValuePair<string, global::DataFeed.IDataFeed> pair in global::DataFeed.DataManager.ConnectedDataFeeds)
				{
					global::DataFeed.IDataFeed dataFeed = pair.Value;
					// A feed counts as healthy if it has no subscriptions or sent a quote within
					// the last 60 seconds by local time. A healthy feed hides its warning and
					// loses its stale counter, so any later staleness starts again from zero.
					if (dataFeed.GetSubscribedCount() < 1 || (DateTime.Now - dataFeed.GetLastQuoteDateTime()).TotalSeconds <= 60d)
					{
						brameDor.frmDatafeedConnectionLost.HideDatafeedDisconnected(dataFeed);
						if (feedCounts.ContainsKey(dataFeed))
						{
							feedCounts.Remove(dataFeed);
						}
						continue;
					}

					int staleCount;
					if (!feedCounts.TryGetValue(dataFeed, out staleCount))
					{
						staleCount = 0;
					}
					staleCount++;
					feedCounts[dataFeed] = staleCount;
					// The warning appears only on the 11th stale call in a row, so short gaps in
					// quotes raise nothing.
					if (staleCount <= 10)
					{
						continue;
					}

					brameDor.frmDatafeedConnectionLost.ShowDatafeedDisconnected(dataFeed);
					bool soundEnabled = beeSettings.brameDor.Sound.Disconnect.Enabled;
					string soundPath = beeSettings.brameDor.Sound.Disconnect.DefaultSound;
					if (!soundEnabled || ribbonControl.DisconnectSoundPlayed)
					{
						continue;
					}
					// The flag is set before the file check, so a missing sound file still uses up
					// the single disconnect sound.
					ribbonControl.DisconnectSoundPlayed = true;
					if (string.IsNullOrEmpty(soundPath) || !File.Exists(soundPath))
					{
						continue;
					}
					using (SoundPlayer player = new SoundPlayer(soundPath))
					{
						// The Disposed handler fires when the using block ends and disposes the
						// player.
						player.Disposed += ResetSettingsFlag;
						player.Play();
					}
				}

				ApplyTpoChartOptions();
			}
			catch (Exception ex)
			{
				// Every exception in the update is logged and swallowed, so one failed pass does
				// not stop later calls.
				Logger.Main.Error(ex);
			}
		}
	}
}
