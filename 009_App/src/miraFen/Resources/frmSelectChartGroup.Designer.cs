using System;

namespace miraFen.Resources
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class frmSelectChartGroup
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal frmSelectChartGroup()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("miraFen.Resources.frmSelectChartGroup", global::miraFen.beeAnalyzerDialogManager.GetTypeAssembly<global::System.Type>(typeof(frmSelectChartGroup), '\u0091', '\u0088'));
				}
				return resourceMan;
			}
		}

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

		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal static string GetString()
		{
			return global::App.Charting.CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(ResourceManager, "chartGroup", resourceCulture, 122, 88);
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal static string GetLocalizedString()
		{
			return global::App.Charting.CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(ResourceManager, "popupMove", resourceCulture, 836, 870);
		}

		[global::System.Security.SecuritySafeCritical]
		static frmSelectChartGroup()
		{
			beeOptimizationDialogManager.RegisterResourceResolve();
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::System.Drawing.Color GetCanvasColor(ref global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, short key, int check)
		{
			return parameters.CanvasColor;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static int GetInitialBalance<T>(T parameters, short key, short check) where T : global::StockChartDX.TPOParameters
		{
			return parameters.InitialBalance1Percent;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetBorderColor<T>(T parameters, global::unvell.D2DLib.D2DColor color, short key, short check) where T : global::StockChartDX.RenkoParameters
		{
			parameters.BorderColor = color;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void ApplyLineStudyParam<T, T1, T2>(T1 chart, T name, int index, T2 value, short key, char check) where T : class where T1 : global::StockChartDX.StockChartControl
		{
			chart.SetLineStudyParam((string)(object)name, index, (object)value);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string BuildText<T, T1, T2>(T1 text, T first, T2 second, short key, int check) where T : class where T1 : class where T2 : class
		{
			switch ((key ^ check) - 106)
			{
				case 0:
					return ((string)(object)text).Replace((string)(object)first, (string)(object)second);
				case 1:
					return string.Concat((string)(object)text, (string)(object)first, (string)(object)second);
				default:
					return null;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static double GetEndValue<T>(T param, int key, short check) where T : global::beeScripts.Param
		{
			return param.EndValue;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string[] SelectMultipleFiles<T, T1>(T first, T1 second, short key, short check) where T : class where T1 : class
		{
			return (string[])(object)global::beeUI.Globals.OpenDialogMultiSelect((string)(object)first, (string)(object)second);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static bool IsItemChecked<T>(T item, int key, short check) where T : global::System.Windows.Forms.ListViewItem
		{
			return item.Checked;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetVisible<T>(T item, bool visible, char key, short check) where T : global::DevComponents.Instrumentation.GaugeItem
		{
			item.Visible = visible;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetFillColor<T, T1>(T layout, T1 fillColor, int key, short check) where T : global::DevComponents.Instrumentation.TickMarkLayout where T1 : global::DevComponents.Instrumentation.GradientFillColor
		{
			layout.FillColor = fillColor;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetReadOnly<T>(T textBox, bool readOnly, int key, char check) where T : global::System.Windows.Forms.TextBoxBase
		{
			textBox.ReadOnly = readOnly;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::System.Globalization.NumberFormatInfo GetNumberFormat<T>(T culture, short key, char check) where T : global::System.Globalization.CultureInfo
		{
			return culture.NumberFormat;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::unvell.D2DLib.D2DColor GetLongPositionForeground<T>(T settings, char key, char check) where T : global::StockChartDX.OpenPositionSettings
		{
			return settings.LongPositionForeground;
		}

		internal sealed class TabControls
		{
			internal global::miraFen.ctlChart chart;

			internal global::System.Drawing.Color color;

			internal global::System.ComponentModel.IContainer components;

			internal global::DevComponents.DotNetBar.SuperTabControl superTabControl;

			internal global::DevComponents.DotNetBar.SuperTabItem mainTabItem;

			internal global::DevComponents.DotNetBar.SuperTabControlPanel tabControlPanel;

			internal global::DevComponents.DotNetBar.SuperTabItem secondTabItem;

			internal global::DevComponents.DotNetBar.SuperTabItem thirdTabItem;

			internal global::DevComponents.DotNetBar.PanelEx panel;

			internal global::App.Charting.SignalColorSettingsPanel dataHolder;

			internal TabControls()
			{
			}
		}

		internal sealed class ChartListControls
		{
			internal global::miraFen.ctlChart chart;

			internal global::System.EventHandler clickHandler;

			internal global::DevComponents.DotNetBar.ButtonX button;

			internal global::DevComponents.DotNetBar.Controls.ListViewEx listView;

			internal ChartListControls()
			{
			}
		}

		/// <summary>
		/// String decoders and resource texts callers name in this class; their table is not in
		/// the source, so they return no text.
		/// </summary>
		internal static string Ⴀ(int id, int salt, long length)
		{
		    return string.Empty;
		}
	}
}
