namespace brameDor.Resources.Forms.Ribbon {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonIcebergStrategyVegaInOut {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal RibbonIcebergStrategyVegaInOut() {
        }
        
        [SecuritySafeCritical]
        static RibbonIcebergStrategyVegaInOut() {
            frmDataLogin.HookResourceResolve();
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut", RibbonNewsReader.GetAssembly<global::System.Type>(typeof(RibbonIcebergStrategyVegaInOut), 527, 522));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string LookupResourceText() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013100, 3, null), resourceCulture, 668, 669);
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string LookupMessageText() {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('6', 27, 387665441, 4), resourceCulture, 632, 633);
        }
        
        [SecuritySafeCritical]
        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, short seed, char salt) where T0 : global::DevComponents.DotNetBar.PanelEx {
            panel.DisabledBackColor = color;
        }
        
        [SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 grid, global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, int seed, short salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl {
            grid.ExpandButtonType = buttonType;
        }
        
        [SecuritySafeCritical]
        internal static bool IsAdminUser(short seed, short salt) {
            return global::calneVo.UserInfo.Admin;
        }
        
        [SecuritySafeCritical]
        internal static global::galdaLio.Strategies.StrategyContext GetStrategyContext<T0>(T0 part, short seed, int salt) where T0 : global::IxroLio.UI.AbstractPartControl {
            return part.Strategy as global::galdaLio.Strategies.StrategyContext;
        }
        
        [SecuritySafeCritical]
        internal static void RegisterDataFeed<T0>(T0 feed, char seed, short salt) where T0 : global::DataFeed.IDataFeed {
            global::DataFeed.DataManager.AddDataFeed(feed);
        }
        
        [SecuritySafeCritical]
        internal static void SetVolatilityDrawEnabled<T0>(T0 strategy, bool value, int seed, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy {
            strategy.VolatilityDrawEnabled = value;
        }
        
        [SecuritySafeCritical]
        internal static global::DataFeed.SymbolSelection GetOrdersSymbol<T0>(T0 form, char seed, short salt) where T0 : global::DataFeed.FrmSelectChart {
            return form.OrdersSymbol;
        }
        
        [SecuritySafeCritical]
        internal static void SetCustomFormat<T0, T1>(T1 input, T0 format, int seed, short salt) where T0 : class where T1 : global::DevComponents.Editors.DateTimeAdv.DateTimeInput {
            input.CustomFormat = (string)(object)format;
        }
        
        [SecuritySafeCritical]
        internal static void SetId<T0>(T0 manager, Guid id, short seed, int salt) where T0 : global::DataFeed.ctlBaseOrderManager {
            manager.ID = id;
        }
        
        [StructLayout(LayoutKind.Auto)]
        internal struct FormControls {
            internal global::calneVo.BrokerCosts CostSettings;
            internal global::miraFen.ctlStrategySettingsBrokerCosts StrategySettings;
            internal global::DevComponents.DotNetBar.ButtonX ActionButton;
            internal global::DevComponents.DotNetBar.PanelEx ContentPanel;
        }
    }
}
