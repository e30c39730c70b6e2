namespace DataFeed.Resources.Forms {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal partial class frmSelectChart {
        
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal frmSelectChart() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataFeed.Resources.Forms.frmSelectChart", typeof(frmSelectChart).Assembly);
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
        
        internal static string ChartTypeLabel {
            get {
                return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216063, 5, '\u0081', 1), resourceCulture);
            }
        }
        
        internal static string ChartSourceLabel {
            get {
                return ResourceManager.GetString(global::DataFeed.OrderSideStringConverter.LookupString(9, 1357625429, 8, typeof(global::App.Charting.ChartResourceKeys)), resourceCulture);
            }
        }
        
        internal static string ChartNameLabel {
            get {
                return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(7, 495257802, null), resourceCulture);
            }
        }
        
        internal static string ChartOkButton {
            get {
                return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(19, 989108545, 2), resourceCulture);
            }
        }
        
        internal static string ChartCancelButton {
            get {
                return ResourceManager.GetString(global::DataFeed.OrderSideStringConverter.LookupString(7, 1357625428, 2, typeof(global::DataFeed.MultiLegMarketDepth)), resourceCulture);
            }
        }
        
        internal static string ChartTitleText {
            get {
                return ResourceManager.GetString(global::DataFeed.OpenInterestExport.ChartDataItem.LookupString(6, 241598195, 20), resourceCulture);
            }
        }
        
        internal static string ChartSymbolLabel {
            get {
                return ResourceManager.GetString(global::DataFeed.ctlInfoFutureBlock.DecryptString(null, 4, 0L, 594685821), resourceCulture);
            }
        }
        
        internal static string ChartPeriodLabel {
            get {
                return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216062, 1, '(', 15), resourceCulture);
            }
        }
        
        internal static string ChartIntervalLabel {
            get {
                return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveAssemblyString(1, null, null, 1947107587), resourceCulture);
            }
        }
        
        internal static string ChartColorLabel {
            get {
                return ResourceManager.GetString(global::DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519058, typeof(global::DataFeed.OpenInterestExport.ChartDataItem), 4, null), resourceCulture);
            }
        }
        
        internal static string ChartStyleLabel {
            get {
                return ResourceManager.GetString(global::DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(19, 1632378557, null, 2), resourceCulture);
            }
        }
        
        internal static string ChartDataLabel {
            get {
                return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(5, 495257799, null), resourceCulture);
            }
        }
        
        internal static string ChartSeriesLabel {
            get {
                return ResourceManager.GetString(global::DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(8, 5, 2081051064, 4), resourceCulture);
            }
        }
        
        internal static string ChartAxisLabel {
            get {
                return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(20, 989108573, 1), resourceCulture);
            }
        }
        
        internal static string ChartLegendLabel {
            get {
                return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(8, 495257827, null), resourceCulture);
            }
        }
        
        internal static string ChartGridLabel {
            get {
                return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216051, 6, '\u0099', 13), resourceCulture);
            }
        }
        
        internal static string ChartNoteText {
            get {
                return ResourceManager.GetString(global::DataFeed.OpenInterestExport.ChartDataItem.LookupString(5, 241598144, 7), resourceCulture);
            }
        }
    }
}
