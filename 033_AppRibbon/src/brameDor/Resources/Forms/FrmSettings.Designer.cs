namespace brameDor.Resources.Forms {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class FrmSettings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal FrmSettings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager StringResources {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.FrmSettings", typeof(FrmSettings).Assembly);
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
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string GetStringResource01() {
            return StringResources.GetString("ADVANCED_LOGGING", resourceCulture);
        }
        
        internal static string GetStringResource02() {
            return StringResources.GetString("ADVANCED_TAB_TITLE", resourceCulture);
        }
        
        internal static string GetStringResource03() {
            return StringResources.GetString("ADVANCED_TITLE", resourceCulture);
        }
        
        internal static string GetStringResource04() {
            return StringResources.GetString("CAPTION_GENERAL", resourceCulture);
        }
        
        internal static string GetStringResource05() {
            return StringResources.GetString("IN", resourceCulture);
        }
        
        internal static string GetStringResource06() {
            return StringResources.GetString("LBL_USER_FOLDER", resourceCulture);
        }
        
        internal static string GetStringResource07() {
            return StringResources.GetString("LBL_USER_TIMEZONE", resourceCulture);
        }
        
        internal static string GetStringResource08() {
            return StringResources.GetString("MENU", resourceCulture);
        }
        
        internal static string GetStringResource09() {
            return StringResources.GetString("NEWS_RSS", resourceCulture);
        }
        
        internal static string GetStringResource10() {
            return StringResources.GetString("OPEN_ABOUT", resourceCulture);
        }
        
        internal static string GetStringResource11() {
            return StringResources.GetString("OPEN_HELP", resourceCulture);
        }
        
        internal static string GetStringResource12() {
            return StringResources.GetString("OPERATION_IMPORT", resourceCulture);
        }
        
        internal static string GetStringResource13() {
            return StringResources.GetString("ORDER_MANAGER", resourceCulture);
        }
        
        internal static string GetStringResource14() {
            return StringResources.GetString("PANEL", resourceCulture);
        }
        
        internal static string GetStringResource15() {
            return StringResources.GetString("PUBLISHING", resourceCulture);
        }
        
        internal static string GetStringResource16() {
            return StringResources.GetString("REPAINT_INPUT_TOOLTIP", resourceCulture);
        }
        
        internal static string GetStringResource17() {
            return StringResources.GetString("STRING_RESOURCE_17", resourceCulture);
        }
        
        internal static string GetStringResource18() {
            return StringResources.GetString("STRING_RESOURCE_18", resourceCulture);
        }
        
        internal static string GetStringResource19() {
            return StringResources.GetString("STRING_RESOURCE_19", resourceCulture);
        }
        
        internal static string GetStringResource20() {
            return StringResources.GetString("STRING_RESOURCE_20", resourceCulture);
        }
        
        internal static string GetStringResource21() {
            return StringResources.GetString("STRING_RESOURCE_21", resourceCulture);
        }
        
        internal static string GetStringResource22() {
            return StringResources.GetString("STRING_RESOURCE_22", resourceCulture);
        }
        
        internal static string GetStringResource23() {
            return StringResources.GetString("STRING_RESOURCE_23", resourceCulture);
        }
        
        internal static string GetStringResource24() {
            return StringResources.GetString("STRING_RESOURCE_24", resourceCulture);
        }
        
        internal static string GetStringResource25() {
            return StringResources.GetString("STRING_RESOURCE_25", resourceCulture);
        }

        /// <summary>
        /// Selector wrapper: key XOR salt 5 gives the folder part of a path, 6 its file name.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static string GetPathComponent<T>(T path, int key, char salt) where T : class {
            switch ((key ^ salt) - 5) {
                case 0:
                    return global::System.IO.Path.GetDirectoryName(path as string);
                case 1:
                    return global::System.IO.Path.GetFileName(path as string);
                default:
                    return null;
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string ChainMode1()
        {
            return string.Empty;
        }

        internal static string ChainMode2()
        {
            return string.Empty;
        }

        internal static string ChainMode3()
        {
            return string.Empty;
        }

        internal static string RestoreHedgingCaption()
        {
            return string.Empty;
        }

        internal static string RestoreHedgingInstructions()
        {
            return string.Empty;
        }

        internal static string RestorePlanningCaption()
        {
            return string.Empty;
        }

        internal static string RestorePlanningInstructions()
        {
            return string.Empty;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogError<T0, T1, T2>(T1 logger, T0 message, T2 exception, int key, char salt) where T0 : class where T1 : global::zalneBex.Logger where T2 : global::System.Exception {
            logger.Error(message, exception);
        }
    }
}
