namespace brameDor.Resources.Forms {
    using System;
    using System.Runtime.CompilerServices;
    using System.Globalization;
    using global::System.Resources;
    using global::App.Ribbon;
    using global::brameDor.Resources.Forms.Ribbon;
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire di nuovo ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal sealed partial class frmDataLogin {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        private static bool resolverHooked;

        internal frmDataLogin()
        {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceStore {
            get {
                if ((resourceMan == null)) {
                    ResourceManager temp = new ResourceManager("brameDor.Resources.Forms.frmDataLogin", typeof(frmDataLogin).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        private static string LookupText(string key, int key1, int key2) {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(frmDataLogin.ResourceStore, key, frmDataLogin.resourceCulture, key1, key2);
        }

        [SpecialName]
        internal static string LoginText01() {
            return LookupText(ThemeSelectorControl.ResolveText('ù', 8, 387665454, 6), 932, 933);
        }                

        [SpecialName]
        internal static string LoginText02() {
            return LookupText(frmUIPreview.DecodeString(6, 1, 0, 1081817601), 991, 990);
        }
        
        [SpecialName]
        internal static string LoginText03() {
            return LookupText(SplashForm.DecodeString(12L, 'f', 3, 727892898), 295, 294);
        }
        
        [SpecialName]
        internal static string LoginText04() {
            return LookupText(DataFeedGridForm.DecryptString(1, 470646626, 8, 'h'), 202, 203);
        }
        
        [SpecialName]
        internal static string LoginText05() {
            return LookupText(RibbonIcebergStrategyGeneral.DecodeResourceKey(7, 10, 1925660765, 7), 126, 127);
        }
        
        [SpecialName]
        internal static string LoginText06() {
            return LookupText(RibbonOverSpreadWatchlist.DecodeString(96013100, 3, null), 759, 758);
        }
        
        [SpecialName]
        internal static string LoginText07() {
            return LookupText(RibbonNew.DecodeString(11, null, 7, 1391151833), 293, 292);
        }
        
        [SpecialName]
        internal static string LoginText08() {
            return LookupText(RibbonNew.DecodeString(12, null, 2, 1391151831), 451, 450);
        }
        
        [SpecialName]
        internal static string LoginText09() {
            return LookupText(RibbonNew.DecodeString(12, null, 4, 1391151849), 208, 209);
        }
        
        [SpecialName]
        internal static string LoginText10() {
            return LookupText(ThemeSelectorControl.ResolveText('º', 3, 387665444, 1), 933, 932);
        }
        
        [SpecialName]
        internal static string LoginText11() {
            return LookupText(RibbonNew.DecodeString(7, null, 6, 1391151891), 306, 307);
        }
        
        [SpecialName]
        internal static string LoginText12() {
            return LookupText(RibbonOverSpreadWatchlist.DecodeString(96013300, 8, null), 604, 605);
        }
        
        [SpecialName]
        internal static string LoginText13() {
            return LookupText(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961364, null, '6', 4), 298, 299);
        }
        
        [SpecialName]
        internal static string LoginText14() {
            return LookupText(ThemeSelectorControl.ResolveText('\u0083', 10, 387665471, 1), 956, 957);
        }
        
        [SpecialName]
        internal static string LoginText15() {
            return LookupText(RibbonNew.DecodeString(5, null, 3, 1391151819), 606, 607);
        }
        
        [SpecialName]
        internal static string LoginText16() {
            return LookupText(frmCalcoliRapidi.DecodeString(3, 1569610288, 2), 1023, 1022);
        }
        
        [SpecialName]
        internal static string LoginText17() {
            return LookupText(frmUIPreview.DecodeString(18, 8, 5, 1081815973), 111, 110);
        }
        
        [SpecialName]
        internal static string LoginText18() {
            return LookupText(RibbonOverSpreadWatchlist.DecodeString(96010639, 4, null), 758, 759);
        }
        
        [SpecialName]
        internal static string LoginText19() {
            return LookupText(RibbonIcebergStrategyHedgingSettings.DecodeString(1214038356, '\u0095', typeof(MainRibbonForm.DataGroup), 0), 551, 550);
        }
        
        [SpecialName]
        internal static string LoginText20() {
            return LookupText(RibbonIcebergStrategyGeneral.DecodeResourceKey(16, 12, 1925663035, 3), 701, 700);
        }
        
        [SpecialName]
        internal static string LoginText21() {
            return LookupText(RibbonNew.DecodeString(5, null, 4, 1391149596), 308, 309);
        }
        
        [SpecialName]
        internal static string LoginText22() {
            return LookupText(ThemeSelectorControl.ResolveText('\u001B', 13, 387662965, 4), 414, 415);
        }
        
        [SpecialName]
        internal static string LoginText23() {
            return LookupText(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604959328, null, '¦', 8), 561, 560);
        }
        
        [SpecialName]
        internal static string LoginText24() {
            return LookupText(frmCalcoliRapidi.DecodeString(0, 1569607896, 29), 581, 580);
        }
        
        [SpecialName]
        internal static string LoginText25() {
            return LookupText(SplashForm.DecodeString(8L, 'ó', 7, 727894926), 688, 689);
        }
        
        [SpecialName]
        internal static string LoginText26() {
            return LookupText(DataFeedGridForm.DecryptString(21, 470644181, 4, 'f'), 54, 55);
        }

        [SpecialName]
        internal static string LoginText27() {
            return LookupText(frmUIPreview.DecodeString(5, 11, 3, 1081815977), 865, 864);
        }
        
        [SpecialName]
        internal static string LoginText28() {
            return LookupText(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961409, null, '\u0012', 4), 123, 122);
        }

        [global::System.Security.SecuritySafeCritical()]
        static frmDataLogin() {
            HookResourceResolve();
        }
        
        [global::System.Security.SecuritySafeCritical()]
        internal static void HookResourceResolve() {
            if (resolverHooked) {
                return;
            }
            lock (typeof(frmDataLogin)) {
                if (!resolverHooked) {
                    resolverHooked = true;
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(RibbonIcebergStrategyGridAnalysis.ResolveAssembly);
                }
            }
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void ApplyElementBorderRight<T0>(T0 element, global::DevComponents.DotNetBar.eStyleBorderType borderType, short key1, short key2) where T0 : global::DevComponents.DotNetBar.ElementStyle {
            element.BorderRight = borderType;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static System.AppDomain GetCurrentAppDomain(short key1, short key2) {
            return AppDomain.CurrentDomain;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetProgressValue<T0>(T0 progressBar, int value, int key1, int key2) where T0 : global::DevComponents.DotNetBar.Controls.ProgressBarX {
            progressBar.Value = value;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static CultureInfo GetCurrentCultureInfo(short key1, short key2) {
            return CultureInfo.CurrentCulture;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void AddActiveChartHandler<T0>(T0 handler, int key1, int key2) where T0 : System.Delegate {
            global::beeChart.ctlChart2.OnGetActiveChart += (global::beeChart.ctlChart2.OnGetActiveChartDelegate)(object)handler;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetIncrement<T0>(T0 input, double increment, short key1, char key2) where T0 : global::DevComponents.Editors.DoubleInput {
            input.Increment = increment;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static double GetMinTick<T0>(T0 security, short key1, short key2) where T0 : global::galdaLio.Security {
            return security.MinTick;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static bool HasActiveFilters<T0>(T0 result, char key1, char key2) where T0 : global::lorriTix.ctlCointegrationResult {
            return result.HasFilters();
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetFixedSize<T0>(T0 button, System.Drawing.Size size, char key1, short key2) where T0 : global::DevComponents.DotNetBar.ButtonItem {
            button.FixedSize = size;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static global::System.DateTime GetAnalysisDate<T0>(T0 settings, char key1, char key2) where T0 : global::IxroLio.Chain.Controls.WhatIfSettings {
            return settings.AnalysisDate;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static global::DevComponents.DotNetBar.Bar FindItemBar<T0, T1>(T1 manager, T0 item, short key1, int key2) where T0 : global::DevComponents.DotNetBar.BaseItem where T1 : global::DevComponents.DotNetBar.DotNetBarManager {
            return manager.GetItemBar(item) as global::DevComponents.DotNetBar.Bar;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static global::System.Type GetObjectType<T0>(T0 value, short key1, int key2) {
            return ((object)value).GetType();
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void ApplyChartTemplate<T0, T1>(T0 chart, T1 template, char key1, int key2) where T0 : global::beeChart.ctlChart2 where T1 : global::beeChart.ChartTemplate {
            chart.AutoApplyTemplate = template;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void AddOpenDomHandler<T0, T1>(T1 portfolio, T0 handler, int key1, char key2) where T0 : System.Delegate where T1 : global::DataFeed.ctlBasePortfolio {
            portfolio.OnOpenDOM += (global::DataFeed.ctlBasePortfolio.OnOpenDOMDelegate)(object)handler;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static global::galdaLio.Portfolio.PortfolioData LoadPortfolioData<T0>(T0 fileName, char key1, int key2) where T0 : class {
            return global::galdaLio.Portfolio.PortfolioData.LoadFromFile((string)(object)fileName);
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetBarType<T0>(T0 bar, global::DevComponents.DotNetBar.eBarType barType, char key1, short key2) where T0 : global::DevComponents.DotNetBar.Bar {
            bar.BarType = barType;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void SetImageTextSpacing<T0>(T0 label, int spacing, int key1, char key2) where T0 : global::DevComponents.DotNetBar.LabelItem {
            label.ImageTextSpacing = spacing;
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void ConfigurePremiumIntelligence<T0>(T0 control, char key1, char key2) where T0 : global::IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence {
            switch ((key1 ^ key2) - 39) {
                case 0:
                    control.AddUnderlying();
                    break;
                case 1:
                    control.SaveSymbolsListToFile();
                    break;
                case 2:
                    control.SaveResultsLayoutToFile();
                    break;
            }
        }

        [global::System.Security.SecuritySafeCritical()]
        internal static void ZoomOutTpoChart<T0>(T0 chart, int key1, char key2) where T0 : global::velroLio.TPOChart {
            chart.ZoomOut();
        }

        internal sealed class LoginControls {
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label SubtitleLabel;
            internal System.Windows.Forms.Label HintLabel;
            internal global::DevComponents.DotNetBar.ButtonX SubmitButton;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.ImageList IconList;

            internal LoginControls() {
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetConnectionTitle()
        {
            return string.Empty;
        }

        internal static string GetReconnectMessage()
        {
            return string.Empty;
        }

        internal static string GetReconnectResultFormat()
        {
            return string.Empty;
        }
    }
}
