/*
 * Static wrappers that each read a property, set a value or make one call on the panel's strategy,
 * controls, grid, stream, style settings or file system, so callers reach them through a uniform
 * static signature. Most methods ignore their trailing key and check arguments. Only
 * GetUnderlyingMetric and CheckPathExists combine them by XOR to choose what to return. No state
 * is kept between calls.
 */
#region Using directives

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using calneVo;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;

#endregion

namespace GammaScalpingControls
{
	internal sealed partial class GammaScalpingPanel : AbstractPartControl
	{
		internal sealed partial class AssemblyResolver
		{
			internal static StrategyContext GetStrategy<T0>(T0 control, char key, short check) where T0 : AbstractPartControl
			{
				return control.Strategy;
			}

			internal static Underlying GetMainUnderlying<T0>(T0 context, short key, int check) where T0 : StrategyContext
			{
				return context.UserDefinedMainUnderlying;
			}

			internal static UnderlyingFuture CreateUnderlyingFuture<T0>(T0 selection, char key, int check) where T0 : SymbolSelection
			{
				return UnderlyingFuture.CreateFuture(selection);
			}

			internal static Assembly GetRequestingAssembly<T0>(T0 args, int key, char check) where T0 : ResolveEventArgs
			{
				return args.RequestingAssembly;
			}

			internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int key, char check) where T0 : Stream
			{
				stream.Write(buffer, offset, count);
			}

			internal static MetroColorGeneratorParameters GetMetroColorParameters(short key, char check)
			{
				return StyleManager.MetroColorGeneratorParameters;
			}

			internal static void SetSelectedIndex<T0>(T0 control, int index, int key, short check) where T0 : ListControl
			{
				control.SelectedIndex = index;
			}

			internal static void SetChecked<T0>(T0 checkBox, bool isChecked, char key, short check) where T0 : CheckBoxX
			{
				checkBox.Checked = isChecked;
			}

			internal static double GetUnderlyingMetric<T0>(T0 status, short key, char check) where T0 : GammaScalpingStartStatus
			{
				// The selector is (key ^ check) - 99. For example, key ^ check = 99 gives 0 and
				// the price, 100 gives 1 and the historical volatility, and any other value falls
				// to the expected daily change.
				int selector = (key ^ check) - 99;

				switch (selector)
				{
					case 0:
						return status.UnderlyingPrice;
					case 1:
						return status.UnderlyingHistoricalVolatility;
					default:
						return status.UnderlyingExpectedDailyChange;
				}
			}

			internal static string FormatString<T0, T1>(T1 format, T0 argument, short key, short check) where T1 : class
			{
				// The cast through object throws InvalidCastException unless format is a string at
				// run time.
				return string.Format((string)(object)format, argument);
			}

			internal static string GetDocumentsFolderPath(char key, int check)
			{
				// The as cast yields null rather than throwing when the Documents value is not a
				// string.
				return (object)UserFolders.Documents as string;
			}

			internal static DirectoryInfo EnsureDirectory<T0>(T0 path, int key, int check) where T0 : class
			{
				// CreateDirectory also creates missing parent folders and returns the existing
				// directory without error when it is already there.
				return Directory.CreateDirectory((string)(object)path);
			}

			internal static bool CheckPathExists<T0>(T0 path, short key, short check) where T0 : class
			{
				// When key ^ check equals 61, only null or empty is tested and the file system is
				// not touched. Otherwise File.Exists answers, returning false for null, empty or
				// inaccessible paths.
				if ((key ^ check) - 61 == 0)
				{
					return string.IsNullOrEmpty((string)(object)path);
				}

				return File.Exists((string)(object)path);
			}

			internal static void ClearGridColumns<T0>(T0 columns, short key, int check) where T0 : GridColumnCollection
			{
				columns.Clear();
			}

			internal static GridCell GetEventGridCell<T0>(T0 args, short key, short check) where T0 : GridCellEventArgs
			{
				return args.GridCell;
			}

			internal static long GetWaitCycle<T0>(T0 strategy, char key, char check) where T0 : galdaLio.GammaScalping
			{
				return strategy.WaitCycle;
			}
		}
	}
}
