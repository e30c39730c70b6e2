/*
 * Holds a string behind a display conversion, and offers static helpers that each pass their
 * arguments to one framework or library call: showing an error dialog, converting a color, finding
 * a script parameter, setting a property, or adding an event handler. Generic arguments are cast
 * through object to the concrete type the callee takes, so a type argument that does not match
 * fails at run time, not at compile time. The nested FormState and LayoutHolder types carry
 * related values together.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Instrumentation;
using jallaLix;
using zalneBex;
using beeScripts;
using beeUI;

namespace Charting
{
    internal sealed partial class TextWrapper
    {
        public string Value()
        {
            return this.text;
        }

        /// <summary>
        /// The readonly field starts as string.Empty, and the constructor then replaces it, so a
        /// null argument is stored as null.
        /// </summary>
        private readonly string text = string.Empty;
        public TextWrapper(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The display text comes from GetNameKey applied to the stored value, while Value()
        /// returns the raw value unchanged.
        /// </summary>
        public override string ToString()
        {
            return beeChart.Resources.ctlSidebarAlerts.GetNameKey<string>(this.text, '\u009B', 'Ì');
        }

        /// <summary>
        /// The runtime runs this once, before the first use of the type, so the ChartGroupEditor
        /// call happens ahead of any helper below.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static TextWrapper()
        {
            ChartGroupForm.ChartGroupEditor();
        }

        [System.Security.SecuritySafeCritical]
        internal static Form ShowErrorDialog<T0, T1, T2>(T2 title, T1 message, bool flag, T0 owner, short key1, short key2) where T0 : IWin32Window where T1 : class where T2 : class
        {
            // If title or message is not a string, the cast through object throws
            // InvalidCastException, while null passes through the cast.
            ContainerControl dialog = beeDialogs.ShowTaskError((string)(object)title, (string)(object)message, flag, owner);
            // If the dialog returned is not a Form, this cast throws instead of returning null.
            return (Form)(object)dialog;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ToOleColor(Color color, int key1, int key2)
        {
            // Converts to an OLE color integer with red in the low byte, so pure red (255, 0, 0)
            // becomes 255.
            return ColorTranslator.ToOle(color);
        }

        [System.Security.SecuritySafeCritical]
        internal static beeScripts.Param FindScriptParam<T0, T1>(T0 script, T1 name, char key1, int key2) where T0 : ScriptBase where T1 : class
        {
            object param = EditorUtils.GetParamByName(script, (string)(object)name);
            // Returns null, not an exception, when no parameter is found or the object found is
            // not a Param.
            return param as beeScripts.Param;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBarDate<T0>(T0 bar, DateTime date, int key1, char key2) where T0 : BarInterface
        {
            bar.Date = date;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogDebugFormat<T0, T1, T2>(T0 logger, T2 format, T1 argument, char key1 = default, char key2 = default) where T0 : Logger where T2 : class
        {
            logger.DebugFormat((string)(object)format, argument);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsInvalidNumber(double value, char key1 = default, char key2 = default)
        {
            // Only NaN counts as invalid, so positive or negative infinity returns false.
            return double.IsNaN(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static NumberFormatInfo GetNumberFormat<T0>(T0 culture, short key1, char key2) where T0 : CultureInfo
        {
            return culture.NumberFormat;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreAssembliesDifferent<T0, T1>(T1 first, T0 second, int key1, short key2) where T0 : Assembly where T1 : Assembly
        {
            // Two null references compare equal here and give false.
            return first != second;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetListViewCompatibleBehavior<T0>(T0 listView, bool value, short key1, short key2) where T0 : ListView
        {
            listView.UseCompatibleStateImageBehavior = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static SubItemsCollection GetSubItems<T0>(T0 item, short key1, short key2) where T0 : BaseItem
        {
            return ((BaseItem)item).SubItems;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTabColor<T0>(T0 tab, eTabItemColor color, int key1, char key2) where T0 : SuperTabItem
        {
            ((SuperTabItem)tab).PredefinedColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void RunExpertAdvisor<T0>(T0 advisor, short key1, char key2) where T0 : ExpertAdvisor
        {
            advisor.RunScript();
        }

        [System.Security.SecuritySafeCritical]
        internal static GaugeCircularScaleCollection GetCircularScales<T0>(T0 gauge, char key1, short key2) where T0 : GaugeControl
        {
            // Read as object and converted with as, so a collection of another type yields null.
            object scales = ((GaugeControl)gauge).CircularScales;
            return scales as GaugeCircularScaleCollection;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetMouseX<T0>(T0 args, short key1, short key2) where T0 : MouseEventArgs
        {
            return args.X;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddKeyUpHandler<T0, T1>(T1 control, T0 handler, char key1, int key2) where T1 : Control
        {
            // A handler that is not a KeyEventHandler makes this cast throw, and a null handler
            // leaves the event unchanged.
            control.KeyUp += (KeyEventHandler)(object)handler;
        }

        /// <summary>
        /// Groups a handler, a date, an index, a label and a layout panel; until assigned, the
        /// references are null, Index is 0 and Date is DateTime.MinValue.
        /// </summary>
        internal sealed class FormState
        {
            internal EventHandler Handler;
            internal DateTime Date;
            internal int Index;
            internal Label StatusLabel;
            internal beeTableLayoutPanel Layout;

            internal FormState()
            {
            }
        }

        /// <summary>
        /// As a struct, it is copied on assignment, so setting Panel on a copy leaves the original
        /// unchanged; LayoutKind.Auto lets the runtime choose the field layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct LayoutHolder
        {
            internal beeTableLayoutPanel Panel;
        }
    }
}
