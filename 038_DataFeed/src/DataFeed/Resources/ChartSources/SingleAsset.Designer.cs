namespace DataFeed.Resources.ChartSources {
    using System;
    using System.Threading.Tasks;
    using DevComponents.DotNetBar.Controls;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class SingleAsset {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal SingleAsset() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataFeed.Resources.ChartSources.SingleAsset", typeof(SingleAsset).Assembly);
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
        
        internal static string GetMarketDepthSideText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, OrderSideStringConverter.LookupString(6, 1357625424, 6, typeof(MarketDepthSide)), resourceCulture, '\u0113', '\u0104');
        }
        
        internal static string GetSelectionPromptText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::App.Charting.SingleAssetChartSource.DecodeString(3, 495257806, null), resourceCulture, 'ƛ', 'ƌ');
        }
        
        internal static string GetChartDataItemText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(3, 1, 2081051068, 8), resourceCulture, '̂', '̕');
        }
        
        internal static string GetCaptionText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::App.Charting.ChartPriceEditor.ResolveResourceString(5, 989108546, 1), resourceCulture, 'b', 'u');
        }
        
        internal static string GetSerializationText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, OrderSideStringConverter.LookupString(1, 1357625437, 0, typeof(SerializationSupport)), resourceCulture, 'ƣ', 'ƴ');
        }
        
        internal static string GetOpenInterestExportText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::DataFeed.OpenInterestExport.ChartDataItem.LookupString(5, 241598203, 26), resourceCulture, '̠', '̷');
        }
        
        internal static string GetSingleAssetChartText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216056, 8, 'W', 11), resourceCulture, 'Ƽ', 'ƫ');
        }
        
        internal static string GetDataManagerText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519065, typeof(global::DataFeed.DataManager.LambdaCache), 1, null), resourceCulture, 'h', '\u007F');
        }
        
        internal static string GetMarginsText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::DataFeed.OpenInterestExport.ChartDataItem.LookupString(5, 241598144, 29), resourceCulture, '͑', '͆');
        }
        
        internal static string GetAnonymousTypeText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519046, typeof(global::App.Charting.AnonymousType), 5, null), resourceCulture, 'Ŝ', 'ŋ');
        }
        
        internal static string GetDefaultText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::App.Charting.ChartPriceEditor.ResolveResourceString(29, 989108600, 8), resourceCulture, 'ʟ', 'ʈ');
        }
        
        internal static string GetStrikeText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::App.Charting.SingleAssetChartSource.DecodeString(2, 495257833, null), resourceCulture, 'Ʈ', 'ƹ');
        }
        
        internal static string GetChartDataItemCaptionText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(2, 3, 2081051048, 8), resourceCulture, 'ʵ', 'ʢ');
        }
        
        internal static string GetDatafeedMultipleText() {
            return global::DataFeed.OpenInterestDistribution.GetLocalizedString<System.Globalization.CultureInfo, string, System.Resources.ResourceManager>(ResourceManager, global::DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519067, typeof(global::App.Charting.RealMarketOrderForm.KidsLayout), 6, null), resourceCulture, 'Ş', 'ŉ');
        }

        static SingleAsset() {
            global::DataFeed.ChartSources.FrmChartOrderQuantity.InitializeResources();
        }

        internal static string ReplaceMatches<T0, T1, T2>(T0 regex, T1 input, T2 replacement, short key1, short key2) where T0: System.Text.RegularExpressions.Regex where T1: class where T2: class {
            return regex.Replace((string)((object)input), (string)((object)replacement));
        }

        internal static void SetItemBorder<T0>(T0 style, DevComponents.DotNetBar.eBorderType border, short key1, char key2) where T0: DevComponents.DotNetBar.ItemStyle {
            ((DevComponents.DotNetBar.ItemStyle)(style)).Border = border;
        }

        internal static global::System.Drawing.Color CreateColor(int red, int green, int blue, int key1, short key2) {
            return global::System.Drawing.Color.FromArgb(red, green, blue);
        }

        internal static void SetExpandButtonType<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, short key1, int key2) where T0: DevComponents.DotNetBar.SuperGrid.SuperGridControl {
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(grid)).ExpandButtonType = buttonType;
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.GridFooter GetGridFooter<T0>(T0 panel, char key1, int key2) where T0: DevComponents.DotNetBar.SuperGrid.GridPanel {
            return ((DevComponents.DotNetBar.SuperGrid.GridPanel)(panel)).Footer;
        }

        internal static void SetDisplayMember<T0, T1>(T0 listControl, T1 displayMember, char key1, short key2) where T0: System.Windows.Forms.ListControl where T1: class {
            ((System.Windows.Forms.ListControl)(listControl)).DisplayMember = (string)((object)displayMember);
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.Style.Background GetBackground<T0>(T0 style, short key1, short key2) where T0: DevComponents.DotNetBar.SuperGrid.Style.VisualStyle {
            return ((DevComponents.DotNetBar.SuperGrid.Style.VisualStyle)(style)).Background;
        }

        internal static void SetPadding<T0, T1>(T0 style, T1 padding, int key1, int key2) where T0: DevComponents.DotNetBar.SuperGrid.Style.VisualStyle where T1: DevComponents.DotNetBar.SuperGrid.Style.Padding {
            ((DevComponents.DotNetBar.SuperGrid.Style.VisualStyle)(style)).Padding = (DevComponents.DotNetBar.SuperGrid.Style.Padding)(padding);
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 args, int key1, short key2) where T0: DevComponents.DotNetBar.SuperGrid.GridEventArgs {
            return ((DevComponents.DotNetBar.SuperGrid.GridEventArgs)(args)).GridPanel;
        }

        internal static void WaitForTask<T0>(T0 task, int key1, int key2) where T0: Task {
            task.Wait();
        }
        
        internal sealed class SingleAssetEvents {
            
            internal System.EventHandler Handler;
            
            internal SingleAssetEvents() {
            }
        }
        
        internal sealed class SingleAssetChartState {
            
            internal System.ComponentModel.IContainer Container;
            
            internal ComboBoxEx ComboBox;
            
            internal SingleAssetChartState() {
            }
        }
    }
}
