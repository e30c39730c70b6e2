/*
 * Static helpers that set or read single properties on WinForms, chart and DotNetBar objects, plus
 * a one-time hook of a resource-resolve handler on the current AppDomain. Most helpers pass their
 * first arguments straight to one property or call. PickColor, SetTabIndexAndHeight and
 * ApplyGridPanelFlags instead choose what to do by XOR-ing two integer arguments and subtracting a
 * constant, then switching on the result. GetRequestingAssembly and GetResourceNames read
 * resolve-event arguments and assembly manifests, and HookResourceResolver must run before
 * ResolveAssembly can receive any ResourceResolve events.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace Support
{
    internal sealed partial class ChartSelectionForm : MetroForm
    {
        /// <summary>
        /// Attaches ResolveAssembly to AppDomain.CurrentDomain.ResourceResolve at most once per
        /// process, however many times or threads call it.
        /// </summary>
        internal static void HookResourceResolver()
        {
            // Unlocked fast path: once the flag is set, later calls return without taking the
            // lock.
            if (isInitialized)
                return;

            lock (typeof(ChartSelectionForm))
            {
                // The flag is checked again inside the lock because another thread may have set it
                // between the first check and acquiring the lock, which would otherwise attach the
                // handler twice.
                if (isInitialized)
                    return;

                // The flag is set before the handler is attached, so if attaching throws, later
                // calls still skip registration.
                isInitialized = true;
                AppDomain.CurrentDomain.ResourceResolve += ResolveAssembly;
            }
        }

        internal static Color PickColor(short selector, int offset)
        {
            // The colour is chosen by (offset ^ selector) - 28; for example, selector 0 and offset
            // 29 give 29 - 28 = 1, which selects Green.
            switch ((offset ^ selector) - 28)
            {
                case 0:
                    return Color.Coral;
                case 1:
                    return Color.Green;
                case 2:
                    return SystemColors.Control;
                // Any result outside 0 to 2 yields the empty default Color rather than throwing.
                default:
                    return default(Color);
            }
        }

        internal static void SetControlLocation<TControl>(TControl control, Point location, short key, int salt)
            where TControl : Control
        {
            control.Location = location;
        }

        internal static void SetControlName<TControl, TName>(TControl control, TName name, char key, int salt)
            where TControl : Control
            where TName : class
        {
            // The double cast compiles for any reference type, but at run time it throws
            // InvalidCastException unless name is a string or null.
            control.Name = (string)(object)name;
        }

        internal static void SetTabIndexAndHeight<TControl>(TControl control, int value, short key, short salt)
            where TControl : Control
        {
            // A result of 0 sets TabIndex and 1 sets Height; any other combination of key and salt
            // leaves the control unchanged.
            switch ((salt ^ key) - 18)
            {
                case 0:
                    control.TabIndex = value;
                    break;
                case 1:
                    control.Height = value;
                    break;
            }
        }

        internal static void SetAxisStartFromZero<TAxis>(TAxis axis, bool startFromZero, int key, char salt)
            where TAxis : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            axis.IsStartedFromZero = startFromZero;
        }

        internal static void SetChartElementName<TElement, TName>(TElement element, TName name, char key, int salt)
            where TElement : ChartNamedElement
            where TName : class
        {
            element.Name = (string)(object)name;
        }

        internal static beeUI.ComboItem AddComboItemToBox<TText, TBox>(TBox comboBox, TText text, int value, short key, int salt)
            where TText : class
            where TBox : ComboBoxEx
        {
            // The text goes through the same string cast, so it must be a string or null.
            return beeUI.ComboItem.AddComboItem(comboBox, (string)(object)text, value);
        }

        internal static void SetIntegerInputValue<TInput>(TInput input, int value, int key, short salt)
            where TInput : IntegerInput
        {
            input.Value = value;
        }

        internal static IDataFeed GetDataFeedForSelection<TSelection>(TSelection selection, int key, char salt)
            where TSelection : SymbolSelection
        {
            // The feed is looked up from the selection through AvailableDataFeeds; this method
            // adds no handling of its own for a failed lookup.
            return AvailableDataFeeds.GetBySymbolSelection(selection);
        }

        internal static void SetElementStyleClass<TStyle, TClass>(TStyle style, TClass styleClass, int key, char salt)
            where TStyle : DevComponents.DotNetBar.ElementStyle
            where TClass : class
        {
            style.Class = (string)(object)styleClass;
        }

        internal static Assembly GetRequestingAssembly<TArgs>(TArgs args, int key, char salt)
            where TArgs : ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        internal static string[] GetResourceNames<TAssembly>(TAssembly assembly, char key, int salt)
            where TAssembly : Assembly
        {
            return assembly.GetManifestResourceNames();
        }

        internal static CultureInfo GetInvariantCulture(int key, int salt)
        {
            return CultureInfo.InvariantCulture;
        }

        internal static Font GetControlFont<TControl>(TControl control, short key, int salt)
            where TControl : Control
        {
            return control.Font;
        }

        internal static void ApplyGridPanelFlags<TPanel>(TPanel panel, bool value, char key, short salt)
            where TPanel : GridPanel
        {
            // Each result from 0 to 4 assigns value to exactly one panel flag, so setting several
            // flags takes one call per flag, and any other result changes nothing.
            switch ((salt ^ key) - 28)
            {
                case 0:
                    panel.ShowRowDirtyMarker = value;
                    break;
                case 1:
                    panel.MultiSelect = value;
                    break;
                case 2:
                    panel.AllowRowHeaderResize = value;
                    break;
                case 3:
                    panel.ShowRowGridIndex = value;
                    break;
                case 4:
                    panel.EnableSelectionBuffering = value;
                    break;
            }
        }
    }
}
