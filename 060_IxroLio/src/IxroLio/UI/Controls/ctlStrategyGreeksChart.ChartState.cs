/*
 * Static generic helpers let callers read or write properties of trades, underlyings, menu items,
 * labels, grid panels, buttons, image lists and resource managers, each gated by a key and a salt
 * combined with XOR. A helper acts only when that XOR minus its own constant is zero. Otherwise it
 * returns null or the type's default, or leaves the target unchanged. Two nested classes hold
 * references for the chart, menus, panels and display settings; they have no logic and start with
 * every field at its default.
 */
namespace IxroLio.UI.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using renlaVel;
    using galdaLio;
    using galdaLio.Underlyings;
    using galdaLio.Trades;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;

    public partial class ctlStrategyGreeksChart : AbstractPartControl
    {
        private Chart GreeksChart;
        private System.Windows.Forms.ToolTip ChartToolTip;

        /// <summary>
        /// Returns the underlying's dividends only when key XOR salt is 90; any other pair yields
        /// null, so callers must allow for a null result.
        /// </summary>
        internal static Dividends GetDividends<TUnderlying>(TUnderlying underlying, int key, char salt) where TUnderlying : Underlying
        {
            if (((key ^ salt) - 90) == 0)
            {
                return underlying.Dividends;
            }
            return null;
        }

        /// <summary>
        /// Writes the notes only when key XOR salt is 6. The cast through object lets a null value
        /// clear the notes, while a non-string value throws InvalidCastException.
        /// </summary>
        internal static void SetNotes<TTrade, TValue>(TTrade trade, TValue notes, char key, char salt) where TTrade : Trade where TValue : class
        {
            if (((key ^ salt) - 6) == 0)
            {
                trade.Notes = (string)(object)notes;
            }
        }

        /// <summary>
        /// Any pair whose XOR is not 16 yields DateTime.MinValue, which cannot be told apart from a
        /// trade whose request time really is that value.
        /// </summary>
        internal static DateTime GetRequestDateTime<TTrade>(TTrade trade, short key, int salt) where TTrade : Trade
        {
            if (((key ^ salt) - 16) == 0)
            {
                return trade.RequestDateTime;
            }
            return default(DateTime);
        }

        internal static Color PickColor(char key, short salt)
        {
            // XOR results 57 through 60 pick the four colors in order; for example, an XOR of 59
            // gives case 2, which is Cyan. Every other result, including ones below 57 that go
            // negative, returns Color.Empty.
            switch ((key ^ salt) - 57)
            {
                case 0:
                    return Color.DarkSlateBlue;
                case 1:
                    return Color.Indigo;
                case 2:
                    return Color.Cyan;
                case 3:
                    return Color.Red;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Returns the style manager's shared generator parameters only when the XOR is 1;
        /// otherwise it returns the type's default value.
        /// </summary>
        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key, char salt)
        {
            if (((key ^ salt) - 1) == 0)
            {
                return StyleManager.MetroColorGeneratorParameters;
            }
            return default(MetroColorGeneratorParameters);
        }

        internal static void SetChecked<TItem>(TItem item, bool value, char key, int salt) where TItem : ToolStripMenuItem
        {
            // XOR does not depend on operand order, so salt ^ key here behaves like key ^ salt
            // elsewhere; only a result of 54 sets Checked.
            if (((salt ^ key) - 54) == 0)
            {
                item.Checked = value;
            }
        }

        /// <summary>
        /// Sets the IME mode only when the XOR is 121; otherwise the label keeps its current mode.
        /// </summary>
        internal static void SetImeMode<TLabel>(TLabel label, ImeMode value, char key, int salt) where TLabel : System.Windows.Forms.Label
        {
            if (((key ^ salt) - 121) == 0)
            {
                label.ImeMode = value;
            }
        }

        internal static string FormatString<TFormat, TSecond, TFirst>(TFormat format, TFirst first, TSecond second, char key, int salt) where TFormat : class
        {
            if (((salt ^ key) - 7) == 0)
            {
                // first fills {0} and second fills {1}, whatever the order of the generic
                // parameters. format must be a non-null string, or the cast or string.Format
                // throws.
                return string.Format((string)(object)format, first, second);
            }
            return null;
        }

        /// <summary>
        /// Returns the panel's selected cells as an IEnumerable only when the XOR is 97, and null
        /// otherwise.
        /// </summary>
        internal static IEnumerable GetSelectedCells<TPanel>(TPanel panel, char key, short salt) where TPanel : GridPanel
        {
            if (((salt ^ key) - 97) == 0)
            {
                return (IEnumerable)panel.SelectedCells;
            }
            return null;
        }

        internal static object GetResourceObject<TManager, TName>(TManager manager, TName name, char key, int salt) where TManager : ResourceManager where TName : class
        {
            if (((salt ^ key) - 103) == 0)
            {
                // ResourceManager.GetObject returns null when no resource has this name, so a null
                // result has two causes: a wrong key pair or a missing resource.
                return manager.GetObject((string)(object)name);
            }
            return null;
        }

        /// <summary>
        /// Assigns the granularity only when key XOR salt is 21.
        /// </summary>
        internal static void SetSelectionGranularity<TPanel>(TPanel panel, SelectionGranularity value, short key, int salt) where TPanel : GridPanel
        {
            if (((key ^ salt) - 21) == 0)
            {
                panel.SelectionGranularity = value;
            }
        }

        internal static void SetImages<TButton, TImage>(TButton button, TImage image, char key, int salt) where TButton : ButtonItem where TImage : Image
        {
            // An XOR of 26 sets the normal image and 27 sets the hover image; for example, key 'A'
            // (65) with salt 91 gives 26. Any other value changes nothing.
            switch ((salt ^ key) - 26)
            {
                case 0:
                    button.Image = image;
                    break;
                case 1:
                    button.HoverImage = image;
                    break;
            }
        }

        /// <summary>
        /// Returns the list's image collection only when the XOR is 92, and null otherwise.
        /// </summary>
        internal static ImageList.ImageCollection GetImages(ImageList list, char key, int salt)
        {
            if (((key ^ salt) - 92) == 0)
            {
                return list.Images;
            }
            return null;
        }

        internal static void SetColumnSortMode<TColumn>(TColumn column, ColumnSortMode value, char key, int salt) where TColumn : GridColumn
        {
            // Sets the sort mode only when the XOR is 77; any other pair leaves the column
            // unchanged.
            if (((salt ^ key) - 77) == 0)
            {
                column.ColumnSortMode = value;
            }
        }

        internal static Color GetTextColor<TButton>(TButton button, int key, short salt) where TButton : ButtonX
        {
            // Reads the button's text color only when the XOR is 7, and returns Color.Empty
            // otherwise.
            if (((salt ^ key) - 7) == 0)
            {
                return button.TextColor;
            }
            return default(Color);
        }

        /// <summary>
        /// Groups the control's securities, timer, component container, menu items, panels, label,
        /// tooltip and style ambient so they can be held as one reference.
        /// </summary>
        internal sealed class GreeksChartState
        {
            internal List<Security> Securities;
            /// <summary>
            /// Callbacks of System.Threading.Timer run on thread-pool threads, so any UI work they
            /// trigger must be marshalled to the control's thread.
            /// </summary>
            internal System.Threading.Timer RefreshTimer;
            internal IContainer Components;
            internal ToolStripMenuItem MenuItemPrimary;
            internal ToolStripMenuItem MenuItemSecondary;
            internal ToolStripSeparator MenuSeparator;
            internal ToolStripMenuItem MenuItemTertiary;
            internal ToolStripMenuItem MenuItemQuaternary;
            internal System.Windows.Forms.Panel PrimaryPanel;
            internal System.Windows.Forms.Panel SecondaryPanel;
            internal System.Windows.Forms.Panel TertiaryPanel;
            internal System.Windows.Forms.Label StatusLabel;
            internal ToolStripMenuItem MenuItemQuinary;
            internal System.Windows.Forms.ToolTip HintToolTip;
            internal StyleManagerAmbient StyleAmbient;

            internal GreeksChartState()
            {
            }
        }

        /// <summary>
        /// Holds a label font, an enabled flag and a daily-realized control; IsEnabled starts false
        /// and both references start null.
        /// </summary>
        internal sealed class DisplayState
        {
            internal Font LabelFont;
            internal bool IsEnabled;
            internal CtlDailyRealizedGeneric DailyRealizedControl;

            internal DisplayState()
            {
            }
        }
    }
}
