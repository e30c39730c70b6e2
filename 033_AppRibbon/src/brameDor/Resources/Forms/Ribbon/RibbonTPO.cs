#pragma warning disable CS1591
#pragma warning disable CS0105
#pragma warning disable CS0162
#pragma warning disable CS1573
#pragma warning disable CS0164
#pragma warning disable CS0219
#pragma warning disable CS8321
#pragma warning disable SYSLIB1054

namespace brameDor.Resources.Forms.Ribbon
{
    using System;
    using System.Drawing;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Security;
    using brameDor.Resources.UserControls;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class RibbonTPO
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonTPO()
        {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonTPO", RibbonNewsReader.GetAssembly(typeof(RibbonTPO), 635, 638));
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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
        
        [SpecialName]
        internal static string GetLocalizedString001()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(13, null, 3, 1391151837), resourceCulture, 61, 60);
        }

        [SpecialName]
        internal static string GetLocalizedString002()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013101, 2, null), resourceCulture, 916, 917);
        }
        
        [SpecialName]
        internal static string GetLocalizedString003()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(12, null, 3, 1391151830), resourceCulture, 771, 770);
        }
        
        [SpecialName]
        internal static string GetLocalizedString004()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('\u0006', 5, 387665445, 0), resourceCulture, 507, 506);
        }
        
        [SpecialName]
        internal static string GetLocalizedString005()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('û', 13, 387665440, 8), resourceCulture, 787, 786);
        }
        
        [SpecialName]
        internal static string GetLocalizedString006()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(13, 470646633, 3, 'â'), resourceCulture, 336, 337);
        }
        
        [SpecialName]
        internal static string GetLocalizedString007()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(19, 12, 4, 1081817614), resourceCulture, 141, 140);
        }
        
        [SpecialName]
        internal static string GetLocalizedString008()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(17, 470646708, 5, '\u0086'), resourceCulture, 310, 311);
        }
        
        [SpecialName]
        internal static string GetLocalizedString009()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(26, 1, 7, 1081817606), resourceCulture, 746, 747);
        }
        
        [SpecialName]
        internal static string GetLocalizedString010()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(12, null, 1, 1391151932), resourceCulture, 957, 956);
        }
        
        [SpecialName]
        internal static string GetLocalizedString011()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(15L, '\u0080', 4, 727892901), resourceCulture, 931, 930);
        }

        [SpecialName]
        internal static string GetLocalizedString012()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(10, 11, 1925660763, 1), resourceCulture, 294, 295);
        }
        
        [SpecialName]
        internal static string GetLocalizedString013()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(6, null, 5, 1391151821), resourceCulture, 151, 150);
        }
        
        [SpecialName]
        internal static string GetLocalizedString014()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('s', 15, 387665462, 8), resourceCulture, 81, 80);
        }

        [SpecialName]
        internal static string GetLocalizedString015()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, ctlWelcome.DecodeString(604961364, null, 'º', 4), resourceCulture, 840, 841);
        }

        [SpecialName]
        internal static string GetLocalizedString016()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.ႣႰ(0, 1569610291, 31), resourceCulture, 94, 95);
        }
        
        [SpecialName]
        internal static string GetLocalizedString017()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(28, 8, 7, 1081817646), resourceCulture, 421, 420);
        }
        
        [SpecialName]
        internal static string GetLocalizedString018()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013098, 0, null), resourceCulture, 475, 474);
        }
        
        [SpecialName]
        internal static string GetLocalizedString019()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040164, '\0', typeof(global::App.Ribbon.MainRibbonForm.IntervalItemHolder), 8), resourceCulture, 566, 567);
        }
        
        [SpecialName]
        internal static string GetLocalizedString020()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(1, 31, 1925660793, 0), resourceCulture, 528, 529);
        }

        [SpecialName]
        internal static string GetLocalizedString021()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(2, null, 7, 1391151847), resourceCulture, 609, 608);
        }
        
        [SpecialName]
        internal static string GetLocalizedString022()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('\0', 0, 387665409, 2), resourceCulture, 274, 275);
        }

        [SpecialName]
        internal static string GetLocalizedString023()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, ctlWelcome.DecodeString(604961448, null, 'À', 5), resourceCulture, 676, 677);
        }
        
        [SpecialName]
        internal static string GetLocalizedString024()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.ႣႰ(1, 1569610325, 21), resourceCulture, 11, 10);
        }
        
        [SpecialName]
        internal static string GetLocalizedString025()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(0L, '\u0085', 2, 727892934), resourceCulture, 979, 978);
        }
        
        [SpecialName]
        internal static string GetLocalizedString026()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(19, 470646738, 0, '\u009F'), resourceCulture, 627, 626);
        }
        
        [SpecialName]
        internal static string GetLocalizedString027()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(30, 7, 7, 1081817652), resourceCulture, 353, 352);
        }
        
        [SpecialName]
        internal static string GetLocalizedString028()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013107, 3, null), resourceCulture, 16, 17);
        }

        [SpecialName]
        internal static string GetLocalizedString029()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040086, '\u0013', typeof(global::App.Ribbon.DataFeedGridForm.ColumnId2), 0), resourceCulture, 396, 397);
        }
        
        [SpecialName]
        internal static string GetLocalizedString030()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(17, 21, 1925660790, 5), resourceCulture, 612, 613);
        }

        [SpecialName]
        internal static string GetLocalizedString031()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(4, null, 8, 1391151854), resourceCulture, 28, 29);
        }
        
        [SpecialName]
        internal static string GetLocalizedString032()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.ThemeSelectorControl.ResolveText('1', 24, 387665437, 0), resourceCulture, 730, 731);
        }
        
        [SpecialName]
        internal static string GetLocalizedString033()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, ctlWelcome.DecodeString(604961463, null, 'æ', 0), resourceCulture, 56, 57);
        }
        
        [SpecialName]
        internal static string GetLocalizedString034()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmCalcoliRapidi.ႣႰ(3, 1569610333, 6), resourceCulture, 283, 282);
        }

        [SpecialName]
        internal static string GetLocalizedString035()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.SplashForm.DecodeString(3L, 'Q', 4, 727892990), resourceCulture, 393, 392);
        }
        
        [SpecialName]
        internal static string GetLocalizedString036()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, global::App.Ribbon.DataFeedGridForm.DecryptString(30, 470646747, 3, '×'), resourceCulture, 307, 306);
        }
        
        [SpecialName]
        internal static string GetLocalizedString037()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(13, 0, 6, 1081817659), resourceCulture, 780, 781);
        }

        [SpecialName]
        internal static string GetLocalizedString038()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013112, 6, null), resourceCulture, 734, 735);
        }
        
        [SpecialName]
        internal static string GetLocalizedString039()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040080, 'T', typeof(RibbonIcebergVolatilityFinder), 8), resourceCulture, 562, 563);
        }

        [SpecialName]
        internal static string GetLocalizedString040()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(13, 5, 1925660797, 8), resourceCulture, 75, 74);
        }

        [SpecialName]
        internal static string GetLocalizedString041()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(15, null, 0, 1391151772), resourceCulture, 824, 825);
        }

        [SecuritySafeCritical]
        static RibbonTPO()
        {
            frmDataLogin.HookResourceResolve();
        }
        
        [SecuritySafeCritical]
        internal static char GetKeyPressChar<T0>(T0 args, char key, char check)where T0 : global::System.Windows.Forms.KeyPressEventArgs
        {
            return args.KeyChar;
        }

        [SecuritySafeCritical]
        internal static bool DatesDiffer(System.DateTime first, System.DateTime second, int key, char check)
        {
            return first != second;
        }

        [SecuritySafeCritical]
        internal static void SetRowHeight<T0>(T0 header, int height, short key, short check)where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumnHeader
        {
            header.RowHeight = height;
        }

        [SecuritySafeCritical]
        internal static double GetPriceChange<T0>(T0 settings, int key, char check)where T0 : global::IxroLio.Chain.Controls.WhatIfSettings
        {
            return settings.PriceChange;
        }

        [SecuritySafeCritical]
        internal static Color GetPocVolumeColor<T0>(T0 options, short key, short check)where T0 : global::velroLio.TPOOptions
        {
            return options.POCVolumeLineColor;
        }

        [SecuritySafeCritical]
        internal static double GetUnderlyingPrice<T0>(T0 calc, int key, char check)where T0 : global::elbeRen.OptionCalc
        {
            return calc.UnderlyingPrice;
        }

        [SecuritySafeCritical]
        internal static string ReadSuggestedName<T0>(T0 context, int key, short check)where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return context.GetSuggestedName();
        }

        [SecuritySafeCritical]
        internal static string GetTemplateName<T0>(T0 scanner, int key, short check)where T0 : global::garraTra.ctlScanner
        {
            return scanner.TemplateName;
        }
        
        [SecuritySafeCritical]
        internal static void SetControlLeft<T0>(T0 control, int left, char key, char check)where T0 : global::System.Windows.Forms.Control
        {
            control.Left = left;
        }

        internal sealed class RibbonTabSelection
        {
            internal
           DevComponents.DotNetBar.RibbonTabItem RibbonTab;
            internal
           DevComponents.DotNetBar.ComboBoxItem FirstComboItem;
            internal
           DevComponents.DotNetBar.ComboBoxItem SecondComboItem;
            internal bool IsEnabled;
            internal
           RibbonTabSelection() {
            }
        }
        }
}
#pragma warning restore CS0105
#pragma warning restore CS0162
#pragma warning restore CS0219
#pragma warning restore CS0164
#pragma warning restore CS0105
#pragma warning restore SYSLIB1054
#pragma warning restore CS1573
#pragma warning restore CS8321
#pragma warning restore CS1591
