/*
 * PortfolioLine holds a label, an amount and a ratio, and formats them into one display string
 * with ToString. The amount is kept in a ValueHolder rather than a plain field, so GetAmount and
 * SetAmount go through its Value. Format strings and cultures come from lookups on other classes
 * before string.Format uses them. Most of the remaining static methods are one-line generic
 * wrappers, each forwarding to a single property, method or event of its first argument.
 * ControlSet groups a REST client, a currency map and tab, grid and button controls into one
 * value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using elbeRen.FX;
using galdaLio;
using galdaLio.BloombergImport;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using RestSharp;
using elbeRen;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Controls;
using IContainer = System.ComponentModel.IContainer;

namespace PortfolioCharts;

internal sealed partial class PortfolioLine
{
    /// <summary>
    /// Created at declaration, so the constructor's SetAmount call already has a holder to write
    /// into.
    /// </summary>
    private ChartPartControl2.ValueHolder values = new ChartPartControl2.ValueHolder();

    /// <summary>
    /// A new line starts with an empty label, an amount of 1 and a ratio of 5. Calling ToString
    /// before any setter formats exactly these values.
    /// </summary>
    public PortfolioLine()
    {
        SetLabel(string.Empty);
        SetAmount(1d);
        SetRatio(5d);
    }

    /// <summary>
    /// Runs once, before the first instance is created or any static member is used.
    /// AttachResourceResolver is therefore called before Combine or ToString can run.
    /// </summary>
    static PortfolioLine()
    {
        ChartPartControl.AttachResourceResolver();
    }

    /// <summary>
    /// The arguments go to string.Format in reverse order: second is argument 0 and first is
    /// argument 1. Where each one appears depends on the format string returned by GetText.
    /// </summary>
    public static string Combine(string first, string second)
    {
        return string.Format(ctlGreeksHistogram.GetText(6, 205945407, 8), second, first);
    }

    public override string ToString()
    {
        // The amount and the ratio each get their own format string and their own culture from
        // GetCulture. Their separators follow those culture objects, not the thread's current
        // culture.
        return string.Format(PortfolioChartControl2.DecodeText(7, 975720136, null),
            GetLabel(),
            GetAmount().ToString(ctlGreeksHistogram.GetText(0, 141280742, 4), PayoffSettingsPanel.GetCulture('N', 56)),
            GetRatio().ToString(ctlGreeksHistogram.GetText(15, 141280742, 4), PayoffSettingsPanel.GetCulture('ĥ', 339)));
    }

    /// <summary>
    /// The three flags are passed through unchanged and in the same order to Underlying.CreateCopy.
    /// </summary>
    internal static Underlying CopyUnderlying<T0>(T0 underlying, bool flag1, bool flag2, bool flag3, char key, int salt) where T0 : Underlying
    {
        return Underlying.CreateCopy(underlying, flag1, flag2, flag3);
    }

    internal static GridColumnCollection GetColumns<T0>(T0 panel, short key, int salt) where T0 : GridPanel
    {
        return panel.Columns;
    }

    internal static string GetTitle<T0>(T0 form, short key, int salt) where T0 : IxroLio.Tools.FrmExportSettings
    {
        return form.Title;
    }

    internal static NImageExporter GetImageExporter<T0>(T0 chart, char key, short salt) where T0 : NChartControl
    {
        return chart.ImageExporter;
    }

    internal static void ClearSeries<T0>(T0 series, int key, short salt) where T0 : NDataSeriesBase
    {
        series.Clear();
    }

    internal static int GetMouseY<T0>(T0 args, char key, short salt) where T0 : MouseEventArgs
    {
        return args.Y;
    }

    internal static int GetDataPointIndex<T0>(T0 triangle, int key, int salt) where T0 : NSurfaceTriangle
    {
        return triangle.DataPointIndex1;
    }

    internal static SuperTabColorTable GetTabStripColorTable<T0>(T0 tabControl, short key, short salt) where T0 : SuperTabControl
    {
        return tabControl.TabStripColor;
    }

    /// <summary>
    /// Returns true when first is earlier than or equal to second. Equal dates give true here,
    /// while IsFirstDateLater returns false for them.
    /// </summary>
    internal static bool CompareDates(DateTime first, DateTime second, int key, short salt)
    {
        return first <= second;
    }

    internal static void SetYAxisType<T0>(T0 series, System.Windows.Forms.DataVisualization.Charting.AxisType axisType, short key, char salt) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
    {
        series.YAxisType = axisType;
    }

    internal static DataFeed.Periodicity GetPeriodicity<T0>(T0 pair, short key, int salt) where T0 : DataFeed.PeriodicityPair
    {
        return pair.Periodicity;
    }

    internal static System.Windows.Forms.DataVisualization.Charting.Axis GetAxisY<T0>(T0 area, int key, int salt) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
    {
        return area.AxisY;
    }

    internal static object GetHitObject<T0>(T0 result, int key, int salt) where T0 : System.Windows.Forms.DataVisualization.Charting.HitTestResult
    {
        return result.Object;
    }

    internal static Brush GetBlackBrush(short key, char salt)
    {
        return Brushes.Black;
    }

    /// <summary>
    /// The rectangle is passed by reference, so the struct is not copied, and it is only read.
    /// </summary>
    internal static int GetRectangleY(ref Rectangle rectangle, short key, int salt)
    {
        return rectangle.Y;
    }

    internal static float GetSizeHeight(ref SizeF size, char key, char salt)
    {
        return size.Height;
    }

    internal static void RemoveKeyPressHandler<T1>(T1 control, KeyPressEventHandler handler, char key, short salt) where T1 : Control
    {
        control.KeyPress -= handler;
    }

    internal static Keys GetKeyCode<T0>(T0 args, short key, short salt) where T0 : KeyEventArgs
    {
        return args.KeyCode;
    }

    internal static int GetControlWidth<T0>(T0 control, char key, int salt) where T0 : Control
    {
        return control.Width;
    }

    internal static void ApplyAmbientSettings<T0, T1>(T0 manager, T1 control, eAmbientSettings settings, int key, short salt) where T0 : StyleManagerAmbient where T1 : Control
    {
        manager.SetEnableAmbientSettings(control, settings);
    }

    internal static void SetBorderDashStyle<T0>(T0 item, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle style, int key, char salt) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem
    {
        item.BorderDashStyle = style;
    }

    internal static string GetPremiumCurrency<T0>(T0 pair, short key, short salt) where T0 : FXPairIdentifier
    {
        return pair.PremiumCurrency;
    }

    /// <summary>
    /// Strict comparison: for equal dates this returns false, while CompareDates returns true.
    /// </summary>
    internal static bool IsFirstDateLater(DateTime first, DateTime second, char key, char salt)
    {
        return first > second;
    }

    /// <summary>
    /// Forwards to the cell's own GetCurrentValue and returns its result unchanged.
    /// </summary>
    internal static double GetCurrentValue2<T0>(T0 cell, short key, int salt) where T0 : PriceGridCell
    {
        return cell.GetCurrentValue();
    }

    internal static void SetCancel<T0>(T0 args, bool cancel, short key, int salt) where T0 : GridGetCellToolTipEventArgs
    {
        args.Cancel = cancel;
    }

    /// <summary>
    /// BinaryWriter.Write(int) writes the value as four little-endian bytes at the writer's current
    /// position.
    /// </summary>
    internal static void WriteInt<T0>(T0 writer, int value, short key, int salt) where T0 : BinaryWriter
    {
        writer.Write(value);
    }

    /// <summary>
    /// LayoutKind.Auto lets the runtime order the fields in memory. Copying this struct copies the
    /// references, not the controls or the client they point to.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ControlSet
    {
        internal RestClient Client;
        /// <summary>
        /// Map from a string key to the currency record for that key.
        /// </summary>
        internal Dictionary<string, DbBloombergCurrencies> BondCurrencies;
        internal IContainer Components;
        internal SuperTabControlPanel ControlPanel;
        internal SuperTabItem ItemTab;
        internal ButtonX ConfirmButton;
        internal beeSuperGrid Grid;
        internal GridColumn ExpiryColumn;
        internal GridColumn StrikeColumn;
        internal GridColumn PriceColumn;
        internal PanelEx SettingsPanel;
    }
}
