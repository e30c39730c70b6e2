namespace miraFen.Resources {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class frmObjectProperties {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmObjectProperties() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, используемого этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("miraFen.Resources.frmObjectProperties", miraFen.beeAnalyzerDialogManager.GetTypeAssembly<global::System.Type>(typeof(frmObjectProperties), '\u0370', '\u0369'));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        
        internal static string GetCaptionText() {
            return ResourceManager.GetString(global::App.Charting.ChartStyleOptions.DecodeString(1035087289, 7, '\u0099'), resourceCulture);
        }

        internal static string GetHeaderText() {
            return ResourceManager.GetString(global::App.Charting.VolumeOverlayPanel.DecodeString(1340935609, '\u001A', 4), resourceCulture);
        }

        internal static string GetFooterText() {
            return ResourceManager.GetString(frmOptimizeParameter.DecodeString(28, 403852690, 4), resourceCulture);
        }
        
        internal static string GetHintText() {
            return ResourceManager.GetString(ctlChartRibbon.DecodeString(0, 1405175777, typeof(global::App.Charting.BarGridForm)), resourceCulture);
        }
        
        internal static string GetMessageText() {
            return ResourceManager.GetString(global::App.Charting.OptimizeParameterForm.DecodeText(6, 733481365, typeof(miraFen.ctlChart.HLineGetter)), resourceCulture);
        }

        [global::System.Security.SecuritySafeCritical]
        static frmObjectProperties() {
            beeOptimizationDialogManager.RegisterResourceResolve();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyExpandButtonType<T0>(T0 panel, global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, int key, char check) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            if ((key ^ check) - 79 == 0) {
                panel.ExpandButtonType = buttonType;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static string GetIndicatorName<T0>(T0 indicator, short key, short check) where T0 : global::brameDor.ScriptedIndicator {
            if ((check ^ key) - 43 == 0) {
                return indicator.Name;
            }
            return null;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool WaitForSignal<T0>(T0 handle, int key, int check) where T0 : global::System.Threading.EventWaitHandle {
            if ((key ^ check) - 85 == 0) {
                return handle.Set();
            }
            return true;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static string FormatMessage<T0, T1, T2, T3>(T1 format, T2 arg0, T3 arg1, T0 arg2, int key, char check) where T1 : class {
            if ((check ^ key) - 10 == 0) {
                return string.Format((string)(object)format, (object)arg0, (object)arg1, (object)arg2);
            }
            return null;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int GetBacktestPercent<T0>(T0 args, char key, char check) where T0 : global::PrinoTec.EasyScript.BacktestProgressEventArgs {
            if ((check ^ key) - 58 == 0) {
                return args.Percent;
            }
            return 1;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool ReadVolatileFlag(ref bool flag, short key, int check) {
            if ((key ^ check) - 16 == 0) {
                return global::System.Threading.Volatile.Read(ref flag);
            }
            return false;
        }

        internal sealed class ChartWorkerState {
            internal global::System.Collections.Concurrent.ConcurrentQueue<global::DataFeed.RealMarketOrder> PendingOrders;
            internal global::System.Collections.Concurrent.ConcurrentQueue<global::System.Tuple<ChartTemplate, bool, bool>> PendingTemplates;
            internal global::calneVo.ThreadSafeObject<global::System.Tuple<bool, bool>> FlagPair;
            internal global::calneVo.ThreadSafeObject<global::System.Tuple<double, double, double>> ValueTriple;
            internal global::calneVo.ThreadSafeObject<global::App.Charting.ChartStyleOptions> SharedState;
            internal global::System.Collections.Concurrent.ConcurrentQueue<string> PendingNames;
            internal global::System.Collections.Concurrent.ConcurrentQueue<global::System.Guid> PendingIds;
            internal global::StockChartDX.Headers.CtlHisoricalSeriesHeader SeriesHeader;
            internal string Caption;
            internal global::System.Drawing.Color Tint;
            internal global::DataFeed.BarSerie BarSeries;
            internal global::System.Threading.AutoResetEvent AutoResetSignal;
            internal int RetryCount;
            internal bool IsRunning;
            internal bool IsPaused;
            internal double Progress;
            internal global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Guid, global::App.Charting.OrderChartHost> Sessions;
            internal global::System.Guid SessionId;
            internal global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Guid, global::fenviLin.TradingObjects.Order> OrdersById;
            internal double Threshold;
            internal bool IsEnabled;
            internal global::calneVo.ThreadSafeDouble Ratio;
            internal global::System.Drawing.Point AnchorPoint;
            internal global::calneVo.ThreadSafeBool IsBusy;
            internal bool SkipOrderConfirmation;
            internal int Counter;
            internal global::calneVo.ThreadSafeObject<global::System.Guid> CurrentId;
            internal global::System.Guid ExternalId;
            internal global::calneVo.ThreadSafeBool IsCancelled;
            internal global::System.Collections.Generic.List<string> Labels;
            internal global::System.DateTime LastUpdate;
            internal bool IsVisible;
            internal global::System.Threading.Thread WorkerThread;
            internal global::System.Threading.ManualResetEvent StopSignal;
            internal global::System.Threading.Timer RefreshTimer;
            internal global::calneVo.ThreadSafeObject<ChartTemplate> TemplateHolder;
            internal bool IsDirty;
            internal bool IsLoaded;
            internal ChartTemplate Template;
            internal global::System.Guid TemplateId;
            internal global::System.EventHandler RefreshHandler;
            internal global::System.EventHandler ClosingHandler;
            internal global::System.EventHandler ClickHandler;
            internal global::System.EventHandler ResizeHandler;
            internal global::System.EventHandler LoadHandler;
            internal global::System.ComponentModel.IContainer Components;
            internal global::System.Windows.Forms.ToolStripMenuItem ExportMenuItem;
            internal global::System.Windows.Forms.ToolStripMenuItem CloseMenuItem;
            internal global::DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal global::DevComponents.DotNetBar.PanelEx FooterPanel;
            // ctlChart's designer creates these two (the outer panel, its child that holds the chart) in this order, under
            // the names MainPanel and ChartContainer; ctlChart.OrderEntry places its panels in the outer one as ChartArea.
            internal global::DevComponents.DotNetBar.PanelEx MainPanel { get => HeaderPanel; set => HeaderPanel = value; }
            internal global::DevComponents.DotNetBar.PanelEx ChartContainer { get => FooterPanel; set => FooterPanel = value; }
            internal global::DevComponents.DotNetBar.PanelEx ChartArea => HeaderPanel;
            internal global::System.Windows.Forms.ToolTip HintToolTip;
            internal global::System.Windows.Forms.ToolStripMenuItem ZoomMenuItem;
            internal global::System.Windows.Forms.ToolStripMenuItem ResetMenuItem;
            internal global::DevComponents.DotNetBar.Controls.ProgressBarX ProgressBar;
            internal global::System.Windows.Forms.ToolStripMenuItem SellHereItem;
            internal global::System.Windows.Forms.ToolStripMenuItem DrawHorizontalLineItem;
            internal global::System.Windows.Forms.ToolStripMenuItem ChartSettingsItem;
            internal global::System.Windows.Forms.ToolStripMenuItem SelectChartItem;
            internal int HistoricalPanelIndex;
            internal string SeriesName;
            internal global::System.Guid SeriesGuid;
            internal global::System.Drawing.Point ClickPoint;
            internal double CurrentPrice;
            internal int DecimalDigits;
            internal global::System.DateTime LastLoadTime;
            internal global::calneVo.ThreadSafeObject<global::System.DateTime> LastBarTime = new global::calneVo.ThreadSafeObject<global::System.DateTime>(global::System.DateTime.MinValue);
            internal global::System.EventHandler ChartSelectionChanged;
            internal global::System.EventHandler FinishedLoadingData;
            internal global::System.EventHandler UncheckDrawings;

            internal ChartWorkerState() {
            }
        }

        internal sealed class OptimizerViewControls {
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal beeOptimizer.beeOptimizerTimeEstimator TimeEstimator;
            internal global::System.Windows.Forms.Label StatusLabel;
            internal beeScripts.StrategyScript Strategy;

            internal OptimizerViewControls() {
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string LineStyleDash()
        {
            return string.Empty;
        }

        internal static string LineStyleDot()
        {
            return string.Empty;
        }

        internal static string LineStyleDashDot()
        {
            return string.Empty;
        }

        internal static string LineStyleDashDotDot()
        {
            return string.Empty;
        }

        internal static string LineStyleSolid()
        {
            return string.Empty;
        }
    }
}
