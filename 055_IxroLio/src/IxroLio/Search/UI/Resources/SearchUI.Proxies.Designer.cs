namespace IxroLio.Search.UI.Resources {
    using System;
    using DevComponents.DotNetBar;

    internal sealed partial class SearchUI {
        [System.Security.SecuritySafeCritical]
        internal static bool DatesDiffer(DateTime first, DateTime second, short token1, int token2) {
            return first != second;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyBarLayout<TBar>(TBar bar, eLayoutType layoutType, short token1, short token2) where TBar : Bar {
            ((Bar)bar).LayoutType = layoutType;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AssignBottomDockSite<TDockSite, TManager>(TManager manager, TDockSite dockSite, char token1, short token2) where TDockSite : DockSite where TManager : DotNetBarManager {
            ((DotNetBarManager)manager).ToolbarBottomDockSite = (DockSite)dockSite;
        }

        [System.Security.SecuritySafeCritical]
        internal static void RefreshPlanner<TPlanner>(TPlanner planner, char token1, int token2) where TPlanner : global::beeUI.Planning.CtlPlanner {
            ((global::beeUI.Planning.CtlPlanner)planner).SetData();
        }
    }
}
