/*
 * Forwards single property reads and writes on securities, trade lists, options, chain elements,
 * grid styles, rows, controls and splitters through static generic helpers, so each member is
 * reached with one call. Each helper takes two key arguments. Most ignore them and simply get or
 * set one property, while the splitter setters combine the keys to choose which of several
 * properties receives the value. The helpers keep no state and need no call order.
 */
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl : AbstractPartControl
    {
        /// <summary>
        /// Returns the security's trade list; key1 and key2 are ignored, as in every helper here
        /// except the splitter setters.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static TradeList GetTrades<T0>(T0 security, short key1, short key2) where T0 : Security
        {
            return security.Trades;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetQuantity<T0>(T0 trades, int key1, char key2) where T0 : TradeList
        {
            return trades.Quantity;
        }

        [System.Security.SecuritySafeCritical]
        internal static ColumnHeaderVisualStyles GetColumnHeaderStyle<T0>(T0 styles, short key1, char key2) where T0 :
            DefaultVisualStyles
        {
            return styles.ColumnHeaderStyles;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsAdminUser(char key1, int key2)
        {
            // Ignores both keys and reads the admin flag from the static user info on calneVo, so
            // the result depends on no argument.
            return calneVo.UserInfo.Admin;
        }

        [System.Security.SecuritySafeCritical]
        internal static StrategyContext GetStrategy<T0>(T0 part, char key1, char key2) where T0 : AbstractPartControl
        {
            return part.Strategy;
        }

        /// <summary>
        /// Both keys have defaults, so this helper can be called with the option alone.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsManuallyAdded<T0>(T0 option, char key1 = '\0', short key2 = 0) where T0 : Option
        {
            return option.ManuallyAdded;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetTradingClass<T0>(T0 element, int key1, int key2) where T0 : OptionChainElement
        {
            return element.TradingClass;
        }

        /// <summary>
        /// The cast through object lets a generic T0 become a string. A null value stores null, and
        /// a value that is not a string throws InvalidCastException at run time.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetFormattedValue<T0, T1>(T1 args, T0 value, short key1,
            short key2) where T0 : class where T1 : GridGetCellFormattedValueEventArgs
        {
            ((GridGetCellFormattedValueEventArgs)args).FormattedValue = (string)(object)value;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetNumericValue<T0>(T0 value, int key1, int key2)
        {
            // Conversion is left entirely to calneVo.Extensions.ConvertToDouble, and the keys play
            // no part in it.
            return calneVo.Extensions.ConvertToDouble(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRowHeight<T0>(T0 row, int height, char key1, int key2) where
            T0 : GridTextRow
        {
            // The height is assigned as given, with no range check in this helper.
            row.RowHeight = height;
        }

        [System.Security.SecuritySafeCritical]
        internal static DockStyle GetDock<T0>(T0 control, char key1, char key2) where T0 : Control
        {
            return control.Dock;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetVisible<T0>(T0 control, bool visible, short key1, short key2) where T0 :
            Control
        {
            control.Visible = visible;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExpandableSplitterColorParts<T0>(T0 splitter, eColorSchemePart part, short key1, int key2)
            where T0 : ExpandableSplitter
        {
            // The XOR of the keys minus 16 picks the property. For example, key1 16 and key2 1 XOR
            // to 17, and 17 minus 16 is 1, so the hot back color part is set. Results other than
            // 0, 1 or 2 leave the splitter unchanged.
            switch ((key1 ^ key2) - 16)
            {
                case 0:
                    splitter.ExpandLineColorSchemePart = part;
                    break;
                case 1:
                    splitter.HotBackColorSchemePart = part;
                    break;
                case 2:
                    splitter.HotExpandFillColorSchemePart = part;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGripColor<T0>(T0 splitter, Color color, char key1,
            char key2) where T0 : ExpandableSplitter
        {
            // Same scheme with offset 102. Key1 'f' (102) and key2 '\0' give 0 and set the grip
            // dark color, and 1 sets the hot expand line color. Any other result does nothing.
            switch ((key1 ^ key2) - 102)
            {
                case 0:
                    splitter.GripDarkColor = color;
                    break;
                case 1:
                    splitter.HotExpandLineColor = color;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGripColorSchemeParts<T0>(T0 splitter, eColorSchemePart part, char key1,
            char key2) where T0 : ExpandableSplitter
        {
            // Offset 117 here. Key1 116 and key2 1 XOR to 117, which gives case 0 and sets the
            // light grip part. Only results 0 and 1 change the splitter.
            switch ((key1 ^ key2) - 117)
            {
                case 0:
                    splitter.GripLightColorSchemePart = part;
                    break;
                case 1:
                    splitter.HotGripDarkColorSchemePart = part;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, short key1, char key2)
            where T0 : ElementStyle
        {
            // Assigns the corner type directly; the char and short keys do not affect it.
            style.CornerType = cornerType;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetActiveRowIndicatorColor<T0>(T0 style, Color color, int key1, char key2)
            where T0 : RowHeaderVisualStyle
        {
            style.ActiveRowIndicatorColor = color;
        }
    }
}
