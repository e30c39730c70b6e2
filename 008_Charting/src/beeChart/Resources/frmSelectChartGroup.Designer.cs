namespace beeChart.Resources {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class frmSelectChartGroup {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmSelectChartGroup() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("beeChart.Resources.frmSelectChartGroup", global::Charting.ChartSettingsPanel.GetTypeAssembly<global::System.Type>(typeof(frmSelectChartGroup), 584, 530));
                }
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

        internal static string GetLocalizedString() {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, global::Charting.SignalColorEditor.DecodeString( 4 , 1637666103 , 0 , 3L ), resourceCulture, '˝', 'ʅ');
        }

        internal static string GetLocalizedTitle() {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366824, 2, 1), resourceCulture, 'ϻ', 'Σ');
        }

        [global::System.Security.SecuritySafeCritical]
        static frmSelectChartGroup() {
            global::Charting.ChartGroupForm.ChartGroupEditor();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static double GetDoubleInputValue<T0>(T0 c, int e, short p) where T0 : global::DevComponents.Editors.DoubleInput {
            return c.Value;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetControlLocation<T0>(T0 c, global::System.Drawing.Point e, char p, int x) where T0 : global::System.Windows.Forms.Control {
            c.Location = e;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetItemStyleBorder<T0>(T0 c, global::DevComponents.DotNetBar.eBorderType e, char p, short x) where T0 : global::DevComponents.DotNetBar.ItemStyle {
            c.Border = e;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool GetStockChartFlag<T0>(T0 c, int e, short p) where T0 : global::AxSTOCKCHARTXLib.AxStockChartX {
            switch ((p ^ e) - 92) {
                case 0:
                    return c.FollowMe;
                case 1:
                    return c.XGrid;
                case 2:
                    return c.YGrid;
                case 3:
                    return c.HorizontalSeparators;
                case 4:
                    return c.GetPanelsHeaderFontBold();
                default:
                    return true;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::DataFeed.ProfitLossPrice GetProfitLossPrice<T0>(T0 c, char e, short p) where T0 : global::DataFeed.IChartSource {
            return c.GetProfitLossPriceType();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetParamValue<T0, T1>(T0 c, T1 e, char p, char x) where T0 : global::beeScripts.Param where T1 : class {
            c.Value = e as string;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static double GetTotalNetProfit<T0>(T0 c, char e, char p) where T0 : global::PrinoTec.EasyScript.StrategyStatus {
            return c.TotalNetProfit;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ConfigureStockChart<T0>(T0 c, bool e, short p, short x) where T0 : global::AxSTOCKCHARTXLib.AxStockChartX {
            switch ((x ^ p) - 42) {
                case 0:
                    c.RealTimeXLabels = e;
                    break;
                case 1:
                    c.ShowIndicatorsInPanelTitle = e;
                    break;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::DataFeed.BarSerie GetBarSeries<T0>(T0 c, char e, int p) where T0 : global::DataFeed.IChartSource {
            return c.GetBars() as global::DataFeed.BarSerie;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int GetStringLength<T0>(T0 c, int e, short p) where T0 : class {
            return (c as string).Length;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool WaitForHandle<T0>(T0 c, int e, int p, short x) where T0 : global::System.Threading.WaitHandle {
            return c.WaitOne(e);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static byte[] ToByteArray<T0>(T0 c, int e, short p) where T0 : global::System.IO.MemoryStream {
            return c.ToArray();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Drawing.Size GetClientSize<T0>(T0 c, short e, int p) where T0 : global::System.Windows.Forms.Control {
            return c.ClientSize;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.DateTime AddSecondsToDate(ref global::System.DateTime c, double e, int p, short x) {
            return c.AddSeconds(e);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetMinimizeRibbonText<T0, T1>(T0 c, T1 e, int p, short x) where T0 : global::DevComponents.DotNetBar.RibbonLocalization where T1 : class {
            c.MinimizeRibbonText = e as string;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool SubItemContains<T0, T1>(T0 c, T1 e, int p, short x) where T0 : global::DevComponents.DotNetBar.SubItemsCollection where T1 : global::DevComponents.DotNetBar.BaseItem {
            return c.Contains(e);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 c, short e, char p) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridEditEventArgs {
            return c.GridCell;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetBarLow<T0>(T0 c, double e, short p, int x) where T0 : global::DataFeed.BarInterface {
            c.Low = e;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetGaugeItemName<T0, T1>(T0 c, T1 e, int p, char x) where T0 : global::DevComponents.Instrumentation.GaugeItem where T1 : class {
            c.Name = e as string;
        }

        /// <summary>
        /// A constant colour of the obfuscated table, which is not in the source.
        /// </summary>
        internal static System.Drawing.Color Ⴗ(int key1, int key2) {
            return System.Drawing.Color.Empty;
        }
    }
}
