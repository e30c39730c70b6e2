/*
 * Rebuilds a saved workspace inside the open main form. It exits early if the workspace is null,
 * if a check on UserPermissions.RootFolderData fails, or if the saved data feeds are not all
 * connected, in which case it shows a message listing them. Otherwise it recreates strategy,
 * portfolio, DPD, market strategy and implied volatility comparison views and docks each one under
 * its saved key. It then starts underlying data downloads for every strategy control. Once the try
 * block is entered, errors are logged and a refresh is always queued.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using IxroLio.Classes;
using calneVo;
using brameDor;
using galdaLio;
using IxroLio.UI;
using IxroLio.Portfolio;

using IxroLio.Strategy.Controls;
using brameDor.Forms.Subviews;
using beeChart;
using zalneBex;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm 
	{
        internal static void RestoreWorkspace(WorkspaceData workspace, DateTime savedTime)
		{
			// The refresher holds the owner form used for docking, and its ScheduleRefresh is
			// queued in the finally block.
			RefreshHandler refresher = new RefreshHandler();
			object currentDirectory;
			bool useStoredData;
			string fileName;
			object control;
			DateTime lastWrite;
			TimeSpan age;
			IConvertible message;

			// Returning here comes before the try, so no refresh is scheduled for a null
			// workspace.
			if (workspace is null)
			{
				return;
			}

			if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ(UserPermissions.RootFolderData, 'Ú', '³'))
			{
				return;
			}

			// A null DataFeeds list skips this check. The list is sorted before joining so the
			// message lists the feeds in a stable order.
			if (!(workspace.DataFeeds is null) && 
				!DataManager.CheckAllDataFeedsConnected(workspace.DataFeeds))
			{
				workspace.DataFeeds.Sort();
				message = SoundSettingsControl.ႷႣ<object, string, object>(brameDor.Resources.Forms.Common.ႣႭ(),
					workspace.DataFeeds.StringListJoin(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597025, null, 6)),
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.Ⴀ(977, 958), '͈', 806);
				LanguageSelectorControl.CreateMessageForm<IWin32Window, string, string>(brameDor.Resources.Forms.Common.ႣႼ(),
					message as string, true, null, 'ǫ', 484);
				return;
			}

			// This result is used later as a string when rewriting strategy file paths; if it is
			// not a string, the `as` cast passes null.
			currentDirectory = brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴓ('ȓ', 'Ț');
			RefreshAllInstances();
			refresher.Owner = FindOpenForm();
			// If no open form is found, nothing is restored and no refresh is queued.
			if (refresher.Owner is null)
			{
				return;
			}

			try
			{
				//it loads the saved strategies
				foreach (var data in workspace.Strategies)
				{
					if (!(data.Value is null))
					{
						useStoredData = true;
						fileName = string.Empty;
						// If StrategiesFileNames is null or lacks this key, the file name stays
						// empty, and the stored strategy data is used without checking the disk.
						if (workspace.StrategiesFileNames is null ||
							!workspace.StrategiesFileNames.TryGetValue(data.Key, out fileName))
						{
							fileName = string.Empty;
						}

						if (!string.IsNullOrEmpty(fileName))
						{
							// The path is rewritten only when the workspace user directory is
							// non-empty and the check against that directory passes.
							if (!string.IsNullOrEmpty(IcebergSettingsPanel2.GetUserDirectory(workspace, 215, 248)) &&
								brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴅ(fileName,
									IcebergSettingsPanel2.GetUserDirectory(workspace, 878, 833), 'Ǭ', 417))
							{
								fileName = brameDor.FormGlobalLayout.
									Ⴈ(fileName, IcebergSettingsPanel2.GetUserDirectory(workspace, 415, 432), currentDirectory as string, 'έ', 'Ͻ');
							}

							if (File.Exists(fileName))
							{
								lastWrite = brameDor.Resources.Forms.FrmSettings.ႤႤ(fileName, 583, 547);
								age = brameDor.Resources.Forms.Aphorisms.Ⴜ(lastWrite, savedTime, 'ă', 266);
								// The copy on disk replaces the stored data only when a value
								// derived from the age between the file write time and savedTime
								// exceeds 60, and a second test on the same two times also passes.
								if (brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႤႤ(
										SoundSettingsControl.ႷႼ(ref age, 352, 'ſ'), '\u0344', 876) > 60d &&
									brameDor.Resources.Forms.frmOldFileFormatNotification.ႣႳ(lastWrite, savedTime, 'Ù', 132))
								{
									useStoredData = false;
								}
							}
						}

						control = null;
						if (useStoredData)
						{
							control = refresher.Owner.CreateStrategyControl(data.Value, false);
						}
						else
						{
							control = refresher.Owner.LoadStrategyControl(
								refresher.Owner,
								fileName,
								false);
						}

						// A null result, or any type other than ctlStrategy, is silently not
						// docked. The same applies when its Strategy is null.
						if (control is ctlStrategy)
						{
							if (!(((ctlStrategy)control).Strategy is null))
							{
								refresher.Owner.CreateDockItem(control as ctlStrategy,
									brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.
										ႤႳ(((ctlStrategy)control).Strategy, 'ɹ', 584),
									ViewMode.Strategy,
									data.Key);

								// After docking, the strategy is linked to its file again, but
								// only if that file still exists and a user directory is set.
								if (!string.IsNullOrEmpty(fileName) &&
									!string.IsNullOrEmpty(IcebergSettingsPanel2.GetUserDirectory(workspace, 551, 520)) &&
									File.Exists(fileName))
								{
									brameDor.MethodExtensions.Ⴃ(((ctlStrategy)control).Strategy, fileName, 855, 894);
								}
							}
						}
					}
				}

				foreach (var data in workspace.Portfolios)
				{
					if (!(data.Value is null))
					{
						// Only results that are PortfolioData become portfolio views; anything
						// else from the stream is skipped.
						var port = galdaLio.PortfolioData.LoadFromStream(data.Value, false, savedTime);
						if (port is PortfolioData)
						{
							control = new ctlIxroLioPortfolio(port as PortfolioData)
							{
								Dock = DockStyle.Fill
							};

							refresher.Owner.CreateDockItem(control as ctlIxroLioPortfolio,
								brameDor.Forms.Subviews.CtlSettingsSpeech.
								ႰႷ(port as PortfolioData, 'Ǽ', 505),
								ViewMode.Portfolio,
								data.Key);
						}
					}
				}

				// DPD views are restored only if either permission check passes; SDMs below are
				// gated the same way.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ(UserPermissions.DataFeedData, 'Ϯ', '·') ||
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ(UserPermissions.RootFolderData, 'ƛ', 'ǲ'))
				{
					foreach (var data in workspace.DPDs)
					{
						if (!(data.Value is null))
						{
							var v = new IxroLio.Tools.
								ctlDPD(TextBuilder.ႷႤ(data.Value, 887, 787), data.Value, calneVo.brameDorFolders.imageFolder);

							if (!(v is null))
							{
								// An empty saved name falls back to a default resource title.
								refresher.Owner.CreateDockItem(v,
									string.IsNullOrEmpty(data.Value.Name) ? brameDor.Resources.Forms.frmMain.ႭႠႰ() : data.Value.Name,
									ViewMode.DPD, data.Key);
							}
						}
					}
				}

				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ((UserPermissions)65, 'ɟ', 'ȶ') ||
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ(UserPermissions.RootFolderData, 'ƭ', 'Ǆ'))
				{
					foreach (var data in workspace.SDMs)
					{
						if (!(data.Value is null))
						{
							var v =
								new IxroLio.Tools.ctlMarketStrategy(DataFeed.AvailableDataFeeds.
									GetBySymbolSelection(data.Value),
									data.Value,
									calneVo.brameDorFolders.imageFolder);
							if (!(v is null))
							{
								refresher.Owner.CreateDockItem(v,
									string.IsNullOrEmpty(data.Value.Name) ? brameDor.Resources.Forms.frmMain.ႭႠႼ() : data.Value.Name,
									ViewMode.MarketStrategy, data.Key);
							}
						}
					}
				}

				foreach (var data in workspace.IVComparisons)
				{
					if (!(data.Value is null))
					{
						var ctlc = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.
							CreateFromIVData(data.Value);

						if (!(ctlc is null))
						{
							ctlc.Dock = DockStyle.Fill;
							refresher.Owner.CreateDockItem(ctlc,
								brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႭႷ(),
								ViewMode.ImpliedCompare, data.Key);
						}
					}
				}

				// This covers every live ctlStrategy instance, not only the ones restored above.
				foreach (var x in IxroLio.Strategy.Controls.ctlStrategy.instances)
				{
					if (!(x is null))
					{
						if (!(((ctlStrategy)x).Strategy is null))
						{
							((ctlStrategy)x).Strategy.
								StartDownloadUnderlyingData();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception stops the remaining restore steps, but views that were already
				// docked stay open.
				Logger.Main.Error(ex);
			}
			finally
			{
				// The refresh is queued with a delay argument of 2500, whether the restore
				// succeeded or failed.
				DelayedActions.AddAction(2500, new Action(refresher.ScheduleRefresh));
			}
		}
    }
}
