namespace DataFeed.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class DataFeed {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DataFeed() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataFeed.Resources.DataFeed", typeof(DataFeed).Assembly);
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
        
        internal static string LocalizedText001() {
            return ResourceManager.GetString(ctlInfoFutureBlock.DecryptString(null, 6, 5L, 594685823), resourceCulture);
        }
        
        internal static string LocalizedText002() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216055, 8, '\u000B', 0), resourceCulture);
        }
        
        internal static string LocalizedText003() {
            return ResourceManager.GetString(OpenInterestByExpiry.ChartDataItem.ResolveString(19, 1632378557, null, 2), resourceCulture);
        }
        
        internal static string LocalizedText004() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(8, 989108574, 2), resourceCulture);
        }
        
        internal static string LocalizedText005() {
            return ResourceManager.GetString(OpenInterestExport.ChartDataItem.LookupString(2, 241598199, 17), resourceCulture);
        }
        
        internal static string LocalizedText006() {
            return ResourceManager.GetString(OrderSideStringConverter.LookupString(13, 1357625433, 4, typeof(CtlHistoryParameters)), resourceCulture);
        }
        
        internal static string LocalizedText007() {
            return ResourceManager.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519075, typeof(StrategyOrderParameters), 8, null), resourceCulture);
        }
        
        internal static string LocalizedText008() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(26, 989108551, 4), resourceCulture);
        }
        
        internal static string LocalizedText009() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216057, 3, '\u00F5', 12), resourceCulture);
        }
        
        internal static string LocalizedText010() {
            return ResourceManager.GetString(OpenInterestByStrike.ChartDataItem.ResolveLookupString(4, 3, 2081051067, 2), resourceCulture);
        }
        
        internal static string LocalizedText011() {
            return ResourceManager.GetString(OpenInterestExport.ChartDataItem.LookupString(3, 241598205, 12), resourceCulture);
        }
        
        internal static string LocalizedText012() {
            return ResourceManager.GetString(OrderSideStringConverter.LookupString(0, 1357625431, 1, typeof(MarketDepth)), resourceCulture);
        }
        
        internal static string LocalizedText013() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(8, 495257797, null), resourceCulture);
        }
        
        internal static string LocalizedText014() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(1, 989108575, 6), resourceCulture);
        }
        
        internal static string LocalizedText015() {
            return ResourceManager.GetString(OpenInterestByExpiry.ChartDataItem.ResolveString(18, 1632378544, null, 2), resourceCulture);
        }
        
        internal static string LocalizedText016() {
            return ResourceManager.GetString(OpenInterestExport.ChartDataItem.LookupString(7, 241598199, 9), resourceCulture);
        }
        
        internal static string LocalizedText017() {
            return ResourceManager.GetString(ctlInfoFutureBlock.DecryptString(null, 3, 7L, 594685761), resourceCulture);
        }
        
        internal static string LocalizedText018() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(4, 495257795, null), resourceCulture);
        }
        
        internal static string LocalizedText019() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216048, 0, '\u008F', 13), resourceCulture);
        }
        
        internal static string LocalizedText020() {
            return ResourceManager.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519071, typeof(SymbolSelection.SerializerHolder), 2, null), resourceCulture);
        }
        
        internal static string LocalizedText021() {
            return ResourceManager.GetString(OpenInterestExport.ChartDataItem.LookupString(1, 241598148, 4), resourceCulture);
        }
        
        internal static string LocalizedText022() {
            return ResourceManager.GetString(OpenInterestByStrike.ChartDataItem.ResolveLookupString(1, 15, 2081051051, 14), resourceCulture);
        }
        
        internal static string LocalizedText023() {
            return ResourceManager.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519065, typeof(TradeLimitPrice), 1, null), resourceCulture);
        }
        
        internal static string LocalizedText024() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(2, 495257833, null), resourceCulture);
        }
        
        internal static string LocalizedText025() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216049, 4, '\u00A2', 7), resourceCulture);
        }
        
        internal static string LocalizedText026() {
            return ResourceManager.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519041, typeof(CtlHistoryParameters), 2, null), resourceCulture);
        }
        
        internal static string LocalizedText027() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(19, 989108599, 7), resourceCulture);
        }
        
        internal static string LocalizedText028() {
            return ResourceManager.GetString(OpenInterestByExpiry.ChartDataItem.ResolveString(3, 1632378529, null, 5), resourceCulture);
        }
        
        internal static string LocalizedText029() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveAssemblyString(5, null, null, 1947107596), resourceCulture);
        }
        
        internal static string LocalizedText030() {
            return ResourceManager.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519076, typeof(RealMarketOrderEvents), 4, null), resourceCulture);
        }
        
        internal static string LocalizedText031() {
            return ResourceManager.GetString(OpenInterestByExpiry.ChartDataItem.ResolveString(16, 1632378544, null, 5), resourceCulture);
        }
        
        internal static string LocalizedText032() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(2, 495257822, null), resourceCulture);
        }
        
        internal static string LocalizedText033() {
            return ResourceManager.GetString(OpenInterestByStrike.ChartDataItem.ResolveLookupString(2, 5, 2081051063, 9), resourceCulture);
        }
        
        internal static string LocalizedText034() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(0, 989108561, 3), resourceCulture);
        }
        
        internal static string LocalizedText035() {
            return ResourceManager.GetString(OrderSideStringConverter.LookupString(5, 1357625379, 3, typeof(global::App.Charting.RealMarketOrderForm.OrderContext)), resourceCulture);
        }
        
        internal static string LocalizedText036() {
            return ResourceManager.GetString(OpenInterestExport.ChartDataItem.LookupString(8, 241598183, 6), resourceCulture);
        }
        
        internal static string LocalizedText037() {
            return ResourceManager.GetString(ctlInfoFutureBlock.DecryptString(null, 4, 15L, 594685763), resourceCulture);
        }
        
        internal static string LocalizedText038() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176215942, 2, ';', 2), resourceCulture);
        }
        
        internal static string LocalizedText039() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveAssemblyString(0, null, null, 1947107604), resourceCulture);
        }
        
        internal static string LocalizedText040() {
            return ResourceManager.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519072, typeof(global::App.Charting.BarAggregation.BarSubscriber), 5, null), resourceCulture);
        }
        
        internal static string LocalizedText041() {
            return ResourceManager.GetString(OpenInterestByExpiry.ChartDataItem.ResolveString(16, 1632378508, null, 4), resourceCulture);
        }
        
        internal static string LocalizedText042() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(5, 495257812, null), resourceCulture);
        }
        
        internal static string LocalizedText043() {
            return ResourceManager.GetString(OpenInterestByStrike.ChartDataItem.ResolveLookupString(0, 8, 2081051022, 2), resourceCulture);
        }
        
        internal static string LocalizedText044() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(27, 989108523, 4), resourceCulture);
        }
        
        internal static string LocalizedText045() {
            return ResourceManager.GetString(OrderSideStringConverter.LookupString(15, 1357625377, 7, typeof(global::ControlHelper.ExplicitBuffer)), resourceCulture);
        }
        
        internal static string LocalizedText046() {
            return ResourceManager.GetString(OpenInterestExport.ChartDataItem.LookupString(2, 241598183, 0), resourceCulture);
        }
        
        internal static string LocalizedText047() {
            return ResourceManager.GetString(ctlInfoFutureBlock.DecryptString(null, 1, 10L, 594685768), resourceCulture);
        }
        
        internal static string LocalizedText048() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176215938, 8, '\u00DE', 9), resourceCulture);
        }
        
        internal static string LocalizedText049() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveAssemblyString(2, null, null, 1947107600), resourceCulture);
        }
        
        internal static string LocalizedText050() {
            return ResourceManager.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519100, typeof(SymbolSelectionFlags), 7, null), resourceCulture);
        }
        
        internal static string LocalizedText051() {
            return ResourceManager.GetString(OpenInterestByExpiry.ChartDataItem.ResolveString(5, 1632378501, null, 7), resourceCulture);
        }
        
        internal static string LocalizedText052() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(2, 495257813, null), resourceCulture);
        }
        
        internal static string LocalizedText053() {
            return ResourceManager.GetString(OpenInterestByStrike.ChartDataItem.ResolveLookupString(4, 1, 2081051012, 10), resourceCulture);
        }
        
        internal static string LocalizedText054() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(10, 989108526, 7), resourceCulture);
        }
        
        internal static string LocalizedText055() {
            return ResourceManager.GetString(OrderSideStringConverter.LookupString(14, 1357625391, 3, typeof(OpenInterest)), resourceCulture);
        }
        
        internal static string LocalizedText056() {
            return ResourceManager.GetString(OpenInterestExport.ChartDataItem.LookupString(8, 241598187, 20), resourceCulture);
        }
        
        internal static string LocalizedText057() {
            return ResourceManager.GetString(ctlInfoFutureBlock.DecryptString(null, 0, 15L, 594685779), resourceCulture);
        }
        
        internal static string LocalizedText058() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176215957, 5, '/', 13), resourceCulture);
        }
        
        internal static string LocalizedText059() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveAssemblyString(4, null, null, 1947107612), resourceCulture);
        }
        
        internal static string LocalizedText060() {
            return ResourceManager.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519094, typeof(ChainDownloadProgressDelegate), 7, null), resourceCulture);
        }
        
        internal static string LocalizedText061() {
            return ResourceManager.GetString(OpenInterestByExpiry.ChartDataItem.ResolveString(11, 1632378497, null, 5), resourceCulture);
        }
        
        internal static string LocalizedText062() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(3, 495257646, null), resourceCulture);
        }
        
        internal static string LocalizedText063() {
            return ResourceManager.GetString(OpenInterestByStrike.ChartDataItem.ResolveLookupString(5, 3, 2081051039, 5), resourceCulture);
        }
        
        internal static string LocalizedText064() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(12, 989108512, 3), resourceCulture);
        }
        
        internal static string LocalizedText065() {
            return ResourceManager.GetString(OrderSideStringConverter.LookupString(8, 1357625393, 3, typeof(SecurityTypeConverter)), resourceCulture);
        }
        
        internal static string LocalizedText066() {
            return ResourceManager.GetString(OpenInterestExport.ChartDataItem.LookupString(6, 241597983, 10), resourceCulture);
        }
        
        internal static string LocalizedText067() {
            return ResourceManager.GetString(ctlInfoFutureBlock.DecryptString(null, 5, 5L, 594685776), resourceCulture);
        }
        
        internal static string LocalizedText068() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176215957, 3, '\u0094', 7), resourceCulture);
        }
        
        internal static string LocalizedText069() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveAssemblyString(4, null, null, 1947107810), resourceCulture);
        }
        
        internal static string LocalizedText070() {
            return ResourceManager.GetString(FrmSelectDatafeedMultiple.ResolveString(2139519090, typeof(OpenInterest), 5, null), resourceCulture);
        }
        
        internal static string LocalizedText071() {
            return ResourceManager.GetString(OpenInterestByExpiry.ChartDataItem.ResolveString(1, 1632378525, null, 3), resourceCulture);
        }
        
        internal static string LocalizedText072() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(3, 495257632, null), resourceCulture);
        }
        
        internal static string LocalizedText073() {
            return ResourceManager.GetString(OpenInterestByStrike.ChartDataItem.ResolveLookupString(3, 5, 2081051039, 0), resourceCulture);
        }
    }
}
