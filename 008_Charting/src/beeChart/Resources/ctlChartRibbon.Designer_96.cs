/*
 * Supplies the localized strings and a group of generic setters for a chart ribbon through one
 * static class. Every GetString method follows the same path: it reads the lazily built
 * ResourceManager, obtains a resource name from a helper call, and passes both to
 * frmOptimizeParameter.LookupResourceString together with the Culture value. The static
 * constructor runs ChartGroupEditor before any of these members is first used. The remaining
 * generic helpers each forward one property read, property write or event subscription to the
 * control, chart, gauge or data object they receive, and two nested classes only hold references
 * to panel controls.
 */
namespace beeChart.Resources {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlChartRibbon {
        
        /// <summary>
        /// Cached manager, null until the ResourceManager getter first runs; it is shared by every
        /// GetString method.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString lookup; null until the Culture setter assigns it.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// An internal instance constructor exists, but every other member shown is static, so no
        /// instance state is involved.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ctlChartRibbon() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager on first read and returns the cached one afterwards, so the base
            // name and assembly are resolved only once per AppDomain.
            get {
                // There is no lock, so two threads that arrive here together may each create a
                // manager; the last assignment is kept, and both use the same base name.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The assembly argument is whatever ChartSettingsPanel.GetTypeAssembly returns
                    // for this type, and the base name is the fully qualified resource name that
                    // ResourceManager resolves in that assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("beeChart.Resources.ctlChartRibbon", global::Charting.ChartSettingsPanel.GetTypeAssembly<global::System.Type>(typeof(ctlChartRibbon), 803, 889));
                    resourceMan = temp;
                }
                // Later calls skip construction and return the same instance.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns the stored culture without a fallback, so a caller sees null unless a
            // culture has been set.
            get {
                return resourceCulture;
            }
            // The new value takes effect on the next GetString call, because each lookup reads
            // resourceCulture afresh; strings returned earlier are not changed.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each GetString method repeats this pattern with a different resource name and a
        /// different pair of char arguments, and it returns whatever LookupResourceString yields
        /// for that name.
        /// </summary>
        internal static string GetStringOne() {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366034, 7, 16), resourceCulture, 'Â', '\u009A');
        }
        
        /// <summary>
        /// The resource name comes from IndexRangeEventArgs.ResolveString rather than
        /// frmOrderCancelOrder, but the manager and culture handling match GetStringOne.
        /// </summary>
        internal static string GetStringTwo() {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, global::Charting.IndexRangeEventArgs.ResolveString(11, 0, 1836971444, 2L), resourceCulture, 'ō', 'ĕ');
        }
        
        internal static string GetStringThree() {
            // Here the name comes from frmOrderCancelOrder.DecodeCachedString instead of
            // DecodeString.
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeCachedString(9, 14L, 1442576580, 6), resourceCulture, '~', '&');
        }

        internal static string GetStringFour() {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, global::Charting.IndexRangeEventArgs.ResolveString(15, 3, 1836971436, 12L), resourceCulture, 'Ŵ', 'Ĭ');
        }
        
        internal static string GetStringFive() {
            // The name comes from ControllerSelectionForm.LookupString, and its first argument
            // equals the first char passed to the lookup.
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, global::Charting.ControllerSelectionForm.LookupString('Õ', 0, 1681117330), resourceCulture, 'Õ', '\u008D');
        }
        
        internal static string GetStringSix() {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366816, 0, 4), resourceCulture, 'ë', '³');
        }
        
        internal static string GetStringSeven() {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366826, 5, 2), resourceCulture, 'ώ', 'Ζ');
        }
        
        internal static string GetStringEight() {
            // The name comes from SignalColorEditor.DecodeString.
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, global::Charting.SignalColorEditor.DecodeString(0, 1637666105, 14, 10L), resourceCulture, 'n', '6');
        }
        
        internal static string GetStringNine() {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, frmOrderCancelOrder.DecodeString(771366856, 0, 29), resourceCulture, '\u0094', 'Ì');
        }
        
        internal static string GetStringTen() {
            // The name comes from frmEditData.DecodeString, which is given a nested type from
            // ExpertListControl as its first argument.
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(global::Charting.ExpertListControl.InvokeClosure), 1554630390, 0), resourceCulture, 'ï', '·');
        }
        
        internal static string GetStringEleven() {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, global::Charting.IndexRangeEventArgs.ResolveString(16, 3, 1836971433, 11L), resourceCulture, 'ǒ', 'Ɗ');
        }
        
        internal static string GetStringTwelve() {
            // Same source as GetStringTen, but with a nested type from AlertsPanel and different
            // numeric arguments.
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, frmEditData.DecodeString(typeof(global::Charting.AlertsPanel.CounterCache), 1554630380, 5), resourceCulture, 'ç', '¿');
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        static ctlChartRibbon() {
            // The runtime runs this once, before the first use of any static member, so
            // ChartGroupEditor has already run before ResourceManager or any GetString call. If it
            // throws, the type fails with TypeInitializationException and every later use of the
            // type fails as well.
            global::Charting.ChartGroupForm.ChartGroupEditor();
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static System.Guid CreateGuid(short key, char check) {
            // Each call returns a new random Guid from Guid.NewGuid, so two calls made with the
            // same arguments still give different values.
            return System.Guid.NewGuid();
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetItemAlignment<T0>(T0 style, System.Drawing.StringAlignment alignment, short key, int check) where T0 : DevComponents.DotNetBar.ItemStyle {
            // Writes the StringAlignment straight to the DotNetBar ItemStyle.
            style.Alignment = alignment;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetDisplaySymbol<T0, T1>(T1 chart, T0 symbol, char key, char check) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX {
            // The double cast needs symbol to be a string at run time, and any other type throws
            // InvalidCastException. A null symbol passes through and is assigned as null.
            chart.DisplaySymbol = (string)(object)symbol;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetAccessibleRole<T0>(T0 control, System.Windows.Forms.AccessibleRole role, char key, int check) where T0 : System.Windows.Forms.Control {
            // Sets the role that accessibility clients report for the control.
            control.AccessibleRole = role;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void ApplyColumnSpan<T0, T1>(T1 panel, T0 control, int span, char key, char check) where T0 : System.Windows.Forms.Control where T1 : System.Windows.Forms.TableLayoutPanel {
            // The span counts columns starting at the control's own cell, so a value of 1 means
            // the control fills only its own column.
            panel.SetColumnSpan(control, span);
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static renlaVel.Dividends LoadDividends<T0>(T0 source, char key, int check) where T0 : DataFeed.IChartSource {
            // GetDividends is read into an object first and then cast, so a result of any other
            // type throws InvalidCastException, while null is returned as null.
            object dividends = source.GetDividends();
            return (renlaVel.Dividends)dividends;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static bool IsOrderPending<T0>(T0 order, int key, char check) where T0 : DataFeed.RealMarketOrder {
            // Reads the order's IsPending flag at the moment of the call, with no caching.
            return order.IsPending;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static int FetchItemFontSize<T0, T1>(T0 chart, T1 item, int key, int check) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class {
            // item must be a string at run time, and it is passed to the chart as the item name
            // whose font size is returned.
            return chart.GetItemFontSize((string)(object)item);
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static int ReadSelectedIndex<T0>(T0 list, short key, char check) where T0 : System.Windows.Forms.ListControl {
            // A ListControl reports -1 when nothing is selected, so callers need to handle that
            // value before using it as an index.
            return list.SelectedIndex;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetListView<T0>(T0 listView, System.Windows.Forms.View view, char key, int check) where T0 : System.Windows.Forms.ListView {
            // Changing View makes the ListView redraw its items in the new layout.
            listView.View = view;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetRightToLeft<T0>(T0 control, System.Windows.Forms.RightToLeft rightToLeft, int key, short check) where T0 : System.Windows.Forms.Control {
            // Assigning Inherit makes the control follow its parent's RightToLeft setting.
            control.RightToLeft = rightToLeft;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetTickLength<T0>(T0 layout, float length, short key, int check) where T0 : DevComponents.Instrumentation.TickMarkLayout {
            // Assigns the tick mark length directly, with no range check here.
            layout.Length = length;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetScaleRadius<T0>(T0 scale, float radius, short key, short check) where T0 : DevComponents.Instrumentation.GaugeCircularScale {
            // Assigns the circular scale radius directly, with no range check here.
            scale.Radius = radius;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void AddMouseUpHandler<T0, T1>(T0 control, T1 handler, int key, int check) where T0 : System.Windows.Forms.Control where T1 : class {
            // handler must be a MouseEventHandler at run time, or the cast throws. Each call adds
            // one more subscription, so calling it twice with the same delegate makes it run twice
            // per MouseUp.
            control.MouseUp += (System.Windows.Forms.MouseEventHandler)(object)handler;
        }
        
        /// <summary>
        /// Holds references to one controller item and the panel controls built around it; all
        /// fields start as null until a caller assigns them.
        /// </summary>
        internal sealed class ControllerPanelControls {
            
            internal TradingRoom.ControllerItem ControllerItem;

            internal beeUI.beeTableLayoutPanel LayoutPanel;

            internal System.Windows.Forms.Label StatusLabel;

            internal DevComponents.DotNetBar.ButtonX ConfirmButton;

            internal DevComponents.DotNetBar.ButtonX CancelButton;

            internal DevComponents.DotNetBar.PanelEx ControlPanel;

            internal ControllerPanelControls() {
            }
        }
        
        /// <summary>
        /// Holds references to the controls of an options panel: two buttons, the panel itself and
        /// three check boxes. All fields are null until they are assigned.
        /// </summary>
        internal sealed class OptionsPanelControls {
            
            internal DevComponents.DotNetBar.ButtonX OkButton;

            internal DevComponents.DotNetBar.ButtonX CloseButton;

            internal DevComponents.DotNetBar.PanelEx OptionsPanel;

            internal DevComponents.DotNetBar.Controls.CheckBoxX ShowGridCheck;

            internal DevComponents.DotNetBar.Controls.CheckBoxX ShowLegendCheck;

            internal DevComponents.DotNetBar.Controls.CheckBoxX ShowVolumeCheck;

            internal OptionsPanelControls() {
            }
        }
    }
}
