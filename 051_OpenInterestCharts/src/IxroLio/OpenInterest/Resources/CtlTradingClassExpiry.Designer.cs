namespace IxroLio.OpenInterest.Resources {
    using System;
    
    
    internal sealed partial class CtlTradingClassExpiry {
        [global::System.Security.SecuritySafeCritical()]
        internal static void FetchOptionElements<T0, T1>(T1 chain, T0 tradingClass, DateTime expiry, double strike, 
            ref DataFeed.OptionChainElement callElement, 
            ref DataFeed.OptionChainElement putElement, int key, char salt) where T0 : class where T1 : DataFeed.OptionChain {
            ((DataFeed.OptionChain)(chain)).GetElements(((string)((object)(tradingClass))), expiry, strike, out callElement, out putElement);
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void AddSubItems<T0>(T0 collection, DevComponents.DotNetBar.BaseItem[] items, int key, short salt) where T0 : DevComponents.DotNetBar.SubItemsCollection {
            ((DevComponents.DotNetBar.SubItemsCollection)(collection)).AddRange(items);
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetGlobalItem<T0>(T0 item, bool value, short key, char salt) where T0 : DevComponents.DotNetBar.BaseItem {
            ((DevComponents.DotNetBar.BaseItem)(item)).GlobalItem = value;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetPredefinedColor<T0>(T0 tab, DevComponents.DotNetBar.eTabItemColor color, int key, int salt) where T0 : DevComponents.DotNetBar.SuperTabItem {
            ((DevComponents.DotNetBar.SuperTabItem)(tab)).PredefinedColor = color;
        }


        internal sealed partial class AssemblyResolver {
            internal static global::System.Reflection.Assembly ResolveAssembly(object sender, global::System.ResolveEventArgs args) {
                return ((global::System.Reflection.Assembly)(ResolveAssembly(13084, '¸', 249, args, 18, "1899ad1c-4084-48a4-80e0-1eaa9dda8404", null)));
            }
        }
    }
}
