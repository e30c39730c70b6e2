using App.SymbolSelection;

namespace IQFeed.Resources
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class IQFeed
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        static IQFeed()
        {
            SubscriptionManager.RegisterResourceResolver();
        }

        internal IQFeed()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("IQFeed.Resources.IQFeed", typeof(IQFeed).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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

        internal static string LookupText01()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 2, 559565859, null), resourceCulture);
        }

        internal static string LookupText02()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(QuoteRecord), 3, 1477613619), resourceCulture);
        }

        internal static string LookupText03()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 2, 559565862, null), resourceCulture);
        }

        internal static string LookupText04()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(FeedSession.PendingSymbol), 0, 1477613621), resourceCulture);
        }

        internal static string LookupText05()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 0, 559565867, null), resourceCulture);
        }

        internal static string LookupText06()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(global::IQFeed.IQFeed.OpenPositionCompletion), 8, 1477613618), resourceCulture);
        }

        internal static string LookupText07()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 4, 559565866, null), resourceCulture);
        }

        internal static string LookupText08()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(global::IQFeed.IQFeed.AllOpenPositionsCompletion), 6, 1477613625), resourceCulture);
        }

        internal static string LookupText09()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 1, 559565876, null), resourceCulture);
        }

        internal static string LookupText10()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(global::IQFeed.IQFeed.OpenPositionCompletion), 3, 1477613607), resourceCulture);
        }

        internal static string LookupText11()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 3, 559565883, null), resourceCulture);
        }

        internal static string LookupText12()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(global::IQFeed.IQFeed.SymbolsWithOpenPositionCompletion), 7, 1477613614), resourceCulture);
        }

        internal static string LookupText13()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 6, 559565881, null), resourceCulture);
        }

        internal static string LookupText14()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(FeedSession.ErrorHandler), 7, 1477613609), resourceCulture);
        }

        internal static string LookupText15()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 6, 559565828, null), resourceCulture);
        }

        internal static string LookupText16()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.SymbolListRefresher), 4, 1477613591), resourceCulture);
        }

        internal static string LookupText17()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 6, 559565839, null), resourceCulture);
        }

        internal static string LookupText18()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.MultiSelectApplier), 3, 1477613595), resourceCulture);
        }

        internal static string LookupText19()
        {
            return ResourceManager.GetString(LoginPanel.LookupCachedString(null, 0, 559565836, null), resourceCulture);
        }

        internal static string LookupText20()
        {
            return ResourceManager.GetString(SelectionWindowHelpers.LookupString(typeof(FeedSession.CacheState), 7, 1477613594), resourceCulture);
        }
    }
}
