/*
 * Static helpers for the implied-volatility panel, each wrapping one read, assignment or call on a
 * stream reader, strategy context, underlying, surface, chart element, grid element or layout
 * panel. Every helper first XORs its two trailing integral arguments and performs the wrapped
 * action only when the result equals that helper's fixed constant. When the pair does not match,
 * getters return null or a fixed number and setters do nothing. No state is shared between the
 * helpers, so they can be called in any order.
 */
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Trades;
using galdaLio.Strategies;
using beeTheoreticals;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#nullable disable
namespace App.Charting;

internal sealed partial class ImpliedVolatilityPanel : AbstractPartControl
{
    /// <summary>
    /// Reads a string only when key XOR salt is 62; for example, key 60 with salt 2 gives 62. Any
    /// other pair returns null without advancing the reader.
    /// </summary>
    internal static string ReadNameFromStream<T0>(T0 reader, char key, short salt) where T0 : BinaryReader
    {
        return (key ^ salt) == 62 ? reader.ReadString() : null;
    }

    internal static Underlying GetMainUnderlying<T0>(T0 context, short key, short salt) where T0 : StrategyContext
    {
        return (salt ^ key) == 89 ? context.UserDefinedMainUnderlying : null;
    }

    internal static OptionChain GetOptionChain<T0>(T0 underlying, int key, char salt) where T0 : Underlying
    {
        return (key ^ salt) == 86 ? underlying.OptionsChain : null;
    }

    /// <summary>
    /// A mismatched pair returns a fixed non-zero constant rather than zero, so a zero check cannot
    /// tell a mismatch from a real value.
    /// </summary>
    internal static double GetAcquiredUnderlyingLast<T0>(T0 surface, char key, char salt) where T0 : TheoreticalSurface
    {
        return (key ^ salt) == 127 ? surface.AcquiredUnderlyingLast : 0.5219995708489872;
    }

    internal static CultureInfo GetInvariantCulture(char key, short salt)
    {
        return (key ^ salt) == 100 ? CultureInfo.InvariantCulture : null;
    }

    /// <summary>
    /// The XOR result minus 38 selects the comparison: 0 is less-than, 1 equal, 2 not-equal and 3
    /// greater-than. Any other value, including a negative one, returns true whatever the dates
    /// are.
    /// </summary>
    internal static bool CompareDates(DateTime left, DateTime right, char salt, char key)
    {
        switch ((key ^ salt) - 38)
        {
            case 0:
                return left < right;
            case 1:
                return left == right;
            case 2:
                return left != right;
            case 3:
                return left > right;
            default:
                return true;
        }
    }

    /// <summary>
    /// Offset 0 uses Math.Round's default banker's rounding, so 2.5 becomes 2, and offset 1 floors.
    /// Any other pair returns a fixed constant that does not depend on the input.
    /// </summary>
    internal static double RoundPriceValue(double value, int key, char salt)
    {
        switch ((key ^ salt) - 27)
        {
            case 0:
                return Math.Round(value);
            case 1:
                return Math.Floor(value);
            default:
                return 0.5915296523953084;
        }
    }

    /// <summary>
    /// Only the marker border colour changes; the marker fill is left as it was.
    /// </summary>
    internal static void SetLegendMarkerColor<T0>(T0 item, Color color, char salt, int key) where T0 : LegendItem
    {
        if ((key ^ salt) == 21)
            item.MarkerBorderColor = color;
    }

    internal static string GetElementName<T0>(T0 element, int key, short salt) where T0 : ChartNamedElement
    {
        return (salt ^ key) == 30 ? element.Name : null;
    }

    internal static void SetItemAlignment<T0>(T0 style, StringAlignment alignment, char salt, short key) where T0 : DevComponents.DotNetBar.ItemStyle
    {
        if ((key ^ salt) == 99)
            style.Alignment = alignment;
    }

    /// <summary>
    /// Assigns BackSecondaryColor, the second colour of a gradient or hatch background, not
    /// BackColor.
    /// </summary>
    internal static void SetChartAreaBackColor<T0>(T0 area, Color color, char salt, char key) where T0 : ChartArea
    {
        if ((key ^ salt) == 33)
            area.BackSecondaryColor = color;
    }

    internal static void SetTableRowCount<T0>(T0 panel, int rowCount, char key, char salt) where T0 : TableLayoutPanel
    {
        if ((key ^ salt) == 20)
            panel.RowCount = rowCount;
    }

    internal static void SetFilterImageVisibility<T0>(T0 row, ImageVisibility visibility, short key, int salt) where T0 : GridGroupByRow
    {
        if ((key ^ salt) == 93)
            row.FilterImageVisibility = visibility;
    }

    internal static void SetElementVisible<T0>(T0 element, bool visible, char key, int salt) where T0 : GridElement
    {
        if ((key ^ salt) == 42)
            element.Visible = visible;
    }

    /// <summary>
    /// All six arrays are passed by reference so GetArrays can replace them; on a mismatched pair
    /// they keep whatever the caller passed in.
    /// </summary>
    internal static void FillBarArrays<T0>(T0 series, int count, ref double[] first, ref double[] second, ref double[] third, ref double[] fourth, ref double[] fifth, ref double[] sixth, char salt, int key) where T0 : BarSerieInterface
    {
        if ((key ^ salt) == 116)
            series.GetArrays(count, ref first, ref second, ref third, ref fourth, ref fifth, ref sixth);
    }

    internal static void SetPointIsEmpty<T0>(T0 point, bool isEmpty, short salt, short key) where T0 : DataPoint
    {
        if ((key ^ salt) == 120)
            point.IsEmpty = isEmpty;
    }

    /// <summary>
    /// A mismatched pair yields null, so callers iterating the trades need a null check.
    /// </summary>
    internal static TradeList GetTradeList<T0>(T0 security, int key, int salt) where T0 : Security
    {
        return (salt ^ key) == 52 ? security.Trades : null;
    }
}
