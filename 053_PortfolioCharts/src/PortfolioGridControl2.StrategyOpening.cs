/*
 * Handles the strategy actions of the grid's context menu: opening a strategy already held in
 * portfolioData.Strategies, saving a copy of one under a free file name, copying a strategy file
 * into Global.strategyFolder, and showing the settings dialog. Each click handler takes the
 * selected items from exportState.Items and clears the menu context. It then sends each item to
 * OpenStrategy, SaveStrategyAs or LoadStrategyFile, depending on whether the item carries a
 * StrategyContext or only a label path. Both copy paths pick a free name with the same numbering
 * loop and end by firing GlobalEvents.FireOnOpenStrategy on the new file. Exceptions raised inside
 * those workers are caught and logged there, so they do not stop the handler's loop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Underlyings;
using beeUI;

using DevComponents.DotNetBar;

using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	sealed internal partial class PortfolioGridControl2 : AbstractPartControl
	{
		#region *** OpenStrategy ***
		/// <summary>
		/// Finds the dictionary key whose value is m and raises the open event with that key and no
		/// owner form. A strategy that is not found in portfolioData.Strategies is logged with its
		/// file name instead of being opened.
		/// </summary>
		private void OpenStrategy(StrategyContext m)
		{
			try
			{
				if(m == null)
					return;

				string sStrategyKey = string.Empty;
				// The search runs over a copy of portfolioData.Strategies, so the loop never
				// enumerates the shared dictionary itself. The first entry whose value compares
				// equal to m with == wins.
				Dictionary<string, StrategyContext> strategies = new Dictionary<string, StrategyContext>(portfolioData.Strategies);
				foreach(KeyValuePair<string, StrategyContext> pair in strategies)
				{
					if(pair.Value == m)
					{
						sStrategyKey = pair.Key;
						break;
					}
				}

				// sStrategyKey is still empty when no entry matched, which is the case tested
				// here.
				if(BloombergStrategyImporter2.IsBlankText<string>(sStrategyKey, 679, 'ʥ'))
				{
					LoggerHelper.LogFormat<Logger, object, string>(IxroLio.Portfolio.Resources.Controls.Simulation.GetLogger('ɼ', 518), PortfolioChartControl2.DecodeText(7, 975719043, null), KeyHelpers.GetStrategyFileName<StrategyContext>(m, 716, 'ʸ'), 'H', 120);
					return;
				}

				GlobalEvents.FireOnOpenStrategy(null, sStrategyKey, true);
			}
			catch(System.Exception Ex)
			{
				Logger.Iceberg.Error(Ex);
			}
		}
		#endregion

		#region *** SaveStrategyAs ***
		/// <summary>
		/// Writes a copy of m to a new file in Global.strategyFolder and opens that file, while m
		/// keeps its own name and ID. The base name is m's file name if it has one. Otherwise it is
		/// the underlying's symbol, a separator and the current date, or a fixed prefix and the
		/// date when m has no underlying.
		/// </summary>
		private void SaveStrategyAs(StrategyContext m)
		{
			try
			{
				if(m == null)
					return;

				string sFileName = string.Empty;
				if(!BloombergStrategyImporter2.IsBlankText<string>(KeyHelpers.GetStrategyFileName<StrategyContext>(m, 926, 'Ϫ'), 976, 'ϒ'))
				{
					sFileName = KeyHelpers.GetStrategyFileName<StrategyContext>(m, 235, '\u009F');
				}
				else
				{
					DateTime dtNow;
					Underlying underlying = CastHelper.GetUnderlying<StrategyContext>(m, 227, 174);
					if(underlying != null)
					{
						string sSymbol		= IxroLio.Portfolio.Import.CsvImport.GetSymbol<Security>(underlying, 550, 563);
						string sSeparator	= IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196615, 1, 13, 5);
						dtNow				= IxroLio.Portfolio.Import.GallalorImport.GetNow('κ', 1017);
						sFileName			= IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Concat<string, string, string>(sSymbol, sSeparator, ControlHelper2.FormatDate<string>(ref dtNow, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375084181, null), 615, 521), 826, 885);
					}
					else
					{
						string sPrefix		= PortfolioTabView2.LookupString(1879561680, typeof(PortfolioChartControl2), 7, '\u00A0');
						dtNow				= IxroLio.Portfolio.Import.GallalorImport.GetNow('ʀ', 707);
						sFileName			= BloombergStrategyImporter.ConcatStrings<string, string>(sPrefix, ControlHelper2.FormatDate<string>(ref dtNow, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660889, 0, null), 754, 668), 38, 97);
					}
				}

				// The base name goes through CleanName and gets a suffix appended before the
				// numbering loop turns it into a full path.
				sFileName = BloombergStrategyImporter.ConcatStrings<string, string>(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.CleanName<string>(sFileName, 75, 0), IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196216, 4, 14, 13), 976, 919);

				#region *** Getting FileName ***
				// Tries candidates in order. Index 1 uses FileNameFormat with the base name alone,
				// and 2, 3 and so on use IndexedFileNameFormat with the index. The first full path
				// for which IsValidPath returns false is kept. For example, if the paths for
				// indexes 1 and 2 both pass IsValidPath, the file gets index 3.
				int iIndex = 1;
				while(true)
				{
					string sCandidate;
					if(iIndex == 1)
						sCandidate = ExecutionHelper.Format<object, string>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.FileNameFormat(), sFileName, 'Ï', 187);
					else
						sCandidate = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.Format<string, object, object>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.IndexedFileNameFormat(), iIndex.ToString(), sFileName, 'Ό', 'ϲ');

					sCandidate = IxroLio.Portfolio.Views.ctlViewHistoryMesh.CombinePath<string, string>(Global.strategyFolder, sCandidate, 'ǹ', 501);
					if(!HedgeSettingsForm.IsValidPath<string>(sCandidate, 930, 'ά'))
					{
						sFileName = sCandidate;
						break;
					}
					iIndex++;
				}
				#endregion

				IxroLio.Portfolio.Import.GallalorImportPhysical.LogInfo<Logger, object>(IxroLio.Portfolio.Resources.Controls.Simulation.GetLogger('D', 62), BloombergStrategyImporter.ConcatStrings<string, string>(PortfolioTabView2.LookupString(1879561666, typeof(BarSnapshot), 1, '\u008F'), sFileName, 667, 732), 477, 458);

				Guid idSource				= m.ID;
				string sStrategyNameSource	= m.Name;

				// The copy is saved under the new file's name and a fresh Guid, so the saved file
				// does not share m's ID. m's Name and ID are put back right after the save
				// returns, whether it succeeded or not.
				m.Name	= System.IO.Path.GetFileNameWithoutExtension(sFileName);
				m.ID	= Guid.NewGuid();
				bool bSaved = m.SaveToFile(sFileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);

				m.Name	= sStrategyNameSource;
				m.ID	= idSource;

				// On failure the error from LoadSave.GetLastException is logged and an error
				// dialog is shown, and no open event fires.
				if(!bSaved)
				{
					Logger.Iceberg.Error(ChartTextHelper.DecodeString(11, 141279732, 0), LoadSave.GetLastException());
					beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.SaveErrorCaption(), IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.SaveErrorText(), true, this);
					return;
				}

				// The open event is raised only when the control sits on a form.
				Form FParent = FindForm();
				if(FParent != null)
					GlobalEvents.FireOnOpenStrategy(FParent, sFileName, true);
			}
			catch(System.Exception Ex)
			{
				Logger.Iceberg.Error(Ex);
			}
		}
		#endregion

		#region *** LoadStrategyFile ***
		/// <summary>
		/// Copies the strategy file at path m into Global.strategyFolder under a free name. It then
		/// gives the copy its file name as its name and a new Guid, saves and closes it, and raises
		/// the open event on the copy. Blank paths and paths that fail IsValidPath are ignored.
		/// </summary>
		private void LoadStrategyFile(string m)
		{
			try
			{
				if(BloombergStrategyImporter2.IsBlankText<string>(m, 781, '̏'))
					return;

				if(!HedgeSettingsForm.IsValidPath<string>(m, 870, 'ͨ'))
					return;

				string sFileName = PortfolioSettingsControl4.GetCleanFileName<string>(m, 801, 793);
				sFileName = BloombergStrategyImporter.ConcatStrings<string, string>(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.CleanName<string>(sFileName, 750, 677), IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(634196218, 6, 4, 9), 163, 228);

				#region *** Getting FileName ***
				int iIndex = 1;
				while(true)
				{
					string sCandidate;
					if(iIndex == 1)
						sCandidate = ExecutionHelper.Format<object, string>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.FileNameFormat(), sFileName, 'Μ', 1000);
					else
						sCandidate = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.Format<string, object, object>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.IndexedFileNameFormat(), iIndex.ToString(), sFileName, 'Ό', 'ϲ');

					sCandidate = IxroLio.Portfolio.Views.ctlViewHistoryMesh.CombinePath<string, string>(Global.strategyFolder, sCandidate, 'ʷ', 699);
					if(!HedgeSettingsForm.IsValidPath<string>(sCandidate, 68, 'J'))
					{
						sFileName = sCandidate;
						break;
					}
					iIndex++;
				}
				#endregion

				IxroLio.Portfolio.Import.GallalorImportPhysical.LogInfo<Logger, object>(IxroLio.Portfolio.Resources.Controls.Simulation.GetLogger('Ρ', 987), BloombergStrategyImporter.ConcatStrings<string, string>(PortfolioTabView2.LookupString(1879561669, typeof(IxroLio.Portfolio.Properties.Resources), 6, '§'), sFileName, 38, 97), 743, 752);

				// The copy is made before anything is opened, so only the copy at sFileName is
				// opened and rewritten below, never the source at m.
				ChartPartControl2.CopyFile<string, string>(m, sFileName, true, 203, 241);

				// If opening fails, data is null and the file stays exactly as copied, but the
				// open event below still fires for it.
				StrategyContext data = StrategiesManagement.OpenStrategyFile(sFileName, false);
				if(data != null)
				{
					data.AbortDownloadData();

					#region CreateNewItem
					data.Name	= System.IO.Path.GetFileNameWithoutExtension(sFileName);
					data.ID		= Guid.NewGuid();

					data.SaveToFile(sFileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
					#endregion

					// The opened copy is closed before the open event fires for the same path.
					StrategiesManagement.CloseStrategyFile(data);
				}

				Form formParent = FindForm();
				if(formParent != null)
					GlobalEvents.FireOnOpenStrategy(formParent, sFileName, true);
			}
			catch(System.Exception Ex)
			{
				Logger.Iceberg.Error(Ex);
			}
		}
		#endregion

		#region *** HideTooltip ***
		/// <summary>
		/// Hides exportState.HelpTooltip and disposes the body image of strategyGrid's tooltip
		/// info. The image reference is then cleared, so the info holds no disposed image, and the
		/// tooltip is disabled.
		/// </summary>
		private void HideTooltip()
		{
			IxroLio.Portfolio.Import.GallalorImport.HideTooltip<SuperTooltip>(exportState.HelpTooltip, 613, 'Ȗ');
			object oTooltipInfo = RenameDialog2.GetSuperTooltipInfo<System.ComponentModel.IComponent, SuperTooltip>(exportState.HelpTooltip, strategyGrid, 371, 333);

			SuperTooltipInfo tooltipInfo = oTooltipInfo as SuperTooltipInfo;
			if(tooltipInfo != null && BloombergRatesRow.GetBodyImage<SuperTooltipInfo>(tooltipInfo, 'ζ', 917) != null)
			{
				BloombergRatesRow.GetBodyImage<SuperTooltipInfo>(tooltipInfo, '3', 16).Dispose();
				tooltipInfo.BodyImage = null;
			}

			exportState.HelpTooltip.Enabled = false;
		}
		#endregion

		#region *** OnRemoveSelectedClick ***
		private void OnRemoveSelectedClick(object sender, EventArgs e)
		{
			// The selection is read before ClearMenuContext runs, so the loop works on the
			// list as it stood when the click happened.
			List<SuspendedStrategyPair> items = exportState.Items;
			ClearMenuContext();

			if(items == null)
				return;

			foreach(SuspendedStrategyPair item in items)
			{
				if(item == null)
					continue;

				// Items with a context are opened through the dictionary lookup. An item with only
				// a label is treated as a file path and opened directly, but only if it passes the
				// blank and IsValidPath checks and a parent form is found.
				if(item.GetContext() != null)
				{
					OpenStrategy(item.GetContext());
					continue;
				}

				if(BloombergStrategyImporter2.IsBlankText<string>(item.Label, 635, 'ɹ'))
					continue;

				if(!HedgeSettingsForm.IsValidPath<string>(item.Label, 4, '\n'))
					continue;

				object formParent = PortfolioSettingsControl4.FindParentForm<Control>(this, 'S', 113);
				if(formParent != null)
					PortfolioGridControl.FireOpenStrategy<string, object>(formParent, item.Label, true, 952, 978);
			}
		}
		#endregion

		#region *** OnSaveSelectedClick ***
		private void OnSaveSelectedClick(object sender, EventArgs e)
		{
			List<SuspendedStrategyPair> items = exportState.Items;
			ClearMenuContext();

			if(items == null)
				return;

			foreach(SuspendedStrategyPair item in items)
			{
				if(item == null)
					continue;

				// Items with a context are saved as a copy, and items with only a label go to
				// LoadStrategyFile as a file path.
				if(item.GetContext() != null)
					SaveStrategyAs(item.GetContext());
				else
					LoadStrategyFile(item.Label);
			}
		}
		#endregion

		#region *** OnEditSettingsClick ***
		private void OnEditSettingsClick(object sender, EventArgs e)
		{
			List<SuspendedStrategyPair> items = exportState.Items;
			ClearMenuContext();

			if(items == null)
				return;

			foreach(SuspendedStrategyPair item in items)
			{
				StrategyContext strategy = item != null ? item.GetContext() : null;
				if(strategy == null)
					continue;

				// Only the first item with a context gets a settings dialog: the return ends the
				// loop once it closes, and the using block disposes the form.
				using(IxroLio.Strategy.Forms.Settings.frmStrategySettings frmSettings = new IxroLio.Strategy.Forms.Settings.frmStrategySettings(item.GetContext()))
				{
					PortfolioChartControl2.ShowFormDialog<Form>(frmSettings, 'ɴ', 'ȏ');
					return;
				}
			}
		}
		#endregion
	}
}
