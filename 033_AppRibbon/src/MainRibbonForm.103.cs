/*
 * The nested DelegateCache class holds ribbon click handlers and helper actions for the main
 * ribbon form. Several of them look up the open MainRibbonForm and act on it, or open forms and
 * dialogs. The two connect handlers look up a feed in DataManager.ConnectedDataFeeds by key and
 * pass it on only when it is the expected feed type. The workspace handler gets a file name, loads
 * a GlobalWorkspace while the static ChartTemplate conversion flag is set, checks that it holds at
 * least one chart, and saves it to a second path.
 */
extern alias SaxoFeed;
using calneVo;
using miraFen;
using beeExpertGenerator.Forms;
using zalneBex;
using lorriTix;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;
using IxroLio.Tools.Forms;
using IB;
using SaxoBank = SaxoFeed::SaxoBank;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class DelegateCache
		{
			internal void SaveCointegrationFilters(ctlCointegrationResult result)
			{
				// A null result ends the call before any path is built.
				if (result == null)
				{
					return;
				}
				// The path is built from the filters folder by helper calls; a null or empty
				// result, checked next, skips saving.
				string text = brameDor.Properties.Resources.Ⴀ<string, string, string>(RibbonOverSpreadView.Ⴓ<string, object>(ResourceLookup.ႷႥ('\u0010', 144712730, null, 0), RibbonOverSpreadScanner.ႼႰ(), 984, '\u03BD'), brameDorFolders.filtersFolder, frmMain_it.DecodeString(1083112269, 2, 0), 268, 323);
				if (!LanguageSelectorControl.IsNullOrEmptyText<string>(text, 397, '\u01CC'))
				{
					result.SaveFilters(text);
				}
			}

			internal void ShowChartSelection(ChartSelection selection)
			{
				MainRibbonForm form = MainRibbonForm.FindOpenForm();
				// With no open form there is nothing to draw the chart on, so the selection is
				// dropped.
				if (form == null)
				{
					return;
				}
				form.CreateChart(selection, null, Guid.Empty);
			}

			internal void AddChartSymbolToWatchlist(ChartSelection selection)
			{
				if (TextBuilder.ႠႣ<ChartSelection, ChartSelection>(selection, null, 895, 848))
				{
					return;
				}
				MainRibbonForm form = MainRibbonForm.FindOpenForm();
				if (form == null)
				{
					return;
				}
				// An existing watchlist is reused; one is created only when none resolves, and the
				// creation can still yield null, hence the second check.
				ctlWatchlist watchlist = form.ResolveControlForType(typeof(ctlWatchlist)) as ctlWatchlist;
				if (watchlist == null)
				{
					watchlist = form.CreateWatchlist();
				}
				if (watchlist != null)
				{
					watchlist.AddSingleSymbol(selection, frmMain_it.DecodeString(1083112261, 11, 8));
				}
			}

			/// <summary>
			/// This has the same effect as OnRestoreDefaultsClick; both call ShowScriptEditor.
			/// </summary>
			internal void OnResetSettingsClick(object sender, EventArgs e)
			{
				MainRibbonForm.ShowScriptEditor();
			}

			internal void OnQuickCalculatorClick(object sender, EventArgs e)
			{
				DashboardControl.ႨႠ<Control>(new frmCalcoliRapidi(), '\u0101', 344);
			}

			internal void OnOpenHelpLinkClick(object sender, EventArgs e)
			{
				Process.Start(SoundSettingsControl.ႷႤ<string, string>(chartSignal.Ⴅ('\u023B', '\u0205'), FeedConnection.DecodeString(307720178, null, 1), 71, 63));
			}

			internal void OnRestoreDefaultsClick(object sender, EventArgs e)
			{
				MainRibbonForm.ShowScriptEditor();
			}

			internal void OnVolatilityCalculatorClick2(object sender, EventArgs e)
			{
				// The calculator opens, non-modally, only when the permission check passes.
				if (RibbonIcebergStrategyVolatilitySkew.Ⴓ(UserPermissions.VolatilityCalculator, '\u021C', '\u0275'))
				{
					new frmVolatilityCalculator().Show();
				}
			}

			internal void OnExpertGeneratorClick(object sender, EventArgs e)
			{
				if (RibbonHelp.Ⴀ(927, 911))
				{
					new FrmExpertGenerator().Show();
				}
			}

			internal void OnShowCommonDialogClick(object sender, EventArgs e)
			{
				Common.Ⴃ(277, '\u012E');
			}

			internal void OnSaveAllFiltersClick(object sender, EventArgs e)
			{
				MainRibbonForm.RunStateMachine();
			}

			internal void OnRunExtensionClick(object sender, EventArgs e)
			{
				MethodExtensions.Ⴅ(759, 669);
			}

			internal void OnConnectInteractiveBrokersClick(object sender, EventArgs e)
			{
				IDataFeed feed;
				// A missing key or a null stored feed ends the handler silently; only an
				// IBDataFeed instance is passed on.
				if (!DataManager.ConnectedDataFeeds.TryGetValue(OrderConfirmationPanel.DecodeString(1955390896, 1, 15L, 23), out feed))
				{
					return;
				}
				if (feed == null)
				{
					return;
				}
				IBDataFeed ibdataFeed = feed as IBDataFeed;
				if (ibdataFeed != null)
				{
					RibbonWatchlist.ႣႷ<IBDataFeed>(ibdataFeed, 434, 409);
				}
			}

			internal void OnConnectSaxoBankClick(object sender, EventArgs e)
			{
				IDataFeed feed;
				// Same pattern as the IB handler, but the cast targets the SaxoBank type from the
				// extern-aliased assembly.
				if (!DataManager.ConnectedDataFeeds.TryGetValue(frmUIPreview.Ⴍ(3, null, 1354106154), out feed))
				{
					return;
				}
				if (feed == null)
				{
					return;
				}
				SaxoBank.SaxoBank saxoBank = feed as SaxoBank.SaxoBank;
				if (saxoBank != null)
				{
					RibbonChart.ႰႤ<SaxoBank.SaxoBank>(saxoBank, 845, 869);
				}
			}

			internal void OnLoadOrSaveWorkspaceClick(object sender, EventArgs e)
			{
				// Every failure in the handler is logged here instead of reaching the ribbon
				// event.
				try
				{
					string fileName = string.Empty;
					string firstFilter = RibbonOverSpreadView.Ⴓ<string, object>(RibbonChart.Ⴃ(2, 1596268973, 15), frmMain.ႭႳႳ(), 410, '\u01FF');
					string secondFilter = RibbonOverSpreadView.Ⴓ<string, object>(OrderConfirmationPanel.DecodeString(1955390527, 7, 1L, 27), frmMain.ႭႳႷ(), 664, '\u02FD');
					string thirdFilter = RibbonOverSpreadView.Ⴓ<string, object>(frmStrategySettings.Ⴃ(5, 5, 182112207, null), frmMain.ႭႳႨ(), 797, '\u0378');
					// The three filter strings are merged into one format text and passed with the
					// workspace folder to a helper whose result is the file to load.
					fileName = frmCalcoliRapidi.ႷႭ<string, string, string>(ProgressHostControl.FormatMessage<object, object, string, object>(RibbonChart.Ⴃ(0, 1596269012, 3), firstFilter, secondFilter, thirdFilter, '\u02F9', 678), brameDorFolders.workspaceFolder, frmMain_it.DecodeString(1083112267, 2, 6), '\u014F', '\u0106');
					if (LanguageSelectorControl.IsNullOrEmptyText<string>(fileName, 76, '\r'))
					{
						return;
					}
					GlobalWorkspace workspace = null;
					try
					{
						// The flag is true only during the load; the finally block clears it even
						// if loading throws, so later template loads run without it.
						ChartTemplate.TemplateConversionFromChart2ToRegularChartDX = true;
						workspace = GlobalWorkspace.LoadFromFile(fileName);
					}
					catch
					{
						// A load failure is swallowed and treated like no workspace, so the
						// handler returns quietly.
						workspace = null;
					}
					finally
					{
						ChartTemplate.TemplateConversionFromChart2ToRegularChartDX = false;
					}
					if (workspace == null)
					{
						return;
					}
					bool hasCharts = false;
					// The scan stops at the first non-null ChartTemplate. Windows with a null
					// value or null ChartsDX are skipped. For example, with an empty first window
					// and one chart in the second, hasCharts becomes true on the second window.
					foreach (KeyValuePair<Guid, MainWindowWorkspace> window in workspace.MainWindows)
					{
						if (window.Value?.ChartsDX == null)
						{
							continue;
						}
						foreach (KeyValuePair<Guid, ChartTemplate> chart in window.Value.ChartsDX)
						{
							if (chart.Value != null)
							{
								hasCharts = true;
								break;
							}
						}
						// The inner break leaves only the chart loop; this one ends the window
						// loop.
						if (hasCharts)
						{
							break;
						}
					}
					if (!hasCharts)
					{
						return;
					}
					string savePath = Globals.SaveDialog(RibbonOverSpreadView.Ⴓ<string, object>(RibbonChart.Ⴃ(1, 1596268974, 14), frmMain.ႭႳႳ(), 561, '\u0254'), brameDorFolders.workspaceFolder, frmMain_it.DecodeString(1083112269, 8, 0));
					// A null or empty path skips the save.
					if (!string.IsNullOrEmpty(savePath))
					{
						workspace.SaveToFile(savePath);
					}
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
				}
			}

			internal void SaveAllChartForms()
			{
				// The keys are copied first so the loop is not disturbed if closing a form changes
				// InstanceCounts.
				foreach (MainRibbonForm current in MainRibbonForm.InstanceCounts.Keys.ToList<MainRibbonForm>())
				{
					// isLoaded3 stays true only while each form refreshes its dock items and is
					// closed.
					current.isLoaded3 = true;
					current.RefreshDockItems();
					LanguageSelectorControl.CloseForm<Form>(current, '\u0189', 460);
					current.isLoaded3 = false;
				}
			}

			internal void OnGlobalLayoutClick(object sender, EventArgs e)
			{
				// The using block disposes the layout form once the dialog helper returns.
				using (FormGlobalLayout formGlobalLayout = new FormGlobalLayout())
				{
					LanguageSelectorControl.ShowFormDialog<Form>(formGlobalLayout, 192, 154);
				}
			}

			internal void OnQatCustomizeDialogClosed(object sender, QatCustomizeDialogEventArgs e)
			{
				QatCustomizeDialog qatCustomizeDialog = e.Dialog as QatCustomizeDialog;
				// Dialogs of any other type are ignored.
				if (qatCustomizeDialog != null)
				{
					LanguageSelectorControl.SetGlassEnabled<RibbonForm>(qatCustomizeDialog, false, 986, '\u03F4');
				}
			}
		}
	}
}
