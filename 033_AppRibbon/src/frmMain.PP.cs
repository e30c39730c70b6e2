/*
 * Rebuilds docked panels from saved workspace data on the active main form. It first checks
 * permission and that every listed data feed is connected. It then walks the saved strategies,
 * portfolios, DPDs, market strategies and IV comparisons, builds a control for each non-null entry
 * and docks it under its saved key. A strategy is reloaded from its file instead of the saved
 * stream when that file was written more than a minute after the save. Every strategy instance
 * then starts its underlying data download, and a refresh is queued afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;

using calneVo;
using galdaLio;
using brameDor;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Classes;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.Volatility.Controls.Charts;
using zalneBex;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal static void RestoreWorkspace(IxroLio.Classes.WorkspaceData p, DateTime savedAt)
		{
			var context = new BeginInvokeContext();
			if (p == null)
				return;

			if (!frmAccountsDetails.HasPermission(UserPermissions.EasyStrategiesOperating))
				return;

			// The feed names are sorted before being joined with "|" into the message, and the
			// restore is abandoned.
			if (p.DataFeeds != null && !DataFeed.DataManager.CheckAllDataFeedsConnected(p.DataFeeds))
			{
				p.DataFeeds.Sort();
				string df = string.Format(brameDor.Resources.Forms.Common.DataFeedsNotConnectedFormat(), p.DataFeeds.StringListJoin("|"), Environment.NewLine);
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ShowMessage(brameDor.Resources.Forms.Common.DataFeedsNotConnectedTitle(), df, true, null);
				return;
			}

			// Captured so that file paths saved under the workspace's user ID can be rewritten for
			// the current user.
			string currentUserId = GlobalWorkspace.UserID;
			RefreshAllForms();
			context.OwnerForm = GetActiveInstance();
			// With no active main form there is nowhere to dock, so nothing is restored and no
			// refresh is queued.
			if (context.OwnerForm == null)
				return;

			try
			{
				foreach (var t in p.Strategies)
				{
					var orig = t.Key;

					if (t.Value == null)
						continue;

					bool fromStream = true;
					string kfSource = string.Empty;
					if (p.StrategiesFileNames != null)
					{
						if (!p.StrategiesFileNames.TryGetValue(orig, out kfSource))
						{
							kfSource = string.Empty;
						}
						if (!string.IsNullOrEmpty(kfSource))
						{
							// Every occurrence of the saved user ID in the path is replaced, so a
							// path saved under another user's folder points at the current user's.
							if (!string.IsNullOrEmpty(p.ws_UserID) && kfSource.Contains(p.ws_UserID))
								kfSource = kfSource.Replace(p.ws_UserID, currentUserId);

							if (File.Exists(kfSource))
							{
								DateTime tt_timeTrigger = File.GetLastWriteTime(kfSource);
								TimeSpan hhov = tt_timeTrigger - savedAt;

								// Example: saved at 10:00:00 and file written 10:01:30 gives 90 s,
								// so the file is used; a write at 10:00:40 gives 40 s, and any
								// earlier write fails the second test, so the stream is used.
								if (Math.Abs(hhov.TotalSeconds) > 60d && tt_timeTrigger > savedAt)
									fromStream = false;
							}
						}
					}

					object xx;
					if (fromStream)
						xx = context.OwnerForm.CreateStrategyControl(t.Value, false);
					else
						xx = context.OwnerForm.ResolveStrategyControl(context.OwnerForm, kfSource, false);

					var c3 = xx as ctlStrategy;
					// Controls that fail to build or carry no strategy are skipped without a
					// message.
					if (c3 == null || c3.Strategy == null)
						continue;

					context.OwnerForm.CreateDockItem(c3, c3.Strategy.Name, DockSide.Strategy, orig);

					// The rewritten path is stored only when a saved user ID exists and the file
					// is present.
					if (!string.IsNullOrEmpty(kfSource) && !string.IsNullOrEmpty(p.ws_UserID) && File.Exists(kfSource))
					{
						c3.Strategy.FileName = kfSource;
					}
				}

				foreach (var t in p.Portfolios)
				{
					var orig = t.Key;
					if (t.Value == null)
						continue;

					var data = galdaLio.PortfolioData.LoadFromStream(t.Value, false, savedAt);
					if (data == null)
					{
						continue;
					}

					var df1 = new ctlIxroLioPortfolio(data);
					df1.Dock = DockStyle.Fill;
					var control = df1;

					context.OwnerForm.CreateDockItem(control, data.Name, DockSide.Portfolio, orig);
				}

				// DPD panels need basic-use or easy-strategies permission; market strategies below
				// need market-strategies or easy-strategies permission.
				if (frmAccountsDetails.HasPermission(UserPermissions.BasicUse) || frmAccountsDetails.HasPermission(UserPermissions.EasyStrategiesOperating))
				{
					foreach (var t in p.DPDs)
					{
						if (t.Value == null)
							continue;
						Control df = new ctlDPD(DataFeed.AvailableDataFeeds.GetBySymbolSelection(t.Value), t.Value, brameDorFolders.imageFolder);
						if (!(df is ctlDPD))
							continue;

						string s;
						if (string.IsNullOrEmpty(t.Value.Description))
							s = brameDor.Resources.Forms.frmMain.DpdTitle();
						else
							s = t.Value.Description;
						context.OwnerForm.CreateDockItem(df as ctlDPD, s, DockSide.Dpd, t.Key);
					}
				}

				if (frmAccountsDetails.HasPermission(UserPermissions.MarketStrategies) || frmAccountsDetails.HasPermission(UserPermissions.EasyStrategiesOperating))
				{
					foreach (var s in p.SDMs)
					{
						if (s.Value == null)
							continue;

						Control df = new ctlMarketStrategy(DataFeed.AvailableDataFeeds.GetBySymbolSelection(s.Value), s.Value, brameDorFolders.imageFolder);

						if (!(df is ctlMarketStrategy))
							continue;

						string u = string.IsNullOrEmpty(s.Value.Name) ? brameDor.Resources.Forms.frmMain.MarketStrategyTitle() : s.Value.Name;

						context.OwnerForm.CreateDockItem(df as ctlMarketStrategy, u, DockSide.MarketStrategy, s.Key);
					}
				}

				foreach (var v in p.IVComparisons)
				{
					if (v.Value == null)
						continue;

					Control x = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.CreateFromIVData(v.Value);
					// The factory can return null, and such entries are skipped.
					if (x == null)
						continue;

					(x as ctlImpliedCompare).Dock = DockStyle.Fill;

					context.OwnerForm.CreateDockItem(x as ctlImpliedCompare, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.IVCompareTitle(), DockSide.ImpliedCompare, v.Key);
				}

				// Covers every instance listed on ctlStrategy, not only those restored above.
				foreach (var vvvv in ctlStrategy.instances)
					if (vvvv is ctlStrategy)
						if ((vvvv as ctlStrategy).Strategy != null)
							(vvvv as ctlStrategy).Strategy.StartDownloadUnderlyingData();
			}
			catch (Exception ex)
			{
				// An exception stops the remaining items, but panels already docked stay.
				Logger.Main.Error(ex);
			}
			finally
			{
				// Runs once the try block has been entered, whether or not it threw, queuing the
				// context refresh 2500 ms later.
				DelayedActions.AddAction(2500, new System.Action(context.QueueRefresh));
			}
		}
	}
}
