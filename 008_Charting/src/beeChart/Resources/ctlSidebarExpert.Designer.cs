#pragma warning disable 1591

namespace beeChart.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlSidebarExpert {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static int[] lookupTable;
        
        internal ctlSidebarExpert() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan is null) {
                    resourceMan = new global::System.Resources.ResourceManager("beeChart.Resources.ctlSidebarExpert", global::Charting.ChartSettingsPanel.GetTypeAssembly<global::System.Type>(typeof(ctlSidebarExpert), 852, 782));
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static string ResourceTextOne() {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, global::Charting.SignalColorEditor.DecodeString(6, 1637666104, 11, 1L), Culture, 'ȍ', 'ɕ');
        }
        
        internal static string ResourceTextTwo() {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, global::Charting.ControllerSelectionForm.LookupString('\u0016', 6, 1681117339), Culture, 'ɟ', 'ȇ');
        }
        
        internal static string ResourceTextThree() {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, global::Charting.ControllerSelectionForm.LookupString('A', 4, 1681117552), Culture, 'ƚ', 'ǂ');
        }
        
        internal static string ResourceTextFour() {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, global::Charting.IndexRangeEventArgs.ResolveString(28, 7, 1836971431, 0L), Culture, 'Ġ', 'Ÿ');
        }
        
        internal static string ResourceTextFive() {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366869, 4, 12), Culture, '˱', 'ʩ');
        }
        
        internal static string ResourceTextSix() {
            return frmOptimizeParameter.LookupResourceString<string, System.Resources.ResourceManager, System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(12, 0L, 1442576585, 1), Culture, '*', 'r');
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string ႰႰ()
        {
            return string.Empty;
        }

        internal static string ႰႨ()
        {
            return string.Empty;
        }

        internal static string ႰႥ()
        {
            return string.Empty;
        }

        internal static string Ⴃ()
        {
            return string.Empty;
        }

        internal static string ႰႷ()
        {
            return string.Empty;
        }
    }
}
