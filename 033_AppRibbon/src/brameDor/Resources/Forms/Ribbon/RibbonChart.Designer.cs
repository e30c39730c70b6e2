namespace brameDor.Resources.Forms.Ribbon {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonChart {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal RibbonChart() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((RibbonChart.resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonChart", typeof(RibbonChart).Assembly);
                    RibbonChart.resourceMan = temp;
                }
                return RibbonChart.resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return RibbonChart.resourceCulture;
            }
            set {
                RibbonChart.resourceCulture = value;
            }
        }
        
        internal static string GetResourceText01() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(15L, 'g', 4, 727892901), resourceCulture, 89, 88);
        }
        
        internal static string GetResourceText02() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(8, 470646708, 5, 'I'), resourceCulture, 22, 23);
        }
        
        internal static string GetResourceText03() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(3, 8, 4, 1081817614), resourceCulture, 100, 101);
        }
        
        internal static string GetResourceText04() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(5, 470646639, 5, '\u00B4'), resourceCulture, 681, 680);
        }
        
        internal static string GetResourceText05() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(11, null, 4, 1391151929), resourceCulture, 412, 413);
        }
        
        internal static string GetResourceText06() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(22, 15, 8, 1081817609), resourceCulture, 151, 150);
        }
        
        internal static string GetResourceText07() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(31, 21, 1925660766, 4), resourceCulture, 409, 408);
        }
        
        internal static string GetResourceText08() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(10, null, 3, 1391151830), resourceCulture, 0, 1);
        }
        
        internal static string GetResourceText09() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013101, 2, null), resourceCulture, 683, 682);
        }
        
        internal static string GetResourceText10() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(1, null, 4, 1391151834), resourceCulture, 359, 358);
        }
        
        internal static string GetResourceText11() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(6, null, 6, 1391151851), resourceCulture, 868, 869);
        }
        
        internal static string GetResourceText12() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('\u00A0', 16, 387665445, 0), resourceCulture, 344, 345);
        }
        
        internal static string GetResourceText13() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(5, null, 7, 1391151823), resourceCulture, 961, 960);
        }
        
        internal static string GetResourceText14() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961363, null, '\u00EF', 3), resourceCulture, 496, 497);
        }
        
        internal static string GetResourceText15() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('\u008A', 8, 387665465, 7), resourceCulture, 285, 284);
        }
        
        internal static string GetResourceText16() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(1, 1569610290, 25), resourceCulture, 658, 659);
        }
        
        internal static string GetResourceText17() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013080, 3, null), resourceCulture, 774, 775);
        }
        
        internal static string GetResourceText18() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(4, 470646694, 8, '~'), resourceCulture, 105, 104);
        }
        
        internal static string GetResourceText19() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(15, null, 5, 1391151860), resourceCulture, 26, 27);
        }
        
        internal static string GetResourceText20() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040168, '\u00EE', typeof(global::App.Ribbon.MainRibbonForm.StrategyTextResolver), 8), resourceCulture, 234, 235);
        }
        
        internal static string GetResourceText21() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(5L, '\u00BD', 4, 727892940), resourceCulture, 556, 557);
        }
        
        internal static string GetResourceText22() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961451, null, '\u00F5', 0), resourceCulture, 987, 986);
        }
        
        internal static string GetResourceText23() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('\u0007', 28, 387665420, 5), resourceCulture, 363, 362);
        }
        
        internal static string GetResourceText24() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(28, 16, 1925660747, 6), resourceCulture, 30, 31);
        }
        
        internal static string GetResourceText25() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(27, 6, 5, 1081817632), resourceCulture, 426, 427);
        }
        
        internal static string GetResourceText26() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(4, 1569610318, 31), resourceCulture, 456, 457);
        }
        
        internal static string GetResourceText27() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013073, 6, null), resourceCulture, 617, 616);
        }
        
        internal static string GetResourceText28() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(9, 470646717, 7, '\u009E'), resourceCulture, 992, 993);
        }
        
        internal static string GetResourceText29() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(5, null, 8, 1391151821), resourceCulture, 374, 375);
        }
        
        internal static string GetResourceText30() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040183, '\u00DC', typeof(global::brameDor.Resources.UserControls.Sidebar.chartStrategy), 3), resourceCulture, 260, 261);
        }
        
        internal static string GetResourceText31() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(11L, 'H', 5, 727892953), resourceCulture, 513, 512);
        }
        
        internal static string GetResourceText32() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961374, null, '\u00AC', 1), resourceCulture, 39, 38);
        }
        
        internal static string GetResourceText33() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('&', 24, 387665457, 4), resourceCulture, 12, 13);
        }
        
        internal static string GetResourceText34() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(19, 8, 1925660758, 7), resourceCulture, 748, 749);
        }
        
        internal static string GetResourceText35() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(25, 6, 7, 1081817622), resourceCulture, 784, 785);
        }
        
        internal static string GetResourceText36() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(7, 1569610305, 28), resourceCulture, 615, 614);
        }
        
        internal static string GetResourceText37() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(12L, ']', 8, 727892442), resourceCulture, 738, 739);
        }
        
        internal static string GetResourceText38() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96012450, 5, null), resourceCulture, 612, 613);
        }
        
        internal static string GetResourceText39() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(16, 8, 2, 1081817531), resourceCulture, 371, 370);
        }
        
        internal static string GetResourceText40() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('\u007F', 26, 387665185, 6), resourceCulture, 1009, 1008);
        }
        
        internal static string GetResourceText41() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(1, 1569609948, 20), resourceCulture, 632, 633);
        }
        
        internal static string GetResourceText42() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604960915, null, '\u00B5', 2), resourceCulture, 205, 204);
        }
        
        internal static string GetResourceText43() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(29, 28, 1925661486, 1), resourceCulture, 363, 362);
        }
        
        internal static string GetResourceText44() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040618, 'Z', typeof(global::App.Ribbon.SettingsPanel), 2), resourceCulture, 540, 541);
        }
        
        internal static string GetResourceText45() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(11, null, 6, 1391151155), resourceCulture, 543, 542);
        }
        
        internal static string GetResourceText46() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(12, 470645917, 0, '_'), resourceCulture, 686, 687);
        }
        
        internal static string GetResourceText47() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013094, 7, null), resourceCulture, 375, 374);
        }
        
        internal static string GetResourceText48() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(25, 470646740, 0, '4'), resourceCulture, 386, 387);
        }
        
        internal static string GetResourceText49() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(15, null, 1, 1391151862), resourceCulture, 37, 36);
        }
        
        internal static string GetResourceText50() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040174, '\u0082', typeof(global::App.Ribbon.UpdateChecker.Worker), 4), resourceCulture, 866, 867);
        }
        
        internal static string GetResourceText51() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(9L, '\u0012', 8, 727892934), resourceCulture, 696, 697);
        }
        
        internal static string GetResourceText52() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604960927, null, '\u0082', 2), resourceCulture, 555, 554);
        }
        
        internal static string GetResourceText53() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(4, 19, 1925661915, 0), resourceCulture, 543, 542);
        }
        
        internal static string GetResourceText54() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(27, 11, 1925660737, 6), resourceCulture, 506, 507);
        }
        
        internal static string GetResourceText55() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(14, 1, 4, 1081817643), resourceCulture, 282, 283);
        }
        
        internal static string GetResourceText56() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(10, 470645893, 4, '\u00E6'), resourceCulture, 127, 126);
        }
        
        internal static string GetResourceText57() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013069, 4, null), resourceCulture, 684, 685);
        }
        
        internal static string GetResourceText58() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(27, 470646716, 0, '('), resourceCulture, 68, 69);
        }
        
        internal static string GetResourceText59() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(11, null, 2, 1391151821), resourceCulture, 253, 252);
        }
        
        internal static string GetResourceText60() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040186, ';', typeof(global::App.Ribbon.MainRibbonForm.MenuPage), 8), resourceCulture, 978, 979);
        }
        
        internal static string GetResourceText61() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(12L, 'w', 3, 727892901), resourceCulture, 556, 557);
        }
        
        internal static string GetResourceText62() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961367, null, '\u00DB', 2), resourceCulture, 438, 439);
        }
        
        internal static string GetResourceText63() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('$', 19, 387665469, 6), resourceCulture, 651, 650);
        }
        
        internal static string GetResourceText64() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(17, 27, 1925660761, 6), resourceCulture, 420, 421);
        }
        
        internal static string GetResourceText65() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(26, 4, 5, 1081817618), resourceCulture, 868, 869);
        }
        
        internal static string GetResourceText66() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(6, 1569610298, 4), resourceCulture, 830, 831);
        }
        
        internal static string GetResourceText67() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(3L, '\u0005', 0, 727892430), resourceCulture, 330, 331);
        }
        
        internal static string GetResourceText68() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96012460, 7, null), resourceCulture, 210, 211);
        }
        
        internal static string GetResourceText69() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(0, 4, 3, 1081817550), resourceCulture, 737, 736);
        }
        
        internal static string GetResourceText70() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('P', 15, 387665212, 7), resourceCulture, 695, 694);
        }
        
        internal static string GetResourceText71() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(3, 1569609954, 20), resourceCulture, 942, 943);
        }
        
        internal static string GetResourceText72() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604960994, null, '\u00B9', 5), resourceCulture, 163, 162);
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        static RibbonChart() {
            frmDataLogin.HookResourceResolve();
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void ComboBoxEndUpdate<T0>(T0 comboBox, char check1, short check2)
            where T0 : global::System.Windows.Forms.ComboBox {
            if (((check1 ^ check2) - 42) == 0) {
                comboBox.EndUpdate();
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static string[] SplitText<T0>(T0 text, char[] separator, global::System.StringSplitOptions options, short check1, int check2)
            where T0 : class {
            if (((check1 ^ check2) - 88) != 0) {
                return null;
            }
            return ((string)((object)text)).Split(separator, options);
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::System.Drawing.Color GetMetroCanvasColor(ref global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char check1, char check2) {
            if (((check1 ^ check2) - 21) != 0) {
                return global::System.Drawing.Color.Empty;
            }
            return parameters.CanvasColor;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void ResetApplicationState(char check, int action) {
            switch ((action ^ check) - 101) {
                case 0 :
                    global::jallaLix.frmExpertProperties.ReloadAll();
                    break;
                case 1 :
                    global::beeUI.beeDialogs.Initialize();
                    break;
                case 2 :
                    global::IxroLio.Search.Engine.SearchEngine.ClearAllResults();
                    break;
                case 3 :
                    global::TradingRoom.TradingRoom.DoLogout();
                    break;
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void ShowControl<T0>(T0 control, char check1, short check2)
            where T0 : global::System.Windows.Forms.Control {
            if (((check1 ^ check2) - 84) == 0) {
                control.Show();
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SubscribeReloadIndicator<T0>(T0 handler, short check1, int check2)
            where T0 : class {
            if (((check1 ^ check2) - 98) == 0) {
                global::beeChart.ctlChart2.OnReloadIndicatorButton += (global::beeChart.ctlChart2.OnReloadIndicatorButtonDelegate)((object)handler);
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetFormSize<T0>(T0 form, global::System.Drawing.Size size, short check1, short check2)
            where T0 : global::System.Windows.Forms.Form {
            if (((check2 ^ check1) - 94) == 0) {
                form.Size = size;
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::DataFeed.IChartSource GetChartSource<T0>(T0 chart, short check1, char check2)
            where T0 : global::beeChart.ctlChart2 {
            if (((check2 ^ check1) - 21) != 0) {
                return null;
            }
            return (global::DataFeed.IChartSource)((object)chart.Source);
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void ConfigureBaseItem<T0>(T0 item, bool value, short check1, char check2)
            where T0 : global::DevComponents.DotNetBar.BaseItem {
            switch ((check2 ^ check1) - 32) {
                case 0 :
                    item.Enabled = value;
                    break;
                case 1 :
                    item.GlobalItem = value;
                    break;
                case 2 :
                    item.Stretch = value;
                    break;
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static double RoundUpValue(double value, char check1, int check2) {
            return global::System.Math.Ceiling(value);
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::System.AggregateException GetAggregateException<T0>(T0 args, int check1, int check2)
            where T0 : global::System.Threading.Tasks.UnobservedTaskExceptionEventArgs {
            if (((check2 ^ check1) - 9) != 0) {
                return null;
            }
            return args.Exception;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static bool ChangeTimeframe<T0>(T0 chart, global::DataFeed.Periodicity periodicity, int interval, int check1, short check2)
            where T0 : global::beeChart.ctlChart2 {
            if (((check1 ^ check2) - 8) != 0) {
                return true;
            }
            return chart.RibbonChangeTimeframe(periodicity, interval);
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::DevComponents.DotNetBar.RibbonTabItem GetSelectedRibbonTab<T0>(T0 ribbon, short check1, char check2)
            where T0 : global::DevComponents.DotNetBar.RibbonControl {
            if (((check1 ^ check2) - 95) != 0) {
                return null;
            }
            return ribbon.SelectedRibbonTabItem;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SuspendDockSiteLayout<T0>(T0 dockSite, char check1, char check2)
            where T0 : global::DevComponents.DotNetBar.DockSite {
            if (((check2 ^ check1) - 102) == 0) {
                dockSite.SuspendLayout();
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void ClearUnderlyingSelection<T0>(T0 search, short check1, short check2)
            where T0 : global::IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch {
            if (((check1 ^ check2) - 71) == 0) {
                search.DeselectAllUnderlyings();
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void RaiseSettingsClick<T0, T1, T2>(T1 reader, T2 sender, T0 e, char check1, int check2)
            where T0 : global::System.EventArgs
            where T1 : global::garraTra.NewsReader {
            if (((check1 ^ check2) - 17) == 0) {
                reader.CmdSettings_Click((object)sender, e);
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void LoadChartTemplate<T0, T1>(T0 chart, T1 template, int check1, short check2)
            where T0 : global::velroLio.TPOChart
            where T1 : class {
            if (((check2 ^ check1) - 34) == 0) {
                chart.LoadTemplate((string)((object)template));
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void CancelAllSpeech(global::System.Speech.Synthesis.SpeechSynthesizer synthesizer, int key, int salt) {
            synthesizer.SpeakAsyncCancelAll();
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetText(int id, int salt, object unused)
        {
            return string.Empty;
        }

        internal static string GetString(int id, int salt, object unused)
        {
            return string.Empty;
        }
    }
}
