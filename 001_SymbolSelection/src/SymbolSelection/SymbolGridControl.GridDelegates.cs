using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using BarChart.Resources;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
namespace SymbolSelection
{
	internal sealed partial class SymbolGridControl : UserControl
	{
		[Serializable]
		private sealed class GridDelegates
		{
			public static readonly GridDelegates Instance;

			public static EventHandler<GridFilterPopupOpeningEventArgs> FilterPopupOpeningHandler;

			public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;

			public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;

			public static EventHandler<GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;

			public static EventHandler<GridGetCellStyleEventArgs> CellStyleHandler;

			public static EventHandler PlainEventHandler;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter1;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter2;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter1;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter2;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter3;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter4;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter1;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter2;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter3;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter4;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter5;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter6;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter7;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter8;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter5;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter6;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter7;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter8;

			public static Func<UnderlyingGrid.PreloadedSymbolData, DateTime?> NullableDateGetter1;

			public static Func<UnderlyingGrid.PreloadedSymbolData, DateTime?> NullableDateGetter2;

			public static Func<UnderlyingGrid.PreloadedSymbolData, DateTime?> NullableDateGetter3;

			public static Func<UnderlyingGrid.PreloadedSymbolData, DateTime?> NullableDateGetter4;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter3;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter4;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter5;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter6;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter9;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter10;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter11;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter12;

			public static Func<UnderlyingGrid.PreloadedSymbolData, double> DoubleGetter1;

			public static Func<UnderlyingGrid.PreloadedSymbolData, double> DoubleGetter2;

			public static Func<UnderlyingGrid.PreloadedSymbolData, double> DoubleGetter3;

			public static Func<UnderlyingGrid.PreloadedSymbolData, double> DoubleGetter4;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter13;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter14;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter15;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter16;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter9;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter10;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter11;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter12;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter17;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter18;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter19;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter20;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter13;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter14;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter15;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter16;

			public static Func<UnderlyingGrid.PreloadedSymbolData, double> DoubleGetter5;

			public static Func<UnderlyingGrid.PreloadedSymbolData, double> DoubleGetter6;

			public static Func<UnderlyingGrid.PreloadedSymbolData, double> DoubleGetter7;

			public static Func<UnderlyingGrid.PreloadedSymbolData, double> DoubleGetter8;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter21;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter22;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter23;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter24;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter17;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter18;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter19;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter20;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter25;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter26;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter27;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter28;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter29;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter30;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter31;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter32;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter21;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter22;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter23;

			public static Func<UnderlyingGrid.PreloadedSymbolData, int> IntGetter24;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter7;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter8;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter9;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter10;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter11;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter12;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter13;

			public static Func<UnderlyingGrid.PreloadedSymbolData, bool> BoolGetter14;

			public static Func<UnderlyingGrid.PreloadedSymbolData, string> StringGetter33;

			[SecuritySafeCritical]
			static GridDelegates()
			{
				AssemblyResolver.AttachResourceResolver();
				Instance = new GridDelegates();
			}

			public GridDelegates()
			{
			}

			internal void OnFilterPopupOpening(object sender, GridFilterPopupOpeningEventArgs e)
			{
				SymbolSettingsControl.SetCancelFilterPopup<GridFilterPopupOpeningEventArgs>(e, true, 857, '\u0324');
			}

			internal void OnFilterPopupLoad(object sender, GridFilterPopupLoadEventArgs e)
			{
				BarChart.Resources.BarChart.SetCancel<GridFilterPopupLoadEventArgs>(e, true, 488, '\u01E5');
			}

			internal void OnFilterHelpOpening(object sender, GridFilterHelpOpeningEventArgs e)
			{
				SymbolPickerWindow.SetCancelHelp<GridFilterHelpOpeningEventArgs>(e, true, 340, 360);
			}

			internal void OnCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
			{
				AssemblyResolver.FormatGridCellValue<GridGetCellFormattedValueEventArgs>(e, 184, 188);
			}

			internal void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e)
			{
				BarChart.Resources.BarChart.ApplyCellStyle<GridGetCellStyleEventArgs>(e, 321, '\u0100');
			}

			internal void OpenSupportPage(object sender, EventArgs e)
			{
				string text = AssemblyResolver.CombinePaths(SymbolSettingsControl.GetDirectoryName(SymbolSettingsControl.GetAssemblyLocation<Assembly>(BarChart.Resources.BarChart.GetAssembly('ȡ', 'ɢ'), 295, '\u0136'), '\u0305', 865), SymbolPickerWindow.GetString2(null, 0, 1427520225), 181, '\u00B3');
				if (!LoginSettingsPanel.PathIsUsable(text, 'Ɏ', 516))
				{
					return;
				}
				string fileName = text;
				string arguments = string.Format(SymbolPickerWindow.GetString2(null, 7, 1427520202), UserInfo.EMail, UserInfo.Password);
				Process.Start(fileName, arguments);
			}

			internal bool GetHasOptions1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.HasOptions;
			}

			internal bool HasNoOwner(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Owner < 0;
			}

