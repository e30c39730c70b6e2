namespace beeChart.Resources {
	using global::System;
	using global::System.Reflection;
	using global::System.Security;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class frmObjectProperties {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;
		internal frmObjectProperties() {
		}
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
                if ((object.ReferenceEquals(resourceMan, null) != true)) {
                    return resourceMan;
                }
                System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("beeChart.Resources.frmObjectProperties", typeof(frmObjectProperties).Assembly);
                resourceMan = temp;
                return resourceMan;
			}
		}
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		internal static string GetText() {
			return ResourceManager.GetString("Cancel", resourceCulture);
		}
		internal static string GetCaption() {
			return ResourceManager.GetString("CommonObjectsPropertiesForm", resourceCulture);
		}
		internal static string GetMessage() {
			return ResourceManager.GetString("Delete", resourceCulture);
		}
		internal static string GetLabel() {
			return ResourceManager.GetString("Duplicate", resourceCulture);
		}
		internal static string GetTitle() {
			return ResourceManager.GetString("OK", resourceCulture);
		}
		[SecuritySafeCriticalAttribute()]
		internal static beeUserFunctionManager.UserFunctionManager GetUserFunctionManager(short arg0, char arg1) {
				return beeUserFunctionManager.UserFunctionManager.Instance as beeUserFunctionManager.UserFunctionManager;
			}
		[SecuritySafeCriticalAttribute()]
		internal static string ConcatStrings<T0,T1>(T0 arg0, T1 arg1, short arg2, short arg3) where T0:class where T1:class {
				return (String.Concat((string)(object)arg0, (string)(object)arg1));
			}
		[SecuritySafeCriticalAttribute()]
		internal static void AddSymbol<T0,T1,T2>(T2 arg0, int arg1, double arg2, int arg3, STOCKCHARTXLib.SymbolType arg4, T0 arg5, T1 arg6, double arg7, int arg8, int arg9, int arg10, int arg11, short arg12) where T0:class where T1:class where T2:AxSTOCKCHARTXLib.AxStockChartX {
			arg0.AddSymbolObjectExt(
				arg1,
				arg2,
				arg3,
				arg4,
				(string) (object) arg5,
				(string) (object) arg6,
				arg7,
				arg8,
				arg9,
				arg10);
			}
		[SecuritySafeCriticalAttribute()]
		internal static void SetColumnAutoSizeMode<T0>(T0 arg0, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode arg1, int arg2, short arg3) where T0:DevComponents.DotNetBar.SuperGrid.GridPanel {
				arg0.ColumnAutoSizeMode = arg1;
			}
		[SecuritySafeCriticalAttribute()]
		internal static void SetWatermarkText<T0,T1>(T1 arg0, T0 arg1, short arg2, short arg3) where T0:class where T1:DevComponents.DotNetBar.SuperGrid.GridGroupByRow {
				arg0.WatermarkText = (string) (object) arg1;
			}
		[SecuritySafeCriticalAttribute()]
		internal static void RefreshControl<T0>(T0 arg0, char arg1, char arg2) where T0:System.Windows.Forms.Control {
				switch ((arg1 ^ arg2) - 37) {
					case 0:
						arg0.Update();
						break;
					case 1:
						arg0.Show();
						break;
					case 2:
						arg0.Refresh();
						break;
				}
			}
		[SecuritySafeCriticalAttribute()]
		internal static void SetDialogManager<T0,T1>(T0 arg0, T1 arg1, char arg2, short arg3) where T0:beeAnalyzer.beeAnalyzerUI where T1:beeAnalyzer.IDialogManager {
				arg0.myIDialogManager = arg1;
		}
		[SecuritySafeCriticalAttribute()]
		internal static void ReadBarValues<T0>(T0 arg0, ref System.DateTime arg1, ref double arg2, ref double arg3, ref double arg4, ref double arg5, ref double arg6, short arg7, int arg8) where T0:DataFeed.BarInterface {
				arg0.GetValues(out arg1, out arg2, out arg3, out arg4, out arg5, out arg6);
			}
		[SecuritySafeCriticalAttribute()]
		internal static int GetDataLength<T0>(T0 arg0, short arg1, short arg2) where T0:PrinoTec.EasyScript.TaSdkField {
				return (arg0.DataLength);
			}
		[SecuritySafeCriticalAttribute()]
		internal static void SetSelectedTab<T0,T1>(T1 arg0, T0 arg1, char arg2, int arg3) where T0:DevComponents.DotNetBar.SuperTabItem where T1:DevComponents.DotNetBar.SuperTabControl {
				arg0.SelectedTab = arg1;
			}
		[SecuritySafeCriticalAttribute()]
		internal static void ApplyCornerAndBorder<T0>(T0 arg0, int arg1, char arg2, int arg3) where T0:DevComponents.DotNetBar.ElementStyle {
				switch ((arg2 ^ arg3) - 1) {
					case 0:
						arg0.BorderTopWidth = arg1;
						break;
					case 1:
						arg0.CornerDiameter = arg1;
						break;
				}
			}
		[SecuritySafeCriticalAttribute()]
		internal static System.Drawing.Size GetClientSize<T0>(T0 arg0, int arg1, short arg2) where T0:System.Windows.Forms.Control {
				return arg0.ClientSize;
			}
		[SecuritySafeCriticalAttribute()]
		internal static void SetBars<T0,T1>(T0 arg0, T1 arg1, char arg2, short arg3) where T0:jallaLix.ExpertAdvisor where T1:DataFeed.BarSerie {
				arg0.Bars = arg1;
			}
		[SecuritySafeCriticalAttribute()]
		internal static void SetStartAngle<T0>(T0 arg0, float arg1, char arg2, char arg3) where T0:DevComponents.Instrumentation.GaugeCircularScale {
				arg0.StartAngle = arg1;
			}
		[SecuritySafeCriticalAttribute()]
		internal static void SetReadOnly<T0>(T0 arg0, bool arg1, char arg2, short arg3) where T0:System.Windows.Forms.TextBoxBase {
				arg0.ReadOnly = arg1;
		}
		[SecuritySafeCriticalAttribute()]
		internal static void SetAutoSizeMode<T0>(T0 arg0, System.Windows.Forms.DataGridViewAutoSizeColumnMode arg1, short arg2, char arg3) where T0:System.Windows.Forms.DataGridViewColumn {
				arg0.AutoSizeMode = arg1;
			}

		internal static string JoinText<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
		{
		    return string.Concat(first, second, third);
		}
	}
}
