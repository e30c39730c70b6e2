/*
 * Exports GridData by writing it to a uniquely named temporary file, running a converter
 * executable found next to the loaded assembly on that file, and then opening the result at
 * ExportPath. Each step checks its outcome, and on failure it shows an error and returns early.
 * The finally block runs on every exit path, including those early returns and exceptions, and
 * deletes the temporary file and any file named by a MeasureLabels value.
 */
using galdaLio;
using IxroLio.Portfolio.Views;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class PayoffAnalysisControl : UserControl
	{
		private sealed partial class ExportJob
		{
			internal void Run()
			{
				// Assigned before the try block so that the finally block can read it even when
				// building the path throws.
				string tempFile = string.Empty;
				try
				{
					tempFile = JsonRestSerializer.CombinePaths<string, string, string>(ctlCashFlowByExpiryHistogram.GetText(216, 240), frmHedgeSettings.GetText(634196865, 6, 1, 13), ctlGreeksHistogram.GetText(7, 205945211, 3), 'Ə', 411);
					PortfolioGridControl.EnsureFolder<string>(tempFile, 'ƾ', 507);
					// The folder is kept here because tempFile is then reassigned from the folder
					// to the full file path.
					string folder = tempFile;
					string nameFormat = ctlGreeksHistogram.GetText(3, 141280553, 6);
					// A fresh Guid is formatted into the file name, so each run writes its own
					// temporary file.
					Guid fileId = ChartLegendHelpers.NewGuid(293, 'ĥ');
					tempFile = FormControls.CombinePath<string, string>(folder, ExecutionHelper.Format<object, string>(nameFormat, TextDecoder.FormatGuid<string>(ref fileId, Import.DateFormatPattern(null, 0, 375084199, null), 760, 725), 'Ǡ', 404), 'ǳ', 511);

					if (HedgeSettingsForm.IsValidPath<string>(tempFile, 430, 'Ơ'))
					{
						PortfolioMarginsSettingsControl.DeleteFile<string>(tempFile, 81, 65);
					}

					PortfolioSettingsControl3.SaveExportToFile<string, StrategyEvaluatorSimpleGridExportData>(GridData, tempFile, 'ː', 751);
					HedgeSettingsForm2.Pause(500, 764, 'ˡ');

					// This check runs after the save and a 500 ms pause; if it fails, the
					// converter is never started.
					if (!HedgeSettingsForm.IsValidPath<string>(tempFile, 328, 'ņ'))
					{
						ctlCashFlowByExpiryHistogram.ShowError<IWin32Window, string, string>(ctlStrategiesQuickAlerts.GetOwnerWindow(), ctlGreeksHistogram.GetMessage(1085295104, null, 5, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType)), true, null, 'ʀ', 764);
						return;
					}

					// The converter is located relative to the directory of the assembly returned
					// by GetAssembly, not relative to the working directory.
					string exporterPath = JsonRestSerializer.CombinePaths<string, string, string>(PortfolioColorPanel.GetDirectory<string>(PortfolioSettingsControl2.GetLocation<Assembly>(CtlAnalysis.GetAssembly('Ϣ', 1019), 'È', 159), 'ł', 'ı'), LabelStyleSetter.GetText(424911826, 13L, 4), ctlCommitmentPieChart.DecodeString(1864660715, 7, null), 'ˮ', 762);
					if (!HedgeSettingsForm.IsValidPath<string>(exporterPath, 266, 'Ą'))
					{
						ctlCashFlowByExpiryHistogram.ShowError<IWin32Window, string, string>(ctlStrategiesQuickAlerts.GetOwnerWindow(), KeyHelpers.GetText(1, 9L, 8, 1133357664), true, null, '̧', 859);
						return;
					}

					// An earlier file at ExportPath is cleared first; otherwise the File.Exists
					// check below could accept leftover output from a previous run.
					if (HedgeSettingsForm.IsValidPath<string>(ExportPath, 338, 'Ŝ'))
					{
						PortfolioMarginsSettingsControl.DeleteFile<string>(ExportPath, 703, 687);
					}

					// The format receives tempFile as the first value and ExportPath as the
					// second, giving the converter its input and output paths.
					object arguments = ctlCashFlowByExpiryHistogram.FormatText<string, object, object>(PortfolioTabView2.LookupString(1879563736, typeof(ChartDashboardPart.LabelKey), 3, '\u00AD'), tempFile, ExportPath, 'ː', 'ʮ');
					object started = ctlGreeksHistogram.StartProcess<string, string>(exporterPath, (string)arguments, 410, 474);
					// A start result that is not a Process becomes null here, which the next check
					// logs and reports.
					Process process = started as Process;
					if (process == null)
					{
						OptionPanelState.LogError<zalneBex.Logger, object>(Simulation.GetLogger('\u00A0', 218), ctlCommitmentPieChart.DecodeString(1864660680, 0, null), 271, 358);
						ctlCashFlowByExpiryHistogram.ShowError<IWin32Window, string, string>(ctlStrategiesQuickAlerts.GetOwnerWindow(), LabelStyleSetter.GetText(424911835, 2L, 1), true, null, '̀', 828);
						return;
					}

					// Waits 30000 ms; a converter still running then is killed, so the exit code and
					// output checks always see a finished process.
					if (!RenameDialog2.WaitForProcessExit<Process>(process, 30000, 'X', '\u000B'))
					{
						process.Kill();
						process.WaitForExit();
					}
					// A nonzero exit code is logged and shown to the user, and the method returns
					// without opening the output.
					if (ctlStrategiesGrid.GetExitCode<Process>(process, 53, '\u0017') != 0)
					{
						Simulation.GetLogger('ϕ', 943).ErrorFormat(ctlGreeksHistogram.GetText(8, 205945213, 9), (object)process.ExitCode);
						beeUI.beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.GetOwnerWindow(), string.Format(KeyHelpers.GetText(8, 2L, 15, 1133357686), (object)process.ExitCode), true, (IWin32Window)null);
						return;
					}

					if (!File.Exists(ExportPath))
					{
						zalneBex.Logger.Iceberg.Error((object)PortfolioTabView2.LookupString(1879563732, typeof(BreakDownSettingsPanel), 1, 'å'));
						beeUI.beeDialogs.ShowTaskError(ctlStrategiesQuickAlerts.GetOwnerWindow(), Import.DateFormatPattern(null, 8, 375084203, null), true, (IWin32Window)null);
						return;
					}

					Process.Start(ExportPath);
				}
				finally
				{
					if (File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}

					// Each MeasureLabels value is treated as a file path, and only files that
					// exist are deleted.
					foreach (KeyValuePair<AnalysisMeasureType, string> label in MeasureLabels)
					{
						if (File.Exists(label.Value))
						{
							File.Delete(label.Value);
						}
					}
				}
			}
		}
	}
}