			internal string GetCategoryName1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CategoryName;
			}

			internal string GetCategoryName2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CategoryName;
			}

			internal string GetCategoryName3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CategoryName;
			}

			internal string GetCategoryName4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CategoryName;
			}

			internal int GetCategoryID1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CategoryID;
			}

			internal int GetCategoryID2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CategoryID;
			}

			internal int GetCategoryID3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CategoryID;
			}

			internal int GetCategoryID4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CategoryID;
			}

			internal string GetCurrencyName1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CurrencyName;
			}

			internal string GetCurrencyName2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CurrencyName;
			}

			internal string GetCurrencyName3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CurrencyName;
			}

			internal string GetCurrencyName4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CurrencyName;
			}

			internal int GetCurrencyID1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CurrencyID;
			}

			internal int GetCurrencyID2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CurrencyID;
			}

			internal int GetCurrencyID3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CurrencyID;
			}

			internal int GetCurrencyID4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.CurrencyID;
			}

			internal DateTime? GetExpiry1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Expiry;
			}

			internal DateTime? GetExpiry2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Expiry;
			}

			internal DateTime? GetExpiry3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Expiry;
			}

			internal DateTime? GetExpiry4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Expiry;
			}

			internal bool GetHasOptions2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.HasOptions;
			}

			internal bool GetHasOptions3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.HasOptions;
			}

			internal bool GetHasOptions4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.HasOptions;
			}

			internal bool GetHasOptions5(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.HasOptions;
			}

			internal string GetIsin1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Isin;
			}

			internal string GetIsin2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Isin;
			}

			internal string GetIsin3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Isin;
			}

			internal string GetIsin4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Isin;
			}

			internal double GetLotSize1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.LotSize;
			}

			internal double GetLotSize2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.LotSize;
			}

			internal double GetLotSize3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.LotSize;
			}

			internal double GetLotSize4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.LotSize;
			}

			internal string GetMarketName1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.MarketName;
			}

			internal string GetMarketName2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.MarketName;
			}

			internal string GetMarketName3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.MarketName;
			}

			internal string GetMarketName4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.MarketName;
			}

			internal int GetMarketID1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.MarketID;
			}

			internal int GetMarketID2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.MarketID;
			}

			internal int GetMarketID3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.MarketID;
			}

			internal int GetMarketID4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.MarketID;
			}

			internal string GetName1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Name;
			}

			internal string GetName2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Name;
			}

			internal string GetName3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Name;
			}

			internal string GetName4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Name;
			}

			internal int GetOwner1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Owner;
			}

			internal int GetOwner2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Owner;
			}

			internal int GetOwner3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Owner;
			}

			internal int GetOwner4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Owner;
			}

			internal double GetPointValue1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.PointValue;
			}

			internal double GetPointValue2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.PointValue;
			}

			internal double GetPointValue3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.PointValue;
			}

			internal double GetPointValue4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.PointValue;
			}

			internal string GetSectorName1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.SectorName;
			}

			internal string GetSectorName2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.SectorName;
			}

			internal string GetSectorName3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.SectorName;
			}

			internal string GetSectorName4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.SectorName;
			}

			internal int GetSectorID1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.SectorID;
			}

			internal int GetSectorID2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.SectorID;
			}

			internal int GetSectorID3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.SectorID;
			}

			internal int GetSectorID4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.SectorID;
			}

			internal string GetSymbol1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Symbol;
			}

			internal string GetSymbol2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Symbol;
			}

			internal string GetSymbol3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Symbol;
			}

			internal string GetSymbol4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Symbol;
			}

			internal string GetTickName1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TickName;
			}

			internal string GetTickName2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TickName;
			}

			internal string GetTickName3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TickName;
			}

			internal string GetTickName4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TickName;
			}

			internal int GetTickID1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TickID;
			}

			internal int GetTickID2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TickID;
			}

			internal int GetTickID3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TickID;
			}

			internal int GetTickID4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TickID;
			}

			internal bool GetUseBidAsk1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.UseBidAsk;
			}

			internal bool GetUseBidAsk2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.UseBidAsk;
			}

			internal bool GetUseBidAsk3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.UseBidAsk;
			}

			internal bool GetUseBidAsk4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.UseBidAsk;
			}

			internal bool GetTotalReturn1(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TotalReturn;
			}

			internal bool GetTotalReturn2(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TotalReturn;
			}

			internal bool GetTotalReturn3(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TotalReturn;
			}

			internal bool GetTotalReturn4(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.TotalReturn;
			}

			internal string GetName5(UnderlyingGrid.PreloadedSymbolData item)
			{
				return item.Name;
			}
		}

		private sealed class SymbolFilterState
		{
			public SymbolGridControl Owner;

			public IList<int> SymbolIds;

			public SymbolFilterState()
			{
			}

			internal bool ContainsPreloaded(int id)
			{
				return Owner.chartHost.SymbolFilter.Contains(id);
			}

			internal bool ContainsSymbolId(int id)
			{
				return SymbolIds.Contains(id);
			}

			[SecuritySafeCritical]
			static SymbolFilterState()
			{
				AssemblyResolver.AttachResourceResolver();
			}
		}

		private sealed partial class ColumnFilterContext
		{
			public GridColumn Column;

			public ColumnFilterContext()
			{
			}
		}
	}
}
