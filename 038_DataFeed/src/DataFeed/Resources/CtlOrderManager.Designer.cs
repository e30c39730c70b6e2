using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security;

namespace DataFeed.Resources
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class ctlOrderManager
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal ctlOrderManager()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("DataFeed.Resources.ctlOrderManager", global::App.Charting.SingleAssetChartSource.GetTypeAssembly<Type>(typeof(ctlOrderManager), 280, 'ē'));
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

		[SpecialName]
		internal static string GetLocalizedText01()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OpenInterestExport.ChartDataItem.LookupString(4, 241598196, 5), resourceCulture, 'õ', 'â');
		}

		[SpecialName]
		internal static string GetLocalizedText02()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.SingleAssetChartSource.DecodeString(1, 495257798, null), resourceCulture, 'Ή', 'Ξ');
		}

		[SpecialName]
		internal static string GetLocalizedText03()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OrderSideStringConverter.LookupString(15, 1357625424, 6, typeof(global::App.Charting.ChartStringTable)), resourceCulture, 'Ĉ', 'ğ');
		}

		[SpecialName]
		internal static string GetLocalizedText04()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OpenInterestExport.ChartDataItem.LookupString(6, 241598200, 21), resourceCulture, 'Ʋ', 'ƥ');
		}

		[SpecialName]
		internal static string GetLocalizedText05()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, FrmSelectDatafeedMultiple.ResolveString(2139519075, typeof(global::DataFeed.DataManager.MarginsWorkItem), 8, null), resourceCulture, 'ʥ', 'ʲ');
		}

		[SpecialName]
		internal static string GetLocalizedText06()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OrderSideStringConverter.LookupString(8, 1357625429, 8, typeof(global::App.Charting.OrderButtonPanel)), resourceCulture, '\u0086', '\u0091');
		}

		[SpecialName]
		internal static string GetLocalizedText07()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OpenInterestExport.ChartDataItem.LookupString(5, 241598192, 6), resourceCulture, 'ͪ', 'ͽ');
		}

		[SpecialName]
		internal static string GetLocalizedText08()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.SingleAssetChartSource.DecodeString(6, 495257803, null), resourceCulture, 'Ϧ', 'ϱ');
		}

		[SpecialName]
		internal static string GetLocalizedText09()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OpenInterestByStrike.ChartDataItem.ResolveLookupString(4, 4, 2081051067, 12), resourceCulture, '̇', '̐');
		}

		[SpecialName]
		internal static string GetLocalizedText10()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216057, 3, 'k', 5), resourceCulture, 'Ü', 'Ë');
		}

		[SpecialName]
		internal static string GetLocalizedText11()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.ChartPriceEditor.ResolveResourceString(7, 989108545, 2), resourceCulture, 'ʏ', 'ʘ');
		}

		[SpecialName]
		internal static string GetLocalizedText12()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OpenInterestByStrike.ChartDataItem.ResolveLookupString(8, 12, 2081051064, 5), resourceCulture, '̋', '̜');
		}

		[SpecialName]
		internal static string GetLocalizedText13()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216055, 8, 'z', 7), resourceCulture, 'Ó', 'Ä');
		}

		[SpecialName]
		internal static string GetLocalizedText14()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.ChartPriceEditor.ResolveAssemblyString(0, null, null, 1947107586), resourceCulture, 'Ƕ', 'ǡ');
		}

		[SpecialName]
		internal static string GetLocalizedText15()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OpenInterestByExpiry.ChartDataItem.ResolveString(23, 1632378559, null, 0), resourceCulture, 'ĝ', 'Ċ');
		}

		[SpecialName]
		internal static string GetLocalizedText16()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, ctlInfoFutureBlock.DecryptString(null, 7, 5L, 594685822), resourceCulture, 'α', 'Φ');
		}

		[SpecialName]
		internal static string GetLocalizedText17()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, FrmSelectDatafeedMultiple.ResolveString(2139519059, typeof(global::App.Charting.ChartPriceEditor), 5, null), resourceCulture, '͖', '́');
		}

		[SpecialName]
		internal static string GetLocalizedText18()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.SingleAssetChartSource.DecodeString(3, 495257793, null), resourceCulture, 'ŀ', 'ŗ');
		}

		[SpecialName]
		internal static string GetLocalizedText19()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.ChartPriceEditor.ResolveResourceString(22, 989108571, 7), resourceCulture, 'ğ', 'Ĉ');
		}

		[SpecialName]
		internal static string GetLocalizedText20()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, FrmSelectDatafeedMultiple.ResolveString(2139519077, typeof(HistoryContextEvents.OnNewQuoteDelegate), 5, null), resourceCulture, 'ʴ', 'ʣ');
		}

		[SpecialName]
		internal static string GetLocalizedText21()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.ChartPriceEditor.ResolveAssemblyString(7, null, null, 1947107598), resourceCulture, '͓', '\u0344');
		}

		[SpecialName]
		internal static string GetLocalizedText22()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OpenInterestByStrike.ChartDataItem.ResolveLookupString(3, 11, 2081051062, 5), resourceCulture, '\u007F', 'h');
		}

		[SpecialName]
		internal static string GetLocalizedText23()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, global::App.Charting.SingleAssetChartSource.DecodeString(3, 495257823, null), resourceCulture, 'Ɛ', 'Ƈ');
		}

		[SpecialName]
		internal static string GetLocalizedText24()
		{
			return OpenInterestDistribution.GetLocalizedString<CultureInfo, string, ResourceManager>(ResourceManager, OpenInterestByExpiry.ChartDataItem.ResolveString(22, 1632378547, null, 6), resourceCulture, 'q', 'f');
		}

		[SecuritySafeCritical]
		static ctlOrderManager()
		{
			global::DataFeed.ChartSources.FrmChartOrderQuantity.InitializeResources();
		}

		[SecuritySafeCritical]
		internal static string BuildLineBreakText(int key1, int key2)
		{
			return Environment.NewLine;
		}

		[SecuritySafeCritical]
		internal static int GetPointY(ref Point point, short key1, int key2)
		{
			return point.Y;
		}

		[SecuritySafeCritical]
		internal static int GetBarCount<T0>(T0 series, char key1, short key2) where T0 : BarSerieInterface
		{
			return series.Count;
		}

		[SecuritySafeCritical]
		internal static void ReadBarValues<T0>(T0 bar, ref DateTime date, ref double open, ref double high, ref double low, ref double close, ref double volume, ref long openInterest, short key1, int key2) where T0 : BarInterface
		{
			bar.GetValues(out date, out open, out high, out low, out close, out volume, out openInterest);
		}

		[SecuritySafeCritical]
		internal static void ApplyPopupStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, int key1, int key2) where T0 : DevComponents.DotNetBar.PopupItemControl
		{
			control.Style = style;
		}

		[SecuritySafeCritical]
		internal static void ApplyTextColorPart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, char key1, short key2) where T0 : DevComponents.DotNetBar.ElementStyle
		{
			style.TextColorSchemePart = part;
		}

		[SecuritySafeCritical]
		internal static void SetAmbientEnabled<T0, T1>(T0 manager, T1 control, DevComponents.DotNetBar.eAmbientSettings settings, short key1, int key2) where T0 : DevComponents.DotNetBar.StyleManagerAmbient where T1 : System.Windows.Forms.Control
		{
			manager.SetEnableAmbientSettings(control, settings);
		}

		[SecuritySafeCritical]
		internal static void ApplyWatermarkText<T0, T1>(T1 row, T0 text, int key1, char key2) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow
		{
			row.WatermarkText = (string)(object)text;
		}

		[SecuritySafeCritical]
		internal static void ApplyBorderPattern<T0, T1>(T0 style, T1 pattern, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle where T1 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
		{
			style.BorderPattern = pattern;
		}
	}
}
