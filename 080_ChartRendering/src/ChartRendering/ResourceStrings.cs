using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using unvell.D2DLib;

namespace ChartRendering
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class ResourceStrings
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal ResourceStrings()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager StringManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ChartRendering.ResourceStrings", typeof(ResourceStrings).Assembly);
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
		internal static string LocalizedText01()
		{
			return StringManager.GetString(StockChartDX.OnOrderQuantityChangeRequestedEventArgs.DecodeString(278367631, 6, 'Ç'), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText02()
		{
			return StringManager.GetString(BrushCache.DecodeString(null, 888768582, 2), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText03()
		{
			return StringManager.GetString(StockChartDX.SupportResistanceZonesLengthExtensions.DecodeString(7, null, 1213823869), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText04()
		{
			return StringManager.GetString(StockChartDX.OnItemMouseEventArgs.DecodeString(2, 10, 174896470), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText05()
		{
			return StringManager.GetString(SpeedLinesOverlay.DecodeString(2051959704, 5, null), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText06()
		{
			return StringManager.GetString(StockChartDX.OnIndicatorPropertiesClickedEventArgs.DecodeString(null, 3, 1862445886), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText07()
		{
			return StringManager.GetString(SpeedLinesOverlay.DecodeString(2051959702, 4, null), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText08()
		{
			return StringManager.GetString(ClusterSummary.DecodeString(null, 7, 5L, 361119962), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText09()
		{
			return StringManager.GetString(StockChartDX.OnItemMouseEventArgs.DecodeString(8, 8, 174896425), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText10()
		{
			return StringManager.GetString(StockChartDX.AreaOpacityEnumExtensions.DecodeString(1694473441, null, 6), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText11()
		{
			return StringManager.GetString(StockChartDX.SupportResistanceZonesLengthExtensions.DecodeString(5, null, 1213823856), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText12()
		{
			return StringManager.GetString(StockChartDX.OnIndicatorPropertiesClickedEventArgs.DecodeString(null, 3, 1862445927), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText13()
		{
			return StringManager.GetString(StockChartDX.OnOrderQuantityChangeRequestedEventArgs.DecodeString(278367621, 3, '*'), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText14()
		{
			return StringManager.GetString(BrushCache.DecodeString(null, 888768539, 6), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText15()
		{
			return StringManager.GetString(SpeedLinesOverlay.DecodeString(2051959704, 0, null), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText16()
		{
			return StringManager.GetString(VolumeByPriceOverlay.LookupString(542236411, 1, 14), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText17()
		{
			return StringManager.GetString(StockChartDX.PriceStyles.Settings.HeatmapParameters.DecodeString(3, 220965857, typeof(AnchorShape), null), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText18()
		{
			return StringManager.GetString(ClusterSummary.DecodeString(null, 0, 4L, 361119958), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText19()
		{
			return StringManager.GetString(StockChartDX.OnItemMouseEventArgs.DecodeString(4, 0, 174896416), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText20()
		{
			return StringManager.GetString(StockChartDX.AreaOpacityEnumExtensions.DecodeString(1694473450, null, 0), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText21()
		{
			return StringManager.GetString(StockChartDX.SupportResistanceZonesLengthExtensions.DecodeString(3, null, 1213823859), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText22()
		{
			return StringManager.GetString(StockChartDX.OnIndicatorPropertiesClickedEventArgs.DecodeString(null, 6, 1862445935), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText23()
		{
			return StringManager.GetString(StockChartDX.OnOrderQuantityChangeRequestedEventArgs.DecodeString(278367619, 0, 'M'), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText24()
		{
			return StringManager.GetString(BrushCache.DecodeString(null, 888768536, 8), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText25()
		{
			return StringManager.GetString(SpeedLinesOverlay.DecodeString(2051959691, 8, null), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText26()
		{
			return StringManager.GetString(VolumeByPriceOverlay.LookupString(542236402, 3, 0), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText27()
		{
			return StringManager.GetString(StockChartDX.PriceStyles.Settings.HeatmapParameters.DecodeString(7, 220965870, typeof(ResourceStrings), null), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText28()
		{
			return StringManager.GetString(ClusterSummary.DecodeString(null, 1, 0L, 361119954), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText29()
		{
			return StringManager.GetString(StockChartDX.OnItemMouseEventArgs.DecodeString(1, 13, 174896426), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText30()
		{
			return StringManager.GetString(StockChartDX.AreaOpacityEnumExtensions.DecodeString(1694473445, null, 8), resourceCulture);
		}

		[SpecialName]
		internal static string LocalizedText31()
		{
			return StringManager.GetString(StockChartDX.SupportResistanceZonesLengthExtensions.DecodeString(6, null, 1213823853), resourceCulture);
		}

		internal static void DrawFilledEllipse<T0>(T0 graphics, float x, float y, float radius, D2DColor color, char tag, short code) where T0 : D2DGraphics
		{
			graphics.FillEllipse(x, y, radius, color);
		}

		internal static bool AreDatesDifferent(DateTime first, DateTime second, char tag, int code)
		{
			return first != second;
		}
	}
}
