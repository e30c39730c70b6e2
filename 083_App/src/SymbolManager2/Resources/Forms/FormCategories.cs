namespace SymbolManager2.Resources.Forms {
    using App.GridEditing;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class FormCategories {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormCategories() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created lazily on first use and then reused. Two threads racing
                // here may each build one, and the last assignment wins, which is harmless because
                // both are equivalent.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The manager reads resources embedded in this class's assembly under that
                    // exact base name, so renaming the resource file or its namespace makes every
                    // lookup below fail.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SymbolManager2.Resources.Forms.FormCategories", typeof(FormCategories).Assembly);
                    resourceMan = temp;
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
                // Null unless set, in which case lookups fall back to the current thread's
                // CurrentUICulture.
                return resourceCulture;
            }
            set {
                // Assigning here changes the culture for every later lookup through this class,
                // not just the current form.
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GetLocalizedTextA() {
            // The resource key is computed at run time rather than written as a literal, so the
            // key each method reads cannot be seen here. GetString returns null when no entry
            // matches the key for the culture or any of its fallbacks.
            return ResourceManager.GetString(MainForm2.DecodeString(null, 18, 1025424227, 0), resourceCulture);
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GetLocalizedTextB() {
            return ResourceManager.GetString(ComboBoxHelpers.GetCachedString('Ù', 2, 1185775511, null), resourceCulture);
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GetLocalizedTextC() {
            return ResourceManager.GetString(ComboBoxHelpers.GetCachedString('ô', 3, 1185773721, null), resourceCulture);
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GetLocalizedTextD() {
            return ResourceManager.GetString(CtlSecurityDetailsVirtual.DecodeString(2069683334, 5, 24, 8), resourceCulture);
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GetLocalizedTextE() {
            return ResourceManager.GetString(DataFeedForm.DecodeString(2, 4L, 1083098181), resourceCulture);
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GetLocalizedTextF() {
            return ResourceManager.GetString(DataManagerExt.ResolveText(8, 0, null, 62029168), resourceCulture);
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string GetLocalizedTextG() {
            return ResourceManager.GetString(ComboBoxHelpers.GetCachedString(';', 3, 1185773796, null), resourceCulture);
        }
    }
}
