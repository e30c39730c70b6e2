using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using App.Charting;
using DevComponents.Instrumentation;
using StockChartDX;
using unvell.D2DLib;

namespace miraFen.Resources
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class frmEditData
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal frmEditData()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("miraFen.Resources.frmEditData", miraFen.beeAnalyzerDialogManager.GetTypeAssembly<Type>(typeof(frmEditData), '\u03ff', 'Ϧ'));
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

		internal static string GetButtonCaption()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(ResourceManager, chartSignal.DecodeStringFromTable(3, 132091797, '('), resourceCulture, 860, 894);
		}

		internal static string GetLabelText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(ResourceManager, StrategySettingsDialog.DecodeString(null, 223099271, 7), resourceCulture, 783, 813);
		}

		internal static string GetTitleText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(ResourceManager, chartSignal.DecodeString('ª', 3L, 1604655754, 1), resourceCulture, 684, 654);
		}

		internal static string GetTooltipText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(ResourceManager, StrategySettingsDialog.DecodeString(null, 223099283, 6), resourceCulture, 487, 453);
		}

		internal static string GetImageKey()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(ResourceManager, OptimizeParameterForm.DecodeText(6, 733481365, typeof(TpoPriceStyleEditor.DecoderKey)), resourceCulture, 1010, 976);
		}

		internal static string GetHeaderText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(ResourceManager, VolumeOverlayPanel.DecodeString(1340935605, 'C', 8), resourceCulture, 410, 440);
		}

		internal static string GetMessageText()
		{
			return CandlesFootprintEditor.GetLocalizedString<CultureInfo, ResourceManager, string>(ResourceManager, frmOptimizeParameter.DecodeString(3, 403852694, 0), resourceCulture, 244, 214);
		}

		[SecuritySafeCritical]
		static frmEditData()
		{
			beeOptimizationDialogManager.RegisterResourceResolve();
		}

		[SecuritySafeCritical]
		internal static void ApplySelectedIndex<T0>(T0 listControl, int index, short key1, char key2) where T0 : ListControl
		{
			listControl.SelectedIndex = index;
		}

		[SecuritySafeCritical]
		internal static void ApplyTpoOptions<T0>(T0 parameters, bool value, char key1, short key2) where T0 : TPOParameters
		{
			switch ((key2 ^ key1) - 11)
			{
			case 0:
				parameters.IsOpenRangeLineVisible = value;
				break;
			case 1:
				parameters.SplitLetters = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static int ReadAtrPeriods<T0>(T0 parameters, short key1, int key2) where T0 : RenkoParameters
		{
			return parameters.ATRPeriods;
		}

		[SecuritySafeCritical]
		internal static void ApplyLeftDrawingStyle<T0>(T0 parameters, StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyle style, int key1, int key2) where T0 : CandlesFootprintParameters
		{
			parameters.LeftDrawingStyle = style;
		}

		[SecuritySafeCritical]
		internal static DateTime GetSignalExecutionTime<T0>(T0 order, char key1, int key2) where T0 : fenviLin.TradingObjects.Order
		{
			return order.Data_Esecuzione_Segnale;
		}

		[SecuritySafeCritical]
		internal static double GetLastOrderPrice<T0>(T0 trailingStop, short key1, char key2) where T0 : global::DataFeed.ChartTrailingStop
		{
			return trailingStop.LastOrderPrice;
		}

		[SecuritySafeCritical]
		internal static void ApplyFirstLastVisibleRecord<T0>(T0 chart, int firstRecord, int lastRecord, bool refresh, int key1, short key2) where T0 : StockChartControl
		{
			chart.SetFirstLastVisibleRecord(firstRecord, lastRecord, refresh);
		}

		[SecuritySafeCritical]
		internal static double GetY2Value<T0, T1>(T1 chart, T0 objectKey, int key1, char key2) where T0 : class where T1 : StockChartControl
		{
			return chart.GetObjectY2Value((string)(object)objectKey);
		}

		[SecuritySafeCritical]
		internal static void AddLineStudy<T0, T1, T2>(T2 chart, T1 studyKey, int panel, StockChartDX.ObjectType objectType, int x1, double y1, int x2, double y2, bool selectable, T0 text, int key1, char key2) where T0 : class where T1 : class where T2 : StockChartControl
		{
			chart.CreateLineStudy((string)(object)studyKey, panel, objectType, x1, y1, x2, y2, selectable, (string)(object)text);
		}

		[SecuritySafeCritical]
		internal static double GetImbalanceRatio<T0>(T0 parameters, short key1, char key2) where T0 : CandlesImbalanceParameters
		{
			return parameters.ImbalanceRatio;
		}

		[SecuritySafeCritical]
		internal static void ApplyBuyColor<T0>(T0 parameters, D2DColor color, int key1, char key2) where T0 : CandlesImbalanceParameters
		{
			parameters.BuyColor = color;
		}

		[SecuritySafeCritical]
		internal static Screen GetPrimaryScreen(short key1, short key2)
		{
			return Screen.PrimaryScreen;
		}

		[SecuritySafeCritical]
		internal static LabelLayout GetLabelLayout<T0>(T0 label, short key1, int key2) where T0 : GaugeBaseLabel
		{
			return label.Layout;
		}

		[SecuritySafeCritical]
		internal static string GetLocalizedString<T0, T1>(T1 manager, T0 name, char key1, short key2) where T0 : class where T1 : ResourceManager
		{
			return manager.GetString((string)(object)name);
		}

		[SecuritySafeCritical]
		internal static void ApplyExecMode<T0>(T0 settings, calneVo.StrategyExecMode mode, char key1, char key2) where T0 : calneVo.StrategySettings
		{
			settings.ExecMode = mode;
		}

		[SecuritySafeCritical]
		internal static void ApplyShowBacktestSignals<T0>(T0 settings, bool show, short key1, int key2) where T0 : calneVo.StrategySettings
		{
			settings.ShowBacktestSignals = show;
		}

		internal sealed class EditDataControls
		{
			internal DevComponents.DotNetBar.PanelEx OptionsPanel;

			internal System.Windows.Forms.Label TitleLabel;

			internal System.Windows.Forms.Label DescriptionLabel;

			internal DevComponents.DotNetBar.Controls.ComboBoxEx ChartTypeComboBox;

			internal DevComponents.DotNetBar.ColorPickerButton LineColorButton;

			internal System.Windows.Forms.Label ValueLabel;

			internal DevComponents.Editors.IntegerInput WidthInput;

			internal System.Windows.Forms.Label CaptionLabel;

			internal DevComponents.DotNetBar.Controls.Line SeparatorLine;

			internal beeUI.beeTableLayoutPanel LayoutPanel;

			internal DevComponents.DotNetBar.ButtonX OkButton;

			internal DevComponents.DotNetBar.ButtonX CancelButton;

			internal System.Windows.Forms.Label HintLabel;

			internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;

			internal DevComponents.DotNetBar.Controls.ComboBoxEx ColorComboBox;

			internal System.Windows.Forms.Panel ButtonPanel;

			internal DevComponents.DotNetBar.LabelX StatusLabel;

			internal EditDataControls()
			{
			}
		}

		/// <summary>
		/// String decoders and resource texts callers name in this class; their table is not in
		/// the source, so they return no text.
		/// </summary>
		internal static string ႷႰ()
		{
		    return string.Empty;
		}

		internal static string ႨႣ()
		{
		    return string.Empty;
		}

		internal static string ႷႣ()
		{
		    return string.Empty;
		}

		internal static string ႨႰ()
		{
		    return string.Empty;
		}

		internal static string ႷႤ()
		{
		    return string.Empty;
		}

		internal static string ႨႼ()
		{
		    return string.Empty;
		}

		internal static string ႨႥ()
		{
		    return string.Empty;
		}

		internal static string ColumnTimeStamp()
		{
		    return string.Empty;
		}

		internal static string ColumnOpen()
		{
		    return string.Empty;
		}

		internal static string ColumnHigh()
		{
		    return string.Empty;
		}

		internal static string ColumnLow()
		{
		    return string.Empty;
		}

		internal static string ColumnClose()
		{
		    return string.Empty;
		}

		internal static string ColumnVolume()
		{
		    return string.Empty;
		}

		internal static string ColumnTickCount()
		{
		    return string.Empty;
		}
	}
}
