/*
 * Static generic helpers for a dashboard part that each forward one operation to a chart,
 * DotNetBar or WinForms object: setting a property, reading a value, enumerating, redrawing or
 * disposing. Every helper takes two extra numeric arguments, and most ignore them. The four color
 * and layout setters combine the two by XOR, three of them subtract a fixed offset, and the result
 * picks which property receives the value. When the result matches no branch, those setters leave
 * the object unchanged. The helpers keep no state, so they can be called in any order.
 */
using DevComponents.DotNetBar;
using IxroLio.UI;
using System.Collections;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.ChartStyling
{
    internal sealed partial class DashboardPanel : AbstractPartControl
    {
        [SecuritySafeCritical]
        internal static void SetPointColors<T0>(T0 point, Color color, short key, char selector) where T0 : DataPointCustomProperties
        {
            // XOR of the two arguments minus 69 picks the property. For example, selector 'G' (71)
            // with key 1 gives 71 ^ 1 = 70, and 70 minus 69 is 1, so BorderColor is set. Any
            // result outside 0 to 3 sets nothing.
            switch ((selector ^ key) - 69)
            {
            case 0:
                point.MarkerBorderColor = color;
                break;
            case 1:
                point.BorderColor = color;
                break;
            case 2:
                point.Color = color;
                break;
            case 3:
                point.MarkerColor = color;
                break;
            }
        }

        [SecuritySafeCritical]
        internal static string FormatCurrency<T0>(double value, T0 format, char key, int selector) where T0 : class
        {
            // Both extra arguments are ignored, and format is cast with as, so a format that is
            // not a string is passed to the currency extension as null.
            return calneVo.Extensions.ToCurrencyString(value, format as string);
        }

        [SecuritySafeCritical]
        internal static void SetControlLocation<T0>(T0 control, Point location, char key, int selector) where T0 : Control
        {
            control.Location = location;
        }

        [SecuritySafeCritical]
        internal static void SetControlColors<T0>(T0 control, Color color, int key, char selector) where T0 : Control
        {
            // An XOR of 105 sets BackColor and 106 sets ForeColor. For example, key 104 with
            // selector 1 gives 105, which is case 0. Any other value changes nothing.
            switch ((key ^ selector) - 105)
            {
            case 0:
                control.BackColor = color;
                break;
            case 1:
                control.ForeColor = color;
                break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetGridDashStyle<T0>(T0 grid, ChartDashStyle style, char key, int selector) where T0 : Grid
        {
            grid.LineDashStyle = style;
        }

        [SecuritySafeCritical]
        internal static void SetElementName<T0, T1>(T0 element, T1 name, short key, int selector) where T0 : ChartNamedElement where T1 : class
        {
            // A name argument that is not a string becomes null through the as cast and is
            // assigned as null.
            element.Name = name as string;
        }

        [SecuritySafeCritical]
        internal static void SetLegendColors<T0>(T0 legend, Color color, char key, short selector) where T0 : Legend
        {
            // Same XOR scheme with offset 53: an XOR of 53 sets BackColor, 54 sets ForeColor, and
            // anything else does nothing.
            switch ((selector ^ key) - 53)
            {
            case 0:
                legend.BackColor = color;
                break;
            case 1:
                legend.ForeColor = color;
                break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetSeriesChartType<T0>(T0 series, SeriesChartType chartType, char key, char selector) where T0 : Series
        {
            series.ChartType = chartType;
        }

        [SecuritySafeCritical]
        internal static void SetTitleDocking<T0>(T0 title, Docking docking, short key, int selector) where T0 : Title
        {
            title.Docking = docking;
        }

        [SecuritySafeCritical]
        internal static ItemStyle GetPanelStyle<T0>(T0 panel, char key, char selector) where T0 : PanelEx
        {
            return panel.Style;
        }

        [SecuritySafeCritical]
        internal static void RedrawPart<T0>(T0 part, short key, short selector) where T0 : AbstractPartControl
        {
            part.FastRedraw();
        }

        [SecuritySafeCritical]
        internal static IEnumerator GetItemsEnumerator<T0>(T0 items, char key, short selector) where T0 : CollectionBase
        {
            return items.GetEnumerator();
        }

        [SecuritySafeCritical]
        internal static void ConfigureManagerLayout<T0>(T0 manager, bool value, int key, short selector) where T0 : DotNetBarManager
        {
            // No offset is subtracted here, so the XOR itself must be 0 or 1. Equal arguments give
            // 0 and set SuspendLayout, while, for example, 2 and 3 give 1 and set
            // EnableFullSizeDock.
            switch (key ^ selector)
            {
            case 0:
                manager.SuspendLayout = value;
                break;
            case 1:
                manager.EnableFullSizeDock = value;
                break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetDockContainerControl<T0, T1>(T1 item, T0 control, int key, short selector) where T0 : Control where T1 : DockContainerItem
        {
            item.Control = control;
        }

        [SecuritySafeCritical]
        internal static DockContainerItem GetActiveDockContainer<T0>(T0 manager, short key, char selector) where T0 : DotNetBarManager
        {
            // The as cast yields null when the active item is null or is not a DockContainerItem.
            return manager.ActiveDockContainerItem as DockContainerItem;
        }

        [SecuritySafeCritical]
        internal static Bar GetItemBar<T0, T1>(T1 manager, T0 item, char key, int selector) where T0 : BaseItem where T1 : DotNetBarManager
        {
            // Returns null when the manager's result for the item is null or is not a Bar.
            return manager.GetItemBar(item) as Bar;
        }

        [SecuritySafeCritical]
        internal static int GetCount<T0>(T0 items, short key, short selector) where T0 : CollectionBase
        {
            return items.Count;
        }

        [SecuritySafeCritical]
        internal static void DisposeComponent<T0>(T0 component, short key, short selector) where T0 : System.ComponentModel.Component
        {
            component.Dispose();
        }
    }
}
