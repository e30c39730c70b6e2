namespace brameDor.Resources.Forms.Ribbon {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class RibbonIcebergVolatilityFinder_it {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonIcebergVolatilityFinder_it() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.it", typeof(RibbonIcebergVolatilityFinder_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l&apos;override della proprietà CurrentUICulture del thread corrente per tutte le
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
        
        [global::System.Security.SecuritySafeCritical]
        internal static void RunCancellation(global::System.Threading.CancellationTokenSource source, int callKey, char callCheck) {
            source.Cancel();
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static int GetGenerationLimit(short callKey, short callCheck) {
            return global::System.GC.MaxGeneration;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetChart2DRedraw(global::IxroLio.Tools.ctlOptionEvaluator evaluator, bool enabled, char callKey, char callCheck) {
            evaluator.Chart2D_RedrawEnabled = enabled;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetDropShadow(global::DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool show, char callKey, int callCheck) {
            panel.ShowDropShadow = show;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::DataFeed.IDataFeed GetDataFeed(object feedName, int callKey, char callCheck) {
            return global::DataFeed.DataManager.SelectDataFeed((string)feedName) as global::DataFeed.IDataFeed;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void InvokeStrategyAction(global::IxroLio.Strategy.Controls.ctlStrategy strategy, char first, char second) {
            switch ((first ^ second) - 28) {
                case 2:
                    strategy.StrategyAnalysis_ResetView();
                    break;
                case 4:
                    strategy.WorkflowEdit();
                    break;
                case 6:
                    strategy.VolatilityResetSkewness1();
                    break;
            }
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void InvokeStrategyCommand(global::IxroLio.Strategy.Controls.ctlStrategy strategy, char first, char second) {
            switch ((second ^ first) - 109) {
                case 1:
                    strategy.ChainCustomStrikesFilter();
                    break;
                case 2:
                    strategy.ComparisonChainDetach();
                    break;
                case 7:
                    strategy.VolatilityLoadSkewness1();
                    break;
                case 8:
                    strategy.WhatIfFinalize();
                    break;
            }
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static DateTime AddHoursToDate(ref DateTime date, double hours, int callKey, char callCheck) {
            return date.AddHours(hours);
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetCointegrationTitle(global::lorriTix.ctlCointegrationResult result, object title, short callKey, int callCheck) {
            result.Title = (string)title;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void RemoveCalculateCompleteHandler(global::lorriTix.ctlCointegrationResult result, global::lorriTix.ctlCointegrationResult.OnCalculateCompleteDelegate handler, int callKey, short callCheck) {
            result.OnCalculateComplete -= handler;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::lorriTix.CointegrationPair GetCointegrationPair(global::lorriTix.ctlCointegrationResult result, char callKey, int callCheck) {
            return (global::lorriTix.CointegrationPair)result.GetPair();
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.Form GetMainForm(int callKey, int callCheck) {
            global::System.Windows.Forms.ContainerControl mainForm = global::beeUI.Globals.MainFormInstance;
            return mainForm as global::System.Windows.Forms.Form;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetStrokePenWidth(global::Nevron.UI.WinForm.Controls.NStrokeInfo stroke, int width, short callKey, int callCheck) {
            stroke.PenWidth = width;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetBarImages(global::DevComponents.DotNetBar.Bar bar, global::System.Windows.Forms.ImageList images, char callKey, char callCheck) {
            bar.ImagesMedium = images;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplySearchSelection(global::IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch search, short callKey, char callCheck) {
            search.SelectAllUnderlyings();
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyOrderAction(global::DataFeed.ctlBaseOrderManager orderManager, char first, char second) {
            switch ((first ^ second) - 11) {
                case 0:
                    orderManager.EditSelectedOrder();
                    break;
                case 1:
                    orderManager.CancelAllSelectedOrders();
                    break;
            }
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void AddCointegrationPair(global::lorriTix.ctlCointegrationResult result, char callKey, int callCheck) {
            result.AddManualPair();
        }
        
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct LabelControls {
            internal global::System.Windows.Forms.Label TitleLabel;
            internal global::System.Windows.Forms.Label SubtitleLabel;
            internal global::DevComponents.DotNetBar.LabelX ValueLabel;
        }
    }
}
