/*
 * Serves localized strings from the embedded frmSignalNotification resource set, and also holds
 * small helpers that set properties on WinForms and DotNetBar controls. Every GetXxxText method
 * builds its resource key at call time by calling a decoder on another class. It then reads the
 * string through the lazily created ResourceManager, using the shared Culture. The static
 * constructor calls RegisterResourceResolver before any member here is first used. Each helper
 * acts only when its two key arguments XOR to a fixed constant; otherwise it does nothing, and
 * helpers with results return null or 0.
 */
namespace jallaLix.Resources.Forms {
    using System;
    using System.Reflection;
    using System.Security;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class frmSignalNotification {
        
        /// <summary>
        /// Created on the first read of ResourceManager and reused after that; it stays null until
        /// then.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, and then GetString uses the current thread's UI culture. Setting it
        /// changes the language of every later GetXxxText result.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmSignalNotification() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Builds the manager lazily from this class's assembly. There is no lock, so
                // concurrent first reads may each create one, and the last assignment is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jallaLix.Resources.Forms.frmSignalNotification", typeof(frmSignalNotification).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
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
        /// The key comes from DecodeString rather than a literal. GetString returns null when no
        /// resource has that key in the chosen culture or its fallbacks.
        /// </summary>
        internal static string GetCaption() {
            return ResourceManager.GetString(jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(23, 8, 1311664916), resourceCulture);
        }
        
        internal static string GetMessageText() {
            return ResourceManager.GetString(jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(8, 1, 1659750353), resourceCulture);
        }
        
        /// <summary>
        /// Shares its first argument with GetStatusText and differs only in the second, so the two
        /// calls may resolve to different keys.
        /// </summary>
        internal static string GetButtonText() {
            return ResourceManager.GetString(global::IndicatorSerialization.LookupException.LookupString(1351681055, 8, null), resourceCulture);
        }
        
        internal static string GetLabelText() {
            return ResourceManager.GetString(jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846830, null), resourceCulture);
        }
        
        internal static string GetTooltipText() {
            return ResourceManager.GetString(jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(27, 0, 1311664956), resourceCulture);
        }
        
