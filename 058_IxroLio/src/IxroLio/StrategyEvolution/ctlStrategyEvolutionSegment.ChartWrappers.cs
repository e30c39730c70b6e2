/*
 * Static helpers that each perform one chart, table-layout or DotNetBar docking operation, such as
 * setting a colour or size property, reading a collection or formatting text, only when the XOR of
 * their two selector arguments equals a fixed constant. On a mismatch the setters change nothing,
 * and the getters fall back to null, a default Color or a constant count. The methods with several
 * cases subtract a base from the XOR result and switch on the remainder, so one method can target
 * different properties of the same object. They keep no state, so calls are independent and need
 * no particular order.
 */
#region USING DIRECTIVES

using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;

//// User defined classes/code
using IxroLio.UI;
using DevComponents.DotNetBar;

#endregion

namespace IxroLio.StrategyEvolution
{
    public partial class ctlStrategyEvolutionSegment : AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static TitleCollection GetChartTitles<T0>(T0 chart, char selector1, char selector2) where T0 : Chart
        {
            // The order of the selectors does not matter because XOR is symmetric. For example,
            // selector1 = 0 and selector2 = 78 give 78 and return the titles, while any other
            // result returns null, which callers must be ready for.
            if ((selector2 ^ selector1) == 78)
            {
                return chart.Titles;
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyStripLineColors<T0>(T0 stripLine, Color color, short selector1, int selector2) where T0 : StripLine
        {
            // Subtracting 43 turns the XOR result into a case index. A result of 43 sets the
            // border colour and 44 sets the back colour. Any other value leaves the strip line
            // unchanged, including results below 43, which become negative.
            switch ((selector2 ^ selector1) - 43)
            {
                case 0:
                    stripLine.BorderColor = color;
                    break;
                case 1:
                    stripLine.BackColor = color;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static CultureInfo GetInvariantCulture(short selector1, int selector2)
        {
            if ((selector2 ^ selector1) == 4)
            {
                return CultureInfo.InvariantCulture;
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyLegendColors<T0>(T0 legend, Color color, short selector1, short selector2) where T0 : Legend
        {
            // This uses the same scheme with base 69: a result of 69 sets BackColor, 70 sets
            // ForeColor, and anything else changes nothing.
            switch ((selector1 ^ selector2) - 69)
            {
                case 0:
                    legend.BackColor = color;
                    break;
                case 1:
                    legend.ForeColor = color;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyDataPointSizes<T0>(T0 properties, int size, short selector1, short selector2) where T0 : DataPointCustomProperties
        {
            // Base 59 maps three consecutive results onto three properties that all receive the
            // same size. For example, selectors 59 and 0 give case 0 and set BorderWidth, while 61
            // and 0 give case 2 and set MarkerSize.
            switch ((selector1 ^ selector2) - 59)
            {
                case 0:
                    properties.BorderWidth = size;
                    break;
                case 1:
                    properties.MarkerBorderWidth = size;
                    break;
                case 2:
                    properties.MarkerSize = size;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Color MakeColorFromArgb(int alpha, int red, int green, int blue, int selector1, short selector2)
        {
            if ((selector1 ^ selector2) == 7)
            {
                // Color.FromArgb throws ArgumentException if any component lies outside 0 to 255,
                // but it is only reached when the selectors match.
                return Color.FromArgb(alpha, red, green, blue);
            }
            // A mismatch yields default(Color), which equals Color.Empty, so callers can compare
            // against Color.Empty to detect it.
            return default(Color);
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddControlToLayout<T0, T1>(T1 controls, T0 control, int column, int row, char selector1, int selector2) where T0 : System.Windows.Forms.Control where T1 : System.Windows.Forms.TableLayoutControlCollection
        {
            if ((selector1 ^ selector2) == 13)
            {
                // The column and row passed to this Add overload give the cell position of the
                // control in the table layout.
                controls.Add(control, column, row);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLabelTextAlign<T0>(T0 label, ContentAlignment alignment, char selector1, short selector2) where T0 : System.Windows.Forms.Label
        {
            if ((selector1 ^ selector2) == 35)
            {
                label.TextAlign = alignment;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int selector1, short selector2) where T0 : ColorEx
        {
            if ((selector2 ^ selector1) == 114)
            {
                color.ColorSchemePart = part;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.Control GetDockContainerControl<T0>(T0 item, int selector1, char selector2) where T0 : DockContainerItem
        {
            if ((selector1 ^ selector2) == 122)
            {
                return item.Control;
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetCollectionCount<T0>(T0 collection, short selector1, char selector2) where T0 : CollectionBase
        {
            if ((selector2 ^ selector1) == 104)
            {
                return collection.Count;
            }
            // On a mismatch the method returns 9 rather than zero, so that result looks the same
            // as a collection that really holds nine items.
            return 9;
        }

        [System.Security.SecuritySafeCritical]
        internal static void RemoveSubItem<T0, T1>(T0 items, T1 item, int selector1, char selector2) where T0 : SubItemsCollection where T1 : BaseItem
        {
            if ((selector1 ^ selector2) == 86)
            {
                items.Remove(item);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string FormatDateTime<T0>(ref DateTime value, T0 format, int selector1, int selector2) where T0 : class
        {
            if ((selector2 ^ selector1) == 67)
            {
                // The format is cast through object to string, so a T0 that is not a string throws
                // InvalidCastException. A null format passes the cast, and DateTime.ToString then
                // uses the general format.
                return value.ToString((string)(object)format);
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static string FormatString<T0, T1>(T0 format, T1 argument, int selector1, int selector2) where T0 : class
        {
            if ((selector2 ^ selector1) == 127)
            {
                // This uses the same cast. string.Format throws ArgumentNullException for a null
                // format, and FormatException when the format refers to any index above zero,
                // because only one argument is supplied.
                return string.Format((string)(object)format, argument);
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AssignDockSites<T0, T1>(T1 manager, T0 site, int selector1, char selector2) where T0 : DockSite where T1 : DotNetBarManager
        {
            // Base 121 covers nine cases, one per dock site property, running from 121 for
            // BottomDockSite up to 129 for TopDockSite. The same site object can go to any of them
            // depending on the selectors.
            switch ((selector2 ^ selector1) - 121)
            {
                case 0:
                    manager.BottomDockSite = site;
                    break;
                case 1:
                    manager.FillDockSite = site;
                    break;
                case 2:
                    manager.LeftDockSite = site;
                    break;
                case 3:
                    manager.RightDockSite = site;
                    break;
                case 4:
                    manager.ToolbarBottomDockSite = site;
                    break;
                case 5:
                    manager.ToolbarLeftDockSite = site;
                    break;
                case 6:
                    manager.ToolbarRightDockSite = site;
                    break;
                case 7:
                    manager.ToolbarTopDockSite = site;
                    break;
                case 8:
                    manager.TopDockSite = site;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void AssignDocumentDockContainer<T0, T1>(T1 site, T0 container, short selector1, char selector2) where T0 : DocumentDockContainer where T1 : DockSite
        {
            if ((selector2 ^ selector1) == 49)
            {
                // The container is attached only when the selectors XOR to 49. Otherwise the site
                // keeps whatever DocumentDockContainer it already had.
                site.DocumentDockContainer = container;
            }
        }
    }
}
