namespace brameDor.Resources.Forms.Ribbon {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonIcebergStrategyGridAnalysis {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonIcebergStrategyGridAnalysis() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceLookup {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis", typeof(RibbonIcebergStrategyGridAnalysis).Assembly);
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
        
        internal static string LookupTextOne() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextTwo() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextThree() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextFour() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextFive() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextSix() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextSeven() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextEight() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextNine() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextTen() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextEleven() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextTwelve() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextThirteen() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextFourteen() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextFifteen() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextSixteen() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextSeventeen() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextEighteen() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextNineteen() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextTwenty() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextTwentyOne() {
            return ResourceLookup.GetString("", resourceCulture);
        }
        
        internal static string LookupTextTwentyTwo() {
            return ResourceLookup.GetString("", resourceCulture);
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetMessageCaption()
        {
            return string.Empty;
        }

        internal static string GetUnderlyingRangeMessage()
        {
            return string.Empty;
        }

        internal static string GetUnderlyingStepMessage()
        {
            return string.Empty;
        }

        internal static string GetExpiryRangeMessage()
        {
            return string.Empty;
        }

        internal static string GetExpiryStepMessage()
        {
            return string.Empty;
        }

        internal static string GetVolatilityRangeMessage()
        {
            return string.Empty;
        }

        internal static string GetVolatilityStepMessage()
        {
            return string.Empty;
        }

        internal static string GetRateRangeMessage()
        {
            return string.Empty;
        }

        internal static string GetRateStepMessage()
        {
            return string.Empty;
        }

        internal static string GetForeignRateRangeMessage()
        {
            return string.Empty;
        }

        internal static string GetForeignRateStepMessage()
        {
            return string.Empty;
        }

        internal static string GetUnderlyingRangeError()
        {
            return string.Empty;
        }

        internal static string GetUnderlyingStepError()
        {
            return string.Empty;
        }

        internal static string GetTimeToExpiryRangeError()
        {
            return string.Empty;
        }

        internal static string GetTimeToExpiryStepError()
        {
            return string.Empty;
        }

        internal static string GetVolatilityRangeError()
        {
            return string.Empty;
        }

        internal static string GetVolatilityStepError()
        {
            return string.Empty;
        }

        internal static string GetRiskFreeRateRangeError()
        {
            return string.Empty;
        }

        internal static string GetRiskFreeRateStepError()
        {
            return string.Empty;
        }

        internal static string GetForeignRiskFreeRateRangeError()
        {
            return string.Empty;
        }

        internal static string GetForeignRiskFreeRateStepError()
        {
            return string.Empty;
        }
    }
}
