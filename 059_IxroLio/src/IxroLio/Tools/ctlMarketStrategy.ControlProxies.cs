/*
 * Static generic wrappers on the control, each doing one property set, method call or cast on a
 * WinForms, DotNetBar SuperGrid, BinaryWriter, chart or Security object and returning any result.
 * They keep no state and need no call order; each generic constraint fixes at compile time which
 * object type the wrapper accepts. Several take class-constrained arguments and turn them into
 * strings by casting through object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Linq;
using galdaLio.MarketStrategy;
using beeUI;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using IxroLio.UI;
using IxroLio.Tools.Resources;


using System.Windows.Forms;

namespace IxroLio.Tools
{
    public partial class ctlMarketStrategy : UserControl
    {
        internal static void SetControlSize<T0>(T0 control, Size size, char keyA, int keyB) where T0 : Control
        {
            control.Size = size;
        }

        internal static string ConcatToString<T0, T1>(T0 first, T1 second, int keyA, int keyB) where T0 : class where T1 : class
        {
            // The cast through object compiles for any class type but throws InvalidCastException
            // at run time unless each argument is a string or null; string.Concat treats null as
            // empty, so ("ab", null) gives "ab".
            return string.Concat((string)(object)first, (string)(object)second);
        }

        internal static void SetDisplayMember<T0, T1>(T1 listControl, T0 member, int keyA, short keyB) where T0 : class where T1 : ListControl
        {
            // The same cast rule applies: passing a member that is not a string or null throws at
            // run time.
            listControl.DisplayMember = (string)(object)member;
        }

        internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, char keyA, char keyB) where T0 : ComboBox
        {
            comboBox.DropDownStyle = style;
        }

        internal static void SetFormattingEnabled<T0>(T0 listControl, bool enabled, char keyA, char keyB) where T0 : ListControl
        {
            listControl.FormattingEnabled = enabled;
        }

        internal static void WriteFlag<T0>(T0 writer, bool value, int keyA, short keyB) where T0 : BinaryWriter
        {
            // BinaryWriter.Write(bool) writes a single byte, 1 for true and 0 for false.
            writer.Write(value);
        }

        internal static GridColumn GetGridColumn<T0>(T0 columnTag, int keyA, short keyB) where T0 : GenericColumnTag
        {
            // With "as", a result that is not a GridColumn comes back as null rather than
            // throwing, so callers must check for null.
            return columnTag.GetColum() as GridColumn;
        }

        internal static IEnumerable GetSelectedCells<T0>(T0 panel, short keyA, short keyB) where T0 : GridPanel
        {
            // "as" returns null when SelectedCells is not enumerable.
            return panel.SelectedCells as IEnumerable;
        }

        internal static void SetTag<T0, T1>(T0 element, T1 tag, char keyA, short keyB) where T0 : GridElement
        {
            element.Tag = tag;
        }

        internal static TextRowVisualStyles GetFooterStyle<T0>(T0 styles, char keyA, char keyB) where T0 : DefaultVisualStyles
        {
            // "as" returns null when FooterStyles is not a TextRowVisualStyles.
            return (object)styles.FooterStyles as TextRowVisualStyles;
        }

        internal static void SetRowHeight<T0>(T0 header, int height, int keyA, int keyB) where T0 : GridColumnHeader
        {
            header.RowHeight = height;
        }

        internal static int IndexOfText<T0, T1>(T0 text, T1 value, StringComparison comparison, int keyA, int keyB) where T0 : class where T1 : class
        {
            // Both casts throw unless the arguments are strings; IndexOf returns -1 when not found
            // and 0 for an empty value, so "Call Spread" searched for "spread" with
            // OrdinalIgnoreCase gives 5.
            return ((string)(object)text).IndexOf((string)(object)value, comparison);
        }

        internal static bool IsCurrentUserAdmin(int keyA, char keyB)
        {
            // Reads the static user info on every call, so a change to it shows at once.
            return calneVo.UserInfo.Admin;
        }

        internal static void StartSecurityRealTime<T0>(T0 security, bool enable, short keyA, short keyB) where T0 : Security
        {
            security.StartRealTime(enable);
        }

        internal static System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetDataPoints<T0>(T0 series, int keyA, int keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            // Returns the series' own point collection, so adding or removing points through it
            // changes the chart series.
            return series.Points;
        }

        /// <summary>
        /// Delegates to elbeRen.Strikes.GetPrevStrike unchanged.
        /// </summary>
        internal static double ComputePreviousStrike(double value, double step, bool flag, int keyA, short keyB)
        {
            return elbeRen.Strikes.GetPrevStrike(value, step, flag);
        }
    }
}
