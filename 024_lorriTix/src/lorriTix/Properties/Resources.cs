/*
 * Gives typed access to the "lorriTix.Properties.Resources" resource set through a lazily built
 * ResourceManager and a settable culture, and adds a set of static pass-through helpers. Each
 * helper reads or writes one property, or calls one method, on a control, chart element, grid
 * object or data object handed to it, and returns whatever that member returns. The helpers keep
 * no state of their own; the only shared state is the two static fields behind ResourceManager and
 * Culture.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace lorriTix.Properties
{
        /// <summary>
        /// Strongly typed access to the embedded resources under the name
        /// "lorriTix.Properties.Resources".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
        internal sealed partial class Resources
        {

            /// <summary>
            /// Stays null until the first read of ResourceManager, which then creates and keeps the
            /// instance, so later reads return the same object.
            /// </summary>
            private static global::System.Resources.ResourceManager resourceMan;

            /// <summary>
            /// Null until Culture is assigned; nothing else in this class writes it.
            /// </summary>
            private static global::System.Globalization.CultureInfo resourceCulture;

            internal Resources()
            {
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Resources.ResourceManager ResourceManager
            {
                get
                {
                    if ((resourceMan == null))
                    {
                        // The second constructor argument is the assembly whose embedded resources
                        // this manager reads, so the name passed first must match a resource set
                        // compiled into that assembly, or lookups through the manager raise
                        // MissingManifestResourceException.
                        resourceMan = new global::System.Resources.ResourceManager("lorriTix.Properties.Resources", global::lorriTix.Resources.Controls.CtlPairsPortfolio_it.GetOwnerAssembly<global::System.Type>(typeof(Resources), '\u039B', 979));
                    }

                    return resourceMan;
                }
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Globalization.CultureInfo Culture
            {
                get
                {
                    return resourceCulture;
                }
                // Any value, including null, is stored exactly as given, with no check.
                set
                {
                    resourceCulture = value;
                }
            }

            internal static int GetSelectedTabIndex<T0>(T0 control, char keyA, char keyB) where T0 : global::DevComponents.DotNetBar.SuperTabControl
            {
                // T0 is constrained to SuperTabControl, so the cast always succeeds; a null
                // control raises NullReferenceException on the property read.
                return ((global::DevComponents.DotNetBar.SuperTabControl)control).SelectedTabIndex;
            }

            internal static void SetCurrencySymbol<T0, T1>(T0 cell, T1 symbol, short keyA, short keyB) where T0 : global::beeUI.CurrencyGridCell where T1 : class
            {
                // The double cast compiles for any reference type T1, but at run time a symbol
                // that is not a string throws InvalidCastException, while null passes the cast and
                // is assigned as a null symbol.
                cell.CurrencySymbol = (string)(object)symbol;
            }

            internal static void SetAmbientEnabled<T0, T1>(T1 manager, T0 control, global::DevComponents.DotNetBar.eAmbientSettings settings, short keyA, short keyB) where T0 : global::System.Windows.Forms.Control where T1 : global::DevComponents.DotNetBar.StyleManagerAmbient
            {
                // Both the control and the settings flags are passed to the manager unchanged, so
                // what gets enabled depends only on those flags.
                manager.SetEnableAmbientSettings((global::System.Windows.Forms.Control)control, settings);
            }

            internal static int MaxOf(int first, int second, short keyA, short keyB)
            {
                // For example, MaxOf(3, 7, k1, k2) returns 7, and two equal inputs return that
                // same value.
                return global::System.Math.Max(first, second);
            }

            internal static void SetTabGroupHeight<T0>(T0 ribbon, int height, char keyA, short keyB) where T0 : global::DevComponents.DotNetBar.RibbonControl
            {
                ((global::DevComponents.DotNetBar.RibbonControl)ribbon).TabGroupHeight = height;
            }

            internal static void SetAutoExpandOnClick<T0>(T0 button, bool value, int keyA, int keyB) where T0 : global::DevComponents.DotNetBar.ButtonItem
            {
                ((global::DevComponents.DotNetBar.ButtonItem)button).AutoExpandOnClick = value;
            }

            internal static void SetTextColorSchemePart<T0>(T0 style, global::DevComponents.DotNetBar.eColorSchemePart part, char keyA, int keyB) where T0 : global::DevComponents.DotNetBar.ElementStyle
            {
                ((global::DevComponents.DotNetBar.ElementStyle)style).TextColorSchemePart = part;
            }

            internal static int GetChartPeriodicity<T0>(T0 selection, char keyA, int keyB) where T0 : global::DataFeed.ChartSelection
            {
                // Nothing is cached here, so each call asks the selection for its periodicity
                // again.
                return selection.GetPeriodicity();
            }

            internal static global::System.Windows.Forms.DataVisualization.Charting.Grid GetMajorGrid<T0>(T0 axis, char keyA, char keyB) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis
            {
                // Grid is a reference type, so changes made to the returned object alter the
                // axis's major grid directly.
                return ((global::System.Windows.Forms.DataVisualization.Charting.Axis)axis).MajorGrid;
            }

            internal static double GetXValue<T0>(T0 point, int keyA, int keyB) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPoint
            {
                // The point's X value is returned as stored, with no conversion.
                return ((global::System.Windows.Forms.DataVisualization.Charting.DataPoint)point).XValue;
            }

            internal static void SetMinimumWidth<T0>(T0 column, int width, short keyA, char keyB) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn
            {
                ((global::DevComponents.DotNetBar.SuperGrid.GridColumn)column).MinimumWidth = width;
            }

            internal static void SetVirtualRowCount<T0>(T0 panel, int count, short keyA, int keyB) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel
            {
                ((global::DevComponents.DotNetBar.SuperGrid.GridPanel)panel).VirtualRowCount = count;
            }
        }
}
