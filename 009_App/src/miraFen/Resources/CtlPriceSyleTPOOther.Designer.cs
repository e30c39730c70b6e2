namespace miraFen.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal sealed partial class CtlPriceSyleTPOOther {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal CtlPriceSyleTPOOther() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("miraFen.Resources.CtlPriceSyleTPOOther", typeof(CtlPriceSyleTPOOther).Assembly);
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
        
        internal static string GetResourceString() {
            return ResourceManager.GetString("ႠႰ", resourceCulture);
        }
        
        internal static string GetChartRibbonText() {
            return ResourceManager.GetString("ႠႠ", resourceCulture);
        }
        
        internal static string GetChartGroupText() {
            return ResourceManager.GetString("ႠႷ", resourceCulture);
        }

        static CtlPriceSyleTPOOther() {
            beeOptimizationDialogManager.RegisterResourceResolve();
        }
        
        internal static global::System.Reflection.Assembly ResolveAssembly(object a, System.ResolveEventArgs c) {
            return (global::System.Reflection.Assembly)LoadEmbeddedAssembly("d903c33c-dab0-4145-9987-4a069ced512d", 227523, c, 102, typeof(global::App.Charting.StrategyRunner.AddOrUpdateClosure));
        }
        
        internal static int GetControlTop<T0>(T0 a, short c, short e)
            where T0 : global::System.Windows.Forms.Control {
            return a.Top;
        }
        
        internal static void SetBarColoring<T0>(T0 a, global::StockChartDX.VolumeByPriceParameters.BarColoringEnum c, short e, char m)
            where T0 : global::StockChartDX.VolumeByPriceParameters {
            a.BarColoring = c;
        }
        
        internal static void SetDock<T0>(T0 a, System.Windows.Forms.DockStyle c, int e, char m)
            where T0 : global::System.Windows.Forms.Control {
            a.Dock = c;
        }
        
        internal static void LogError<T0, T1>(T0 a, T1 c, char e, int m)
            where T0 : global::zalneBex.Logger {
            a.Error((object)c);
        }
        
        internal static void DisconnectBook<T0>(T0 a, int c, char e)
            where T0 : global::DataFeed.CtlBaseBook {
            a.Disconnect();
        }
        
        internal static int GetPanelIndexLimit<T0>(T0 a, short c, short e)
            where T0 : ChartTemplate {
            return a.GetMaxPanelIndex();
        }
        
        internal static unvell.D2DLib.D2DColor GetUpColor<T0>(T0 a, short c, short e)
            where T0 : global::StockChartDX.EquiVolumeShadowParameters {
            return a.UpColor;
        }
        
        internal static void ShowDropDownAt<T0>(T0 a, System.Drawing.Point c, char e, char m)
            where T0 : global::System.Windows.Forms.ToolStripDropDown {
            a.Show(c);
        }
        
        internal static void DisposeSource<T0>(T0 a, int c, char e)
            where T0 : global::System.Threading.CancellationTokenSource {
            a.Dispose();
        }
        
        internal static int GetXPixelPosition<T0>(T0 a, int c, char e, short m)
            where T0 : global::StockChartDX.StockChartControl {
            return a.GetXPixel(c);
        }
        
        internal static void SetColumnCount<T0>(T0 a, int c, char e, short m)
            where T0 : System.Windows.Forms.TableLayoutPanel {
            a.ColumnCount = c;
        }
        
        internal static void SetHeight<T0>(T0 a, int c, char e, char m)
            where T0 : System.Windows.Forms.Control {
            a.Height = c;
        }
        
        internal static int GetControlHeight<T0>(T0 a, char c, int e)
            where T0 : System.Windows.Forms.Control {
            return a.Height;
        }
        
        internal static void SetElement<T0, T1>(T0 a, T1 c, short e, int m)
            where T0 : global::StockChartDX.AreaSeriesIdentifier
            where T1 : class {
            a.Element = (string)(object)c;
        }
    }
}
