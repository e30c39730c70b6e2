namespace miraFen.Resources
{
	using System;
	using System.Security;
	
	
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class frmStrategySettings
	{
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal frmStrategySettings()
		{
		}
		
		[SecuritySafeCritical]
		static frmStrategySettings()
		{
			beeOptimizationDialogManager.RegisterResourceResolve();
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("miraFen.Resources.frmStrategySettings", miraFen.beeAnalyzerDialogManager.GetTypeAssembly<global::System.Type>(typeof(frmStrategySettings), 'ʱ', 'ʨ'));
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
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

		internal static string GetImagesText()
		{
			return global::miraFen.Resources.frmStrategySettings.ResourceManager.GetString(global::App.Charting.OptimizeParameterForm.DecodeText(8, 733481377, typeof(Images)), resourceCulture);
		}

		internal static string GetOptimizeParameterText()
		{
			return global::miraFen.Resources.frmStrategySettings.ResourceManager.GetString(global::miraFen.Resources.frmOptimizeParameter.DecodeString(11, 403852685, 1), resourceCulture);
		}
		
		internal static string GetChartText()
		{
			return global::miraFen.Resources.frmStrategySettings.ResourceManager.GetString(global::App.Charting.OptimizeParameterForm.DecodeText(6, 733481401, typeof(miraFen.ctlChart.PendingAction2)), resourceCulture);
		}
		
		internal static string GetParameterText()
		{
			return global::miraFen.Resources.frmStrategySettings.ResourceManager.GetString(global::miraFen.Resources.frmOptimizeParameter.DecodeString(21, 403852764, 6), resourceCulture);
		}
		
		internal static string GetStyleText()
		{
			return global::miraFen.Resources.frmStrategySettings.ResourceManager.GetString(global::miraFen.Resources.ctlChartRibbon.DecodeString(1, 1405175781, typeof(global::App.Charting.ChartSettingsPanel3.ValueChangedHandler)), resourceCulture);
		}
		
		internal static string GetFrameText()
		{
			return global::miraFen.Resources.frmStrategySettings.ResourceManager.GetString(global::App.Charting.StrategySettingsDialog.DecodeString(null, 223099351, 2), resourceCulture);
		}
		
		internal static string GetCandlesFootprintText()
		{
			return global::miraFen.Resources.frmStrategySettings.ResourceManager.GetString(global::miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175740, typeof(CtlPriceStyleCandlesFootprint)), resourceCulture);
		}

		internal static string GetSeriesText()
		{
			return global::miraFen.Resources.frmStrategySettings.ResourceManager.GetString(global::App.Charting.VolumeOverlayPanel.DecodeString(1340935467, 'z', 2), resourceCulture);
		}

		[SecuritySafeCritical]
		internal static string GetControlText<T0>(T0 control, char key1, int key2) where T0 : global::System.Windows.Forms.Control
		{
			if (((key2 ^ key1) - 39) == 0)
			{
				return control.Text;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void ApplyTpoVisibility<T0>(T0 parameters, bool visible, char key1, char key2) where T0 : StockChartDX.TPOParameters
		{
			switch ((key1 ^ key2) - 97)
			{
				case 0:
					parameters.IsReferenceLineTextLabelsVisible = visible;
					break;

				case 1:
					parameters.DrawBlockInsteadOfLetters = visible;
					break;

				case 2:
					parameters.IsInitialBalance2Visible = visible;
					break;
			}
		}

		[SecuritySafeCritical]
		internal static object GetElementTag<T0>(T0 element, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
		{
			if (((key2 ^ key1) - 14) == 0)
			{
				return element.Tag;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static bool GetDrawLastPriceLine<T0>(T0 parameters, int key1, int key2) where T0 : StockChartDX.PointAndFigureParameters
		{
			if (((key1 ^ key2) - 2) == 0)
			{
				return parameters.DrawLastPriceLine;
			}
			return false;
		}

		[SecuritySafeCritical]
		internal static void SetShadowColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, short key1, int key2) where T0 : StockChartDX.CandlesVolumeParameters
		{
			if ((key2 ^ key1) == 0)
			{
				parameters.ShadowColor = color;
			}
		}

		[SecuritySafeCritical]
		internal static string FormatCurrency<T0>(double value, T0 format, short key1, char key2) where T0 : class
		{
			IComparable formatted = null;
			if (((key1 ^ key2) - 30) == 0)
			{
				formatted = calneVo.Extensions.ToCurrencyString(value, (string)(object)format);
			}
			return (string)(object)formatted;
		}

		[SecuritySafeCritical]
		internal static StockChartDX.PriceStyleParameters GetPriceStyleParameters<T0>(T0 chart, StockChartDX.PriceStyleEnum style, char key1, char key2) where T0 : StockChartDX.StockChartControl
		{
			object parameters = null;
			if (((key2 ^ key1) - 4) == 0)
			{
				parameters = chart.GetPriceStyleParam(style);
			}
			return ((StockChartDX.PriceStyleParameters)parameters);
		}

		[SecuritySafeCritical]
		internal static void ApplySelection<T0, T1>(T0 header, T1 selection, short key1, int key2) where T0 : StockChartDX.Headers.CtlHisoricalSeriesHeader where T1 : DataFeed.ChartSelection
		{
			if ((key2 ^ key1) == 0)
			{
				header.SetSelection(selection);
			}
		}

		[SecuritySafeCritical]
		internal static void SetLineColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, int key1, int key2) where T0 : StockChartDX.PriceStyles.Settings.AreaParameters
		{
			if (((key2 ^ key1) - 123) == 0)
			{
				parameters.LineColor = color;
			}
		}

		[SecuritySafeCritical]
		internal static void ApplyDecimalDigits(Guid chartId, int digits, char key1, int key2)
		{
			if (((key1 ^ key2) - 104) == 0)
			{
				DataFeed.HistoryContextManager.SetDecimalDigits(chartId, digits);
			}
		}

		[SecuritySafeCritical]
		internal static void SetSupportMultiple<T0>(T0 window, bool supportMultiple, int key1, short key2) where T0 : DataFeed.SymbolSelectionWindow
		{
			if (((key2 ^ key1) - 75) == 0)
			{
				window.SupportMultiple = supportMultiple;
			}
		}

		[SecuritySafeCritical]
		internal static bool ValidateTrailingStop<T0>(T0 trailingStop, short key1, int key2) where T0 : global::DataFeed.ChartTrailingStop
		{
			if (((key1 ^ key2) - 125) == 0)
			{
				return trailingStop.IsValid();
			}
			return true;
		}

		[SecuritySafeCritical]
		internal static int GetQuantityAmount(char key1, short key2)
		{
			if (((key2 ^ key1) - 106) == 0)
			{
				return beeSettings.Chart.QuantityAmountValue;
			}
			return 6;
		}

		[SecuritySafeCritical]
		internal static int GetOrderTypeIndex<T0>(T0 parameters, short key1, char key2) where T0 : DataFeed.BrokerOrderParameters
		{
			if (((key2 ^ key1) - 103) == 0)
			{
				return parameters.OrderTypeIndex;
			}
			return 7;
		}

		/// <summary>
		/// String decoders and resource texts callers name in this class; their table is not in
		/// the source, so they return no text.
		/// </summary>
		internal static string ႷႤ()
		{
		    return string.Empty;
		}

		internal static string StopLossWarningText()
		{
		    return string.Empty;
		}

		internal static string WarningTitleText()
		{
		    return string.Empty;
		}

		internal static string ႨႨ()
		{
		    return string.Empty;
		}

		internal static string ႨႤ()
		{
		    return string.Empty;
		}
	}
}
