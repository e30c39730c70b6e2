namespace brameDor.Resources.Forms.Ribbon {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un nome di membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class RibbonIcebergStrategy3DAnalysis {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonIcebergStrategy3DAnalysis() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache usata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis", typeof(RibbonIcebergStrategy3DAnalysis).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse mediante questa classe di risorse fortemente tipizzata.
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
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a 3D Analysis.
        /// </summary>
        internal static string LocalizedText01() {
            return ResourceManager.GetString("chartNoDataFound", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Calculating.
        /// </summary>
        internal static string LocalizedText02() {
            return ResourceManager.GetString("chartNoDataFound1", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Click on the &quot;Generate&quot; button to confirm the initialization..
        /// </summary>
        internal static string LocalizedText03() {
            return ResourceManager.GetString("chartNoDataFound10", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a To learn more about the Market Maker hypothesis and icebergs.
        /// </summary>
        internal static string LocalizedText04() {
            return ResourceManager.GetString("chartNoDataFound11", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This minimap represents the whole key price with a minimum price increment and vice versa represents the historical icebergs..
        /// </summary>
        internal static string LocalizedText05() {
            return ResourceManager.GetString("chartNoDataFound12", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Historical Data end date:.
        /// </summary>
        internal static string LocalizedText06() {
            return ResourceManager.GetString("chartNoDataFound13", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a toolTip6.
        /// </summary>
        internal static string LocalizedText07() {
            return ResourceManager.GetString("chartNoDataFound14", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Total Market Maker&apos;s Iceberg orders.
        /// </summary>
        internal static string LocalizedText15() {
            return ResourceManager.GetString("chartNoDataFound15", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Maximum archival:.
        /// </summary>
        internal static string LocalizedText16() {
            return ResourceManager.GetString("chartNoDataFound16", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Historical Data start date:.
        /// </summary>
        internal static string LocalizedText17() {
            return ResourceManager.GetString("chartNoDataFound17", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a First, select a strategy or a stock from the open sessions..
        /// </summary>
        internal static string LocalizedText18() {
            return ResourceManager.GetString("chartNoDataFound2", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Then start the 3D Analysis by clicking on the &quot;Calculate3D&quot; button..
        /// </summary>
        internal static string LocalizedText08() {
            return ResourceManager.GetString("chartNoDataFound3", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This method provides a complete view on market conditions thought the market maker&apos;s icebergs orders estimation. The market maker&apos;s strategies estimations are based on the following theory:
        ///The Slicing and Dicing Algorithms describe an order execution process and it&apos;s equivalent to an Iceberg representing the execution of a larger order broken up in smalled chunks. In this way the order size is  slice and diced and executed multiple times at the same price by the market maker..
        /// </summary>
        internal static string LocalizedText09() {
            return ResourceManager.GetString("chartNoDataFound4", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The members of the amount traded call into this volatility, creating a current of trades around the price with greater number of unfilled shares credited to the point moving the main momentum..
        /// </summary>
        internal static string LocalizedText10() {
            return ResourceManager.GetString("chartNoDataFound5", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select the Algorithm to use: Slice &amp; Dice or Slicing Algorithm..
        /// </summary>
        internal static string LocalizedText11() {
            return ResourceManager.GetString("chartNoDataFound6", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indicates the relevance level, the bigger dot, thicker the circle, the bright its color, the more relevant is the Iceberg..
        /// </summary>
        internal static string LocalizedText12() {
            return ResourceManager.GetString("chartNoDataFound7", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The Bar represents a bin of minute and so each Tick is represented in all the time frame scenarios starting from 1minute to the current Bar size..
        /// </summary>
        internal static string LocalizedText13() {
            return ResourceManager.GetString("chartNoDataFound8", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The color and the direction are related in a way that you can easely find an Iceberg by the lonely purple dot..
        /// </summary>
        internal static string LocalizedText14() {
            return ResourceManager.GetString("chartNoDataFound9", resourceCulture);
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select Bar size:.
        /// </summary>
        internal static string lblBarsize {
            get {
                return ResourceManager.GetString("lblBarsize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Load Full History from the Market.
        /// </summary>
        internal static string lblBarsize1 {
            get {
                return ResourceManager.GetString("lblBarsize1", resourceCulture);
            }
        }

        internal static void ApplyShortcut<T0>(T0 settings, global::DevComponents.DotNetBar.eShortcut shortcut, int code, short salt) where T0 : global::DevComponents.Editors.InputButtonSettings {
            settings.Shortcut = shortcut;
        }

        internal static void CloseAllBooks(char code, int salt) {
            global::beeBookDX.frmBook.CloseAll();
        }

        internal static global::System.TimeSpan GetTimeSpanBetween(global::System.DateTime end, global::System.DateTime start, char code, char salt) {
            return end - start;
        }

        internal static string GetSymbolName<T0>(T0 selection, char code, int salt) where T0 : global::DataFeed.SymbolSelection {
            return selection.Name;
        }

        internal static global::System.Windows.Forms.MouseButtons GetMouseButton<T0>(T0 args, int code, int salt) where T0 : global::System.Windows.Forms.MouseEventArgs {
            return args.Button;
        }

        internal static global::IxroLio.Volatility.Controls.StockVolatilityReference GetStockVolatilityReference<T0>(T0 strategy, char code, char salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy {
            return strategy.StockVolatilityReference;
        }

        internal static void SetLabelTextAlignment<T0>(T0 label, global::System.Drawing.StringAlignment alignment, short code, int salt) where T0 : global::DevComponents.DotNetBar.LabelItem {
            label.TextLineAlignment = alignment;
        }

        internal static double GetRoundedTick<T0>(T0 selection, double value, char code, int salt) where T0 : global::DataFeed.SymbolSelection {
            return selection.RoundTick(value);
        }

        internal static void SetHotTrackingStyle<T0>(T0 button, global::DevComponents.DotNetBar.eHotTrackingStyle style, short code, char salt) where T0 : global::DevComponents.DotNetBar.ButtonItem {
            button.HotTrackingStyle = style;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetStatusText(char key, char key2)
        {
            return string.Empty;
        }
    }
}
