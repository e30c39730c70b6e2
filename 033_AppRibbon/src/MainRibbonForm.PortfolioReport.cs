/*
 * Builds a spreadsheet report of the strategies in one or more portfolio views.
 * ExportPortfolioReport checks the permission and asks the user for a scope. It then fills a row
 * list and a strategy-to-portfolio-name map through CollectDockedStrategies and CollectStrategies.
 * It writes a separator-delimited text file with a type-code row, a caption row and one row per
 * strategy, and hands it to an external converter in the Tools folder. From the moment the
 * temporary file is created, any outcome other than an opened workbook ends with an error dialog.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Splits the fields in the temporary file and is also passed to the converter as its third
        /// argument, so both sides split on the same character.
        /// </summary>
        private const char ReportSeparator = '§';

		private void ExportPortfolioReport()
		{
			try
			{
				if (!calneVo.UserInfo.HasPermission(UserPermissions.PortfolioReport))
				{
					return;
				}
				ctlIxroLioPortfolio strategiesPortfolio = GetPortfolio();
				if (strategiesPortfolio == null)
				{
					return;
				}
				// Any result other than 100, 101 or 102 ends the export without a message.
				int num = beeDialogs.ShowTaskDialog("Price Matrix", "Basket", new string[]
				{
					"Default basket",
					"Selected strategies",
					"All strategies"
				}, null, "Label", "Additional events", false, "Error durò caricamento eventi");
				// The list fixes the row order, and the dictionary supplies each row's first
				// column, the portfolio name. CollectStrategies fills both together, so every list
				// entry has a key here and the lookup while writing rows finds it.
				ConcurrentDictionary<SuspendedStrategyData, string> concurrentDictionary = new ConcurrentDictionary<SuspendedStrategyData, string>();
				List<SuspendedStrategyData> list = new List<SuspendedStrategyData>();
				switch (num)
				{
				case 100:
					if (strategiesPortfolio.Portfolio != null && strategiesPortfolio.Portfolio.Strategies != null)
					{
						string portfolioName = strategiesPortfolio.Portfolio.Name;
						if (string.IsNullOrEmpty(portfolioName))
						{
							// An unnamed portfolio takes the caption of the dock item hosting this
							// control. If no such item is found, the name stays null or empty.
							DockContainerItem dockItem = FindDockContainerItem(strategiesPortfolio) as DockContainerItem;
							if (dockItem != null)
							{
								portfolioName = dockItem.Text;
							}
						}
						CollectStrategies(strategiesPortfolio.Portfolio, portfolioName, list, concurrentDictionary);
					}
					break;
				case 101:
					CollectDockedStrategies(this, list, concurrentDictionary);
					break;
				case 102:
					// Forms are scanned in the dictionary's key order. A strategy object met more
					// than once keeps the last portfolio name given to it.
					foreach (MainRibbonForm form in InstanceCounts.Keys)
					{
						CollectDockedStrategies(form, list, concurrentDictionary);
					}
					break;
				default:
					return;
				}
				// When nothing was collected, no file is written and no message is shown.
				if (concurrentDictionary.Count < 1 || list.Count < 1)
				{
					return;
				}
				string fileName = "PortfolioReport" + DateTime.Now.ToString("_yyyy_MM_dd__HH_mm_ss") + ".xlsx";
				string reportPath = string.Format("{0}\\{1}", IxroLio.UI.Global.exportFolder, fileName);
				if (string.IsNullOrEmpty(reportPath))
				{
					return;
				}
				try
				{
					// One property list drives the type row, the caption row and every data row,
					// so columns line up by position.
					List<Tuple<object, string>> properties = StrategyContext.GetAvailableProperties();
					StringBuilder stringBuilder = new StringBuilder();
					SuspendedStrategyData first = list[0];
					if (first == null)
					{
						return;
					}
					// The type row holds one code per column: S for the portfolio column, F for
					// numeric properties, and D, B or S for the others. These last codes are
					// judged only from the first strategy's value.
					stringBuilder.Append('S');
					foreach (Tuple<object, string> property in properties)
					{
						stringBuilder.Append(ReportSeparator);
						StrategyContext.Properties key = (StrategyContext.Properties)property.Item1;
						if (StrategyContext.NumericProperties.Contains(key))
						{
							stringBuilder.Append('F');
							continue;
						}
						object value = first.Properties[key];
						if (value is DateTime)
						{
							stringBuilder.Append('D');
						}
						else if (value is bool)
						{
							stringBuilder.Append('B');
						}
						else
						{
							stringBuilder.Append('S');
						}
					}
					stringBuilder.AppendLine();
					stringBuilder.Append("Portfolio");
					foreach (Tuple<object, string> property in properties)
					{
						string caption = property.Item2;
						// Line breaks become spaces so the caption row stays on one line.
						// Replacing \r\n first turns it into one space, not two.
						caption = caption.Replace("\r\n", " ");
						caption = caption.Replace("\n", " ");
						stringBuilder.Append(ReportSeparator).Append(caption);
					}
					stringBuilder.AppendLine();
					foreach (SuspendedStrategyData item in list)
					{
						if (item == null)
						{
							continue;
						}
						stringBuilder.Append(concurrentDictionary[item]);
						foreach (Tuple<object, string> property in properties)
						{
							stringBuilder.Append(ReportSeparator);
							StrategyContext.Properties key = (StrategyContext.Properties)property.Item1;
							if (StrategyContext.NumericProperties.Contains(key))
							{
								double number = Convert.ToDouble(item.Properties[key]);
								stringBuilder.Append(number.ToString(CultureInfo.InvariantCulture));
								continue;
							}
							object value = item.Properties[key];
							if (value is DateTime dateTime)
							{
								// Dates use a fixed pattern, with milliseconds after a colon,
								// whatever the user's culture.
								stringBuilder.Append(dateTime.ToString("yyyyMMdd HH:mm:ss:fff"));
							}
							else if (value is bool flag)
							{
								stringBuilder.Append(flag.ToString());
							}
							else
							{
								// Values that are not numbers, dates or booleans use the
								// strategy's preformatted text.
								stringBuilder.Append(item.FormattedProperties[key]);
							}
						}
						stringBuilder.AppendLine();
					}
					// Everything below runs inside the try whose finally deletes the temporary
					// file and shows the error. The early returns that follow therefore still
					// reach that finally.
					string tempFile = Path.GetTempFileName();
					bool opened = false;
					try
					{
						try
						{
							if (File.Exists(tempFile))
							{
								File.Delete(tempFile);
							}
							File.WriteAllText(tempFile, stringBuilder.ToString());
							// The converter is looked up beside the entry assembly. If it is
							// missing, the method returns and the finally reports failure.
							string converterPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Tools", "ReportConverter.exe");
							if (!File.Exists(converterPath))
							{
								return;
							}
							// Each argument is quoted so paths containing spaces stay whole.
							string arguments = string.Format("\"{0}\" \"{1}\" \"{2}\"", tempFile, reportPath, ReportSeparator);
							Process process = Process.Start(converterPath, arguments);
							if (process == null)
							{
								return;
							}
							// The wait is capped at 30 seconds, so a stalled converter does not
							// block the user interface indefinitely; one still running then is
							// stopped, so ExitCode can be read.
							if (!process.WaitForExit(30000))
							{
								process.Kill();
								process.WaitForExit();
							}
							// Success needs both a zero exit code and an existing output file.
							// Only then is the error dialog suppressed.
							if (process.ExitCode == 0 && File.Exists(reportPath))
							{
								opened = true;
								Process.Start(reportPath);
							}
						}
						catch (Exception ex)
						{
							// The exception is logged, and because opened is still false, the
							// finally also shows the error dialog.
							Logger.Iceberg.Error(ex);
						}
					}
					finally
					{
						if (File.Exists(tempFile))
						{
							File.Delete(tempFile);
						}
						if (!opened)
						{
							beeDialogs.ShowTaskError("Portfolio report", "The portfolio report could not be created.", true, null);
						}
					}
				}
				catch (Exception ex)
				{
					// Failures while building the text are only logged, with no dialog for the
					// user.
					Logger.Iceberg.Error(ex);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Walks every dock item of the given form that hosts a portfolio control with a strategy
		/// collection. Each portfolio is named by its own name, or by the dock item's text when
		/// that name is empty.
		/// </summary>
		private void CollectDockedStrategies(MainRibbonForm form, List<SuspendedStrategyData> list, ConcurrentDictionary<SuspendedStrategyData, string> names)
		{
			foreach (DockContainerItem dockItem in form.GetDockItems())
			{
				if (dockItem == null)
				{
					continue;
				}
				ctlIxroLioPortfolio portfolioControl = FindDockContainerControl(dockItem) as ctlIxroLioPortfolio;
				if (portfolioControl == null || portfolioControl.Portfolio == null || portfolioControl.Portfolio.Strategies == null)
				{
					continue;
				}
				string portfolioName = portfolioControl.Portfolio.Name;
				if (string.IsNullOrEmpty(portfolioName))
				{
					portfolioName = dockItem.Text;
				}
				CollectStrategies(portfolioControl.Portfolio, portfolioName, list, names);
			}
		}

		/// <summary>
		/// Appends the portfolio's open strategies, snapshotted by GetSuspendedData, and then its
		/// suspended ones, mapping each to portfolioName. Null or closed strategies and null
		/// snapshots are skipped.
		/// </summary>
		private static void CollectStrategies(PortfolioData portfolio, string portfolioName, List<SuspendedStrategyData> list, ConcurrentDictionary<SuspendedStrategyData, string> names)
		{
			foreach (KeyValuePair<string, StrategyContext> keyValuePair in portfolio.Strategies)
			{
				if (keyValuePair.Value == null || keyValuePair.Value.IsClosed)
				{
					continue;
				}
				SuspendedStrategyData data = keyValuePair.Value.GetSuspendedData();
				if (data == null)
				{
					continue;
				}
				list.Add(data);
				// AddOrUpdate overwrites an existing name. An object added twice therefore appears
				// twice in the list, and both rows show the last name.
				names.AddOrUpdate(data, portfolioName, (SuspendedStrategyData key, string existing) => portfolioName);
			}
			foreach (KeyValuePair<string, SuspendedStrategyData> keyValuePair in portfolio.SuspendedStrategies)
			{
				// Suspended entries are not checked for IsClosed; only null entries are skipped.
				if (keyValuePair.Value == null)
				{
					continue;
				}
				list.Add(keyValuePair.Value);
				names.AddOrUpdate(keyValuePair.Value, portfolioName, (SuspendedStrategyData key, string existing) => portfolioName);
			}
		}
	}
}
