namespace DataFeed.Resources { 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")] 
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] 
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()] 
    internal sealed partial class BaseOrderManager {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static byte[] ResourceBytes;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BaseOrderManager() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManagerProvider {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataFeed.Resources.BaseOrderManager", typeof(BaseOrderManager).Assembly);
resourceMan = temp;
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
        
        internal static string ChartLabelText() {
            return ResourceManagerProvider.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216059, 4, '.', 9), resourceCulture);
        }
        
        internal static string ChartTitleText() {
            return ResourceManagerProvider.GetString(OpenInterestByStrike.ChartDataItem.ResolveLookupString(6, 9, 2081051062, 15), resourceCulture);
        }
        
        internal static string ChartSelectionText() {
            return ResourceManagerProvider.GetString(global::App.Charting.ChartPriceEditor.ResolveAssemblyString(4, null, null, 1947107590), resourceCulture);
        }
        
        internal static string ChartDataSourceText() {
            return ResourceManagerProvider.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519063, typeof(global::DataFeed.Resources.Forms.frmSelectChart), 1, null), resourceCulture);
        }
        
        internal static string ChartFooterText() {
            return ResourceManagerProvider.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(16, 989108564, 8), resourceCulture);
        }
        
        internal static string OrderErrorText() {
            return ResourceManagerProvider.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(8, 495257827, null), resourceCulture);
        }
        
        internal static string OrderConfirmText() {
            return ResourceManagerProvider.GetString(OpenInterestByStrike.ChartDataItem.ResolveLookupString(2, 1, 2081051048, 2), resourceCulture);
        }
        
        internal static string OrderCancelText() {
            return ResourceManagerProvider.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216052, 4, '/', 0), resourceCulture);
        }
        
        internal static string OrderRejectText() {
            return ResourceManagerProvider.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(29, 989108600, 8), resourceCulture);
        }
        
        internal static string MarketDepthSideText() {
            return ResourceManagerProvider.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519065, typeof(MarketDepthSide), 4, null), resourceCulture);
        }
    }
}
