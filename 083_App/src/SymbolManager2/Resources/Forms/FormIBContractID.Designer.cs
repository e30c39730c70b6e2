namespace SymbolManager2.Resources.Forms {
    using System;
    using App.GridEditing;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class FormIBContractID {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormIBContractID() {
        }
        
        static FormIBContractID() {
            FuturesSymbolDialog.RegisterResourceResolver();
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SymbolManager2.Resources.Forms.FormIBContractID", typeof(FormIBContractID).Assembly);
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
        
        /// <summary>
        ///   Looks up the localized title text.
        /// </summary>
        internal static string LocalizedTitle() {
            return Manager.GetString(DataFeedForm.DecodeString(8, 7L, 1083098191), resourceCulture);
        }
        
        /// <summary>
        ///   Looks up the localized message text.
        /// </summary>
        internal static string LocalizedMessage() {
            return Manager.GetString(CtlSecurityDetailsVirtual.DecodeString(2069683341, 7, 22, 3), resourceCulture);
        }
        
        /// <summary>
        ///   Looks up the localized label text.
        /// </summary>
        internal static string LocalizedLabel() {
            return Manager.GetString(ComboBoxHelpers.GetCachedString('\u0081', 8, 1185773714, null), resourceCulture);
        }
        
        internal static void BeginComboBoxUpdate<T0>(T0 comboBox, short key, short selector) where T0 : global::System.Windows.Forms.ComboBox {
            comboBox.BeginUpdate();
        }
        
        internal static global::System.Windows.Forms.Form ShowTaskDialog<T0, T1, T2>(T2 text, T0 caption, bool flag, T1 owner, char key, int selector) where T0 : class where T1 : global::System.Windows.Forms.IWin32Window where T2 : class {
            object result;
            switch ((key ^ selector) - 105) {
            case 0:
                result = beeUI.beeDialogs.ShowTaskError((string)(object)text, (string)(object)caption, flag, owner);
                break;
            case 1:
                result = beeUI.beeDialogs.ShowTaskMessage((string)(object)text, (string)(object)caption, flag, owner);
                break;
            default:
                result = null;
                break;
            }
            return result as global::System.Windows.Forms.Form;
        }
        
        internal static void SetItemBorder<T0>(T0 style, global::DevComponents.DotNetBar.eBorderType border, char key, short selector) where T0 : global::DevComponents.DotNetBar.ItemStyle {
            style.Border = border;
        }
        
        internal static void SetListMultiSelect<T0>(T0 listView, bool multiSelect, char key, short selector) where T0 : global::System.Windows.Forms.ListView {
            listView.MultiSelect = multiSelect;
        }
        
        internal static int GetTimeSpanDays(ref global::System.TimeSpan span, char key, int selector) {
            return span.Days;
        }
        
        internal static void SetFormClientSize<T0>(T0 form, global::System.Drawing.Size size, char key, int selector) where T0 : global::System.Windows.Forms.Form {
            form.ClientSize = size;
        }
        
        internal static void SetSplitterColorScheme<T0>(T0 splitter, global::DevComponents.DotNetBar.eColorSchemePart part, char key, char selector) where T0 : global::DevComponents.DotNetBar.ExpandableSplitter {
            switch ((key ^ selector) - 19) {
            case 0:
                splitter.ExpandFillColorSchemePart = part;
                break;
            case 1:
                splitter.HotGripDarkColorSchemePart = part;
                break;
            }
        }
    }
}
