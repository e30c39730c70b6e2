using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using App.Charting;

namespace miraFen.Resources
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	internal sealed partial class frmSelectChart
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal frmSelectChart()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager Manager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("miraFen.Resources.frmSelectChart", miraFen.beeAnalyzerDialogManager.GetTypeAssembly<Type>(typeof(frmSelectChart), 'Γ', 'Ί'));
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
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

		internal static string TitleText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, frmOptimizeParameter.DecodeString(29, 403852760, 2), resourceCulture, 332, 366);
		}

		internal static string HeaderText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, chartSignal.DecodeString('\u001E', 6L, 1604655616, 3), resourceCulture, 383, 349);
		}

		internal static string CaptionText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, StrategySettingsDialog.DecodeString(null, 223099345, 4), resourceCulture, 697, 667);
		}

		internal static string TooltipText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, VolumeOverlayPanel.DecodeString(1340935457, '\u008D', 8), resourceCulture, 130, 160);
		}

		internal static string LabelText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, AreaStyleEditor.DecodeString(608904429, 3, '°'), resourceCulture, 247, 213);
		}

		internal static string ButtonText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, VolumeOverlayPanel.DecodeString(1340935557, '\u0085', 5), resourceCulture, 542, 572);
		}

		internal static string MessageText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, ctlChartRibbon.DecodeString(7, 1405175782, typeof(OrderSettings)), resourceCulture, 799, 829);
		}

		internal static string PromptText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, AreaStyleEditor.DecodeString(608904237, 2, 'U'), resourceCulture, 226, 192);
		}

		internal static string HintText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, VolumeOverlayPanel.DecodeString(1340935609, '?', 4), resourceCulture, 202, 232);
		}

		internal static string ErrorText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, frmOptimizeParameter.DecodeString(7, 403852695, 1), resourceCulture, 949, 919);
		}

		internal static string NoteText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, OptimizeParameterForm.DecodeText(6, 733481365, typeof(StrategyRunner.SignalPredicateHolder)), resourceCulture, 47, 13);
		}

		internal static string SummaryText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, ChartStyleOptions.DecodeString(1035087294, 0, '\u0098'), resourceCulture, 917, 951);
		}

		internal static string FooterText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, ValueEventArgs.DecodeString(7, 1311280829, null, 8), resourceCulture, 972, 1006);
		}

		internal static string WarningText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(Manager, AreaStyleEditor.DecodeString(608904226, 0, 'Z'), resourceCulture, 564, 534);
		}

		[SecuritySafeCritical]
		static frmSelectChart()
		{
			beeOptimizationDialogManager.RegisterResourceResolve();
		}

		[SecuritySafeCritical]
		internal static bool IsSameText<T0, T1>(T1 first, T0 second, char key1, short key2) where T0 : class where T1 : class
		{
			return (string)(object)first == (string)(object)second;
		}

		[SecuritySafeCritical]
		internal static void ApplyLocalizedResources<T0, T1, T2>(T2 manager, T0 target, T1 name, short key1, int key2) where T1 : class where T2 : ComponentResourceManager
		{
			manager.ApplyResources(target, (string)(object)name);
		}

		[SecuritySafeCritical]
		internal static void SetAlignment<T0>(T0 style, StringAlignment alignment, short key1, short key2) where T0 : DevComponents.DotNetBar.ItemStyle
		{
			style.Alignment = alignment;
		}

		[SecuritySafeCritical]
		internal static void AddControlToTable<T0, T1>(T1 controls, T0 control, int column, int row, int key1, int key2) where T0 : Control where T1 : TableLayoutControlCollection
		{
			controls.Add(control, column, row);
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetGridRows<T0>(T0 container, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
		{
			return container.Rows;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0>(T0 tag, int key1, short key2) where T0 : beeUI.GenericColumnTag
		{
			object column = tag.GetColum();
			return (DevComponents.DotNetBar.SuperGrid.GridColumn)column;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 args, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridEventArgs
		{
			object gridContainer = args.GridPanel;
			return gridContainer as DevComponents.DotNetBar.SuperGrid.GridPanel;
		}

		[SecuritySafeCritical]
		internal static void SetAutoDisplayFormat<T0>(T0 input, bool value, char key1, int key2) where T0 : beeUI.beeDoubleInput
		{
			input.AutoSetDisplayFormat = value;
		}

		[SecuritySafeCritical]
		internal static double GetPointsBoxSize<T0>(T0 parameters, char key1, int key2) where T0 : StockChartDX.KagiParameters
		{
			return parameters.PointsBoxSize;
		}

		[SecuritySafeCritical]
		internal static void SetPercentBoxSize<T0>(T0 parameters, double value, int key1, char key2) where T0 : StockChartDX.PointAndFigureParameters
		{
			parameters.PercentBoxSize = value;
		}

		[SecuritySafeCritical]
		internal static int GetPanelTop<T0>(T0 chart, int panelIndex, short key1, char key2) where T0 : StockChartDX.StockChartControl
		{
			return chart.GetPanelY1(panelIndex);
		}

		[SecuritySafeCritical]
		internal static DataFeed.BarSerie FindBarSerie(Guid id, char key1, short key2)
		{
			object barSerie = DataFeed.HistoryContextManager.GetBarSeries(id);
			return barSerie as DataFeed.BarSerie;
		}

		[SecuritySafeCritical]
		internal static void LogFormatted<T0, T1, T2, T3, T4>(T3 logger, T4 format, T2 arg0, T0 arg1, T1 arg2, char key1, short key2) where T3 : zalneBex.Logger where T4 : class
		{
			logger.DebugFormat((string)(object)format, arg0, arg1, arg2);
		}

		[SecuritySafeCritical]
		internal static unvell.D2DLib.D2DColor GetSellColor<T0>(T0 parameters, short key1, int key2) where T0 : StockChartDX.CandlesImbalanceParameters
		{
			return parameters.SellColor;
		}

		[SecuritySafeCritical]
		internal static string GetBuyScript<T0>(T0 script, char key1, short key2) where T0 : beeScripts.StrategyScript
		{
			object buyScript = script.Script0_Buy;
			return buyScript as string;
		}

		[SecuritySafeCritical]
		internal static void LogInfo<T0, T1, T2>(T2 logger, T1 format, T0 arg, short key1, char key2) where T1 : class where T2 : zalneBex.Logger
		{
			logger.InfoFormat((string)(object)format, arg);
		}

		/// <summary>
		/// String decoders and resource texts callers name in this class; their table is not in
		/// the source, so they return no text.
		/// </summary>
		internal static string PeriodicityTick()
		{
		    return string.Empty;
		}

		internal static string PeriodicityMinus2()
		{
		    return string.Empty;
		}

		internal static string PeriodicityMinus3()
		{
		    return string.Empty;
		}

		internal static string Periodicity1()
		{
		    return string.Empty;
		}

		internal static string Periodicity2()
		{
		    return string.Empty;
		}

		internal static string Periodicity3()
		{
		    return string.Empty;
		}

		internal static string Periodicity4()
		{
		    return string.Empty;
		}

		internal static string Periodicity5()
		{
		    return string.Empty;
		}

		internal static string HistoricalDataTitle()
		{
		    return string.Empty;
		}

		internal static string HistoryParametersTitle()
		{
		    return string.Empty;
		}
	}
}
