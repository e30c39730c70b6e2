/*
 * Ribbon click handlers for the main form: watchlist setup and indicators, scanner and Twitter
 * docks, closing dock tabs, help and support links, the report dialog, launching an account tool
 * and toggling the trading room window. Scanner and Twitter handlers build or find a control, wire
 * its events and hand it to CreateDockContainer with a ChartDisplayMode. The trading room handlers
 * share the static TradingRoom.TradingRoom.tradingRoom instance and keep its CurrentlyVisible flag
 * in step with ChartHost.RefreshButton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using garraTra;
using calneVo;
using dalmeRel;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal void OnWatchlistClick(object p, EventArgs @as)
		{
			// Only a result that is a ctlWatchlist is configured; null or any other type leaves
			// the handler without effect.
			var watchlist = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႳႼ(277, 'ť') as ctlWatchlist;
			if (watchlist == null)
			{
				return;
			}

			ConfigureWatchlist(watchlist, false);
		}

		private void OnAddIndicatorClick(object p, EventArgs @as)
		{
			// Without a watchlist control no dialog opens at all.
			if (get_WatchlistControl() == null)
			{
				return;
			}

			// Two modal dialogs run in sequence, the indicator search and then parameters for the
			// chosen name; cancelling either one returns before anything is added, and each using
			// block disposes its dialog afterwards.
			using (var search = new brameDor.frmIndicatorSearch(true))
			{
				if (brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴈ<Form>(search, 'Ë', 177) != DialogResult.OK)
				{
					return;
				}

				string indicatorName = (string)brameDor.DataManagerExt.ႭႠ<brameDor.frmIndicatorSearch>(search, 415, 462);
				// When this check on the chosen name returns true, the parameters dialog is not
				// shown.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(indicatorName, 'ϩ', 'ο'))
				{
					return;
				}

				using (var parameters = new frmDataManagerIndicatorParameters2(indicatorName))
				{
					if (brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴈ<Form>(parameters, 'ë', 145) != DialogResult.OK)
					{
						return;
					}

					// The value is read while the parameters dialog is still inside its using
					// block, before it is disposed; true is passed as the second argument.
					get_WatchlistControl().AddIndicator(brameDor.Resources.Forms.Ribbon.RibbonNew.ႠႤ<frmDataManagerIndicatorParameters2>(parameters, 'Ņ', 311), true);
				}
			}
		}

		private void OnScannerClick(object p, EventArgs @as)
		{
			var context = new AccountsDetailsRef();
			context.MainForm = this;
			// A null scanner stops here, before any event is subscribed or a dock is created.
			context.Scanner = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႠႠ(213, 221);
			if (context.Scanner == null)
			{
				return;
			}

			context.Scanner.OnDocumentTitleChanged += context.OnScannerTextChanged;
			CreateDockContainer(context.Scanner, brameDor.Resources.Forms.frmMain.ႳႷႭ(), ChartDisplayMode.Scanner, Guid.Empty);
		}

		private void OnCloseDockTabClick(object p, EventArgs @as)
		{
			object item = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ႳႰ<DotNetBarManager>(ribbonControl.barManager, 753, 711);
			// Any result that is not a DockContainerItem, null included, falls back to
			// activeDockItem before the cast.
			if (!(item is DockContainerItem))
			{
				item = activeDockItem;
			}

			SelectDockContainer((DockContainerItem)item);
		}

		private void OnCloseAllDocksClick(object p, EventArgs @as)
		{
			// Without a selected DockContainerItem nothing is closed.
			var selected = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ႳႰ<DotNetBarManager>(ribbonControl.barManager, 455, 497) as DockContainerItem;
			if (selected == null)
			{
				return;
			}

			// Items are gathered first and closed only after both enumerations finish, so no tab
			// is closed while the bar collections are being walked; the HashSet keeps an item
			// listed twice from being closed twice.
			var hashSet = new HashSet<DockContainerItem>();
			var enumerator = (IEnumerator)brameDor.Resources.Forms.Ribbon.RibbonNew.Ⴐ<CollectionBase>(ThemeSettingsControl.GetBars<DotNetBarManager>(ribbonControl.barManager, 'ǋ', 425), 'Ȍ', 515);
			try
			{
				while (enumerator.MoveNext())
				{
					var bar = enumerator.Current as Bar;
					if (bar == null)
					{
						continue;
					}

					// Bars for which this lookup returns null are skipped; for the rest the same
					// lookup supplies the collection enumerated below.
					if (brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႠႷ<Bar>(bar, 'µ', '¡') == null)
					{
						continue;
					}

					var enumerator2 = (IEnumerator)brameDor.Resources.Forms.Ribbon.RibbonNew.Ⴐ<CollectionBase>(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႠႷ<Bar>(bar, 'Ƌ', 'Ɵ'), 'ɓ', 604);
					try
					{
						while (enumerator2.MoveNext())
						{
							var baseItem = enumerator2.Current as DockContainerItem;
							// Non-dock entries and the selected tab are left out, so the selected
							// tab stays open.
							if (baseItem == null || baseItem == selected)
							{
								continue;
							}

							hashSet.Add(baseItem);
						}
					}
					finally
					{
						(enumerator2 as IDisposable)?.Dispose();
					}
				}
			}
			finally
			{
				(enumerator as IDisposable)?.Dispose();
			}

			foreach (DockContainerItem item in hashSet)
			{
				statusBar.CloseDockTab(item);
			}
		}

		public void OnHelpClick(object p, EventArgs @as)
		{
			ResourceLookup.ႥႷ<string>(brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(ExpiryDateWriter), 2043846183, 7), '\u0098', 'Ü');
		}

		public void OnOptimizeParameterClick(object p, EventArgs @as)
		{
			ResourceLookup.ႥႷ<string>(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560869, null, 5), 'e', '!');
		}

		public void OnOnlineHelpClick(object p, EventArgs @as)
		{
			// default(LanguageSettings.Language) is the enum's zero value; any other setting
			// starts a process, while the zero value takes the lookup path below.
			if (brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.Ⴈ(548, 604) != default(LanguageSettings.Language))
			{
				Process.Start(brameDor.Resources.Forms.frmMainImages.ႰႰ(4, 1137877309, null));
				return;
			}

			ResourceLookup.ႥႷ<string>(ResourceLookup.Ⴐ(3, typeof(PeriodicityItemState), 7, 1178899903), 'e', '!');
		}

		public static void OpenExternalLink(string p)
		{
			if (brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.Ⴈ(655, 759) != default(LanguageSettings.Language))
			{
				Process.Start(brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844013774, null, 6, 0));
				return;
			}

			ResourceLookup.ႥႷ<string>(brameDor.Resources.Forms.frmMainImages.ႰႰ(5, 1137877037, null), 'ì', '¨');
		}

		public void OnSupportClick(object p, EventArgs @as)
		{
			// Passes an empty string; OpenExternalLink branches only on the language setting.
			OpenExternalLink(string.Empty);
		}

		private void OnSendReportClick(object p, EventArgs @as)
		{
			IEnumerable<char> enumerable = string.Empty;
			IComparable comparable = string.Empty;
			// Both values stay empty unless more than one form is open, for example Count 2 gives
			// 2 - 1 = 1 > 0; the later "as string" casts yield null for any non-string value.
			if (OpenForms.Count - 1 > 0)
			{
				enumerable = brameDor.Resources.Forms.frmMain.ႷႣ();
				comparable = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(17, 0, 1871527398);
			}

			int num = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.ႤႨ<string, string, IWin32Window, string, string, string>(brameDor.Resources.Forms.frmMain.ႳႰႰ(), brameDor.Resources.Forms.frmMain.ႳႰႠ(), new string[] { brameDor.Resources.Forms.frmMain.ႳႰႷ(), brameDor.Resources.Forms.frmMain.ႳႰႳ(), brameDor.Resources.Forms.frmMain.ႳႳႼ() }, this, enumerable as string, string.Empty, false, comparable as string, 96, 108);
			// Result codes: 100 saves the workspace and then continues, 102 returns at once, 2
			// skips the refresh, and any other code refreshes the open forms, so 100 both saves
			// and refreshes.
			if (num == 100)
			{
				brameDor.GlobalWorkspace.GetWorkspaceAndSaveToFile();
			}

			if (num == 102)
			{
				return;
			}

			if (num != 2)
			{
				RefreshOpenForms();
			}
		}

		private void OnShowSettingsClick(object p, EventArgs @as)
		{
			CreateWatchlistControl();
		}

		private void OnRefreshClick(object p, EventArgs @as)
		{
			// Passes null with true.
			BindDataFeed(null, true);
		}

		public void OnNewScannerClick(object p, EventArgs @as)
		{
			// Unlike OnScannerClick, this always builds a fresh filled ctlScanner and subscribes
			// OnScannerTextEntered rather than OnScannerTextChanged.
			var document = new ChartDocument();
			document.MainForm = this;
			var scanner = new ctlScanner();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴄ<Control>(scanner, DockStyle.Fill, 'ǈ', 402);
			document.Scanner = scanner;
			document.Scanner.OnDocumentTitleChanged += document.OnScannerTextEntered;
			CreateDockContainer(document.Scanner, brameDor.Resources.Forms.frmMain.ႳႷႭ(), ChartDisplayMode.Scanner, Guid.Empty);
		}

		public void OnOpenAccountClick(object p, EventArgs @as)
		{
			string path = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴓ<string, string>(brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴗ<string>(brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴀ<Assembly>(brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴗ(942, 988), '¨', '¥'), 'ļ', 318), brameDor.Resources.Forms.frmMainImages.Ⴍ(0, 5, 323199167, 16), 830, 'ͱ');
			// Returns without starting anything when this check on the path is false.
			if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(path, 'Ǥ', 'Ʊ'))
			{
				return;
			}

			// The user's e-mail and password are formatted into the command-line arguments of the
			// started process.
			string arguments = string.Format(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563538, null, 0), UserInfo.EMail, UserInfo.Password);
			Process.Start(path, arguments);
		}

		public void OnTwitterFeedClick(object p, EventArgs @as)
		{
			// The first docked ctlTwitter found is reloaded and the handler returns, so at most
			// one is created here; null entries are skipped.
			foreach (DockContainerItem item in LoadDockContainers())
			{
				if (item == null)
				{
					continue;
				}

				var twitter = FindDockedControl(item) as ctlTwitter;
				if (twitter != null)
				{
					ReloadDockState(twitter);
					return;
				}
			}

			// Reached only when no dock holds a ctlTwitter.
			var control = new ctlTwitter();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴄ<Control>(control, DockStyle.Fill, '\u0092', 200);
			CreateDockContainer(control, brameDor.Resources.Forms.frmMain.ႳႷႨ(), ChartDisplayMode.Twitter, Guid.Empty);
		}

		private void OnTradingRoomFormClosed(object p, EventArgs @as)
		{
			// Closing the window passes false for the button and marks the room hidden, matching
			// the hide branch of the toggle.
			brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(ChartHost.RefreshButton, false, 37, 73);
			TradingRoom.TradingRoom.tradingRoom.CurrentlyVisible = false;
		}

		public void OnTradingRoomToggleClick(object p, EventArgs @as)
		{
			// The check on the button picks the branch: true handles the open window and passes
			// false, otherwise the window is opened.
			if (brameDor.MethodExtensions.Ⴗ<ButtonItem>(ChartHost.RefreshButton, 850, '̠'))
			{
				brameDor.MethodExtensions.Ⴀ<Form>(TradingRoom.frmTradingRoom.GInstance, 730, 642);
				brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(ChartHost.RefreshButton, false, 588, 544);
			}
			else
			{
				// With no rooms (Count 0) an error form is shown and the handler returns before
				// the visibility sync at the end.
				if (TradingRoom.TradingRoom.tradingRoom.Rooms.Count < 1)
				{
					ThemeSettingsControl.ShowErrorForm<IWin32Window, string, string>(brameDor.Resources.Forms.frmMain.ႳႠႰ(), brameDor.Resources.Forms.frmMain.ႳႠႳ(), true, null, 218, 174);
					return;
				}

				// The static main-form reference is set before the window is constructed.
				TradingRoom.TradingRoom.mainForm = this;
				brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(ChartHost.RefreshButton, true, 543, 627);
				var frmTradingRoom = new TradingRoom.frmTradingRoom(TradingRoom.TradingRoom.tradingRoom);
				TradingRoom.TradingRoom.tradingRoom.SelectMostUnreadChannel();
				// Subscribing FormClosed lets a user-closed window reset the button and visibility
				// flag.
				frmTradingRoom.FormClosed += new FormClosedEventHandler(OnTradingRoomFormClosed);
				frmTradingRoom.Show();
			}

			// Both non-error branches end by copying the button's Checked state into
			// CurrentlyVisible.
			TradingRoom.TradingRoom.tradingRoom.CurrentlyVisible = ChartHost.RefreshButton.Checked;
		}
	}
}
