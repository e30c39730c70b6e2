/*
 * Supplies the control's localized resources through a ResourceManager that is created on first
 * use and cached, and two string lookups whose resource names are computed by helpers in other
 * classes. The static constructor calls InitializeResolver before any member is used, so the
 * assembly's ResourceResolve handler is registered before the first lookup. The remaining generic
 * methods are thin wrappers that each set or read one property, or make one call, on a DotNetBar,
 * chart, timer, reader or tick object.
 */
namespace lorriTix.Resources.Controls {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class ctlCointegrationMonitor {
        
        /// <summary>
        /// Null until ResourceMgr is first read, then reused by every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is set; a null culture passed to GetString makes the manager use the
        /// thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Set to true once the resolve handler has been added, so InitializeResolver adds it at
        /// most once.
        /// </summary>
        private static bool resolverInitialized;
        
        internal ctlCointegrationMonitor() {
        }
        
        /// <summary>
        /// Runs before the first static member access, so resource resolution is hooked before
        /// ResourceMgr can be used.
        /// </summary>
        static ctlCointegrationMonitor() {
            InitializeResolver();
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceMgr {
            get {
                // Only the first read builds the manager; its base name is this class's full name,
                // looked up in the assembly that contains this class.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Controls.ctlCointegrationMonitor", typeof(ctlCointegrationMonitor).Assembly);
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
        /// The resource name is computed on each call; GetString returns null when no entry matches
        /// that name.
        /// </summary>
        internal static string LookupCaption() {
            return ResourceMgr.GetString(lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415763, 0), resourceCulture);
        }
        
        /// <summary>
        /// Works like LookupCaption, but the name comes from a helper on frmSpreadSymbols.
        /// </summary>
        internal static string LookupMessage() {
            return ResourceMgr.GetString(lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(Common), 54064457, null, 7), resourceCulture);
        }
        
        internal static void InitializeResolver() {
            // Fast path that avoids taking the lock once registration is done.
            if (resolverInitialized) {
                return;
            }
            lock (typeof(ctlCointegrationMonitor)) {
                // Rechecked under the lock so that two threads that both passed the first check
                // cannot add the handler twice.
                if (!resolverInitialized) {
                    resolverInitialized = true;
                    // The runtime raises ResourceResolve when a manifest resource cannot be found,
                    // and the handler from ctlSpreadViewStatistical then gets to supply an
                    // assembly.
                    global::System.AppDomain.CurrentDomain.ResourceResolve += new global::System.ResolveEventHandler(ctlSpreadViewStatistical.ResolveAssembly);
                }
            }
        }
        
        /// <summary>
        /// The as-cast yields null when the panel's Style is not an ItemStyle.
        /// </summary>
        internal static global::DevComponents.DotNetBar.ItemStyle ReadPanelItemStyle<T0>(T0 panel, int key, char check) where T0 : global::DevComponents.DotNetBar.PanelEx {
            return panel.Style as global::DevComponents.DotNetBar.ItemStyle;
        }
        
        internal static void SetItemVisible<T0>(T0 item, bool visible, short key, short check) where T0 : global::DevComponents.DotNetBar.BaseItem {
            item.Visible = visible;
        }
        
        /// <summary>
        /// A name that is not a string becomes null, and GetString throws ArgumentNullException for
        /// a null name.
        /// </summary>
        internal static string GetResourceString<T0, T1>(T0 manager, T1 name, short key, short check) where T0 : global::System.Resources.ResourceManager where T1 : class {
            return manager.GetString(name as string);
        }
        
        internal static double GetLastTickValue<T0>(T0 tick, short key, short check) where T0 : global::DataFeed.Tick {
            return tick.TryGetLast();
        }
        
        /// <summary>
        /// BinaryReader.ReadBytes can return fewer than count bytes when the stream ends early.
        /// </summary>
        internal static byte[] ReadByteArray<T0>(T0 reader, int count, char key, int check) where T0 : global::System.IO.BinaryReader {
            return reader.ReadBytes(count);
        }
        
        internal static bool ReadFlag<T0>(T0 reader, char key, char check) where T0 : global::System.IO.BinaryReader {
            return reader.ReadBoolean();
        }
        
        internal static void SetHorizontalText<T0>(T0 tabControl, bool horizontal, char key, short check) where T0 : global::DevComponents.DotNetBar.SuperTabControl {
            tabControl.HorizontalText = horizontal;
        }
        
        /// <summary>
        /// Non-string caption or message arguments become null through the as-casts, and the result
        /// is null when the returned dialog is not a Form.
        /// </summary>
        internal static global::System.Windows.Forms.Form ShowTaskDialog<T0, T1, T2>(T0 caption, T2 message, bool modal, T1 owner, char key = '\0', short check = 0) where T0 : class where T1 : global::System.Windows.Forms.IWin32Window where T2 : class {
            return beeUI.beeDialogs.ShowTaskMessage(caption as string, message as string, modal, owner) as global::System.Windows.Forms.Form;
        }
        
        internal static global::DevComponents.DotNetBar.ElementStyle ReadTitleStyle<T0>(T0 ribbonBar, int key, char check) where T0 : global::DevComponents.DotNetBar.RibbonBar {
            return ribbonBar.TitleStyle;
        }
        
        internal static void SetBorderColor<T0>(T0 properties, global::System.Drawing.Color color, short key, char check) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties {
            properties.BorderColor = color;
        }
        
        internal static void SetInterval<T0>(T0 timer, int interval, char key, int check) where T0 : global::System.Windows.Forms.Timer {
            timer.Interval = interval;
        }
        
        internal static void SetAxisType<T0>(T0 cursor, global::System.Windows.Forms.DataVisualization.Charting.AxisType axisType, char key, int check) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Cursor {
            cursor.AxisType = axisType;
        }
        
        internal static void DisposeComponent<T0>(T0 component, int key, short check) where T0 : global::System.ComponentModel.Component {
            component.Dispose();
        }
        
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct IndexPair {
            internal int FirstValue;
            internal int SecondValue;
        }
        
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct CrossHairState {
            internal beeUI.CrossHairHelper Helper;
            internal global::System.Drawing.Color HairColor;
        }
    }
}
