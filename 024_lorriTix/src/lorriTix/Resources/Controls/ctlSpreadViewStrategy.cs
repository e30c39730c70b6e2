using System;
namespace lorriTix.Resources.Controls
{

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class ctlSpreadViewStrategy {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ctlSpreadViewStrategy()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources
        {
            get
            {
                // The first call builds the manager from this assembly and caches it; later calls
                // reuse that instance.
                if (object.Equals(null, resourceMan))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Controls.ctlSpreadViewStrategy", typeof(ctlSpreadViewStrategy).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up the summary text under a key computed at call time, in Culture or, when that is
        /// null, the current UI culture. It returns null if the resource lacks that key.
        /// </summary>
        internal static string LoadSummaryText()
        {
            return Resources.GetString(ctlSpreadViewComplete.DecodeString(null, 6, null, 542937139), resourceCulture);
        }
    }
    
}
