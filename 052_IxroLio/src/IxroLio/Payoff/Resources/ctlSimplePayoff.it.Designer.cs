namespace IxroLio.Payoff.Resources {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // mediante uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un nome di membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class ctlSimplePayoff_it {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ctlSimplePayoff_it() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.Payoff.Resources.ctlSimplePayoff.it", typeof(ctlSimplePayoff_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite mediante questa classe di risorse fortemente tipizzata.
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
        
        internal static global::System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetDataPoints<T0>(T0 series, short key1, short key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Series {
            return series.Points;
        }
        
        internal static global::System.DateTime GetNow(int key1, short key2) {
            return global::System.DateTime.Now;
        }
        
        internal static void SetItemVisible<T0>(T0 item, bool visible, short key1, char key2) where T0 : global::System.Windows.Forms.ToolStripItem {
            item.Visible = visible;
        }
        
        internal static void SetControlVisible<T0>(T0 control, bool visible, char key1, char key2) where T0 : global::System.Windows.Forms.Control {
            control.Visible = visible;
        }
        
        internal static void SetToolTipActive<T0>(T0 toolTip, bool active, char key1, int key2) where T0 : global::System.Windows.Forms.ToolTip {
            toolTip.Active = active;
        }
        
        internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, short key1, char key2) where T0 : global::System.Windows.Forms.Timer {
            timer.Enabled = enabled;
        }
        
        internal static void SetChartAreaBackColor<T0>(T0 chartArea, global::System.Drawing.Color color, int key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ChartArea {
            chartArea.BackSecondaryColor = color;
        }
        
        internal static int CompareSymbolSelections<T0, T1>(T0 selection, T1 other, short key1, int key2) where T0 : global::DataFeed.SymbolSelection where T1 : global::DataFeed.SymbolSelection {
            return selection.CompareForRealtime(other);
        }
        
        internal static global::DataFeed.BarSerie GetBarSeriesById(global::System.Guid id, char key1, short key2) {
            return global::DataFeed.HistoryContextManager.GetBarSeries(id) as global::DataFeed.BarSerie;
        }
        
        internal static global::System.Windows.Forms.Form FindParentForm<T0>(T0 control, int key1, short key2) where T0 : global::System.Windows.Forms.Control {
            return control.FindForm();
        }
        
        internal static string GetElementName<T0>(T0 element, short key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ChartNamedElement {
            return element.Name;
        }
        
        internal static global::System.Windows.Forms.Form GetActiveForm(char key1, short key2) {
            return global::System.Windows.Forms.Form.ActiveForm;
        }
        
        internal static bool SignalWaitHandle<T0>(T0 waitHandle, short key1, char key2) where T0 : global::System.Threading.EventWaitHandle {
            return waitHandle.Set();
        }
        
        internal static global::DataFeed.Periodicity GetPeriodicity<T0>(T0 pair, char key1, char key2) where T0 : global::DataFeed.PeriodicityPair {
            return pair.Periodicity;
        }
        
        internal static void SetChartBorderWidth<T0>(T0 chart, int width, int key1, short key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Chart {
            chart.BorderlineWidth = width;
        }
        
        internal static void SetLabelForeColor<T0>(T0 labelStyle, global::System.Drawing.Color color, char key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.LabelStyle {
            labelStyle.ForeColor = color;
        }
        
        internal static void SetContextMenu<T0, T1>(T1 control, T0 menu, int key1, short key2) where T0 : global::System.Windows.Forms.ContextMenuStrip where T1 : global::System.Windows.Forms.Control {
            control.ContextMenuStrip = menu;
        }
        
        internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, char key1, int key2) where T0 : global::System.Windows.Forms.TableLayoutControlCollection where T1 : global::System.Windows.Forms.Control {
            controls.Add(control, column, row);
        }
        
        internal static void SetAlignment<T0>(T0 style, global::System.Drawing.StringAlignment alignment, int key1, int key2) where T0 : global::DevComponents.DotNetBar.ItemStyle {
            style.Alignment = alignment;
        }
        
        internal static void SetStripWidth<T0>(T0 stripLine, double width, char key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.StripLine {
            stripLine.StripWidth = width;
        }
        
        internal static bool SetFlag<T0>(T0 flag, bool value, int key1, short key2) where T0 : global::calneVo.ThreadSafeBool {
            return flag.Set(value);
        }
        
        internal static global::DataFeed.BarSerie GetHistoricalBarSeries<T0>(T0 underlying, int key1, int key2) where T0 : global::galdaLio.Underlyings.Underlying {
            return (global::DataFeed.BarSerie)underlying.HistoricalData;
        }
        
        internal static global::galdaLio.Strategies.GammaScalpingCall GetCall<T0>(T0 scalping, char key1, int key2) where T0 : global::galdaLio.GammaScalping {
            return (global::galdaLio.Strategies.GammaScalpingCall)scalping.Call;
        }
        
        internal static double[] GetLevels<T0>(T0 series, char key1, short key2) where T0 : global::galdaLio.Strategies.GammaScalpingSeries {
            return series.Levels as double[];
        }
        
        internal static void SetGridEnabled<T0>(T0 grid, bool enabled, short key1, short key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Grid {
            grid.Enabled = enabled;
        }
        
        internal static void SetAxisTextOrientation<T0>(T0 axis, global::System.Windows.Forms.DataVisualization.Charting.TextOrientation orientation, int key1, short key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            axis.TextOrientation = orientation;
        }
        
        internal static void SetBackImageAlignment<T0>(T0 chartArea, global::System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle alignment, short key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ChartArea {
            chartArea.BackImageAlignment = alignment;
        }
        
        internal static double GetValue<T0>(T0 field, char key1, int key2) where T0 : global::PrinoTec.EasyScript.TaSdkField {
            return field.Value;
        }
        
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, short key1, short key2) where T0 : class where T1 : class {
            return string.Concat(first as string, second as string);
        }
        
        internal static void InvalidateChart<T0>(T0 chart, int key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Chart {
            chart.Invalidate();
        }
        
        internal static global::System.Windows.Forms.DataVisualization.Charting.Axis[] GetAxes<T0>(T0 chartArea, char key1, short key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ChartArea {
            return chartArea.Axes;
        }
        
        internal static global::DevComponents.DotNetBar.SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, char key1, int key2) where T0 : global::DevComponents.DotNetBar.SuperTabControlBox {
            return (global::DevComponents.DotNetBar.SuperTabMenuBox)controlBox.MenuBox;
        }
        
        internal static void SetReorderTabsEnabled<T0>(T0 tabControl, bool enabled, short key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperTabControl {
            tabControl.ReorderTabsEnabled = enabled;
        }
        
        internal static void SetCornerDiameter<T0>(T0 style, int diameter, int key1, short key2) where T0 : global::DevComponents.DotNetBar.ElementStyle {
            style.CornerDiameter = diameter;
        }
        
        internal static int GetStddevDays<T0>(T0 template, short key1, char key2) where T0 : global::galdaLio.Strategies.PayoffChartTemplate {
            return template.StddevDays;
        }
        
        internal sealed class SummaryLabels {
            internal global::beeUI.beeTableLayoutPanel chartLayoutPanel;
            internal global::System.Windows.Forms.Label titleLabel;
            internal global::System.Windows.Forms.Label valueLabel;
            internal global::System.Windows.Forms.Label profitLabel;
            internal global::System.Windows.Forms.Label riskLabel;
            internal global::System.Windows.Forms.Label lossLabel;
            internal global::System.Windows.Forms.Label rewardLabel;
            internal global::System.Windows.Forms.Label breakEvenLabel;
            internal global::System.Windows.Forms.Label dateLabel;
            internal global::System.Windows.Forms.Label timeLabel;
            internal global::System.Windows.Forms.Label priceLabel;
            internal global::System.Windows.Forms.Label volumeLabel;
            internal global::System.Windows.Forms.Label symbolLabel;
            
            internal SummaryLabels() {
            }
        }
        
        internal sealed class ColorPickerControls {
            internal global::beeUI.beeTableLayoutPanel colorTableLayoutPanel;
            internal global::System.Windows.Forms.Label colorLabel;
            internal global::System.Windows.Forms.Label fillLabel;
            internal global::System.Windows.Forms.Label borderLabel;
            internal global::System.Windows.Forms.Label textLabel;
            internal global::System.Windows.Forms.Label opacityLabel;
            internal global::DevComponents.DotNetBar.ColorPickerButton colorPickerButton;
            internal global::DevComponents.DotNetBar.Controls.Slider opacitySlider;
            
            internal ColorPickerControls() {
            }
        }
    }
}
