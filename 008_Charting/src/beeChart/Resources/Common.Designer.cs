namespace beeChart.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class Common {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Common() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManagerInstance {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("beeChart.Resources.Common", typeof(Common).Assembly);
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
            return ResourceManagerInstance.GetString(global::Charting.ControllerSelectionForm.LookupString('\u0088', 0, 1681117536), resourceCulture);
        }

        internal static string GetLocalizedText() {
            return ResourceManagerInstance.GetString(global::Charting.ControllerSelectionForm.LookupString('\u001B', 4, 1681117340), resourceCulture);
        }

        internal static bool GetControlState<TControl>(TControl control, char key, int seed) where TControl : global::System.Windows.Forms.Control {
            switch ((key ^ seed) - 72) {
                case 0:
                    return control.Disposing;
                case 1:
                    return control.Visible;
                default:
                    return true;
            }
        }

        internal static bool ApplyTrailingStop<TSource>(TSource chart, double stop, double limit, int seed, short key) where TSource : global::DataFeed.IChartSource {
            if (((key ^ seed) - 40) != 0) {
                return false;
            }
            return chart.AddTrailingStop(stop, limit);
        }

        internal static void SetRibbonStyle<TRibbon>(TRibbon ribbon, global::DevComponents.DotNetBar.eDotNetBarStyle style, short seed, char key) where TRibbon : global::DevComponents.DotNetBar.RibbonControl {
            if (((key ^ seed) - 70) == 0) {
                ribbon.Style = style;
            }
        }

        internal static global::System.Drawing.Color GetSelectedColor<TPicker>(TPicker picker, char key, char seed) where TPicker : global::DevComponents.DotNetBar.ColorPickerButton {
            if (((key ^ seed) - 18) == 0) {
                return picker.SelectedColor;
            }
            return default(global::System.Drawing.Color);
        }

        internal static global::System.Threading.Thread GetCurrentThread(short key, short seed) {
            if (((key ^ seed) - 44) == 0) {
                return global::System.Threading.Thread.CurrentThread;
            }
            return null;
        }

        internal static void SetChartForeColor<TChart>(TChart chart, global::System.Drawing.Color color, int seed, char key) where TChart : global::AxSTOCKCHARTXLib.AxStockChartX {
            if (((key ^ seed) - 121) == 0) {
                chart.ChartForeColor = color;
            }
        }

        internal static void SetObjectStyle<TChart, TName>(TChart chart, TName objectName, int style, int seed, char key) where TChart : global::AxSTOCKCHARTXLib.AxStockChartX where TName : class {
            if (((key ^ seed) - 9) == 0) {
                chart.set_ObjectStyle((string)(object)objectName, style);
            }
        }

        internal static global::System.Windows.Forms.ToolStripItemCollection GetToolStripItems<TStrip>(TStrip strip, char key, short seed) where TStrip : global::System.Windows.Forms.ToolStrip {
            if (((seed ^ key) - 73) == 0) {
                return strip.Items;
            }
            return null;
        }

        internal static void SetPreventEnterBeep<TTextBox>(TTextBox textBox, bool preventBeep, char key, short seed) where TTextBox : global::DevComponents.DotNetBar.Controls.TextBoxX {
            if (((seed ^ key) - 73) == 0) {
                textBox.PreventEnterBeep = preventBeep;
            }
        }

        internal static void SetBackground<TTable, TGradient>(TTable colorTable, TGradient background, int seed, char key) where TTable : global::DevComponents.DotNetBar.Rendering.SuperTabColorTable where TGradient : global::DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable {
            if (((key ^ seed) - 74) == 0) {
                colorTable.Background = background;
            }
        }
    }
}
