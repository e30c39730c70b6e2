namespace lorriTix.Resources.Controls {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX, quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class ctlCointegrationMonitor_it {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ctlCointegrationMonitor_it() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza della classe ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Controls.ctlCointegrationMonitor.it", CtlPairsPortfolio_it.GetOwnerAssembly(typeof(ctlCointegrationMonitor_it), 'ˇ', 655));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse che utilizzano questa classe helper fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        [System.Security.SecuritySafeCritical]
        static ctlCointegrationMonitor_it() {
            ctlCointegrationMonitor.InitializeResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAlignment<T>(T value, global::System.Drawing.StringAlignment val, short x, char y) where T : global::DevComponents.DotNetBar.ItemStyle {
            value.Alignment = val;
        }

        [System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.ColorEx GetColor<T>(T value, short v, char z) where T : global::DevComponents.DotNetBar.ItemStyle {
            switch ((z ^ v) - 89)
            {
                case 0:
                    return value.BorderColor;
                case 1:
                    return value.ForeColor;
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperTabCloseBox GetCloseBox<T>(T value, int v, short y) where T : global::DevComponents.DotNetBar.SuperTabControlBox {
            global::DevComponents.DotNetBar.BaseItem closeBox = value.CloseBox;
            return (object)closeBox as global::DevComponents.DotNetBar.SuperTabCloseBox;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetItemText<T>(T value, int k, short z) {
            return ((object)value).ToString();
        }
        
        [System.Security.SecuritySafeCritical]
        internal static global::DataFeed.Side GetRequestSide<T>(T value, char q, char u) where T : global::DataFeed.RealMarketOrder {
            return value.RequestSide;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T>(T value, char p, short j) where T : global::DevComponents.DotNetBar.ItemControl {
            return value.BackgroundStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetButtonImage<T, U>(U value, T val, int x, char y) where T : global::System.Drawing.Image where U : global::DevComponents.DotNetBar.ButtonX {
            value.Image = val;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetThreadSafeValue<T>(T value, bool val, int x, char y) where T : global::calneVo.ThreadSafeBool {
            value.Value = val;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetSplitterColors<T>(T value, System.Drawing.Color val, char j, short w) where T : global::DevComponents.DotNetBar.ExpandableSplitter {
            switch ((j ^ w) - 61)
            {
                case 0:
                    value.HotBackColor = val;
                    break;
                case 1:
                    value.HotExpandFillColor = val;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static System.TimeZoneInfo GetUtcTimeZone(short r, char v) {
            return global::System.TimeZoneInfo.Utc;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetTimerEnabled<T>(T value, bool val, short x, int y) where T : global::System.Windows.Forms.Timer {
            value.Enabled = val;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAxisTitle<T, U>(U value, T val, short y, short u) where T : class where U : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            value.Title = (string)(object)val;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLegendHatchStyle<T>(T value, global::System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle val, short y, int x) where T : global::System.Windows.Forms.DataVisualization.Charting.LegendItem {
            value.BackHatchStyle = val;
        }
    }
}
