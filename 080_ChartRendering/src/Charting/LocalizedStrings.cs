using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Resources;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using StockChartDX.PriceStyles.Settings.Interfaces;

namespace Charting
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class LocalizedStrings
	{
		internal static bool IsFontItalic<T0>(T0 font, int key, int salt) where T0 : class => (font as global::System.Drawing.Font).Italic;
		internal static bool IsItalic<T0>(T0 font, int key, int salt) where T0 : class => (font as global::System.Drawing.Font).Italic;

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal LocalizedStrings()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager Manager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Charting.LocalizedStrings", TpoProfileCalculator.GetAssembly<Type>(typeof(LocalizedStrings), 875, 867));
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

		internal static string GetDefaultText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(HorizontalLineTool), 5, 1772198470), resourceCulture, 715, 738);
		}

		internal static string GetFootprintParametersText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(IFootprintParameters), 0, 1772198499), resourceCulture, 616, 577);
		}

		internal static string GetFootprintLabelText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, ChartStateRecord.DecodeString(2, 1046789609, 6), resourceCulture, 635, 594);
		}

		internal static string GetSeriesSettingsText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, OpenPositionSettingsExtensions.DecodeString(2, 10L, 1323761670), resourceCulture, 566, 543);
		}

		internal static string GetPriceStyleText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, PriceStyleParameters.LookupString(251988910, 'ñ', 5L, 7), resourceCulture, 56, 17);
		}

		internal static string GetTooltipText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, OnChangeTooltipArgs.DecodeString(8, null, 234845868, null), resourceCulture, 581, 620);
		}

		internal static string GetChartSelectionText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(StockChartControl.CountState), 7, 1772198495), resourceCulture, 452, 493);
		}

		internal static string GetAbsorptionText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, CandlesFootprintImbalanceAborptionParameters.DecodeString(8, null, 1181159352), resourceCulture, 426, 387);
		}

		internal static string GetPriceStyleAltText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, PriceStyleParameters.LookupString(251988919, '\u0082', 0L, 2), resourceCulture, 338, 379);
		}

		internal static string GetVolumeText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, RealTimeVolumeParameters.DecodeString('t', 1536572437, 4), resourceCulture, 890, 851);
		}

		internal static string GetRequestText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, AverageTrueRangeIndicator.DisplayItemState.LookupString(6, null, 371910164), resourceCulture, 490, 451);
		}

		internal static string GetTimeframeText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, OnChangeTimeframeArgs.GetCachedString(2, null, null, 2146730241), resourceCulture, 104, 65);
		}

		internal static string GetDirectoryText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, DrawingTool.DecodeString(0, 882101911, 4), resourceCulture, 398, 423);
		}

		internal static string GetTooltipAltText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, OnChangeTooltipArgs.DecodeString(1, null, 234845852, null), resourceCulture, 952, 913);
		}

		internal static string GetQuantityText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, OpenPositionSettingsExtensions.DecodeString(3, 14L, 1323761683), resourceCulture, 499, 474);
		}

		internal static string GetIndicatorText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, ChartStateRecord.DecodeString(2, 1046789624, 22), resourceCulture, 826, 787);
		}

		internal static string GetPropertiesText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(VolumeProfileRenderer.SortKeyCache), 0, 1772198435), resourceCulture, 775, 814);
		}

		internal static string GetImbalanceText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, CandlesFootprintImbalanceAborptionParameters.DecodeString(4, null, 1181159359), resourceCulture, 118, 95);
		}

		internal static string GetStyleText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, PriceStyleParameters.LookupString(251988864, 'f', 4L, 8), resourceCulture, 513, 552);
		}

		internal static string GetVolumeParamsText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, RealTimeVolumeParameters.DecodeString('Þ', 1536572444, 8), resourceCulture, 815, 774);
		}

		internal static string GetPathText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, AverageTrueRangeIndicator.DisplayItemState.LookupString(4, null, 371910161), resourceCulture, 38, 15);
		}

		internal static string GetTimeframeAltText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, OnChangeTimeframeArgs.GetCachedString(8, null, null, 2146730254), resourceCulture, 862, 887);
		}

		internal static string GetDirectoryAltText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, DrawingTool.DecodeString(14, 882101915, 7), resourceCulture, 117, 92);
		}

		internal static string GetBytesText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, OnChangeTooltipArgs.DecodeString(0, null, 234845840, null), resourceCulture, 547, 522);
		}

		internal static string GetSettingsText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, OpenPositionSettingsExtensions.DecodeString(5, 14L, 1323761688), resourceCulture, 617, 576);
		}

		internal static string GetSeriesText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, ChartStateRecord.DecodeString(3, 1046789630, 20), resourceCulture, 916, 957);
		}

		internal static string GetAreaText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(ChartTooltipProvider.DelegateCache), 3, 1772198437), resourceCulture, 1008, 985);
		}

		internal static string GetImbalanceAltText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 1181159353), resourceCulture, 910, 935);
		}

		internal static string GetStyleAltText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, PriceStyleParameters.LookupString(251988877, '¾', 4L, 2), resourceCulture, 884, 861);
		}

		internal static string GetVolumeAltText()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, RealTimeVolumeParameters.DecodeString('Í', 1536572439, 8), resourceCulture, 705, 744);
		}

		internal static string GetTimeframeTextTwo()
		{
			return PlotSettings.LookupResource<string, CultureInfo, ResourceManager>(Manager, AverageTrueRangeIndicator.DisplayItemState.LookupString(0, null, 371910168), resourceCulture, 211, 250);
		}

		[System.Security.SecuritySafeCritical]
		static LocalizedStrings()
		{
			LineOnCloseRenderer.RegisterResourceResolver();
		}

		[System.Security.SecuritySafeCritical]
		internal static DirectoryInfo CreateDirectory<T0>(T0 path, char seed, short flags) where T0 : class
		{
			return Directory.CreateDirectory((string)(object)path);
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime[] GetBarDates<T0>(T0 series, int index, short flags, char seed) where T0 : DataFeed.BarSerieInterface
		{
			return (DateTime[])series.GetDateAsArray(index);
		}
	}
}
