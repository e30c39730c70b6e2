namespace brameDor.Resources.Forms.Ribbon {
    using global::App.Ribbon;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class RibbonFile {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal RibbonFile() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonFile", typeof(RibbonFile).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse che utilizzano questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ResourceStringA01() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(15, 470646709, 4, 'æ'), resourceCulture);
        }
        
        internal static string ResourceStringA02() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(13, 470646626, 8, '£'), resourceCulture);
        }
        
        internal static string ResourceStringA03() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(26, 6, 7, 1081817613), resourceCulture);
        }
        
        internal static string ResourceStringA04() {
            return ResourceManager.GetString(SplashForm.DecodeString(10L, '\u0017', 1, 727892896), resourceCulture);
        }
        
        internal static string ResourceStringA05() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(0, 31, 1925660765, 7), resourceCulture);
        }
        
        internal static string ResourceStringA06() {
            return ResourceManager.GetString(RibbonNew.DecodeString(7, null, 4, 1391151889), resourceCulture);
        }
        
        internal static string ResourceStringA07() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013311, 3, null), resourceCulture);
        }
        
        internal static string ResourceStringA08() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('V', 5, 387665470, 0), resourceCulture);
        }
        
        internal static string ResourceStringA09() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961368, null, 'ñ', 8), resourceCulture);
        }
        
        internal static string ResourceStringA10() {
            return ResourceManager.GetString(RibbonNew.DecodeString(13, null, 2, 1391151818), resourceCulture);
        }
        
        internal static string ResourceStringA11() {
            return ResourceManager.GetString(frmCalcoliRapidi.DecodeString(0, 1569610291, 12), resourceCulture);
        }
        
        internal static string ResourceStringA12() {
            return ResourceManager.GetString(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040570, '\u0084', typeof(MainRibbonForm.CommandSearchHandler), 8), resourceCulture);
        }
        
        internal static string ResourceStringA13() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96012996, 4, null), resourceCulture);
        }
        
        internal static string ResourceStringA14() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(25, 20, 1925661119, 3), resourceCulture);
        }
        
        internal static string ResourceStringA15() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(9, 10, 6, 1081817717), resourceCulture);
        }
        
        internal static string ResourceStringA16() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(14, 470644191, 0, 'q'), resourceCulture);
        }
        
        internal static string ResourceStringA17() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604959270, null, 'N', 1), resourceCulture);
        }
        
        internal static string ResourceStringA18() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(4, 14, 8, 1081815626), resourceCulture);
        }
        
        internal static string ResourceStringA19() {
            return ResourceManager.GetString(RibbonNew.DecodeString(7, null, 6, 1391149741), resourceCulture);
        }
        
        internal static string ResourceStringA20() {
            return ResourceManager.GetString(RibbonIcebergStrategyHedgingSettings.DecodeString(1214038501, ']', typeof(RibbonIcebergStrategyVegaInOut), 5), resourceCulture);
        }
        
        internal static string ResourceStringA21() {
            return ResourceManager.GetString(SplashForm.DecodeString(0L, 'z', 5, 727893080), resourceCulture);
        }
        
        internal static string ResourceStringA22() {
            return ResourceManager.GetString(RibbonNew.DecodeString(10, null, 8, 1391151777), resourceCulture);
        }
        
        internal static string ResourceStringA23() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013151, 4, null), resourceCulture);
        }
        
        internal static string ResourceStringA24() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('£', 4, 387665659, 4), resourceCulture);
        }
        
        internal static string ResourceStringA25() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(8, 14, 3, 1081817692), resourceCulture);
        }
        
        internal static string ResourceStringA26() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961427, null, '\0', 2), resourceCulture);
        }
        
        internal static string ResourceStringA27() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(8, 9, 1925660683, 5), resourceCulture);
        }
        
        internal static string ResourceStringA28() {
            return ResourceManager.GetString(SplashForm.DecodeString(4L, 'ª', 1, 727892764), resourceCulture);
        }
        
        internal static string ResourceStringA29() {
            return ResourceManager.GetString(frmCalcoliRapidi.DecodeString(7, 1569610357, 12), resourceCulture);
        }
        
        internal static string ResourceStringA30() {
            return ResourceManager.GetString(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040119, '¥', typeof(MainRibbonForm.AlertPanel6), 7), resourceCulture);
        }
        
        internal static string ResourceStringA31() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(0, 470646451, 7, 'Ñ'), resourceCulture);
        }
        
        internal static string ResourceStringA32() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('\u0013', 17, 387662920, 3), resourceCulture);
        }
        
        internal static string ResourceStringA33() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604959348, null, '\u0095', 6), resourceCulture);
        }
        
        internal static string ResourceStringA34() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(24, 7, 5, 1081815592), resourceCulture);
        }
        
        internal static string ResourceStringA35() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(29, 31, 1925663092, 8), resourceCulture);
        }
        
        internal static string ResourceStringA36() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(24, 470644167, 2, '\u0002'), resourceCulture);
        }
        
        internal static string ResourceStringA37() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(2, 2, 8, 1081815615), resourceCulture);
        }
        
        internal static string ResourceStringA38() {
            return ResourceManager.GetString(SplashForm.DecodeString(15L, 'ó', 2, 727893029), resourceCulture);
        }
        
        internal static string ResourceStringA39() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604962241, null, '£', 4), resourceCulture);
        }
        
        internal static string ResourceStringA40() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(9, 11, 1925663061, 4), resourceCulture);
        }
        
        internal static string ResourceStringA41() {
            return ResourceManager.GetString(RibbonNew.DecodeString(0, null, 6, 1391149592), resourceCulture);
        }
        
        internal static string ResourceStringA42() {
            return ResourceManager.GetString(RibbonNew.DecodeString(2, null, 1, 1391151794), resourceCulture);
        }
        
        internal static string ResourceStringA43() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013146, 7, null), resourceCulture);
        }
        
        internal static string ResourceStringA44() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('É', 15, 387665635, 6), resourceCulture);
        }
        
        internal static string ResourceStringA45() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(9, 0, 6, 1081817683), resourceCulture);
        }
        
        internal static void SetBorderTopWidth<TStyle>(TStyle style, int width, char keyA, char keyB) where TStyle : global::DevComponents.DotNetBar.ElementStyle {
            style.BorderTopWidth = width;
        }
        
        internal static void SetMainForm<TForm>(TForm form, int keyA, int keyB) where TForm : global::System.Windows.Forms.Form {
            switch ((keyA ^ keyB) - 81) {
                case 0:
                    form.Close();
                    break;
                case 1:
                    global::beeUI.Globals.MainFormInstance = form;
                    break;
            }
        }
        
        internal static void LogWarning<TLogger, TMessage>(TLogger logger, TMessage message, short keyA, int keyB) where TLogger : global::zalneBex.Logger {
            logger.Warn((object)message);
        }
        
        internal static global::DataFeed.OptionChain GetOptionChain<TUnderlying>(TUnderlying underlying, char keyA, char keyB) where TUnderlying : global::galdaLio.Underlyings.Underlying {
            object chain = underlying.OptionsChain;
            return chain as global::DataFeed.OptionChain;
        }
        
        internal static object GetItemTag<TItem>(TItem item, char keyA, char keyB) where TItem : global::DevComponents.DotNetBar.BaseItem {
            return item.Tag;
        }
        
        internal static void ApplyExpiriesFilter<TStrategy>(TStrategy strategy, int expiries, int keyA, int keyB) where TStrategy : global::IxroLio.Strategy.Controls.ctlStrategy {
            strategy.ChainSetExpiriesFilter(expiries);
        }
        
        internal static bool LoadPremiumData<TControl>(TControl control, int keyA, char keyB) where TControl : global::IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence {
            return control.LoadFromFile();
        }
        
        internal static void AddDockTabClosedHandler<THandler, TManager>(TManager manager, THandler handler, int keyA, int keyB) where TManager : global::DevComponents.DotNetBar.DotNetBarManager {
            manager.DockTabClosed += (global::DevComponents.DotNetBar.DockTabClosingEventHandler)(object)handler;
        }
        
        internal static bool CanSaveChart<TChart>(TChart chart, char keyA, short keyB) where TChart : global::beeChart.ctlChart2 {
            return chart.QuerySaveChanges();
        }
        
        internal static void SetDockTabAlignment<TBar>(TBar bar, global::DevComponents.DotNetBar.eTabStripAlignment alignment, int keyA, short keyB) where TBar : global::DevComponents.DotNetBar.Bar {
            bar.DockTabAlignment = alignment;
        }
        
        internal static void SetRibbonStyle<TRibbon>(TRibbon ribbon, global::DevComponents.DotNetBar.eDotNetBarStyle style, int keyA, short keyB) where TRibbon : global::DevComponents.DotNetBar.RibbonControl {
            ribbon.Style = style;
        }
        
        internal static void DrawRibbonOverlays<TChart>(TChart chart, char keyA, int keyB) where TChart : global::miraFen.ctlChart {
            switch ((keyB ^ keyA) - 48) {
                case 0:
                    chart.RibbonDrawRectangle();
                    break;
                case 1:
                    chart.RibbonDrawFibonacciArcs();
                    break;
                case 2:
                    chart.RibbonDrawFibonacciTimeZones();
                    break;
            }
        }
        
        internal sealed class PanelGroup {
            internal global::DevComponents.DotNetBar.Controls.GroupPanel HeaderPanel;
            internal global::DevComponents.DotNetBar.Controls.GroupPanel FooterPanel;
            
            internal PanelGroup() {
            }
        }
    }
}
