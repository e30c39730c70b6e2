namespace SymbolManager2.Resources.NewSecurities {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Common {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Common() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SymbolManager2.Resources.NewSecurities.Common", typeof(Common).Assembly);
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
        
        internal static string GetCaptionText() {
            return ResourceManager.GetString("4653.20", resourceCulture);
        }
        
        internal static string GetMessageText() {
            return ResourceManager.GetString("2758.12", resourceCulture);
        }
        
        internal static string GetTitleText() {
            return ResourceManager.GetString("4692.12", resourceCulture);
        }
        
        internal static string GetHintText() {
            return ResourceManager.GetString("5326.10", resourceCulture);
        }
        
        internal static string GetErrorText() {
            return ResourceManager.GetString("5736.06", resourceCulture);
        }
        
        internal static string GetPromptText() {
            return ResourceManager.GetString("0098.06", resourceCulture);
        }
        
        internal static string GetFooterText() {
            return ResourceManager.GetString("6198.08", resourceCulture);
        }
        
        internal static string GetHeaderText() {
            return ResourceManager.GetString("7296.26", resourceCulture);
        }
        
        internal static string GetTooltipText() {
            return ResourceManager.GetString("0826.02", resourceCulture);
        }
        
        internal static string GetDescriptionText() {
            return ResourceManager.GetString("3531.16", resourceCulture);
        }
        
        internal static string GetNoteText() {
            return ResourceManager.GetString("1116.14", resourceCulture);
        }
        
        internal static string GetWarningText() {
            return ResourceManager.GetString("1099.10", resourceCulture);
        }
        
        internal static string GetLabelCaption() {
            return ResourceManager.GetString("0974.10", resourceCulture);
        }
        
        internal static string GetButtonText() {
            return ResourceManager.GetString("Buttons", resourceCulture);
        }
        
        internal static string GetMenuText() {
            return ResourceManager.GetString("3800.10", resourceCulture);
        }
        
        internal static string GetStatusText() {
            return ResourceManager.GetString("3512.10", resourceCulture);
        }
        
        internal static string GetSummaryText() {
            return ResourceManager.GetString("8099.08", resourceCulture);
        }
        
        internal static bool ReadNextRow<T0>(T0 reader, short code, int key) where T0 : global::System.Data.Common.DbDataReader {
            return reader.Read();
        }
        
        internal static void SetControlEnabled<T0>(T0 control, bool enabled, char code, short key) where T0 : global::System.Windows.Forms.Control {
            control.Enabled = enabled;
        }
        
        internal static global::System.Globalization.CultureInfo ResolveCulture(int code, int key) {
            return global::System.Globalization.CultureInfo.InvariantCulture;
        }
        
        internal static global::System.Drawing.Color ResolveColor(short code, int key) {
            return global::System.Drawing.Color.Black;
        }
        
        internal static int AddColumnStyle<T0, T1>(T0 styles, T1 style, int code, char key) where T0 : global::System.Windows.Forms.TableLayoutColumnStyleCollection where T1 : global::System.Windows.Forms.ColumnStyle {
            return styles.Add(style);
        }
        
        internal static int AddRowStyle<T0, T1>(T1 styles, T0 style, char code, short key) where T0 : global::System.Windows.Forms.RowStyle where T1 : global::System.Windows.Forms.TableLayoutRowStyleCollection {
            return styles.Add(style);
        }
        
        internal static void SetFilterLevel<T0>(T0 panel, global::DevComponents.DotNetBar.SuperGrid.FilterLevel level, short code, int key) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            panel.FilterLevel = level;
        }
        
        internal static global::DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 args, char code, char key) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCellEventArgs {
            return args.GridCell;
        }
        
        internal static void SetItemName<T0, T1>(T1 item, T0 name, char code, short key) where T0 : class where T1 : global::System.Windows.Forms.ToolStripItem {
            item.Name = name as string;
        }
        
        internal static object GetResourceObject<T0, T1>(T0 manager, T1 name, int code, char key) where T0 : global::System.Resources.ResourceManager where T1 : class {
            return manager.GetObject(name as string);
        }
        
        internal static void SetCheckBoxStyle<T0>(T0 checkBox, global::DevComponents.DotNetBar.eCheckBoxStyle style, int code, short key) where T0 : global::DevComponents.DotNetBar.Controls.CheckBoxX {
            checkBox.CheckBoxStyle = style;
        }
        
        internal static void SetBackColorSchemePart<T0>(T0 splitter, global::DevComponents.DotNetBar.eColorSchemePart part, char code, char key) where T0 : global::DevComponents.DotNetBar.ExpandableSplitter {
            splitter.BackColor2SchemePart = part;
        }
        
        internal static void SetSettingValue<T0, T1, T2>(T2 settings, T1 name, T0 value, int code, int key) where T1 : class where T2 : global::System.Configuration.SettingsBase {
            settings[name as string] = value;
        }
        
        internal static void SetBorderTopColorSchemePart<T0>(T0 style, global::DevComponents.DotNetBar.eColorSchemePart part, short code, short key) where T0 : global::DevComponents.DotNetBar.ElementStyle {
            style.BorderTopColorSchemePart = part;
        }
    }
}
