namespace IxroLio.UI.Resources {
    // The grid's named texts (its title by moneyness mode, the prompt and the notice); their values are not in
    // the source, so the written .resx holds them empty.
    internal sealed partial class ctlStrategyMixedLegs {
        
        internal static string TitleDefault() {
            return ResourceManager.GetString("TitleDefault", resourceCulture);
        }
        
        internal static string TitleForwardPrefix() {
            return ResourceManager.GetString("TitleForwardPrefix", resourceCulture);
        }
        
        internal static string TitleSpotPrefix() {
            return ResourceManager.GetString("TitleSpotPrefix", resourceCulture);
        }
        
        internal static string TitleFuturesFormat() {
            return ResourceManager.GetString("TitleFuturesFormat", resourceCulture);
        }
        
        internal static string TitleFuturesValue() {
            return ResourceManager.GetString("TitleFuturesValue", resourceCulture);
        }
        
        internal static string PromptMessage() {
            return ResourceManager.GetString("PromptMessage", resourceCulture);
        }
        
        internal static string PromptTitle() {
            return ResourceManager.GetString("PromptTitle", resourceCulture);
        }
        
        internal static string NoticeMessage() {
            return ResourceManager.GetString("NoticeMessage", resourceCulture);
        }
        
        internal static string NoticeTitle() {
            return ResourceManager.GetString("NoticeTitle", resourceCulture);
        }
    }
}
