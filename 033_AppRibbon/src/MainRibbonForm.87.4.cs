/*
 * Handlers behind the main form's ribbon commands: most open a tool form or dialog, and some first
 * check a permission or module. Others act on the active MainRibbonForm instance, a named data
 * feed or saved workspace files. The chart and watchlist handlers pass a ChartSelection to the
 * active instance and do nothing when no instance is active. The workspace handlers either re-save
 * a loaded workspace under a new name or write each open form's layout, and the static chart
 * conversion flag is raised only while a workspace loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;

using brameDor;
using calneVo;
using miraFen;
using dalmeRel;
using zalneBex;
using DataFeed;
using IB;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class ClickHandlers
		{

			/// <summary>
			/// Writes the result control's filters to one fixed file in the user data filters
			/// folder, so each export replaces the previous one; a null control is ignored.
			/// </summary>
			internal void ExportFilters(lorriTix.ctlCointegrationResult p)
			{
				if (p == null)
					return;

				string fileName = brameDor.Resources.Directories.UserDataDirectory + brameDorFolders.filtersFolder + "\\" + "watchlistMersenneBigStrategy.PW2C";
				if (string.IsNullOrEmpty(fileName))
					return;

				p.SaveFilters(fileName);
			}

			internal void BroadcastChartSelection(DataFeed.ChartSelection p)
			{
				MainRibbonForm.GetActiveInstance()?.CreateStrategyChart(p, null, Guid.Empty);
			}

			internal void AddSymbolToWatchlist(DataFeed.ChartSelection p)
			{
				if (p == null)
					return;

				var mainForm = MainRibbonForm.GetActiveInstance();
				if (mainForm == null)
					return;

				// Reuses the first watchlist control found on the active form and creates a Data
				// Manager watchlist only when none exists; if creation also yields null, the
				// symbol is dropped.
				var selectedWatchList = mainForm.FindControlOfType(typeof(ctlWatchlist)) as ctlWatchlist;
				if (selectedWatchList == null)
					selectedWatchList = mainForm.CreateDataManagerWatchlist();
				if (selectedWatchList == null)
					return;

				selectedWatchList.AddSingleSymbol(p, "watchlistMersenneBigStrategy.WL");
			}


			internal void OnSettingsItemClick(object p, EventArgs e)
			{
				MainRibbonForm.ShowScriptEditor();
			}


			internal void OnCalculatorClick(object p, EventArgs e)
			{
				new frmCalcoliRapidi().Show();
			}

			internal void OnHelpLinkClick(object p, EventArgs e)
			{
				System.Diagnostics.Process.Start("https://student.example/");
			}

			internal void OnToolsItemClick(object p, EventArgs e)
			{
				MainRibbonForm.ShowScriptEditor();
			}

			internal void OnVolatilityCalculatorClick(object p, EventArgs e)
			{
				// Returns silently when the account lacks Basic permission, so the calculator
				// simply does not open.
				if (!frmAccountsDetails.HasPermission(UserPermissions.Basic))
					return;

				new IxroLio.Tools.Forms.frmVolatilityCalculator().Show();
			}

			internal void OnExpertGeneratorClick(object p, EventArgs e)
			{

				if (!frmMain.VerifyModuleCapabilities(ModuleType.EXPERT_GENERATOR))
					return;

				new beeExpertGenerator.Forms.FrmExpertGenerator().Show();
			}

			internal void OnResetLayoutClick(object p, EventArgs e)
			{
				new frmRibbonItemCustomizer().ShowDialog();
			}


			internal void OnSaveWorkspaceClick(object p, EventArgs e)
			{
				MainRibbonForm.RunStartupSequence();
			}


			internal void OnAboutClick(object p, EventArgs e)
			{
				SoundSettingsPanel.RunAppCommand(908, '\u0386');
			}

			internal void OnConnectIbClick(object p, EventArgs e)
			{
				// Acts only when a feed is registered under this key and is of the expected type;
				// otherwise the click does nothing.
				if (DataManager.ConnectedDataFeeds.TryGetValue("IB API", out var f) &&
					f is IBDataFeed dataFeed)
				{
					dataFeed.Connect();
				}
			}

			internal void OnConnectSaxoClick(object p, EventArgs e)
			{
				if (DataManager.ConnectedDataFeeds.TryGetValue("IB API", out var f) &&
					f is SaxoBank.SaxoBank dataFeed)
				{
					dataFeed.Connect();
				}
			}

			internal void OnSaveWorkspaceToFile(object p, EventArgs e)
			{
				try
				{
					var fileName = string.Empty;
					using (var openDialog = new OpenFileDialog { InitialDirectory = brameDor.Resources.Directories.UserDataDirectory + brameDorFolders.workspaceFolder + "\\" })
					{
						if (openDialog.ShowDialog() == DialogResult.OK)
							fileName = openDialog.FileName;
					}
					if (string.IsNullOrEmpty(fileName))
						return;

					GlobalWorkspace globalWorkspace = null;
					{
						try
						{
							// The conversion flag is set only for the load and is reset in
							// finally, so a failed load cannot leave it on; any load exception is
							// swallowed and treated as no workspace.
							ChartTemplate.TemplateConversionFromChart2ToRegularChartDX = true;
							globalWorkspace = GlobalWorkspace.LoadFromFile(fileName);
						}
						catch { globalWorkspace = null; }
						finally { ChartTemplate.TemplateConversionFromChart2ToRegularChartDX = false; }
					}

					if (globalWorkspace == null)
						return;

					//verifico se almeno una finestra del workspace contiene un grafico
					var hasCharts = false;
					// Stops at the first window that holds a non-null chart; windows with no chart
					// collection are skipped, and a workspace without any chart is not re-saved.
					foreach (var m in globalWorkspace.MainWindows)
					{
						if (m.Value?.ChartsDX is null)
							continue;

						foreach (var c in m.Value.ChartsDX)
							if (c.Value != null)
								hasCharts = true;

						if (!hasCharts)
							continue;
						break;
					}

					if (!hasCharts)
						return;

					// The user picks the destination in a separate dialog, so the loaded file is
					// overwritten only if it is chosen again here.
					var saveFileName = beeUI.Globals.SaveDialog("Archivio pannello file",
						brameDorFolders.workspaceFolder,
						brameDorFilesExtensions.Workspace);
					if (string.IsNullOrEmpty(saveFileName))
						return;

					globalWorkspace.SaveToFile(saveFileName);
				}
				catch (Exception ex)
				{
					// Any failure while picking, loading or saving is logged rather than shown,
					// and the command then just ends.
					Logger.Main.Error(ex);
				}
			}

			internal void SaveAllFormsLayout()
			{
				// Copies the registered forms into a list first, so the loop works on a fixed set
				// even if the dictionary changes while layouts are saved.
				var forms = new List<MainRibbonForm>(MainRibbonForm.FormRefCounts.Keys);
				foreach (var formSimulatePas in forms)
				{
					// IsLoaded is raised around the refresh and save and then cleared, which
					// leaves it false after the call even if it was true before.
					formSimulatePas.IsLoaded = true;
					formSimulatePas.RefreshDockContainers();
					GlobalWorkspace.SaveFormLayout(formSimulatePas);
					formSimulatePas.IsLoaded = false;
				}
			}

			internal void OnGlobalLayoutClick(object p, EventArgs e)
			{
				using (var form = new FormGlobalLayout())
				{
					form.ShowDialog();
				}
			}



			internal void OnQatCustomizeDialogShown(object p, QatCustomizeDialogEventArgs e)
			{
				// Turns off glass only when the shown dialog is a QatCustomizeDialog; any other
				// dialog type is left unchanged.
				QatCustomizeDialog dialog = e.Dialog as QatCustomizeDialog;
				if (dialog != null)
					dialog.EnableGlass = false;
			}

		}
	}
}
