using System;

namespace IxroLio.Chain.Resources
{
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class ctlWhatIfPlanner
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal ctlWhatIfPlanner()
		{
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager Resources
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("IxroLio.Chain.Resources.ctlWhatIfPlanner", IxroLio.Chain.Controls.CtlSimpleChain.GetAssembly(typeof(ctlWhatIfPlanner), '3', 31));
				}
				return resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string LoadTextOne()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, ctlChain.DecodeString(null, 1182289117, null, 8), resourceCulture, 60, '\u0017');
		}

		internal static string LoadTextTwo()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, IxroLio.Chain.Controls.CtlSimpleChain.ReadResourceString(null, 5, 193701126), resourceCulture, 652, '\u02A7');
		}

		internal static string LoadTextThree()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966053942, null, 0), resourceCulture, 206, '\u00E5');
		}

		internal static string LoadTextFour()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, IxroLio.Chain.Controls.WhatIfSettings.DecodeString(14L, 1052200740, 8), resourceCulture, 609, '\u024A');
		}

		internal static string LoadTextFive()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, FrmMissingUnderlyingPrice.DecodeString(null, 215178238, 5), resourceCulture, 391, '\u01AC');
		}

		internal static string LoadTextSix()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 8, 6, 1264986137), resourceCulture, 859, '\u0370');
		}

		internal static string LoadTextSeven()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, ctlChain.DecodeString(null, 1182289133, null, 2), resourceCulture, 886, '\u035D');
		}

		internal static string LoadTextEight()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, IxroLio.Chain.Controls.CtlSimpleChain.ReadResourceString(null, 4, 193701129), resourceCulture, 904, '\u03A3');
		}

		internal static string LoadTextNine()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, IxroLio.Chain.Controls.ctlQuickComparison.DecodeString(966053941, null, 5), resourceCulture, 588, '\u0267');
		}

		internal static string LoadTextTen()
		{
			return IxroLio.Chain.Controls.ctlQuickComparison.GetResourceString(Resources, IxroLio.Chain.Controls.WhatIfSettings.DecodeString(2L, 1052200721, 7), resourceCulture, 132, '\u00AF');
		}

		internal static double ReadTheta<T0>(T0 calc, char key1, int key2) where T0 : elbeRen.OptionCalc
		{
			return calc.Theta;
		}

		internal static DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles ReadGridVisualStyles<T0>(T0 grid, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			return grid.DefaultVisualStyles;
		}

		internal static DevComponents.DotNetBar.SuperGrid.Style.TextRowVisualStyles ReadTitleStyles<T0>(T0 styles, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
		{
			return styles.TitleStyles;
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridTitle ReadGridTitle<T0>(T0 panel, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return panel.Title;
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridPanel ReadPrimaryGrid<T0>(T0 grid, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			return grid.PrimaryGrid;
		}

		internal static int CountItems<T0>(T0 collection, char key1, short key2) where T0 : System.Collections.CollectionBase
		{
			return collection.Count;
		}

		internal static int ShowTaskMessage<T0, T1, T2, T3, T4, T5>(T4 title, T0 header, string[] buttons, T1 owner, T5 text, T2 footer, bool showCheckBox, T3 checkBoxText, int key1 = 0, short key2 = 0) where T0 : class where T1 : System.Windows.Forms.IWin32Window where T2 : class where T3 : class where T4 : class where T5 : class
		{
			return beeUI.beeDialogs.ShowTaskDialog(title as string, header as string, buttons, owner, text as string, footer as string, showCheckBox, checkBoxText as string);
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridColumnHeader ReadColumnHeader<T0>(T0 panel, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return panel.ColumnHeader;
		}

		internal static bool IsContextDisposed<T0>(T0 context, short key1 = 0, int key2 = 0) where T0 : galdaLio.Strategies.StrategyContext
		{
			return context.IsDisposed;
		}

		internal static void CalculateStrategy<T0>(T0 context, DateTime date, galdaLio.Strategies.StrategyCalculationMode mode, int key1 = 0, short key2 = 0) where T0 : galdaLio.Strategies.StrategyContext
		{
			context.Calculate(date, mode);
		}

		internal static DateTime ReadExpiryDate<T0>(T0 security, char key1, char key2) where T0 : galdaLio.Security
		{
			return security.ExpiryDate;
		}

		internal static double GetUnderlyingNetPrice<T0>(T0 underlying, DateTime date, DateTime expiry, double price, char key1, char key2) where T0 : galdaLio.Underlyings.Underlying
		{
			return underlying.GetNetPrice(date, expiry, price);
		}

		internal static object InvokeOnControl<T0, T1>(T0 control, T1 method, short key1, int key2) where T0 : System.Windows.Forms.Control where T1 : Delegate
		{
			return control.Invoke(method);
		}

		internal static void SetSelectionGranularity<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity granularity, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.SelectionGranularity = granularity;
		}

		internal static void SetAtNowAnalysisDate<T0>(T0 payoff, DateTime date, int key1, char key2) where T0 : IxroLio.Payoff.Controls.ctlComparisonPayoff
		{
			payoff.AtNowAnalysisDate = date;
		}

		internal static double GetUnderlyingNetPriceAt<T0, T1>(T1 underlying, DateTime date, T0 symbol, DateTime expiry, double price, short key1, short key2) where T0 : class where T1 : galdaLio.Underlyings.Underlying
		{
			return underlying.GetNetPrice(date, symbol as string, expiry, price);
		}

		// The selector picks the comparison: 0 tests "later than", 1 tests "earlier than".
		internal static bool CompareDates(DateTime first, DateTime second, char key1, short key2)
		{
			switch ((key2 ^ key1) - 6)
			{
			case 0:
				return first > second;
			case 1:
				return first < second;
			default:
				return false;
			}
		}

		internal static galdaLio.Strategies.StrategyContext ReadStrategy<T0>(T0 security, char key1, char key2) where T0 : galdaLio.Security
		{
			return security.Strategy;
		}

		// The selector picks the side to set: 0 bottom, 1 left, 2 right.
		internal static void SetBorderPattern<T0>(T0 border, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
		{
			switch ((key1 ^ key2) - 19)
			{
			case 0:
				border.Bottom = pattern;
				break;
			case 1:
				border.Left = pattern;
				break;
			case 2:
				border.Right = pattern;
				break;
			}
		}

		internal static void SetTopThickness<T0>(T0 thickness, int top, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Thickness
		{
			thickness.Top = top;
		}

		internal static DevComponents.DotNetBar.SuperGrid.Style.TextRowVisualStyles ReadFooterStyles<T0>(T0 styles, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
		{
			return styles.FooterStyles;
		}

		internal static void SetMouseEditMode<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.MouseEditMode mode, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.MouseEditMode = mode;
		}

		internal static bool ReadDownloadingFlag<T0>(T0 underlying, int key1 = 0, int key2 = 0) where T0 : galdaLio.Underlyings.Underlying
		{
			return underlying.IsDownloadingChain;
		}

		internal static string FormatValue<T0>(ref Guid value, T0 format, short key1, char key2) where T0 : class
		{
			return value.ToString(format as string);
		}

		internal static System.Collections.IEnumerable ReadOnScreenColumns<T0>(T0 panel, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return panel.OnScreenColumns;
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridCell GetCellForColumn<T0, T1>(T1 cells, T0 column, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : DevComponents.DotNetBar.SuperGrid.GridCellCollection
		{
			return cells[(DevComponents.DotNetBar.SuperGrid.GridColumn)column];
		}

		internal static string FormatPrice<T0>(T0 selection, double price, short key1, short key2) where T0 : DataFeed.SymbolSelection
		{
			return selection.GetPriceString(price);
		}

		internal static int AddColumn<T0, T1>(T0 columns, T1 column, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
		{
			return columns.Add(column);
		}

		internal static bool IsEditorActive<T0>(T0 grid, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			return grid.EditorActive;
		}

		internal static galdaLio.Underlyings.Underlying FindUnderlyingBySymbol<T0, T1>(T0 context, T1 symbol, int key1, short key2) where T0 : galdaLio.Strategies.StrategyContext where T1 : class
		{
			return context.FindUnderlying(symbol as string) as galdaLio.Underlyings.Underlying;
		}

		internal static Exception ReadLastException(short key1, short key2)
		{
			return calneVo.LoadSave.GetLastException() as Exception;
		}

		internal static void StartRealTimeFeed<T0>(T0 security, bool value, char key1, int key2) where T0 : galdaLio.Security
		{
			security.StartRealTime(value);
		}

		internal static DevComponents.DotNetBar.SuperGrid.Style.Background ReadBackground<T0>(T0 style, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BaseRowHeaderVisualStyle
		{
			return style.Background;
		}

		internal static void ClearItems<T0>(T0 collection, int key1, char key2) where T0 : System.Collections.CollectionBase
		{
			collection.Clear();
		}

		internal static string ReadSuggestedName<T0>(T0 context, short key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
		{
			return context.GetSuggestedName();
		}

		internal static galdaLio.Strategies.StrategyContextSnapshot ReadSnapshot<T0>(T0 snapshots, int key1, short key2) where T0 : galdaLio.WhatIf.WhatIfPlanItemSnapshots
		{
			return snapshots.Snapshot as galdaLio.Strategies.StrategyContextSnapshot;
		}

		internal static void UnsubscribeMainUnderlyingChanged<T0>(T0 context, galdaLio.Strategies.StrategyContext.OnMainUnderlyingChangedDelegate handler, char key1, short key2) where T0 : galdaLio.Strategies.StrategyContext
		{
			context.OnMainUnderlyingChanged -= handler;
		}

		internal static double ReadLastPrice<T0>(T0 bars, char key1, char key2) where T0 : DataFeed.BarSerieInterface
		{
			return bars.GetLastPrice();
		}

		internal static void CalculateSecurity<T0>(T0 security, int key1, short key2) where T0 : galdaLio.Security
		{
			security.Calculate();
		}

		internal static galdaLio.Strategies.StrategyMonetaryExchangeInfo ReadExchangeInfo<T0>(T0 context, int key1, char key2) where T0 : galdaLio.Strategies.StrategyContext
		{
			return context.MonetaryExchangeInfo;
		}

		internal static galdaLio.Strategies.StrategyMonetaryExchangeMode ReadExchangeMode<T0>(T0 info, char key1, int key2) where T0 : galdaLio.Strategies.StrategyMonetaryExchangeInfo
		{
			return info.ExchangeMode;
		}

		internal static string ReadCurrencySymbol<T0>(T0 info, short key1, int key2) where T0 : galdaLio.Strategies.StrategyMonetaryExchangeInfo
		{
			return info.CurrencySymbol;
		}

		// The selector picks the value: 0 average amount, 1 gamma.
		internal static double ReadAverageAmount<T0>(T0 security, int key1, char key2) where T0 : galdaLio.Security
		{
			switch ((key2 ^ key1) - 22)
			{
			case 0:
				return security.AverageAmount;
			case 1:
				return security.Gamma;
			default:
				return 0.0776510083758303;
			}
		}

		// The selector picks the value: 0 rho, 1 gamma.
		internal static double ReadRho<T0>(T0 quotation, char key1, short key2) where T0 : beeTheoreticals.TheoreticalQuotation
		{
			switch ((key2 ^ key1) - 16)
			{
			case 0:
				return quotation.Rho;
			case 1:
				return quotation.Gamma;
			default:
				return 0.46581315384820393;
			}
		}

		internal static System.Drawing.Color ReadBidColor<T0>(T0 security, char key1, char key2) where T0 : galdaLio.Security
		{
			return security.BidStatusColor;
		}

		internal static System.Drawing.Color ReadAskColor<T0>(T0 security, char key1, int key2) where T0 : galdaLio.Security
		{
			return security.AskStatusColor;
		}

		internal static void SetDigits<T0>(T0 cell, int digits, char key1, short key2) where T0 : beeUI.PriceGridCell
		{
			cell.Digits = digits;
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridCaption ReadCaption<T0>(T0 panel, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return panel.Caption;
		}

		internal static string GetResourceString<T0, T1>(T0 manager, T1 name, short key1, short key2) where T0 : System.Resources.ResourceManager where T1 : class
		{
			return manager.GetString(name as string);
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridHeader ReadHeader<T0>(T0 panel, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return panel.Header;
		}

		internal static System.Windows.Forms.Cursor GetHandCursor(char key1, short key2)
		{
			return System.Windows.Forms.Cursors.Hand;
		}

		internal static object ReadCellValue<T0>(T0 cell, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
		{
			return cell.Value;
		}

		// The selector picks the image list: 0 normal images, 1 medium images.
		internal static void SetRibbonImages<T0, T1>(T0 ribbon, System.Windows.Forms.ImageList images, char key1, short key2) where T0 : DevComponents.DotNetBar.RibbonControl
		{
			switch ((key1 ^ key2) - 43)
			{
			case 0:
				ribbon.Images = images;
				break;
			case 1:
				ribbon.ImagesMedium = images;
				break;
			}
		}

		// The selector picks the text: 0 "place above ribbon", 1 "place below ribbon".
		internal static void SetQatText<T0, T1>(T1 localization, T0 text, short key1, int key2) where T0 : class where T1 : DevComponents.DotNetBar.RibbonLocalization
		{
			switch ((key2 ^ key1) - 20)
			{
			case 0:
				localization.QatPlaceAboveRibbonText = text as string;
				break;
			case 1:
				localization.QatPlaceBelowRibbonText = text as string;
				break;
			}
		}

		internal static void SetImageStream<T0, T1>(System.Windows.Forms.ImageList images, System.Windows.Forms.ImageListStreamer stream, int key1, int key2)
		{
			images.ImageStream = stream;
		}

		internal static void SetSymbolSize<T0>(T0 button, float size, char key1, int key2) where T0 : DevComponents.DotNetBar.ButtonItem
		{
			button.SymbolSize = size;
		}

		internal static System.Drawing.Color ReadBaseColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, short key1, char key2)
		{
			return parameters.BaseColor;
		}

		internal static void SetHandled<T0>(T0 args, bool handled, short key1, int key2) where T0 : System.Windows.Forms.KeyEventArgs
		{
			args.Handled = handled;
		}

		internal static void SetComboStyle<T0>(T0 combo, DevComponents.DotNetBar.eDotNetBarStyle style, char key1, short key2) where T0 : DevComponents.DotNetBar.Controls.ComboBoxEx
		{
			combo.Style = style;
		}

		internal static void SetShowUpDown<T0>(T0 input, bool show, int key1, char key2) where T0 : DevComponents.Editors.NumericInputBase
		{
			input.ShowUpDown = show;
		}

		internal static string[] GetResourceNames<T0>(T0 assembly, short key1, char key2) where T0 : System.Reflection.Assembly
		{
			return assembly.GetManifestResourceNames();
		}

		internal sealed class PriceValues
		{
			internal double Price;

			internal int Count;

			internal double Volatility;

			internal double Rate;

			internal PriceValues()
			{
			}
		}

		internal sealed class ButtonHolder
		{
			internal DevComponents.DotNetBar.ButtonX Button;

			internal ButtonHolder()
			{
			}
		}
	}
}
