namespace lorriTix.Resources.Classes {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Deze class is automatisch gegenereerd door een hulpprogramma als StronglyTypedResourceBuilder
    // klasse door een hulpprogramma zoals ResGen of Visual Studio.
    // Als u een lid wilt toevoegen of verwijderen, bewerkt u het .ResX-bestand en voert u vervolgens ResGen
    // opnieuw uit met de /str optie, of u gaat uw VS-project opnieuw bouwen.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class CointegrationPair {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        static CointegrationPair() {
            global::lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CointegrationPair() {
        }
        
        /// <summary>
        ///   Retourneert de in de cache opgeslagen ResourceManager-exemplaar dat wordt gebruikt door deze class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Classes.CointegrationPair", typeof(CointegrationPair).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overschrijft de CurrentUICulture-eigenschap van de huidige thread voor alle
        ///   resource-opzoekbewerkingen die worden uitgevoerd door deze resourcewrapperklasse met sterke typen.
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
        
        internal static string LoadTitle() {
            return ResourceManager.GetString(AssetInternalPosition.DecodeString(0, null, 567993728), resourceCulture);
        }
        
        internal static string LoadCaption() {
            return ResourceManager.GetString(global::App.Charting.PairChartControl.DecodeString(1, 34843587, 2, typeof(global::App.Charting.KeyTable)), resourceCulture);
        }
        
        internal static string LoadLabel() {
            return ResourceManager.GetString(Filters.DecodeString(1, '\u0086', 1780460881, 9), resourceCulture);
        }
        
        internal static global::DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, char key1, char key2) where T0 : global::DevComponents.DotNetBar.BaseItemControl {
            return control.BackgroundStyle;
        }
        
        internal static void SetDialogResult<T0>(T0 button, global::System.Windows.Forms.DialogResult result, int key1, char key2) where T0 : global::DevComponents.DotNetBar.ButtonX {
            button.DialogResult = result;
        }
        
        internal static void LogError<T0, T1>(T0 logger, T1 message, char key1, char key2) where T0 : global::zalneBex.Logger {
            logger.Error(message);
        }
        
        internal static int GetControlHeight<T0>(T0 control, char key1, int key2) where T0 : global::System.Windows.Forms.Control {
            return control.Height;
        }
        
        internal static void SetBorderRight<T0>(T0 style, global::DevComponents.DotNetBar.eStyleBorderType border, int key1, char key2) where T0 : global::DevComponents.DotNetBar.ElementStyle {
            style.BorderRight = border;
        }
        
        internal static void SetDrawMode<T0>(T0 comboBox, global::System.Windows.Forms.DrawMode drawMode, short key1, short key2) where T0 : global::System.Windows.Forms.ComboBox {
            comboBox.DrawMode = drawMode;
        }
        
        internal static void SetAutoSetIncrement<T0>(T0 input, bool value, short key1, short key2) where T0 : global::beeUI.beeDoubleInput {
            input.AutoSetIncrement = value;
        }
        
        internal static void SetAxisColor<T0>(T0 axis, global::System.Drawing.Color color, short key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            axis.LineColor = color;
        }
        
        internal static double GetAxisMinimum<T0>(T0 axis, int key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            return axis.Minimum;
        }
        
        internal static global::DevComponents.DotNetBar.SuperGrid.GridVirtualRows GetVirtualRows<T0>(T0 panel, int key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            return panel.VirtualRows;
        }
    }
}
