/*
 * Imports price series from semicolon-separated text and saves them as bar series files in folders
 * under the user's application data directory. Both import methods skip blank or rejected content,
 * treat the first line as a header and build bars whose open, high, low and close all equal one
 * parsed value, with zero volume. One method parses each row into an ImportKey and writes a single
 * file. The other reads rows as repeating name, date and value triples and writes one file per
 * name. The remaining helpers assign a value or format a message only when their two key arguments
 * match.
 */
using calneVo;
using DataFeed;
using IxroLio.Portfolio.Views;
using PortfolioCharts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using IxroLio.Portfolio.Resources.Controls;

namespace IxroLio.Portfolio.Import
{
	public static partial class GallalorImport
	{
		/// <summary>
		/// The header columns go to ImportKey.ParseKey with every later row, and rows it rejects
		/// with null are dropped. The method returns without writing anything when no key survives,
		/// and it sorts the kept keys before building bars, so bar order follows ImportKey's
		/// comparison.
		/// </summary>
		private static void ImportSeriesFromText(string content)
		{
			if (CorrelationSettingsControl.IsNullOrEmptyString<string>(content, 22, '@'))
			{
				return;
			}
			if (!SimulationOptions.CanResumeFile<string>(content, 1021, 985))
			{
				return;
			}
			// Data rows start at index 1, because index 0 holds the header.
			string[] array = PayoffChartForm.ProcessText<string>(content, '͒', 782).Split(new string[]
			{
				PortfolioChartControl3.GetNewLineText(538, 'ȅ')
			}, StringSplitOptions.None);
			if (array == null || array.Length < 1)
			{
				return;
			}
			List<string> list = new List<string>(array[0].Split(new char[]
			{
				';'
			}));
			if (list == null || list.Count < 1)
			{
				return;
			}
			List<ImportKey> list2 = new List<ImportKey>();
			for (int i = 1; i < array.Length; i++)
			{
				ImportKey key = ImportKey.ParseKey(array[i], list);
				if (key != null)
				{
					list2.Add(key);
				}
			}
			if (list2.Count < 1)
			{
				return;
			}
			list2.Sort();
			BarSerie serie = new BarSerie();
			using (List<ImportKey>.Enumerator enumerator = list2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ImportKey current = enumerator.Current;
					if (current == null)
					{
						continue;
					}
					// A key becomes a bar only if CheckPrice accepts its score and its date is
					// neither DateTime.MinValue nor DateTime.MaxValue.
					if (JsonNetSerializer.CheckPrice(current.Score, 867, 843))
					{
						if (!(current.KeyDate == DateTime.MinValue))
						{
							if (!(current.KeyDate == DateTime.MaxValue))
							{
								BarInterface item = new Bar(current.KeyDate, current.Score, current.Score, current.Score, current.Score, 0.0);
								PortfolioRecord.AppendBar<BarInterface, BarSerieInterface>(serie, item, 936, 922);
							}
						}
					}
				}
			}
			// CreateDirectory does nothing when the folder already exists, so repeated imports can
			// write into the same folder.
			string iniFile = Path.Combine(UserFolders.AppData, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(10, 692731227, null, 2));
			Directory.CreateDirectory(iniFile);
			string text = Path.Combine(iniFile, HedgeHistoryPanel.DecodeString(null, 7, 1728779703, '\\'));
			serie.SaveToFile(text);
		}

