namespace IxroLio.OpenInterest.Resources {
    using Charting = System.Windows.Forms.DataVisualization.Charting;
    using DotNetBar = DevComponents.DotNetBar;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class CtlTradingClassExpiry_it {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        internal CtlTradingClassExpiry_it() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new System.Resources.ResourceManager("IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.it", typeof(CtlTradingClassExpiry_it).Assembly);
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static Charting.Axis SelectAxis(Charting.ChartArea area, int key1, int key2) {
            switch ((key1 ^ key2) - 101) {
                case 0:
                    return area.AxisX;
                case 1:
                    return area.AxisY2;
                default:
                    return null;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void AddMouseHandler(System.Windows.Forms.Control control, System.Windows.Forms.MouseEventHandler handler, short key1, int key2) {
            switch ((key2 ^ key1) - 47) {
                case 0:
                    control.MouseMove += handler;
                    break;
                case 1:
                    control.MouseWheel += handler;
                    break;
                case 2:
                    control.MouseDown += handler;
                    break;
                case 3:
                    control.MouseUp += handler;
                    break;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color ColorFromArgb(int alpha, System.Drawing.Color baseColor, int key1, int key2) {
            return (key1 ^ key2) - 44 == 0 ? System.Drawing.Color.FromArgb(alpha, baseColor) : default(System.Drawing.Color);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static string FormatWithArgument(string format, object argument, short key1, char key2) {
            return (key1 ^ key2) == 0 ? string.Format(format, argument) : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static string GetSymbolIdentifier(DataFeed.SymbolSelection selection, char key1, short key2) {
            return (key2 ^ key1) - 93 == 0 ? selection.Identifier : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static string ConvertToString(object value, int key1, short key2) {
            return (key2 ^ key1) - 49 == 0 ? value.ToString() : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetAxisLabel(Charting.DataPointCustomProperties properties, string label, int key1, short key2) {
            if ((key1 ^ key2) - 46 == 0) {
                properties.AxisLabel = label;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static int GetMouseValue(System.Windows.Forms.MouseEventArgs args, short key1, int key2) {
            switch ((key2 ^ key1) - 36) {
                case 0:
                    return args.Delta;
                case 1:
                    return args.X;
                case 2:
                    return args.Y;
                default:
                    return 12;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static float GetPositionValue(Charting.ElementPosition position, char key1, char key2) {
            switch ((key1 ^ key2) - 34) {
                case 0:
                    return position.Width;
                case 1:
                    return position.X;
                case 2:
                    return position.Y;
                case 3:
                    return position.Height;
                default:
                    return 1.2761905f;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static int GetSizeValue(ref System.Drawing.Size size, int value, char key) {
            switch (value ^ key) {
                case 0:
                    return size.Width;
                case 1:
                    return size.Height;
                default:
                    return value;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetLegendItemHatchStyle(Charting.LegendItem item, Charting.ChartHatchStyle style, short key1, short key2) {
            if ((key2 ^ key1) - 40 == 0) {
                item.BackHatchStyle = style;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static Charting.ChartDashStyle GetBorderDashStyle(Charting.DataPointCustomProperties properties, short key1, int key2) {
            return (key2 ^ key1) - 41 == 0 ? properties.BorderDashStyle : Charting.ChartDashStyle.NotSet;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.DateTime GetNow(short key1, short key2) {
            return (key2 ^ key1) - 115 == 0 ? System.DateTime.Now : default(System.DateTime);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static string GetStrategyName(galdaLio.StrategyContext context, int key1, int key2) {
            return (key1 ^ key2) - 6 == 0 ? context.Name : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetChartGradientStyle(Charting.Chart chart, Charting.GradientStyle style, int key1, int key2) {
            if ((key1 ^ key2) - 21 == 0) {
                chart.BackGradientStyle = style;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetAxisFlag(Charting.Axis axis, bool value, char key1, int key2) {
            switch ((key2 ^ key1) - 102) {
                case 0:
                    axis.IsLabelAutoFit = value;
                    break;
                case 1:
                    axis.IsStartedFromZero = value;
                    break;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetLegendAlignment(Charting.Legend legend, System.Drawing.StringAlignment alignment, char key1, char key2) {
            if ((key1 ^ key2) - 68 == 0) {
                legend.Alignment = alignment;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static Charting.LegendCollection GetLegends(Charting.Chart chart, char key1, char key2) {
            return (key2 ^ key1) - 28 == 0 ? chart.Legends : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetPointGradientStyle(Charting.DataPointCustomProperties properties, Charting.GradientStyle style, int key1, short key2) {
            if ((key2 ^ key1) - 61 == 0) {
                properties.BackGradientStyle = style;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetSeriesYAxisType(Charting.Series series, Charting.AxisType axisType, int key1, int key2) {
            if ((key1 ^ key2) - 14 == 0) {
                series.YAxisType = axisType;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetStripLineText(Charting.StripLine stripLine, string text, short key1, int key2) {
            if ((key2 ^ key1) - 94 == 0) {
                stripLine.Text = text;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static object GetSelectedItem(System.Windows.Forms.ComboBox comboBox, int key1, int key2) {
            return (key2 ^ key1) - 40 == 0 ? comboBox.SelectedItem : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static DotNetBar.ItemStyle GetPanelStyle(DotNetBar.PanelEx panel, int key1, short key2) {
            return (key2 ^ key1) - 7 == 0 ? panel.Style : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static DotNetBar.ColorEx GetStyleColor(DotNetBar.ItemStyle style, char key1, short key2) {
            switch ((key1 ^ key2) - 67) {
                case 0:
                    return style.BackColor1;
                case 1:
                    return style.BorderColor;
                case 2:
                    return style.ForeColor;
                case 3:
                    return style.BackColor2;
                default:
                    return null;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetColorSchemePart(DotNetBar.ColorEx color, DotNetBar.eColorSchemePart part, short key1, char key2) {
            if ((key1 ^ key2) - 92 == 0) {
                color.ColorSchemePart = part;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static byte[] GetStreamBytes(System.IO.MemoryStream stream, int key1, char key2) {
            return (key2 ^ key1) - 84 == 0 ? stream.ToArray() : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.TimeSpan Subtract(System.DateTime first, System.DateTime second, char key1, short key2) {
            return (key2 ^ key1) - 56 == 0 ? first - second : default(System.TimeSpan);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void CancelOrDisposeTokenSource(System.Threading.CancellationTokenSource source, short key1, int key2) {
            switch ((key1 ^ key2) - 100) {
                case 0:
                    source.Dispose();
                    break;
                case 1:
                    source.Cancel();
                    break;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static string FormatWithArguments(string format, object first, object second, short key1, int key2) {
            return (key1 ^ key2) - 58 == 0 ? string.Format(format, first, second) : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(int key1, int key2) {
            return (key1 ^ key2) - 21 == 0 ? DotNetBar.StyleManager.MetroColorGeneratorParameters : default(DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters);
        }
        
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable GetControlBoxColors(DevComponents.DotNetBar.Rendering.SuperTabColorTable colorTable, short key1, char key2) {
            return (key1 ^ key2) - 71 == 0 ? colorTable.ControlBoxDefault : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static bool YieldThread(char key1, int key2) {
            return (key1 ^ key2) - 77 == 0 ? System.Threading.Thread.Yield() : true;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static string GetNewLine(int key1, char key2) {
            return (key1 ^ key2) - 65 == 0 ? System.Environment.NewLine : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.Threading.Thread GetCurrentThread(char key1, short key2) {
            return (key2 ^ key1) - 93 == 0 ? System.Threading.Thread.CurrentThread : null;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetTabStyle(DotNetBar.SuperTabControl tabControl, DotNetBar.eSuperTabStyle style, int key1, int key2) {
            if ((key1 ^ key2) - 9 == 0) {
                tabControl.TabStyle = style;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetPanelTabItem(DotNetBar.SuperTabControlPanel panel, DotNetBar.SuperTabItem item, int key1, int key2) {
            if ((key2 ^ key1) - 6 == 0) {
                panel.TabItem = item;
            }
        }
    }
}
