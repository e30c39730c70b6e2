/*
 * Rebuilds a chart control from saved workspace data, and supplies small generic helpers that set
 * or read one property on DotNetBar menu items, SuperGrid cells, styles, rows and columns, and on
 * symbol and security objects. Restoring returns null instead of throwing when the data is null,
 * the symbol compares equal to null, or no data feed is found. Otherwise the saved symbol and
 * strike step are passed to the constructor along with the image folder.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace IxroLio.Tools
{
	public partial class DpdChartControl : UserControl
	{
		/// <summary>
		/// Each failure path returns null, so callers must check the result before placing the
		/// control on a form.
		/// </summary>
		public static DpdChartControl CreateFromWorkspaceData(DpdWorkspaceData data, string imageFolder)
		{
			if (data == null)
			{
				return null;
			}
			if (CtlAnalysisChartSettingsAxis.AreSymbolsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(data.Symbol, null, 'ĸ', 353))
			{
				return null;
			}
			// The feed is chosen from the saved symbol, and the as cast treats a result that is
			// not an IDataFeed as missing.
			IDataFeed dataFeed = frmVolatilityCalculator.GetDataFeed<DataFeed.SymbolSelection>(data.Symbol, 827, 893) as IDataFeed;
			if (dataFeed == null)
			{
				return null;
			}
			return new DpdChartControl(dataFeed, data.Symbol, data.StrikeStep, imageFolder);
		}

		[SecuritySafeCritical]
		static DpdChartControl()
		{
			// Runs once, before the first instance is created or any static member is used, so the
			// premium entry list is ready before any chart is built.
			PremiumIntelligenceUi.PremiumEntryList.EnsureInitialized();
		}

		[SecuritySafeCritical]
		internal static void SetItemName<T0, T1>(T1 d, T0 e, short m, int x) where T0 : class where T1 : BaseItem
		{
			// Casting through object means a non-string argument throws InvalidCastException,
			// while null sets the name to null.
			d.Name = (string)(object)e;
		}

		[SecuritySafeCritical]
		internal static void AddSubItems<T0>(T0 d, BaseItem[] e, int m, int x) where T0 : SubItemsCollection
		{
			d.AddRange(e);
		}

		[SecuritySafeCritical]
		internal static void SetFormattedValue<T0, T1>(T0 d, T1 e, int m, char x) where T0 : GridGetCellFormattedValueEventArgs where T1 : class
		{
			d.FormattedValue = (string)(object)e;
		}

		[SecuritySafeCritical]
		internal static void SetBackgroundColor2<T0>(T0 d, Color e, char m, char x) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
		{
			d.Color2 = e;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.Style.TreeButtonVisualStyle GetSquareTreeButtonStyle<T0>(T0 d, char e, int m) where T0 : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
		{
			// Returns null rather than throwing if the style is not a TreeButtonVisualStyle.
			return d.SquareTreeButtonStyle as DevComponents.DotNetBar.SuperGrid.Style.TreeButtonVisualStyle;
		}

		[SecuritySafeCritical]
		internal static void SetWatermarkText<T0, T1>(T1 d, T0 e, short m, int x) where T0 : class where T1 : GridGroupByRow
		{
			d.WatermarkText = (string)(object)e;
		}

		[SecuritySafeCritical]
		internal static void SetHeaderText<T0, T1>(T1 d, T0 e, short m, char x) where T0 : class where T1 : GridColumn
		{
			d.HeaderText = (string)(object)e;
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.ScrollEventArgs GetScrollEventArgs<T0>(T0 d, int e, short m) where T0 : GridScrollEventArgs
		{
			return d.ScrollEventArgs;
		}

		[SecuritySafeCritical]
		internal static int CompareRealtime<T0, T1>(T1 d, T0 e, short m, int x) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
		{
			return d.CompareForRealtime(e);
		}

		[SecuritySafeCritical]
		internal static SecurityType GetSecurityType<T0>(T0 d, char e, short m) where T0 : galdaLio.Security
		{
			return d.SecurityType;
		}
	}
}