        internal static string GetErrorText() {
            return ResourceManager.GetString(jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 1, 1659750318), resourceCulture);
        }
        
        internal static string GetStatusText() {
            return ResourceManager.GetString(global::IndicatorSerialization.LookupException.LookupString(1351681055, 3, null), resourceCulture);
        }
        
        internal static string GetFooterText() {
            return ResourceManager.GetString(jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(5, null, 630846800, null), resourceCulture);
        }
        
        internal static string GetNoteText() {
            return ResourceManager.GetString(jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(24, 0, 1311664953), resourceCulture);
        }
        
        [SecuritySafeCritical]
        static frmSignalNotification() {
            jallaLix.Resources.Indicators.ScriptedIndicator.RegisterResourceResolver();
        }

        [SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T1 obj, T0 new_value, char key1, short key2) where T0 : class where T1 : System.Windows.Forms.Control
        {
            // Guard example: key1 = (char)3 and key2 = 9 give 9 ^ 3 = 10, so Text is set; any
            // other pair leaves the control unchanged. new_value must be a string or null, or the
            // cast throws InvalidCastException.
            if ((key2 ^ key1) - 10 == 0)
                obj.Text = (string)(object)new_value;
        }

        [SecuritySafeCritical]
        internal static void ApplyControlResources<T0, T1, T2>(T2 resources, T1 obj, T0 new_value, int key1, short key2) where T0 : class where T2 : System.ComponentModel.ComponentResourceManager
        {
            // ApplyResources copies the values stored under the given name from resources onto
            // obj's properties. It runs only when key2 ^ key1 is 80.
            if ((key2 ^ key1) - 80 == 0)
                resources.ApplyResources(obj, (string)(object)new_value);
        }

        [SecuritySafeCritical]
        internal static void SetItemStyle<T0>(T0 bar, DevComponents.DotNetBar.eDotNetBarStyle new_value, short key1, short key2) where T0 : DevComponents.DotNetBar.BaseItemControl
        {
            if ((key2 ^ key1) - 78 == 0)
                bar.Style = new_value;
        }
        
        [SecuritySafeCritical]
        internal static void ConfigureGridPanel<T0>(T0 obj, bool new_value, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            // One flag drives all three grid settings, so editing, row resizing and the dirty
            // marker switch on or off together. For example, key1 = (char)96 and key2 = 4 give
            // 100.
            if ((key2 ^ key1) - 100 == 0)
            {
                obj.AllowEdit = new_value;
                obj.AllowRowResize = new_value;
                obj.ShowRowDirtyMarker = new_value;
            }
        }
        
        [SecuritySafeCritical]
        internal static void SetGroupWatermark<T0, T1>(T0 row, T1 new_value, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow where T1 : class
        {
            if ((key2 ^ key1) - 99 == 0)
                row.WatermarkText = (string)(object)new_value;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SubItemsCollection GetBarItems<T0>(T0 bar, short key1, short key2) where T0 : DevComponents.DotNetBar.Bar
        {
            // Stays null when the guard fails. Casting null succeeds, so the caller gets null
            // rather than an exception.
            System.Collections.CollectionBase items = null;
            if ((key2 ^ key1) - 3 == 0)
                items = bar.Items;
            return (DevComponents.DotNetBar.SubItemsCollection)items;
        }
        
        [SecuritySafeCritical]
        internal static void ConfigureBar<T0>(T0 bar, bool new_value, int key1, short key2) where T0 : DevComponents.DotNetBar.Bar
        {
            // All four docking and tab options get the same value in one call.
            if ((key2 ^ key1) - 122 == 0)
            {
                bar.AlwaysDisplayDockTab = new_value;
                bar.CanHide = new_value;
                bar.CanUndock = new_value;
                bar.DockTabCloseButtonVisible = new_value;
            }
        }

        [SecuritySafeCritical]
        internal static int IndexOfText<T0, T1>(T1 obj1, T0 obj2, int key1, short key2) where T0 : class where T1 : class
        {
            // Returns 0 when the guard fails. Otherwise it returns string.IndexOf's result, which
            // is -1 when obj2 is absent; obj1 must be a non-null string.
            int range = default;
            if ((key2 ^ key1) - 106 == 0)
                range = ((string)(object)obj1).IndexOf((string)(object)obj2);
            return range;
        }
        
        [SecuritySafeCritical]
        internal static string[] SplitStringList<T0, T1>(T0 obj1, T1 obj2, StringSplitOptions options, char key1, char key2) where T0 : class where T1 : class
        {
            // The as cast yields null when the guard fails or when the result is not a string
            // array.
            System.Array items = null;
            if ((key2 ^ key1) - 36 == 0)
                items = calneVo.Extensions.StringListSplit((string)(object)obj1, (string)(object)obj2, options);
            return items as string[];
        }
        
        [SecuritySafeCritical]
        internal static void SetControlVisible<T0>(T0 obj, bool new_value, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            // Visible changes only when key2 ^ key1 equals 106, the same constant IndexOfText
            // checks.
            if ((key2 ^ key1) - 106 == 0)
                obj.Visible = new_value;
        }

        [SecuritySafeCritical]
        internal static void SetContextMenuEnabled<T0>(T0 obj, bool new_value, short key1, short key2) where T0 : beeScriptEditor.torleDexScriptEditor
        {
            // Runs only when key2 ^ key1 equals 125; otherwise the editor's context menu setting
            // is left as it was.
            if ((key2 ^ key1) - 125 == 0)
                obj.EnableContextMenu = new_value;
        }
        
        [SecuritySafeCritical]
        internal static void SetElementBorders<T0>(T0 obj, DevComponents.DotNetBar.eStyleBorderType new_value, int key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            // Only the bottom and top borders are set; left and right keep their current type.
            if ((key2 ^ key1) - 18 == 0)
            {
                obj.BorderBottom = new_value;
                obj.BorderTop = new_value;
            }
        }
        
        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable GetBackgroundGradient<T0>(T0 obj, short key1, short key2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
        {
            object background = null;
            // Returns null when the guard fails. When it passes, Background must be a
            // SuperTabLinearGradientColorTable, or the cast throws.
            if ((key2 ^ key1) - 24 == 0)
                background = obj.Background;
            return (DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable)background;
        }
    }
}
