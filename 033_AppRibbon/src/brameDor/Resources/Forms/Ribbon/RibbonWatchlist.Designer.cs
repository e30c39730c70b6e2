namespace brameDor.Resources.Forms.Ribbon {
    using App.Ribbon;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // StronglyTypedResourceBuilder ha generato automaticamente questa classe
    // dalla classe di risorse. Per aggiungere o rimuovere un membro, modificare il progetto. (Per
    // informazioni, vedere il comando di SI StronglyTypedResourceBuilder.)
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonWatchlist {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal RibbonWatchlist() {
        }
        
        static RibbonWatchlist() {
            frmDataLogin.HookResourceResolve();
        }
        
        /// <summary>
        ///   Restituisce la cache ResourceManager dell'istanza predefinita utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonWatchlist", typeof(RibbonWatchlist).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse sono eseguite utilizzando questa classe di risorse fortemente tipizzata.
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
        
        internal static string ResourceText01() {
            return ResourceManager.GetString(RibbonNew.DecodeString(1, null, 1, 1391151828), resourceCulture);
        }
        
        internal static string ResourceText02() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('Ä', 11, 387665445, 0), resourceCulture);
        }
        
        internal static string ResourceText03() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(20, 470646636, 6, 'A'), resourceCulture);
        }
        
        internal static string ResourceText04() {
            return ResourceManager.GetString(SplashForm.DecodeString(6L, '©', 7, 727892902), resourceCulture);
        }
        
        internal static string ResourceText05() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(12, 8, 7, 1081817606), resourceCulture);
        }
        
        internal static string ResourceText06() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('ö', 7, 387665455, 7), resourceCulture);
        }
        
        internal static string ResourceText07() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(13, 9, 0, 1081817610), resourceCulture);
        }
        
        internal static string ResourceText08() {
            return ResourceManager.GetString(RibbonNew.DecodeString(6, null, 3, 1391151934), resourceCulture);
        }
        
        internal static string ResourceText09() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(25, 470646710, 7, '4'), resourceCulture);
        }
        
        internal static string ResourceText10() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(12, 30, 1925660763, 1), resourceCulture);
        }
        
        internal static string ResourceText11() {
            return ResourceManager.GetString(RibbonNew.DecodeString(3, null, 7, 1391151823), resourceCulture);
        }
        
        internal static string ResourceText12() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('\u001C', 25, 387665469, 3), resourceCulture);
        }
        
        internal static string ResourceText13() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961365, null, '\u008B', 5), resourceCulture);
        }
        
        internal static string ResourceText14() {
            return ResourceManager.GetString(frmCalcoliRapidi.DecodeString(6, 1569610293, 25), resourceCulture);
        }
        
        internal static string ResourceText15() {
            return ResourceManager.GetString(SplashForm.DecodeString(4L, '$', 6, 727892896), resourceCulture);
        }
        
        internal static string ResourceText16() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(8, 470646719, 3, '\u009F'), resourceCulture);
        }
        
        internal static string ResourceText17() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(7, 11, 0, 1081817623), resourceCulture);
        }
        
        internal static string ResourceText18() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013064, 1, null), resourceCulture);
        }
        
        internal static string ResourceText19() {
            return ResourceManager.GetString(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040186, '\u0083', typeof(EnumHolder), 8), resourceCulture);
        }
        
        internal static string ResourceText20() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(0, 26, 1925660762, 5), resourceCulture);
        }
        
        internal static string ResourceText21() {
            return ResourceManager.GetString(RibbonNew.DecodeString(6, null, 0, 1391151823), resourceCulture);
        }
        
        internal static string ResourceText22() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText(':', 9, 387665469, 6), resourceCulture);
        }
        
        internal static string ResourceText23() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961360, null, '.', 5), resourceCulture);
        }
        
        internal static string ResourceText24() {
            return ResourceManager.GetString(frmCalcoliRapidi.DecodeString(2, 1569610302, 21), resourceCulture);
        }
        
        internal static string ResourceText25() {
            return ResourceManager.GetString(SplashForm.DecodeString(9L, '\u0001', 3, 727892959), resourceCulture);
        }
        
        internal static string ResourceText26() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(31, 470646718, 4, 'Í'), resourceCulture);
        }
        
        internal static string ResourceText27() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(3, 2, 8, 1081817625), resourceCulture);
        }
        
        internal static string ResourceText28() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013075, 4, null), resourceCulture);
        }
        
        internal static string ResourceText29() {
            return ResourceManager.GetString(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040178, 'J', typeof(MainRibbonForm.LogPanel), 6), resourceCulture);
        }
        
        internal static string ResourceText30() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(24, 25, 1925660753, 0), resourceCulture);
        }
        
        internal static string ResourceText31() {
            return ResourceManager.GetString(RibbonNew.DecodeString(8, null, 5, 1391151808), resourceCulture);
        }
        
        internal static string ResourceText32() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('n', 13, 387665461, 0), resourceCulture);
        }
        
        internal static string ResourceText33() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961368, null, '®', 7), resourceCulture);
        }
        
        internal static string ResourceText34() {
            return ResourceManager.GetString(frmCalcoliRapidi.DecodeString(3, 1569610309, 8), resourceCulture);
        }
        
        internal static string ResourceText35() {
            return ResourceManager.GetString(SplashForm.DecodeString(3L, 'È', 6, 727892948), resourceCulture);
        }
        
        internal static string ResourceText36() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(16, 470646692, 4, '1'), resourceCulture);
        }
        
        internal static string ResourceText37() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(27, 11, 1, 1081817626), resourceCulture);
        }
        
        internal static string ResourceText38() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013082, 7, null), resourceCulture);
        }
        
        internal static string ResourceText39() {
            return ResourceManager.GetString(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040190, '\u0007', typeof(ComponentHelpers.NestedHelper), 0), resourceCulture);
        }
        
        internal static string ResourceText40() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(12, 31, 1925660749, 6), resourceCulture);
        }
        
        internal static string ResourceText41() {
            return ResourceManager.GetString(RibbonNew.DecodeString(13, null, 3, 1391151864), resourceCulture);
        }
        
        internal static string ResourceText42() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('K', 17, 387665423, 0), resourceCulture);
        }
        
        internal static string ResourceText43() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961449, null, 'R', 8), resourceCulture);
        }
        
        internal static string ResourceText44() {
            return ResourceManager.GetString(frmCalcoliRapidi.DecodeString(0, 1569610304, 13), resourceCulture);
        }
        
        internal static string ResourceText45() {
            return ResourceManager.GetString(SplashForm.DecodeString(0L, '*', 6, 727892942), resourceCulture);
        }
        
        internal static string ResourceText46() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(7, 470646697, 7, '\u009C'), resourceCulture);
        }
        
        internal static string ResourceText47() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(19, 4, 8, 1081817645), resourceCulture);
        }
        
        internal static string ResourceText48() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013081, 2, null), resourceCulture);
        }
        
        internal static string ResourceText49() {
            return ResourceManager.GetString(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040165, '3', typeof(MainRibbonForm.SearchEngineHost), 5), resourceCulture);
        }
        
        internal static string ResourceText50() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(9, 18, 1925660744, 5), resourceCulture);
        }
        
        internal static string ResourceText51() {
            return ResourceManager.GetString(RibbonNew.DecodeString(8, null, 3, 1391151858), resourceCulture);
        }
        
        internal static string ResourceText52() {
            return ResourceManager.GetString(ThemeSelectorControl.ResolveText('¿', 25, 387665419, 2), resourceCulture);
        }
        
        internal static string ResourceText53() {
            return ResourceManager.GetString(global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961452, null, 'È', 7), resourceCulture);
        }
        
        internal static string ResourceText54() {
            return ResourceManager.GetString(frmCalcoliRapidi.DecodeString(5, 1569610319, 14), resourceCulture);
        }
        
        internal static string ResourceText55() {
            return ResourceManager.GetString(SplashForm.DecodeString(0L, '\u0097', 0, 727892942), resourceCulture);
        }
        
        internal static string ResourceText56() {
            return ResourceManager.GetString(DataFeedGridForm.DecryptString(23, 470646740, 0, 'Í'), resourceCulture);
        }
        
        internal static string ResourceText57() {
            return ResourceManager.GetString(frmUIPreview.DecodeString(24, 1, 7, 1081817640), resourceCulture);
        }
        
        internal static string ResourceText58() {
            return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013094, 7, null), resourceCulture);
        }
        
        internal static string ResourceText59() {
            return ResourceManager.GetString(RibbonIcebergStrategyHedgingSettings.DecodeString(1214040171, 'õ', typeof(MainForm.ThreadSafeFlagHolder), 1), resourceCulture);
        }
        
        internal static string ResourceText60() {
            return ResourceManager.GetString(RibbonIcebergStrategyGeneral.DecodeResourceKey(6, 2, 1925660739, 4), resourceCulture);
        }
        
        internal static string ResourceText61() {
            return ResourceManager.GetString(RibbonNew.DecodeString(6, null, 3, 1391151860), resourceCulture);
        }
        
        internal static void SetControlBackColor<T0>(T0 control, global::System.Drawing.Color color, char key, short seed) where T0 : global::System.Windows.Forms.Control {
            control.BackColor = color;
        }
        
        internal static void SetComboBoxStyle<T0>(T0 comboBox, global::DevComponents.DotNetBar.eDotNetBarStyle style, int key, short seed) where T0 : global::DevComponents.DotNetBar.Controls.ComboBoxEx {
            comboBox.Style = style;
        }
        
        internal static void SubscribeReloadIndicator<T0>(T0 handler, int key, short seed) where T0 : class {
            global::miraFen.ctlChart.OnReloadIndicatorButton += (global::miraFen.ctlChart.OnReloadIndicatorButtonDelegate)(object)handler;
        }
        
        internal static void SetGridFilterLevel<T0>(T0 panel, global::DevComponents.DotNetBar.SuperGrid.FilterLevel level, char key, int seed) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            panel.FilterLevel = level;
        }
        
        internal static byte[] ToByteArray<T0>(T0 stream, int key, char seed) where T0 : global::System.IO.MemoryStream {
            return stream.ToArray();
        }
        
        internal static void SetLabelTextAlign<T0>(T0 label, global::System.Drawing.ContentAlignment alignment, int key, char seed) where T0 : global::System.Windows.Forms.Label {
            label.TextAlign = alignment;
        }
        
        internal static void RedrawPortfolioControl<T0>(T0 monitor, short key, char seed) where T0 : global::lorriTix.ctlCointegrationMonitor {
            monitor.RedrawPortfolio();
        }
        
        internal static void SubscribeFiltersSave<T0, T1>(T0 result, T1 handler, short key, char seed) where T0 : global::lorriTix.ctlCointegrationResult where T1 : class {
            result.OnFiltersSaveEvent += (global::lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate)(object)handler;
        }
        
        internal static void SetWatchlistTitle<T0, T1>(T1 watchlist, T0 title, int key, int seed) where T0 : class where T1 : global::dalmeRel.ctlWatchlist {
            watchlist.Title = (string)(object)title;
        }
        
        internal static string GetTemplateText<T0>(T0 args, int key, char seed) where T0 : global::beeExpertGenerator.Forms.CreateChartImageEventArgs {
            return (object)args.Template as string;
        }
        
        internal static void SetChunkGradientAngle<T0>(T0 progressBar, float angle, short key, char seed) where T0 : global::DevComponents.DotNetBar.ProgressBarItem {
            progressBar.ChunkGradientAngle = angle;
        }
        
        internal static void SetTabStop<T0>(T0 control, bool tabStop, char key, int seed) where T0 : global::System.Windows.Forms.Control {
            control.TabStop = tabStop;
        }
        
        internal static void SetWhatIfStrategyIndex<T0>(T0 strategy, int index, char key, short seed) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy {
            strategy.WhatIfStrategyIndex = index;
        }
        
        internal sealed class WatchlistLayoutState {
            internal global::System.Runtime.InteropServices.HandleRef WindowHandle;
            internal long CloseLock;
            internal global::beeUI.beeTableLayoutPanel TablePanel;
            internal global::System.Windows.Forms.Label MessageLabel;
            internal WatchlistLayoutState() {
            }
        }
        
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct TabControlHolder {
            internal global::DevComponents.DotNetBar.SuperTabControl STC;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, int salt, object unused)
        {
            return string.Empty;
        }

        internal static string GetResourceString(int id, int salt, object unused)
        {
            return string.Empty;
        }

        internal static string GetFileFilter(int id, int salt, object unused)
        {
            return string.Empty;
        }

        internal static string GetText(int id, int salt, object unused)
        {
            return string.Empty;
        }
    }
}
