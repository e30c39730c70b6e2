using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Charting;

namespace beeChart.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class beeAnalyzerDialogManager
    {
        private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal beeAnalyzerDialogManager()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceSource
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("beeChart.Resources.beeAnalyzerDialogManager", typeof(beeAnalyzerDialogManager).Assembly);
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

		internal static string ReadStringResource1()
		{
			return ResourceSource.GetString(frmOrderCancelOrder.DecodeString(771366900, 6, 24), resourceCulture);
		}

		internal static string ReadStringResource2()
		{
			return ResourceSource.GetString(frmOrderCancelOrder.DecodeString(771366903, 0, 2), resourceCulture);
		}

		internal static string ReadStringResource3()
		{
			return ResourceSource.GetString(frmEditData.DecodeString(typeof(OrderSignalHandler.ႣႳႣ), 1554630288, 2), resourceCulture);
		}

		internal static string ReadStringResource4()
		{
			return ResourceSource.GetString(frmOptimizeParameter.DecodeString(78272043, null, 8, 'ó'), resourceCulture);
		}

		internal static string ReadStringResource5()
		{
			return ResourceSource.GetString(SignalColorEditor.DecodeString(7, 1637666056, 10, 12L), resourceCulture);
		}

		internal static string ReadStringResource6()
		{
			return ResourceSource.GetString(frmOrderCancelOrder.DecodeCachedString(6, 5L, 1442576586, 7), resourceCulture);
		}

		internal static string ReadStringResource7()
		{
			return ResourceSource.GetString(SignalColorEditor.DecodeString(2, 1637666054, 18, 3L), resourceCulture);
		}

		internal static string ReadStringResource8()
		{
			return ResourceSource.GetString(IndexRangeEventArgs.ResolveString(24, 8, 1836971481, 11L), resourceCulture);
		}

		internal static string ReadStringResource9()
		{
			return ResourceSource.GetString(ControllerSelectionForm.LookupString('Z', 2, 1681117565), resourceCulture);
		}

		internal static string ReadStringResource10()
		{
			return ResourceSource.GetString(ControllerSelectionForm.LookupString('v', 4, 1681117566), resourceCulture);
		}

		internal static string ReadStringResource11()
		{
			return ResourceSource.GetString(frmOptimizeParameter.DecodeString(78272077, null, 4, '~'), resourceCulture);
		}

		internal static string ReadStringResource12()
		{
			return ResourceSource.GetString(frmEditData.DecodeString(typeof(ctlChart2.OnGetActiveChartDelegate), 1554630341, 8), resourceCulture);
		}

		internal static string ReadStringResource13()
		{
			return ResourceSource.GetString(frmOrderCancelOrder.DecodeCachedString(7, 3L, 1442576529, 8), resourceCulture);
		}

		internal static string ReadStringResource14()
		{
			return ResourceSource.GetString(frmOrderCancelOrder.DecodeCachedString(5, 2L, 1442576618, 8), resourceCulture);
		}

		static beeAnalyzerDialogManager()
		{
			ChartGroupForm.ChartGroupEditor();
		}

		internal static double ComputeBarValue<T0>(T0 bar, short key, char selector) where T0 : DataFeed.BarInterface
		{
			switch ((key ^ selector) - 101)
			{
			case 0:
				return bar.Low;
			case 1:
				return bar.Open;
			default:
				return 1.5356649529366937;
			}
		}

		internal static void ApplyDock<T0>(T0 control, DockStyle dock, char selector, short key) where T0 : Control
		{
			if (((key ^ selector) - 29) == 0)
			{
				control.Dock = dock;
			}
		}

		internal static DevComponents.DotNetBar.ItemStyle GetPanelStyle<T0>(T0 panel, short key, int selector) where T0 : DevComponents.DotNetBar.PanelEx
		{
			if (((selector ^ key) - 88) == 0)
			{
				return panel.Style;
			}
			return null;
		}

		internal static void SetLicenseKey<T0, T1>(T0 grid, T1 licenseKey, int selector, short key) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl where T1 : class
		{
			if (((selector ^ key) - 21) == 0)
			{
				grid.LicenseKey = (string)(object)licenseKey;
			}
		}

		internal static int AddRowStyle<T0, T1>(T1 rowStyles, T0 rowStyle, int selector, char key) where T0 : RowStyle where T1 : TableLayoutRowStyleCollection
		{
			if (((selector ^ key) - 120) == 0)
			{
				return rowStyles.Add(rowStyle);
			}
			return 10;
		}

		internal static void SetPadding<T0>(T0 control, System.Windows.Forms.Padding padding, short selector, char key) where T0 : Control
		{
			if (((key ^ selector) - 89) == 0)
			{
				control.Padding = padding;
			}
		}

		internal static void SetItemTag<T0, T1>(T1 item, T0 tag, short selector, char key) where T1 : ToolStripItem
		{
			if (((key ^ selector) - 83) == 0)
			{
				item.Tag = tag;
			}
		}

		internal static Color GetUpColor<T0>(T0 chart, char key, char selector) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			if (((key ^ selector) - 40) == 0)
			{
				return chart.UpColor;
			}
			return default(Color);
		}

		internal static void SetCandleColors<T0>(T0 chart, Color color, int selector, int key) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			switch ((key ^ selector) - 119)
			{
			case 0:
				chart.CandleDownOutlineColor = color;
				break;
			case 1:
				chart.BackGradientTop = color;
				break;
			}
		}

		internal static int CompareStrings<T0, T1>(T1 first, T0 second, bool ignoreCase, char key, char selector) where T0 : class where T1 : class
		{
			if (((key ^ selector) - 53) == 0)
			{
				return string.Compare((string)(object)first, (string)(object)second, ignoreCase);
			}
			return 11;
		}

		// The chart's indicator code calls these without keys (the script's Overlay, the output's Width).
		internal static bool GetOverlay(beeScripts.IndicatorScript script)
		{
			return script.Overlay;
		}

		internal static int GetWidth(beeScripts.TIndicatorOutput output)
		{
			return output.Width;
		}

		internal static bool GetOverlay<T0>(T0 script, short key, short selector) where T0 : beeScripts.IndicatorScript
		{
			if (((key ^ selector) - 22) == 0)
			{
				return script.Overlay;
			}
			return true;
		}

		internal static int GetWidth<T0>(T0 output, int key, int selector) where T0 : beeScripts.TIndicatorOutput
		{
			if (((selector ^ key) - 109) == 0)
			{
				return output.Width;
			}
			return 5;
		}

		internal static void ShowDropDown<T0>(T0 dropDown, Point location, short selector, int key) where T0 : ToolStripDropDown
		{
			if (((key ^ selector) - 92) == 0)
			{
				dropDown.Show(location);
			}
		}

		internal static void SendControllerMessage<T0, T1>(T1 controller, T0 message, Color color, char key, char selector) where T0 : class where T1 : TradingRoom.ControllerItem
		{
			if (((selector ^ key) - 23) == 0)
			{
				TradingRoom.TradingRoom.SendMessage(controller, (string)(object)message, color);
			}
		}

		internal static void SetLargeChange<T0>(T0 slider, double largeChange, char selector, int key) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
		{
			if (((selector ^ key) - 105) == 0)
			{
				slider.LargeChange = largeChange;
			}
		}

		internal static string[] OpenMultiSelectFiles<T0, T1>(T0 filter, T1 title, int selector, char key) where T0 : class where T1 : class
		{
			if (((selector ^ key) - 10) == 0)
			{
				return beeUI.Globals.OpenDialogMultiSelect((string)(object)filter, (string)(object)title);
			}
			return null;
		}

		internal static jallaLix.ExpertAdvisor.BuyOrSell GetSignal<T0>(T0 advisor, int key, int selector) where T0 : jallaLix.ExpertAdvisor
		{
			if (((key ^ selector) - 42) == 0)
			{
				return advisor.Signal;
			}
			return default(jallaLix.ExpertAdvisor.BuyOrSell);
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct DialogControls
		{
			internal IContainer Components;
			internal System.Windows.Forms.Label TitleLabel;
			internal System.Windows.Forms.Label ValueLabel;
			internal System.Windows.Forms.Label HintLabel;
			internal DevComponents.DotNetBar.PanelEx ContentPanel;
			internal DevComponents.DotNetBar.Controls.TextBoxX TextBox;
		}

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string Ⴃ(int id, int salt, System.Type keyType)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, int salt, System.Type keyType)
        {
            return string.Empty;
        }
	}
}
