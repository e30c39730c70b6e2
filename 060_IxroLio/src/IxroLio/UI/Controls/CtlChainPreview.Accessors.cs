/*
 * Groups thin static accessors for grid, chart, picker, list, input and pricing objects, plus
 * small nested holders the chain preview uses for per-row state. Each accessor is generic over a
 * constrained type and only reads or sets one property, or makes one call, on that object.
 * ChainRow holds one ElementState for its call leg and one for its put leg.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace IxroLio.UI.Controls;

/// <summary>A panel for displaying an option chain preview.</summary>
public sealed partial class CtlChainPreview : AbstractPartControl
{
    #region Accessors

    /// <summary>
    /// Uses an as-cast, so the result is null when GetSelectedCells returns something other than a
    /// SelectedElementCollection.
    /// </summary>
    internal static SelectedElementCollection GetSelectedElements<T0>(T0 grid, char key1, short key2)
        where T0 : SuperGridControl =>
        grid.GetSelectedCells() as SelectedElementCollection;

    internal static Color GetGreeksDeltaColor<T0>(T0 template, int key1, char key2)
        where T0 : PayoffChartTemplate =>
        template.GreeksDeltaColor;

    internal static bool IsSeriesEnabled<T0>(T0 series, short key1, short key2)
        where T0 : Series =>
        series.Enabled;

    internal static SuperGridControl GetSuperGrid<T0>(T0 element, char key1, char key2)
        where T0 : GridElement =>
        element.SuperGrid;

    internal static GridRow GetGridRow<T0>(T0 cell, int key1, char key2)
        where T0 : GridCell =>
        cell.GridRow;

    internal static DateTime GetPickerValue<T0>(T0 picker, int key1, char key2)
        where T0 : DateTimePicker =>
        picker.Value;

    /// <summary>
    /// The cast through object needs name to be a string or null; any other reference type throws
    /// InvalidCastException at runtime.
    /// </summary>
    internal static void SetSecurityName<T0, T1>(T1 security, T0 name, int key1, short key2)
        where T0 : class
        where T1 : Security =>
        security.Name = (string)(object)name;

    internal static void SetItemStyle<T0>(T0 control, eDotNetBarStyle style, int key1, int key2)
        where T0 : BaseItemControl =>
        control.Style = style;

    internal static double GetOptionPrice<T0>(T0 calc, int key1, int key2)
        where T0 : OptionCalc =>
        calc.Price;

    /// <summary>
    /// BeginUpdate suspends ListView repainting, so a matching EndUpdate call is needed before the
    /// list redraws.
    /// </summary>
    internal static void PrepareListUpdate<T0>(T0 listView, int key1, int key2)
        where T0 : ListView =>
        listView.BeginUpdate();

    internal static int GetMaxValue<T0>(T0 input, int key1, char key2)
        where T0 : IntegerInput =>
        input.MaxValue;

    #endregion

    #region Nested types

    internal sealed class ElementState
    {
        public OptionChainElement Element;
        public OptionCalc Option2;
        public double MinTick = 0.001;
    }

    /// <summary>
    /// Both legs are created with the row, so CallLeg and PutLeg are non-null until reassigned,
    /// while their Element and Option2 fields start null.
    /// </summary>
    internal sealed class ChainRow
    {
        public ElementState CallLeg = new ElementState();
        public ElementState PutLeg = new ElementState();
    }

    private sealed partial class ChainPricer
    {
        public CtlChainPreview Owner;
        public Underlying Underlying;
        public Func<double, double> PriceFunction;
    }

    #endregion
}