		/// <summary>
		/// Bars are grouped by the name field, and each group is written to a file named after it.
		/// num is the number of whole triples the header holds. For example, 7 header columns give
		/// 2, and the extra column is ignored.
		/// </summary>
		private static void ImportGroupedSeries(string content)
		{
			if (CorrelationSettingsControl.IsNullOrEmptyString<string>(content, 721, 'ʇ'))
			{
				return;
			}
			if (!SimulationOptions.CanResumeFile<string>(content, 835, 871))
			{
				return;
			}
			string[] array = PayoffChartForm.ProcessText<string>(content, 'ʋ', 727).Split(new string[]
			{
				PortfolioChartControl3.GetNewLineText(247, 'è')
			}, StringSplitOptions.None);
			if (array == null || array.Length < 1)
			{
				return;
			}
			List<string> list = new List<string>(array[0].Split(new char[]
			{
				';'
			}));
			if (list == null || list.Count < 1)
			{
				return;
			}
			int num = list.Count / 3;
			Dictionary<string, List<DataFeed.Bar>> dictionary = new Dictionary<string, List<DataFeed.Bar>>();
			for (int i = 1; i < array.Length; i++)
			{
				string[] array2 = array[i].Split(new char[]
				{
					';'
				});
				if (array2 != null && array2.Length >= 1)
				{
					int num2 = array2.Length / 3;
					// A row's triple count is checked against the header's count through PickBound
					// before the loop, which bounds how many triples are read from that row.
					num2 = HistogramSettingsView.PickBound(num2, num, 'ɲ', 599);
					for (int j = 0; j < num2; j++)
					{
						// Triple j uses fields j*3 to j*3+2. For j = 1 those are fields 3, 4 and
						// 5. A triple with an empty name, date or value is skipped.
						string text = PortfolioHistoryForm.NormalizeField<string>(array2[j * 3], 941, 932);
						if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(text, 979, '΅'))
						{
							string text2 = PortfolioHistoryForm.NormalizeField<string>(array2[j * 3 + 1], 220, 213);
							if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(text2, 454, 'Ɛ'))
							{
								string text3 = PortfolioHistoryForm.NormalizeField<string>(array2[j * 3 + 2], 622, 615);
								if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(text3, 256, 'Ŗ'))
								{
									DateTime time = default(DateTime);
									if (PortfolioPanel.TryParseDate<string, string, IFormatProvider>(text2, ctlViewHistoryMesh.ResolveCachedText(6, 1365469860, typeof(StrategyPartControl.CellLoadHandler)), PortfolioHistoryControl.GetInvariantCulture('Ǜ', 'Ǔ'), DateTimeStyles.None, ref time, 144, 130))
									{
										// When the value contains a comma, one string is removed
										// and the commas become dots, so that the
										// invariant-culture parse below reads the comma as a
										// decimal point.
										if (CashFlowSettingsControl.IndexOfText<string>(text3, ',', 851, 775) >= 0)
										{
											text3 = PortfolioLegColorsControl.ReplaceText<string>(ControlDockHelper.ReplaceString<string, string, string>(text3, HedgeSettingsPanel.DecryptString(1272593760, 7, typeof(StrategyPartControl.WorkflowGridPanel.ItemHolderC)), string.Empty, 479, 395), ',', '.', 217, 252);
										}
										double settle = 0.0;
										if (CorrelationSettingsControl.TryParseNumber<string, IFormatProvider>(text3, NumberStyles.Any, PortfolioHistoryControl.GetInvariantCulture('Ƥ', 'Ƭ'), ref settle, 695, 752))
										{
											DataFeed.Bar bar = new DataFeed.Bar(time, settle, settle, settle, settle, 0.0);
											List<DataFeed.Bar> list2 = null;
											// The first occurrence of a name creates its list, and
											// later triples with that name append to it.
											if (dictionary.ContainsKey(text))
											{
												if (!dictionary.TryGetValue(text, out list2))
												{
													list2 = new List<DataFeed.Bar>();
													dictionary.Remove(text);
													dictionary.Add(text, list2);
												}
											}
											else
											{
												list2 = new List<DataFeed.Bar>();
												dictionary.Add(text, list2);
											}
											if (list2 != null)
											{
												list2.Add(bar);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			string iniFile = Path.Combine(UserFolders.AppData, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(5, 692731229, null, 4));
			Directory.CreateDirectory(iniFile);
			using (Dictionary<string, List<DataFeed.Bar>>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, List<DataFeed.Bar>> keyValuePair = enumerator.Current;
					if (!string.IsNullOrEmpty(keyValuePair.Key) && keyValuePair.Value != null)
					{
						// Bars are sorted per group before they are saved, because rows can list
						// dates in any order.
						keyValuePair.Value.Sort();
						BarSerie barSerie = new BarSerie();
						barSerie.SetFromList(keyValuePair.Value);
						string fileName = Path.Combine(iniFile, keyValuePair.Key);
						// Names that resolve outside the output folder, such as one containing
						// "..\", are skipped.
						if (!IsInsideFolder(iniFile, fileName))
						{
							continue;
						}
						barSerie.SaveToFile(fileName);
					}
				}
			}
		}

		/// <summary>
		/// A trailing separator is added to the folder path so that a sibling folder such as
		/// "C:\data2" does not count as a match for "C:\data". The comparison ignores case.
		/// </summary>
		private static bool IsInsideFolder(string folder, string path)
		{
			string basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		[SecuritySafeCritical]
		static GallalorImport()
		{
			// Runs once, before the first use of any member of this class.
			SimulationOptions.RegisterResourceResolver();
		}

		[SecuritySafeCritical]
		internal static string FormatMessage<T0, T1, T2>(T2 format, T0 arg0, T1 arg1, int key, char seed) where T2 : class
		{
			// Returns null unless seed XOR key equals 119. For example, seed 'w' (119) with key 0
			// passes.
			if ((seed ^ key) - 119 != 0)
			{
				return null;
			}
			return string.Format(format as string, arg0, arg1);
		}

		[SecuritySafeCritical]
		internal static void ApplyBorderThickness<T0, T1>(T1 style, T0 thickness, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Thickness where T1 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
		{
			// Assigns the thickness only when key2 XOR key1 equals 21. For example, 16 and 5 pass.
			if ((key2 ^ key1) - 21 == 0)
			{
				style.BorderThickness = thickness;
			}
		}

		[SecuritySafeCritical]
		internal static void ApplyScaleConfigurator<T0, T1>(T0 axis, T1 configurator, char key1, int key2) where T0 : Nevron.Chart.NAxisBase where T1 : Nevron.Chart.NScaleConfigurator
		{
			// Assigns the configurator only when key2 XOR key1 equals 96. For example, key1 '`'
			// (96) with key2 0 passes.
			if ((key2 ^ key1) - 96 == 0)
			{
				axis.ScaleConfigurator = configurator;
			}
		}
	}
}
