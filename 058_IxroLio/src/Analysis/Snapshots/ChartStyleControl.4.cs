/*
 * Static generic helpers each perform one property read, property write or collection call on a
 * WinForms control, a DotNetBar item, a chart or a strategy snapshot, but only when two selector
 * arguments match. Each helper XORs its two selectors and subtracts a fixed constant. A result of
 * zero, or in the switch-based helpers a small offset of 0, 1 or 2, decides which member is
 * touched. On a mismatch, setters do nothing and getters return a fixed fallback value. No state
 * is shared, so every call stands alone and the caller must supply a matching pair each time.
 */
using System.Windows.Forms;
using System.Drawing;

using beeBaseItems = DevComponents.DotNetBar;
using sharpParts   = IxroLio.UI.Controls.Parts;
using beeStratThin = galdaLio;


namespace Analysis.Snapshots
{
    internal sealed partial class ChartStyleControl : IxroLio.UI.AbstractPartControl
	{
        /// <summary>
        /// Returns Text only when first XOR second equals 99; for example, first 96 and second 3
        /// give 99. Any other pair yields null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string GetControlText<T0>(T0 control, int first, int second) where T0 : Control
        {
            if ((second ^ first) - 99 == 0)
                return control.Text;
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetButtonChecked<T0>(T0 button, bool value, short first, char second) where T0 : beeBaseItems.ButtonItem
        {
            // Char and short selectors are promoted to int before the XOR, so a char contributes
            // its code value. Here the pair must XOR to 91 for Checked to be written.
            if ((second ^ first) - 91 == 0)
                ((beeBaseItems.ButtonItem)button).Checked = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetButtonImages<T0, T1>(T1 button, T0 image, int first, char second) where T0 : Image where T1 : beeBaseItems.ButtonItem
        {
            // After subtracting 7, the offset picks the property: XOR 7 sets Image and XOR 8 sets
            // HoverImage. Any other value leaves the button unchanged.
            switch ((first ^ second) - 7)
            {
                case 0:
                    ((beeBaseItems.ButtonItem)button).Image = (Image)image;
                    break;
                case 1:
                    ((beeBaseItems.ButtonItem)button).HoverImage = (Image)image;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool GetButtonChecked<T0>(T0 button, short first, short second) where T0 : beeBaseItems.ButtonItem
        {
            if ((second ^ first) - 109 == 0)
                return ((beeBaseItems.ButtonItem)button).Checked;
            // A mismatched pair reports true rather than false, so the caller sees the button as
            // checked.
            return true;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPeriodicity<T0>(T0 pair, DataFeed.Periodicity value, short first, int second) where T0 : DataFeed.PeriodicityPair
        {
            // Periodicity is assigned only when the pair XORs to 92; otherwise the pair object
            // keeps its current value.
            if ((first ^ second) - 92 == 0)
                pair.Periodicity = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static beeBaseItems.SubItemsCollection GetSubItems<T0>(T0 ribbon, short first, short second) where T0 : beeBaseItems.RibbonControl
        {
            // XOR 11 returns the ribbon's Items and XOR 12 returns its QuickToolbarItems. Any
            // other value gives null.
            switch ((second ^ first) - 11)
            {
                case 0:
                    return ribbon.Items;
                case 1:
                    return ribbon.QuickToolbarItems;
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddSubItems<T0>(T0 items, beeBaseItems.BaseItem[] newItems, short first, char second) where T0 : beeBaseItems.SubItemsCollection
        {
            // AddRange runs only when the XOR equals 85, so a wrong pair silently adds nothing.
            if ((second ^ first) - 85 == 0)
                items.AddRange(newItems);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPanelColorScheme<T0>(T0 panel, beeBaseItems.eDotNetBarStyle style, char first, short second) where T0 : beeBaseItems.PanelControl
        {
            // ColorSchemeStyle is written only when the XOR equals 88.
            if ((first ^ second) - 88 == 0)
                ((beeBaseItems.PanelControl)panel).ColorSchemeStyle = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static beeBaseItems.ElementStyle GetPanelElementStyle<T0>(T0 panel, int first, char second) where T0 : beeBaseItems.PanelControl
        {
            // After subtracting 95, offsets 0, 1 and 2 pick Style, StyleMouseDown and
            // StyleMouseOver. For example, XOR 97 returns StyleMouseOver.
            switch ((first ^ second) - 95)
            {
                case 0:
                    return ((beeBaseItems.PanelControl)panel).Style;
                case 1:
                    return ((beeBaseItems.PanelControl)panel).StyleMouseDown;
                case 2:
                    return ((beeBaseItems.PanelControl)panel).StyleMouseOver;
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRibbonAutoOverflow<T0>(T0 ribbonBar, bool value, short first, short second) where T0 : beeBaseItems.RibbonBar
        {
            // AutoOverflowEnabled changes only when the pair XORs to 41.
            if ((second ^ first) - 41 == 0)
                ((beeBaseItems.RibbonBar)ribbonBar).AutoOverflowEnabled = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRibbonLicenseKey<T0, T1>(T1 ribbonBar, T0 licenseKey, char first, int second) where T0 : class where T1 : beeBaseItems.RibbonBar
        {
            // The key arrives as a class-constrained generic and is cast through object to string.
            // When the pair matches, a non-string argument throws InvalidCastException.
            if ((second ^ first) - 1 == 0)
                ((beeBaseItems.RibbonBar)ribbonBar).LicenseKey = (string)(object)licenseKey;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetItemNameAndText<T0, T1>(T1 item, T0 value, short first, char second) where T0 : class where T1 : beeBaseItems.BaseItem
        {
            // XOR 72 assigns Name and XOR 73 assigns Text, using the same cast through object.
            switch ((second ^ first) - 72)
            {
                case 0:
                    ((beeBaseItems.BaseItem)item).Name = (string)(object)value;
                    break;
                case 1:
                    ((beeBaseItems.BaseItem)item).Text = (string)(object)value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetElementStyleColors<T0>(T0 style, Color color, short first, int second) where T0 : beeBaseItems.ElementStyle
        {
            // XOR 60 sets BackColor and XOR 61 sets TextColor. Other values change nothing.
            switch ((first ^ second) - 60)
            {
                case 0:
                    ((beeBaseItems.ElementStyle)style).BackColor = color;
                    break;
                case 1:
                    ((beeBaseItems.ElementStyle)style).TextColor = color;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTradesSnapshot<T0, T1>(T1 view, T0 snapshot, int first, int second) where T0 : beeStratThin.StrategyContextSnapshot where T1 : sharpParts.ctlStrategyTradesSnapshot
        {
            // The snapshot is assigned to the trades view only when the XOR equals 55.
            if ((second ^ first) - 55 == 0)
                ((sharpParts.ctlStrategyTradesSnapshot)view).Snapshot = (beeStratThin.StrategyContextSnapshot)snapshot;
        }

        /// <summary>
        /// The Size is passed by ref, so the struct is not copied. A pair XORing to 119 returns
        /// Width; otherwise the fixed value 6 is returned.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int GetSizeWidth(ref Size size, int first, short second)
        {
            if ((first ^ second) - 119 == 0)
                return size.Width;
            return 6;
        }

        [System.Security.SecuritySafeCritical]
        internal static beeStratThin.PayoffChartData GetPayoffData<T0>(T0 snapshot, short first, char second) where T0 : beeStratThin.StrategyContextSnapshot
        {
            // The as cast turns a PayoffData of another type into null even when the pair matches.
            // A null result can therefore come from either the gate or the type check.
            if ((second ^ first) - 22 == 0)
                return ((beeStratThin.StrategyContextSnapshot)snapshot).PayoffData as beeStratThin.PayoffChartData;
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetAxisValue<T0>(T0 data, char first, char second) where T0 : beeStratThin.PayoffChartData
        {
            // XOR 4 gives XMin, 5 gives XMax and 6 gives Step. Any other value falls back to a
            // fixed constant, which looks like ordinary data to the caller.
            switch ((first ^ second) - 4)
            {
                case 0:
                    return data.XMin;
                case 1:
                    return data.XMax;
                case 2:
                    return data.Step;
                default:
                    return 1.0425330238941302;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.TitleCollection GetChartTitles<T0>(T0 chart, char first, char second) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            // Returns the chart's Titles collection only for XOR 99, otherwise null.
            if ((second ^ first) - 99 == 0)
                return chart.Titles;
            return null;
        }
    }
}
