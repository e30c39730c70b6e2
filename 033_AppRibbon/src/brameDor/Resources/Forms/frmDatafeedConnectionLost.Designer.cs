using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace brameDor.Resources.Forms {
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class frmDatafeedConnectionLost {
		private static ResourceManager resourceManager;

		private static CultureInfo culture;

		internal frmDatafeedConnectionLost() {
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager {
			get {
				if (resourceManager == null) {
					resourceManager = new ResourceManager("brameDor.Resources.Forms.frmDatafeedConnectionLost", brameDor.Resources.Forms.Ribbon.RibbonNewsReader.GetAssembly<Type>(typeof(frmDatafeedConnectionLost), 464, 469));
				}
				return resourceManager;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture {
			get {
				return culture;
			}
			set {
				culture = value;
			}
		}

		internal static string GetResourceText() {
			return brameDor.Resources.Forms.Ribbon.RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(4, 3, 8, 1081817609), culture, 578, 579);
		}

		[System.Security.SecuritySafeCritical]
		static frmDatafeedConnectionLost() {
			frmDataLogin.HookResourceResolve();
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogInfo<T0, T1>(T1 logger, T0 message, short key, char check) where T1 : zalneBex.Logger {
			logger.Info((object)message);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetCellValue<T0, T1>(T0 cell, T1 value, int key, int check) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell {
			cell.Value = (object)value;
		}

		[System.Security.SecuritySafeCritical]
		internal static galdaLio.Analysis.OptionEvaluatorInput GetOptionEvaluatorInput<T0>(T0 portfolio, char key, char check) where T0 : IxroLio.Portfolio.ctlIxroLioPortfolio {
			object input = portfolio.Analysis_Chart3D_XInput;
			return input as galdaLio.Analysis.OptionEvaluatorInput;
		}

		[System.Security.SecuritySafeCritical]
		internal static beeChart.ChartTemplate ReadChartTemplate<T0>(T0 reader, char key, int check) where T0 : BinaryReader {
			object template = beeChart.SerializationSupport.ReadChartTemplate(reader);
			return (beeChart.ChartTemplate)template;
		}

		[System.Security.SecuritySafeCritical]
		internal static DataFeed.OptionChainTradingClassExpirySelection GetOptionChainSelection<T0>(T0 strategy, int selector, short key) where T0 : IxroLio.Strategy.Controls.ctlStrategy {
			object selection;
			switch ((key ^ selector) - 76) {
			case 0:
				selection = strategy.VolatilityViewGetSkewByStrikeSelection1();
				break;
			case 1:
				selection = strategy.VolatilityViewGetSkewByStrikeSelection2();
				break;
			case 2:
				selection = strategy.VolatilityViewGetSkewSelection2();
				break;
			default:
				selection = null;
				break;
			}
			return selection as DataFeed.OptionChainTradingClassExpirySelection;
		}

		[System.Security.SecuritySafeCritical]
		internal static lorriTix.OverspreadScannerData ReadScannerData<T0>(T0 reader, short key, char check) where T0 : BinaryReader {
			object data = lorriTix.SerializationSupport.ReadOverspreadScannerData(reader);
			return (lorriTix.OverspreadScannerData)data;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool FetchUrl<T0, T1, T2>(T2 url, ref string response, ref Exception error, double firstValue, double secondValue, T0 firstArgument, T1 secondArgument, int key, char check) where T0 : class where T1 : class where T2 : class {
			return beeNetwork.HTTPClient.Get((string)(object)url, out response, out error, firstValue, secondValue, (string)(object)firstArgument, (string)(object)secondArgument);
		}

		[System.Security.SecuritySafeCritical]
		internal static lorriTix.ctlSpreadViewControl GetSpreadView<T0, T1>(T1 pair, lorriTix.TCointergationView viewType, T0 template, Guid firstId, Guid secondId, char key, short check) where T0 : lorriTix.SpreadViewTemplate where T1 : lorriTix.CointegrationPair {
			UserControl view = lorriTix.ctlSpreadViewControl.CreateView(pair, viewType, template, firstId, secondId);
			return view as lorriTix.ctlSpreadViewControl;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRenderColor<T0>(T0 renderInfo, Color color, short key, char check) where T0 : Nevron.UI.WinForm.Controls.NRenderInfo {
			renderInfo.Color = color;
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SubItemsCollection GetQuickToolbarItems<T0>(T0 ribbon, short key, short check) where T0 : DevComponents.DotNetBar.RibbonControl {
			object items = ribbon.QuickToolbarItems;
			return items as DevComponents.DotNetBar.SubItemsCollection;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBarStyle<T0>(T0 bar, DevComponents.DotNetBar.eDotNetBarStyle style, char key, char check) where T0 : DevComponents.DotNetBar.Bar {
			bar.Style = style;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetProgressBarHeight<T0>(T0 progressBar, int height, char key, int check) where T0 : DevComponents.DotNetBar.ProgressBarItem {
			progressBar.Height = height;
		}
	}
}
