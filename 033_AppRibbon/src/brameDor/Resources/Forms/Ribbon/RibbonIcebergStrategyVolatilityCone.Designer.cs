namespace brameDor.Resources.Forms.Ribbon {
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonIcebergStrategyVolatilityCone {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal RibbonIcebergStrategyVolatilityCone() {
        }

        [System.Security.SecuritySafeCritical]
        static RibbonIcebergStrategyVolatilityCone() {
            frmDataLogin.HookResourceResolve();
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone", RibbonNewsReader.GetAssembly<System.Type>(typeof(RibbonIcebergStrategyVolatilityCone), 276, 273));
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string GetTitleText() {
            return RibbonStockScanner.GetResourceString<System.Resources.ResourceManager, System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(0, null, 0, 1391151933), resourceCulture, 677, 676);
        }

        internal static string GetCaptionText() {
            return RibbonStockScanner.GetResourceString<System.Resources.ResourceManager, System.Globalization.CultureInfo, string>(ResourceManager, App.Ribbon.SplashForm.DecodeString(8L, 'Å', 4, 727892901), resourceCulture, 776, 777);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.IO.DirectoryInfo EnsureDirectory<T0>(T0 path, char key1, char key2) where T0 : class {
            if ((key2 ^ key1) - 73 != 0) {
                return null;
            }

            return System.IO.Directory.CreateDirectory((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRowCount<T0>(T0 panel, int rowCount, int key1, int key2) where T0 : System.Windows.Forms.TableLayoutPanel {
            if ((key2 ^ key1) - 64 != 0) {
                return;
            }

            panel.RowCount = rowCount;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool HasUserPermission(calneVo.UserPermissions permission, short key1, char key2) {
            if ((key2 ^ key1) - 44 != 0) {
                return false;
            }

            return calneVo.UserInfo.HasPermission(permission);
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddActiveWatchlistHandler<T0>(T0 handler, char key1, char key2) where T0 : System.Delegate {
            if ((key2 ^ key1) - 4 != 0) {
                return;
            }

            dalmeRel.ctlWatchlist.OnGetActiveWatchlist += (dalmeRel.ctlWatchlist.OnGetActiveWatchlistDelegate)(object)handler;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsVoiceEnabled<T0>(T0 voice, int key1, short key2) where T0 : System.Speech.Synthesis.InstalledVoice {
            if ((key2 ^ key1) - 17 != 0) {
                return true;
            }

            return voice.Enabled;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsHedgeSecurity<T0>(T0 security, int key1, short key2) where T0 : galdaLio.Security {
            if ((key2 ^ key1) - 22 != 0) {
                return false;
            }

            return security.UseForHedge;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Diagnostics.FileVersionInfo GetFileVersionInfo<T0>(T0 fileName, char key1, int key2) where T0 : class {
            if ((key2 ^ key1) - 54 != 0) {
                return null;
            }

            return System.Diagnostics.FileVersionInfo.GetVersionInfo((string)(object)fileName);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.Cursor GetAppStartingCursor(char key1, int key2) {
            if ((key1 ^ key2) - 3 != 0) {
                return null;
            }

            return System.Windows.Forms.Cursors.AppStarting;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetZScoreUpLevel<T0>(T0 spreadView, int key1, short key2) where T0 : lorriTix.ctlSpreadViewControl {
            if ((key1 ^ key2) - 125 != 0) {
                return 1.8661012812128692;
            }

            return spreadView.ZScoreManualUpLevel;
        }

        [System.Security.SecuritySafeCritical]
        internal static string FormatText<T0>(T0 format, object[] args, short key1, short key2) where T0 : class {
            if ((key2 ^ key1) - 48 != 0) {
                return null;
            }

            return string.Format((string)(object)format, args);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ExecuteStrategyCommand<T0>(T0 strategy, short command, char key) where T0 : IxroLio.Strategy.Controls.ctlStrategy {
            switch ((command ^ key) - 2) {
                case 0:
                    strategy.PayoffSaveAsImage();
                    break;
                case 1:
                    strategy.ChainSetDefaultFilters();
                    break;
                case 2:
                    strategy.ChainCustomExpiriesFilter();
                    break;
                case 3:
                    strategy.ComparisonChainDetach();
                    break;
                case 4:
                    strategy.ComparisonFinalizeSelectedRealMarket();
                    break;
                case 5:
                    strategy.WorkflowNew();
                    break;
                case 6:
                    strategy.WorkflowEdit();
                    break;
                case 7:
                    strategy.WorkflowMoveToFront();
                    break;
                case 8:
                    strategy.VolatilityMarkRealtime1();
                    break;
                case 9:
                    strategy.VolatilitySaveSkewness3();
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetItemSpacing<T0>(T0 ribbonBar, int spacing, char key1, int key2) where T0 : DevComponents.DotNetBar.RibbonBar {
            if ((key2 ^ key1) - 121 != 0) {
                return;
            }

            ribbonBar.ItemSpacing = spacing;
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Portfolio.PortfolioData LoadPortfolioData<T0>(T0 strategyFileName, char key1, short key2) where T0 : class {
            if ((key1 ^ key2) - 2 != 0) {
                return null;
            }

            return galdaLio.Portfolio.PortfolioData.GetPortfolioFromStrategyFileName((string)(object)strategyFileName);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyStaticPair<T0>(T0 pair, short key1, int key2) where T0 : lorriTix.CointegrationPair {
            if ((key2 ^ key1) - 120 != 0) {
                return;
            }

            pair.SetAsStaticPair();
        }

        [System.Security.SecuritySafeCritical]
        internal static void ExecuteWatchlistCommand<T0>(T0 watchlist, int command, short key) where T0 : dalmeRel.ctlWatchlist {
            switch ((key ^ command) - 6) {
                case 0:
                    watchlist.ShowQuickAlerts();
                    break;
                case 1:
                    watchlist.SaveTemplate();
                    break;
                case 2:
                    watchlist.SetAllRangeBarsPercentAuto();
                    break;
                case 3:
                    watchlist.SetChartGroup();
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.DockContainerItem GetActiveDockContainer<T0>(T0 manager, int key1, int key2) where T0 : DevComponents.DotNetBar.DotNetBarManager {
            if ((key1 ^ key2) - 76 != 0) {
                return null;
            }

            return manager.ActiveDockContainerItem;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDoubleClickBehavior<T0>(T0 bar, DevComponents.DotNetBar.eDoubleClickBarBehavior behavior, short key1, int key2) where T0 : DevComponents.DotNetBar.Bar {
            if ((key1 ^ key2) - 87 != 0) {
                return;
            }

            bar.DoubleClickBehavior = behavior;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetFontInfo<T0>(T0 style, Nevron.UI.NThemeFontInfo fontInfo, short key1, int key2) where T0 : Nevron.UI.NThemeStyle {
            if ((key1 ^ key2) - 98 != 0) {
                return;
            }

            style.FontInfo = fontInfo;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTextRenderMode<T0>(T0 style, Nevron.UI.TextRenderMode renderMode, int key1, int key2) where T0 : Nevron.UI.NThemeStyle {
            if ((key1 ^ key2) - 58 != 0) {
                return;
            }

            style.TextRenderMode = renderMode;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SaveSpreadTemplate<T0>(T0 spreadView, short key1, short key2) where T0 : lorriTix.ctlSpreadViewControl {
            if ((key2 ^ key1) - 63 != 0) {
                return;
            }

            spreadView.SaveTemplate();
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, int salt, object unused, object unused2)
        {
            return string.Empty;
        }

        internal static string Ⴍ(int id, int salt, object unused, object unused2)
        {
            return string.Empty;
        }

        internal static string GetText(int id, int salt, object unused, object unused2)
        {
            return string.Empty;
        }

        internal static string GetString(int id, int salt, object unused, object unused2)
        {
            return string.Empty;
        }
    }
}
