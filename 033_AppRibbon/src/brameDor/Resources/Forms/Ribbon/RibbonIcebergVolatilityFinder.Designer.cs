namespace brameDor.Resources.Forms.Ribbon {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringa localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class RibbonIcebergVolatilityFinder {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        static RibbonIcebergVolatilityFinder() {
            frmDataLogin.HookResourceResolve();
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonIcebergVolatilityFinder() {
        }
        
        /// <summary>
        ///   Restituisce la cache ResourceManager utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder", typeof(RibbonIcebergVolatilityFinder).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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
        
        internal static string GetResourceStringA() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013101, 2, null), resourceCulture);
        }
        
        internal static string GetResourceStringB() {
            return ResourceManager.GetString(RibbonNew.DecodeString(1, null, 8, 1391151830), resourceCulture);
        }
        
        internal static string GetResourceStringC() {
            return ResourceManager.GetString(RibbonNew.DecodeString(3, null, 5, 1391151824), resourceCulture);
        }
        
        internal static string GetResourceStringD() {
            return ResourceManager.GetString(global::App.Ribbon.ThemeSelectorControl.ResolveText('Þ', 31, 387665440, 5), resourceCulture);
        }
        
        internal static string GetResourceStringE() {
            return ResourceManager.GetString(global::App.Ribbon.ThemeSelectorControl.ResolveText('Û', 4, 387665440, 8), resourceCulture);
        }
        
        internal static string GetResourceStringF() {
            return ResourceManager.GetString(global::App.Ribbon.DataFeedGridForm.DecryptString(17, 470646634, 0, 'Ý'), resourceCulture);
        }
        
        internal static string GetResourceStringG() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(24, 4, 7, 1081817613), resourceCulture);
        }
        
        internal static string GetResourceStringH() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(19, 12, 2, 1081817603), resourceCulture);
        }
        
        internal static string GetResourceStringI() {
            return ResourceManager.GetString(RibbonNew.DecodeString(10, null, 8, 1391151925), resourceCulture);
        }
        
        internal static string GetResourceStringJ() {
            return ResourceManager.GetString(global::App.Ribbon.SplashForm.DecodeString(13L, '_', 5, 727892900), resourceCulture);
        }
        
        internal static string GetResourceStringK() {
            return ResourceManager.GetString(global::App.Ribbon.DataFeedGridForm.DecryptString(12, 470646704, 1, '"'), resourceCulture);
        }
        
        internal static string GetResourceStringL() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(5, 1, 1925660767, 5), resourceCulture);
        }
        
        internal static global::System.Windows.Forms.Keys GetPressedKey<T0>(T0 args, int key1, short key2) where T0 : global::System.Windows.Forms.KeyEventArgs {
            return args.KeyCode;
        }
        
        internal static bool IsStrategyLinkEnabled(int key1, short key2) {
            return global::beeSettings.Chart.OptionsStrategyLinkEnabled;
        }
        
        internal static global::calneVo.BrokerCosts GetBrokerCosts<T0>(T0 settings, int key1, int key2) where T0 : global::calneVo.StrategySettings {
            return settings.BrokerCosts;
        }
        
        internal static void CancelToken<T0>(T0 source, int key1, short key2) where T0 : global::System.Threading.CancellationTokenSource {
            source.Cancel();
        }
        
        internal static void SetNoRowsText<T0, T1>(T0 panel, T1 text, char key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel where T1 : class {
            panel.NoRowsText = text as string;
        }
        
        internal static void SetHeaderText<T0, T1>(T1 column, T0 text, int key1, short key2) where T0 : class where T1 : global::DevComponents.DotNetBar.SuperGrid.GridColumn {
            column.HeaderText = text as string;
        }
        
        internal static void SetCommandParameter<T0, T1>(T0 item, T1 value, int key1, char key2) where T0 : global::DevComponents.DotNetBar.BaseItem {
            item.CommandParameter = value;
        }
        
        internal static global::DevComponents.DotNetBar.SuperGrid.GridFooter GetFooter<T0>(T0 panel, int key1, int key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            return panel.Footer;
        }
        
        internal static global::DataFeed.PeriodicityPair GetVolatilityTimeFrame<T0>(T0 strategy, short key1, int key2) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy {
            return strategy.VolatilityRealTimeImpliedTimeFrame as global::DataFeed.PeriodicityPair;
        }
        
        internal static void SetChart3DXInput<T0, T1>(T0 evaluator, T1 input, short key1, short key2) where T0 : global::IxroLio.Tools.ctlOptionEvaluator where T1 : global::galdaLio.Analysis.OptionEvaluatorInput {
            evaluator.Chart3D_XInput = input;
        }
        
        internal static global::System.Guid GetStrategyLinkId<T0>(T0 chart, char key1, int key2) where T0 : global::miraFen.ctlChart {
            return chart.OptionsStrategyLinkID;
        }
        
        internal static global::lorriTix.ctlCointegrationResult CreateCointegrationResult(int key1, short key2) {
            return global::lorriTix.ctlCointegrationResult.CreateNewInstance() as global::lorriTix.ctlCointegrationResult;
        }
        
        internal static int GetHeight<T0>(T0 args, char key1, short key2) where T0 : global::beeExpertGenerator.Forms.CreateChartImageEventArgs {
            return args.Height;
        }
        
        internal static void SetCanCustomize<T0>(T0 bar, bool value, int key1, int key2) where T0 : global::DevComponents.DotNetBar.Bar {
            bar.CanCustomize = value;
        }
        
        internal static global::System.Drawing.Color GetHighlightColor(int key1, int key2) {
            return global::System.Drawing.Color.LightCoral;
        }
        
        internal static void RunRibbonCommand<T0>(T0 chart, char selector, char key) where T0 : global::beeChart.ctlChart2 {
            switch ((key ^ selector) - 109) {
                case 0:
                    chart.RibbonLoadTemplate();
                    break;
                case 1:
                    chart.SaveDefaultTemplate();
                    break;
                case 2:
                    chart.RibbonDrawFibonacciArcs();
                    break;
                case 3:
                    chart.RibbonDrawClearAll();
                    break;
                case 4:
                    chart.RibbonScrollLeft();
                    break;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SelectVoiceByHints(global::System.Speech.Synthesis.SpeechSynthesizer synthesizer, global::System.Speech.Synthesis.VoiceGender gender, global::System.Speech.Synthesis.VoiceAge age, int key, int salt) {
            synthesizer.SelectVoiceByHints(gender, age);
        }
    }
}
