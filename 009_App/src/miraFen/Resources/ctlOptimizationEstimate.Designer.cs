namespace miraFen.Resources
{
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlOptimizationEstimate {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ctlOptimizationEstimate() {
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static global::System.String GetLocalizedText() {
            return global::App.Charting.CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, global::System.String>(ResourceStore, global::App.Charting.OptimizeParameterForm.DecodeText(2, 733481361, typeof(miraFen.ctlChart.ModifyOrderHandler)), resourceCulture, 392, 426);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceStore {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("miraFen.Resources.ctlOptimizationEstimate", miraFen.beeAnalyzerDialogManager.GetTypeAssembly<global::System.Type>(typeof(ctlOptimizationEstimate), 'Ĉ', 'đ'));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string GetLocalizedLabel() {
            return global::App.Charting.CandlesFootprintEditor.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, global::System.String>(ResourceStore, global::App.Charting.AreaStyleEditor.DecodeString(608904224, 2, 'è'), resourceCulture, 145, 179);
        }
        [global::System.Security.SecuritySafeCritical]
        static ctlOptimizationEstimate() {
            beeOptimizationDialogManager.RegisterResourceResolve();
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyButtonImage<TImage, TButton>(TButton button, TImage image, short keyA, short keyB) where TImage : System.Drawing.Image where TButton : DevComponents.DotNetBar.ButtonX {
            button.Image = image;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyReferenceLinesColor<TParameters>(TParameters parameters, System.Drawing.Color color, int keyA, int keyB) where TParameters : StockChartDX.TPOParameters {
            parameters.ReferenceLinesColor = color;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperTabControlBox GetTabControlBox<TTabControl>(TTabControl tabControl, char keyA, int keyB) where TTabControl : DevComponents.DotNetBar.SuperTabControl {
            return tabControl.ControlBox;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static StockChartDX.RenkoParameters.BoxSizeMode GetBoxSizeMode<TParameters>(TParameters parameters, char keyA, char keyB) where TParameters : StockChartDX.RenkoParameters {
            return parameters.SizeMode;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static bool IsControlDisposing<TControl>(TControl control, char keyA, int keyB) where TControl : System.Windows.Forms.Control {
            return control.Disposing;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static bool HasEnumFlag<TFlag, TValue>(TValue value, TFlag flag, short keyA, char keyB) where TFlag : System.Enum where TValue : System.Enum {
            return ((System.Enum)value).HasFlag((System.Enum)flag);
        }
        [global::System.Security.SecuritySafeCritical]
        internal static System.DateTime SpecifyDateKind(System.DateTime date, System.DateTimeKind kind, int keyA, char keyB) {
            return System.DateTime.SpecifyKind(date, kind);
        }
        [global::System.Security.SecuritySafeCritical]
        internal static bool IsOnOrBefore(System.DateTime first, System.DateTime second, int keyA, short keyB) {
            return first <= second;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplySupportResistanceZonesLength<TParameters>(TParameters parameters, StockChartDX.SupportResistanceZonesLength length, int keyA, short keyB) where TParameters : StockChartDX.CandlesImbalanceParameters {
            parameters.SRZonesLength = length;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyVolumeUpDownColors<TChart>(TChart chart, bool useColors, int keyA, char keyB) where TChart : StockChartDX.StockChartControl {
            chart.UseVolumeUpDownColors = useColors;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyLabelAutoEllipsis<TLabel>(TLabel label, bool autoEllipsis, short keyA, char keyB) where TLabel : System.Windows.Forms.Label {
            label.AutoEllipsis = autoEllipsis;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyForeColor<TItem>(TItem item, System.Drawing.Color color, short keyA, short keyB) where TItem : System.Windows.Forms.ToolStripItem {
            item.ForeColor = color;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void ApplyBackSigmaFocus<TFrame>(TFrame frame, float focus, short keyA, int keyB) where TFrame : DevComponents.Instrumentation.GaugeFrame {
            frame.BackSigmaFocus = focus;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static unvell.D2DLib.D2DColor GetLongPositionBackground<TSettings>(TSettings settings, short keyA, int keyB) where TSettings : StockChartDX.OpenPositionSettings {
            return settings.LongPositionBackground;
        }
        
        internal sealed class OptimizationFormControls {
            internal StockChartDX.IntrabarsVolumeParameters IntrabarsParameters;
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;
            internal System.Windows.Forms.Label TitleLabel;
            
            internal OptimizationFormControls() {
            }
        }
        
        internal sealed class PanelControls {
            internal DataFeed.StrategyOrderParameters OrderParameters;
            internal DevComponents.DotNetBar.Controls.GroupPanel GroupPanel;
            internal System.Windows.Forms.TableLayoutPanel TableLayout;
            
            internal PanelControls() {
            }
        }
    }
}
