/*
 * Wraps resource lookups and single member accesses of WinForms and application controls in static
 * helper methods. A static constructor runs first. Ten string getters each compute a resource key
 * through a helper from another class and pass it, with ResourceManager and resourceCulture, to
 * RibbonStockScanner.GetResourceString. The other methods each read or set one property, call one
 * method, or pick among three control commands from a computed selector, so callers reach those
 * members through this class.
 */
using System;

namespace brameDor.Resources.Forms.Ribbon {
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;  
    using System.Windows.Forms;
    using App.Ribbon;
        internal partial class RibbonIcebergIVCompare {    
            /// <summary>
            /// C# runs this static constructor once, before the first access to any static member
            /// of the class. frmDataLogin.HookResourceResolve is therefore called before any getter
            /// below reads ResourceManager.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            static RibbonIcebergIVCompare() {
                frmDataLogin.HookResourceResolve();
            }
            internal static System.String GetStringFirst() { 
                // Each getter follows the same pattern and differs only in its key-producing call
                // and the trailing number pair. The key is computed on every call, not cached. The
                // result is whatever GetResourceString returns for that key and culture.
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(5, null, 6, 1391151832), resourceCulture, 569, 568);
            } 
            internal static System.String GetStringSecond() { 
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, ThemeSelectorControl.ResolveText('\u00D4', 29, 387665446, 3), resourceCulture, 230, 231);
            } 
            internal static System.String GetStringThird() { 
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, DataFeedGridForm.DecryptString(13, 470646638, 4, '\u0095'), resourceCulture, 75, 74);
            } 
            internal static System.String GetStringFourth() { 
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, DataFeedGridForm.DecryptString(17, 470646706, 3, '\u0014'), resourceCulture, 100, 101);
            } 
            internal static System.String GetStringFifth() { 
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(0, 11, 3, 1081817609), resourceCulture, 475, 474);
            } 
            internal static System.String GetStringSixth() { 
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, ThemeSelectorControl.ResolveText('J', 5, 387665455, 7), resourceCulture, 799, 798);
            } 
            internal static System.String GetStringSeventh() { 
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(8, 14, 0, 1081817601), resourceCulture, 968, 969);
            } 
            internal static System.String GetStringEighth() { 
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, SplashForm.DecodeString(9L, '\u0085', 1, 727892896), resourceCulture, 718, 719);
            } 
            internal static System.String GetStringNinth() { 
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(14, null, 6, 1391151931), resourceCulture, 368, 369);
            } 
            internal static System.String GetStringTenth() { 
                return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(10, 30, 1925660766, 4), resourceCulture, 293, 292);
            } 
            /// <summary>
            /// This generic constraint lets any ComboBox subclass be passed without a cast. The
            /// same pattern repeats in the wrappers that follow.
            /// </summary>
            internal static void SetComboDrawMode<T0>(T0 comboBox, DrawMode drawMode, char key1, char key2) where T0 : ComboBox {
                comboBox.DrawMode = drawMode;
            }
            /// <summary>
            /// This writes a shared setting rather than a member of an argument, so every reader of
            /// beeSettings.Chart.QuantityAmountMode sees the new value.
            /// </summary>
            internal static void SetQuantityAmountMode(int mode, char key1, char key2) {
                beeSettings.Chart.QuantityAmountMode = mode;
            }
            /// <summary>
            /// name is cast through object to string, so a T1 other than string throws
            /// InvalidCastException at runtime. ResourceManager.GetObject throws
            /// ArgumentNullException for a null name and falls back to the current UI culture when
            /// culture is null.
            /// </summary>
            internal static object GetResourceObject<T0, T1, T2>(T2 manager, T1 name, T0 culture, short key1, short key2) where T0 : CultureInfo where T1 : class where T2 : ResourceManager {
                return manager.GetObject((string)(object)name, culture);
            }
            /// <summary>
            /// FileSystemInfo.Name is the final path segment only, for example "a.txt" for
            /// C:\x\a.txt, not the full path.
            /// </summary>
            internal static string GetFileSystemInfoName<T0>(T0 info, short key1, short key2) where T0 : FileSystemInfo {
                return info.Name;
            }
            internal static double GetSecurityQuantity<T0>(T0 security, char key1, short key2) where T0 : galdaLio.Security {
                return security.Quantity;
            }
            internal static Color GetPocColor<T0>(T0 options, int key1, short key2) where T0 : velroLio.TPOOptions {
                return options.POCColor;
            }
            internal static IxroLio.Strategy.Controls.ctlStrategy.StrategyView GetCurrentView<T0>(T0 strategy, int key1, short key2) where T0 : IxroLio.Strategy.Controls.ctlStrategy {
                return strategy.CurrentView;
            }
            internal static double GetAsk<T0>(T0 args, char key1, int key2) where T0 : IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs {
                return args.Ask;
            }
            internal static DataFeed.SymbolSelection GetEffectiveOrdersSymbol<T0>(T0 chart, int key1, char key2) where T0 : miraFen.ctlChart {
                return chart.EffectiveOrdersSymbol;
            }
            internal static void SetPortfolioId<T0>(T0 portfolio, Guid id, short key1, short key2) where T0 : IxroLio.Portfolio.ctlIxroLioPortfolio {
                portfolio.ID = id;
            }
            /// <summary>
            /// For WinForms controls, SuspendLayout holds back layout until a matching ResumeLayout
            /// call.
            /// </summary>
            internal static void SuspendBarLayout<T0>(T0 bar, char key1, char key2) where T0 : DevComponents.DotNetBar.Bar {
                bar.SuspendLayout();
            }
            internal static void SetPopupLocation<T0>(T0 popup, Point location, int key1, char key2) where T0 : Nevron.UI.WinForm.Controls.NPopup {
                popup.Location = location;
            }
            /// <summary>
            /// key and selector are XORed, then 90 is subtracted. For example, selector 3 and key
            /// 89 give 89 ^ 3 = 90, so case 0 runs. Selector 0 and key 91 give case 1.
            /// </summary>
            internal static void ProcessPremiumIntelligenceCommands<T0>(T0 control, int selector, int key) where T0 : IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence {
                // Any result other than 0, 1 or 2 matches no case, so the call returns without
                // acting on the control.
                switch ((key ^ selector) - 90) {
                case 0:
                    control.RemoveSelectedUnderlying();
                    break;
                case 1:
                    control.LoadSymbolsListFromFile();
                    break;
                case 2:
                    control.LoadResultsLayoutFromFile();
                    break;
                }
            }
        }
}
