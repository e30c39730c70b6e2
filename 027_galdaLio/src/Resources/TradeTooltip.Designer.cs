using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace galdaLio.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal sealed partial class TradeTooltip {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TradeTooltip() {
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("galdaLio.Resources.TradeTooltip", typeof(TradeTooltip).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string GetTooltipText01() {
            return ResourceManager.GetString(OptionBAWCall.DecodeString(14, 6, 1462270333), resourceCulture);
        }
        
        internal static string GetTooltipText02() {
            return ResourceManager.GetString(FXOptionPutWindowBarrierUpIn.LookupString(8, 7, 1070610244), resourceCulture);
        }
        
        internal static string GetTooltipText03() {
            return ResourceManager.GetString(PortfolioViewHistoryDataSettings.DecodeString(356349732, 30, 5, null), resourceCulture);
        }
        
        internal static string GetTooltipText04() {
            return ResourceManager.GetString(global::Loader.AssemblyResolver.DecodeString(2, 11, 330496054, null), resourceCulture);
        }
        
        internal static string GetTooltipText05() {
            return ResourceManager.GetString(global::Loader.OptionVolatilitySnapshot.GetCachedString(7, 5, 11, 1108840405), resourceCulture);
        }
        
        internal static string GetTooltipText06() {
            return ResourceManager.GetString(UnderlyingForward.DecodeString(1195226249, 3, 12L), resourceCulture);
        }
        
        internal static string GetTooltipText07() {
            return ResourceManager.GetString(WarrantPut.DecodeString(4, 35495709, null), resourceCulture);
        }
        
        internal static string GetTooltipText08() {
            return ResourceManager.GetString(FXOptionFendetixBlackScholesPut.DecodeLookupString(3, typeof(OptionBlackScholesPut), 1921022139), resourceCulture);
        }
        
        internal static string GetTooltipText09() {
            return ResourceManager.GetString(Strategy.DecodeString(1, typeof(Underlying), 1625825524), resourceCulture);
        }
        
        internal static string GetTooltipText10() {
            return ResourceManager.GetString(FXOptionDoubleTouchWindow.ResolveString(4, 3, 827615275), resourceCulture);
        }
        
        internal static string GetTooltipText11() {
            return ResourceManager.GetString(OptionBAWCall.DecodeString(4, 8, 1462270326), resourceCulture);
        }
        
        internal static string GetTooltipText12() {
            return ResourceManager.GetString(FXOptionPutWindowBarrierUpIn.LookupString(3, 14, 1070610250), resourceCulture);
        }
        
        internal static string GetTooltipText13() {
            return ResourceManager.GetString(PortfolioViewHistoryDataSettings.DecodeString(356349714, 30, 8, null), resourceCulture);
        }
        
        internal static string GetTooltipText14() {
            return ResourceManager.GetString(global::Loader.AssemblyResolver.DecodeString(2, 9, 330496043, null), resourceCulture);
        }
        
        internal static string GetTooltipText15() {
            return ResourceManager.GetString(global::Loader.OptionVolatilitySnapshot.GetCachedString(8, 4, 18, 1108840359), resourceCulture);
        }
        
        internal static string GetTooltipText16() {
            return ResourceManager.GetString(UnderlyingForward.DecodeString(1195226245, 2, 5L), resourceCulture);
        }
        
        internal static string GetTooltipText17() {
            return ResourceManager.GetString(WarrantPut.DecodeString(8, 35495708, null), resourceCulture);
        }
        
        internal static string GetTooltipText18() {
            return ResourceManager.GetString(FXOptionFendetixBlackScholesPut.DecodeLookupString(8, typeof(KIKOStatus), 1921022139), resourceCulture);
        }
        
        internal static string GetTooltipText19() {
            return ResourceManager.GetString(Strategy.DecodeString(8, typeof(Underlying), 1625825522), resourceCulture);
        }
        
        internal static string GetTooltipText20() {
            return ResourceManager.GetString(FXOptionDoubleTouchWindow.ResolveString(0, 7, 827615264), resourceCulture);
        }
        
        internal static string GetTooltipText21() {
            return ResourceManager.GetString(OptionBAWCall.DecodeString(4, 7, 1462270310), resourceCulture);
        }
        
        internal static string GetTooltipText22() {
            return ResourceManager.GetString(FXOptionPutWindowBarrierUpIn.LookupString(0, 11, 1070610247), resourceCulture);
        }
        
        internal static string GetTooltipText23() {
            return ResourceManager.GetString(PortfolioViewHistoryDataSettings.DecodeString(356349717, 1, 1, null), resourceCulture);
        }
        
        internal static string GetTooltipText24() {
            return ResourceManager.GetString(global::Loader.AssemblyResolver.DecodeString(2, 9, 330496045, null), resourceCulture);
        }
        
        internal static string GetTooltipText25() {
            return ResourceManager.GetString(global::Loader.OptionVolatilitySnapshot.GetCachedString(4, 11, 28, 1108840353), resourceCulture);
        }
        
        internal static string GetTooltipText26() {
            return ResourceManager.GetString(UnderlyingForward.DecodeString(1195226357, 8, 14L), resourceCulture);
        }
        
        internal static string GetTooltipText27() {
            return ResourceManager.GetString(WarrantPut.DecodeString(8, 35495686, null), resourceCulture);
        }
        
        internal static string GetTooltipText28() {
            return ResourceManager.GetString(FXOptionFendetixBlackScholesPut.DecodeLookupString(8, typeof(SnapshotPropertyElement), 1921022085), resourceCulture);
        }
        
        internal static string GetTooltipText29() {
            return ResourceManager.GetString(Strategy.DecodeString(4, typeof(Underlying), 1625825508), resourceCulture);
        }
        
        internal static string GetTooltipText30() {
            return ResourceManager.GetString(FXOptionDoubleTouchWindow.ResolveString(4, 9, 827615454), resourceCulture);
        }
        
        internal static string GetTooltipText31() {
            return ResourceManager.GetString(OptionBAWCall.DecodeString(10, 6, 1462270317), resourceCulture);
        }
        
        internal static string GetTooltipText32() {
            return ResourceManager.GetString(FXOptionPutWindowBarrierUpIn.LookupString(7, 8, 1070610266), resourceCulture);
        }
        
        internal static string GetTooltipText33() {
            return ResourceManager.GetString(PortfolioViewHistoryDataSettings.DecodeString(356349704, 3, 6, null), resourceCulture);
        }
        
        internal static string GetTooltipText34() {
            return ResourceManager.GetString(global::Loader.AssemblyResolver.DecodeString(0, 13, 330496037, null), resourceCulture);
        }
        
        internal static string GetTooltipText35() {
            return ResourceManager.GetString(global::Loader.OptionVolatilitySnapshot.GetCachedString(5, 11, 22, 1108840358), resourceCulture);
        }
        
        internal static string GetTooltipText36() {
            return ResourceManager.GetString(UnderlyingForward.DecodeString(1195226363, 0, 0L), resourceCulture);
        }
        
        internal static string GetTooltipText37() {
            return ResourceManager.GetString(WarrantPut.DecodeString(0, 35495688, null), resourceCulture);
        }
        
        internal static string GetTooltipText38() {
            return ResourceManager.GetString(FXOptionFendetixBlackScholesPut.DecodeLookupString(3, typeof(OptionCall.PayoffChartState), 1921022084), resourceCulture);
        }
        
        internal static string GetTooltipText39() {
            return ResourceManager.GetString(Strategy.DecodeString(2, typeof(OptionMoneyness), 1625825508), resourceCulture);
        }
        
        internal static string GetTooltipText40() {
            return ResourceManager.GetString(FXOptionDoubleTouchWindow.ResolveString(7, 14, 827615451), resourceCulture);
        }
        
        internal static string GetTooltipText41() {
            return ResourceManager.GetString(OptionBAWCall.DecodeString(10, 5, 1462270312), resourceCulture);
        }
        
        internal static string GetTooltipText42() {
            return ResourceManager.GetString(FXOptionPutWindowBarrierUpIn.LookupString(1, 2, 1070610266), resourceCulture);
        }
        
        internal static string GetTooltipText43() {
            return ResourceManager.GetString(PortfolioViewHistoryDataSettings.DecodeString(356349707, 19, 3, null), resourceCulture);
        }
        
        internal static string GetTooltipText44() {
            return ResourceManager.GetString(global::Loader.AssemblyResolver.DecodeString(3, 5, 330496088, null), resourceCulture);
        }
        
        internal static string GetTooltipText45() {
            return ResourceManager.GetString(global::Loader.OptionVolatilitySnapshot.GetCachedString(0, 7, 5, 1108840377), resourceCulture);
        }
        
        internal static string GetTooltipText46() {
            return ResourceManager.GetString(UnderlyingForward.DecodeString(1195226358, 7, 8L), resourceCulture);
        }
        
        internal static string GetTooltipText47() {
            return ResourceManager.GetString(WarrantPut.DecodeString(3, 35495681, null), resourceCulture);
        }
        
        internal static string GetTooltipText48() {
            return ResourceManager.GetString(FXOptionFendetixBlackScholesPut.DecodeLookupString(6, typeof(global::Loader.PaperTrade2), 1921022087), resourceCulture);
        }
        
        internal static string GetTooltipText49() {
            return ResourceManager.GetString(Strategy.DecodeString(4, typeof(PortfolioData), 1625825512), resourceCulture);
        }
        
        internal static string GetTooltipText50() {
            return ResourceManager.GetString(FXOptionDoubleTouchWindow.ResolveString(8, 0, 827615454), resourceCulture);
        }
        
        internal static string GetTooltipText51() {
            return ResourceManager.GetString(OptionBAWCall.DecodeString(7, 8, 1462270303), resourceCulture);
        }
        
        internal static string GetTooltipText52() {
            return ResourceManager.GetString(FXOptionPutWindowBarrierUpIn.LookupString(8, 12, 1070610265), resourceCulture);
        }
        
        internal static string GetTooltipText53() {
            return ResourceManager.GetString(PortfolioViewHistoryDataSettings.DecodeString(356349698, 26, 0, null), resourceCulture);
        }
        
        internal static string GetTooltipText54() {
            return ResourceManager.GetString(global::Loader.AssemblyResolver.DecodeString(8, 13, 330496089, null), resourceCulture);
        }
        
        internal static string GetTooltipText55() {
            return ResourceManager.GetString(global::Loader.OptionVolatilitySnapshot.GetCachedString(5, 3, 6, 1108840370), resourceCulture);
        }
    }
}
