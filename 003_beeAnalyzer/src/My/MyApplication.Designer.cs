namespace beeAnalyzer.My {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    internal sealed partial class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
        
        public MyApplication() {
        }
        
        [System.Security.SecuritySafeCritical]
        static MyApplication() {
            BackTestReport_Annual.Initialize();
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void ApplyPaletteColors<T0>(T0 chart, int check1, short check2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart {
            ((System.Windows.Forms.DataVisualization.Charting.Chart)chart).ApplyPaletteColors();
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 button, bool isChecked, char check1, char check2) where T0 : DevComponents.DotNetBar.ButtonItem {
            ((DevComponents.DotNetBar.ButtonItem)button).Checked = isChecked;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static bool IsPositiveInfinity(double value, char check1, char check2) {
            return double.IsPositiveInfinity(value);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetPoints<T0>(T0 series, int check1, int check2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series {
            return ((System.Windows.Forms.DataVisualization.Charting.Series)series).Points;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static double GetScrollBarSize<T0>(T0 scrollBar, int check1, int check2) where T0 : System.Windows.Forms.DataVisualization.Charting.AxisScrollBar {
            return ((System.Windows.Forms.DataVisualization.Charting.AxisScrollBar)scrollBar).Size;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color ColorFromRgb(int red, int green, int blue, char check1, int check2) {
            return System.Drawing.Color.FromArgb(red, green, blue);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetRenderType<T0, T1>(T1 cell, T0 renderType, char check1, short check2) where T0 : System.Type where T1 : DevComponents.DotNetBar.SuperGrid.GridCell {
            ((DevComponents.DotNetBar.SuperGrid.GridCell)cell).RenderType = (System.Type)renderType;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetUserEnabled<T0>(T0 cursor, bool enabled, short check1, short check2) where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor {
            ((System.Windows.Forms.DataVisualization.Charting.Cursor)cursor).IsUserEnabled = enabled;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.PointF GetAbsolutePoint<T0>(T0 graphics, System.Drawing.PointF point, short check1, int check2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartGraphics {
            return ((System.Windows.Forms.DataVisualization.Charting.ChartGraphics)graphics).GetAbsolutePoint(point);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void AddToHashtable<T0, T1, T2>(T0 table, T1 key, T2 value, char check1, short check2) where T0 : System.Collections.Hashtable {
            table.Add((object)key, (object)value);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static string[] GetManifestResourceNames<T0>(T0 assembly, int check1, int check2) where T0 : System.Reflection.Assembly {
            return assembly.GetManifestResourceNames();
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetGrabHandleStyle<T0>(T0 bar, DevComponents.DotNetBar.eGrabHandleStyle style, int check1, short check2) where T0 : DevComponents.DotNetBar.Bar {
            ((DevComponents.DotNetBar.Bar)bar).GrabHandleStyle = style;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static double GetAverageGainSeries<T0>(T0 data, int check1, short check2) where T0 : fenviLin.TradingObjects.ConsecutiveWinningSeriesData {
            return ((fenviLin.TradingObjects.ConsecutiveWinningSeriesData)data).AverageGainSeries;
        }
        
        internal sealed class ComponentState {
            internal System.ComponentModel.IContainer Components;
            internal GraphDimensions Dimensions;
            internal string Caption;
            internal beeAnalyzerUI Owner;
            internal ComponentState() {
            }
        }
        
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct LabelSet {
            internal System.ComponentModel.IContainer Components;
            internal MyNRichTextLabel Label1;
            internal MyNRichTextLabel Label2;
            internal MyNRichTextLabel Label3;
            internal MyNRichTextLabel Label4;
            internal MyNRichTextLabel Label5;
            internal MyNRichTextLabel Label6;
            internal MyNRichTextLabel Label7;
            internal MyNRichTextLabel Label8;
            internal MyNRichTextLabel Label9;
            internal MyNRichTextLabel Label10;
            internal MyNRichTextLabel Label11;
            internal MyNRichTextLabel Label12;
            internal MyNRichTextLabel Label13;
            internal MyNRichTextLabel Label14;
            internal MyNRichTextLabel Label15;
            internal MyNRichTextLabel Label16;
            internal MyNRichTextLabel Label17;
            internal MyNRichTextLabel Label18;
            internal MyNRichTextLabel Label19;
            internal MyNRichTextLabel Label20;
            internal MyNRichTextLabel Label21;
            internal MyNRichTextLabel Label22;
            internal MyNRichTextLabel Label23;
            internal MyNRichTextLabel Label24;
            internal MyNRichTextLabel Label25;
            internal MyNRichTextLabel Label26;
            internal MyNRichTextLabel Label27;
            internal MyNRichTextLabel Label28;
            internal MyNRichTextLabel Label29;
            internal MyNRichTextLabel Label30;
            internal MyNRichTextLabel Label31;
            internal MyNRichTextLabel Label32;
            internal MyNRichTextLabel Label33;
            internal MyNRichTextLabel Label34;
            internal MyNRichTextLabel Label35;
            internal MyNRichTextLabel Label36;
            internal MyNRichTextLabel Label37;
            internal MyNRichTextLabel Label38;
            internal MyNRichTextLabel Label39;
            internal MyNRichTextLabel Label40;
            internal MyNRichTextLabel Label41;
            internal MyNRichTextLabel Label42;
            internal MyNRichTextLabel Label43;
            internal MyNRichTextLabel Label44;
            internal MyNRichTextLabel Label45;
            internal MyNRichTextLabel Label46;
            internal MyNRichTextLabel Label47;
            internal MyNRichTextLabel Label48;
            internal MyNRichTextLabel Label49;
            internal MyNRichTextLabel Label50;
            internal MyNRichTextLabel Label51;
            internal MyNRichTextLabel Label52;
            internal MyNRichTextLabel Label53;
            internal MyNRichTextLabel Label54;
            internal MyNRichTextLabel Label55;
            internal MyNRichTextLabel Label56;
            internal MyNRichTextLabel Label57;
            internal MyNRichTextLabel Label58;
            internal MyNRichTextLabel Label59;
            internal MyNRichTextLabel Label60;
            internal DevComponents.DotNetBar.PanelEx Panel;
        }
    }
}
