namespace brameDor.Resources.UserControls.Sidebar
{
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class frmOptimizeParameter
    {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static char[] OptimizeCharacters;
        
        internal frmOptimizeParameter() { }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager OptimizeParameterResources
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter", global::brameDor.Resources.Forms.Ribbon.RibbonNewsReader.GetAssembly<Type>(typeof(frmOptimizeParameter), 725, 720));
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo OptimizeParameterCulture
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
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, object unused, int salt, long length)
        {
            return string.Empty;
        }

        internal static string Ⴃ(int id, object unused, int salt, long length)
        {
            return string.Empty;
        }

        internal static string GetText(int id, object unused, int salt)
        {
            return string.Empty;
        }

        internal static string Ⴓ(int id, object unused, int salt)
        {
            return string.Empty;
        }

        internal static string GetString(int id, object unused, int salt, long length)
        {
            return string.Empty;
        }
    }
}
