/*
 * Holds the state of one chart object (enabled, visible, locked, selected, dirty and default
 * flags, a type, two GUID strings and a label) beside static helpers that each read or set one
 * property on a control, chart, gauge label or settings object. The helpers with a key and a
 * selector choose which property to set from the XOR of those two integers minus a fixed base. Two
 * nested types hold an order-quantity form reference and the controls of one labelled
 * numeric-input panel.
 */
namespace App.Charting;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Instrumentation;
using StockChartDX;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using unvell.D2DLib;
using calneVo;
using DataFeed;
using beeUI;

internal sealed class ObjectSettings
{
    public bool isEnabledFlag;
    public bool isVisibleFlag;
    public ObjectType objectType = ObjectType.ChartObject;
    /// <summary>
    /// Each instance gets a newly generated GUID string here, and guidText below is generated
    /// separately, so the two values differ.
    /// </summary>
    public string objectKey = Guid.NewGuid().ToString();
    public bool isLocked;
    public string guidText = Guid.NewGuid().ToString();
    public string label = string.Empty;
    public bool isSelected;
    public bool isDirty;
    public bool isDefault;

    /// <summary>
    /// The name goes through object to string, so a T0 that is not a string throws
    /// InvalidCastException at run time.
    /// </summary>
    internal static void SetControlName<T0, T1>(T1 control, T0 name, short keyA, int keyB)
        where T0 : class
        where T1 : Control => control.Name = (string)(object)name;

    internal static ColorEx GetBorderColor<T0>(T0 style, int keyA, int keyB) where T0 : ItemStyle => style.BorderColor;

    /// <summary>
    /// Enum.GetValues throws ArgumentException when the given type is not an enum.
    /// </summary>
    internal static Array GetEnumValues<T0>(T0 type, int keyA, char keyB) where T0 : Type => Enum.GetValues(type);

    internal static void ApplyDisplayFormat<T0>(T0 input, char keyA, char keyB) where T0 : beeDoubleInput => input.SetDisplayFormat();

    internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, int key, short selector) where T0 : GridPanel
    {
        // Example: key 3 and selector 105 give 3 ^ 105 = 106, which is case 0, so row-header
        // resizing is set. Results of 107 and 108 set row resizing and the dirty marker. Any other
        // result leaves the panel unchanged.
        switch ((key ^ selector) - 106)
        {
            case 0:
                panel.AllowRowHeaderResize = value;
                break;
            case 1:
                panel.AllowRowResize = value;
                break;
            case 2:
                panel.ShowRowDirtyMarker = value;
                break;
        }
    }

    internal static void SetUpColor<T0>(T0 parameters, D2DColor upColor, int keyA, char keyB) where T0 : HeikinAshiParameters => parameters.UpColor = upColor;

    internal static void SetOrdersSymbol<T0, T1>(T0 template, T1 symbol, int keyA, short keyB)
        where T0 : miraFen.ChartTemplate
        where T1 : SymbolSelection => template.OrdersSymbol = symbol;

    internal static int GetObjectStartRecord2<T0, T1>(T1 chart, T0 name, short keyA, int keyB)
        where T0 : class
        where T1 : StockChartControl => chart.GetDrawingObjectData((string)(object)name)?.X1 ?? -1; // GetObjectStartRecord: an object's start record is its drawing data's X1 (-1 when there is none)

    internal static void SetVersion<T0, T1>(T1 chart, T0 version, int keyA, int keyB)
        where T0 : class
        where T1 : StockChartControl => chart.Version = (string)(object)version;

    internal static double RoundToTick(double value, double tick, char keyA, char keyB) => value.RoundTick(tick);

    internal static void SetLabelText<T0, T1>(T0 label, T1 text, int keyA, int keyB)
        where T0 : GaugeCustomLabel
        where T1 : class => label.Text = (string)(object)text;

    internal static void ApplyStrategyLimits<T0>(T0 settings, int value, short key, char selector) where T0 : StrategySettings
    {
        // Same scheme with base 101: an XOR result of 101 sets the pyramiding limit and 102 sets
        // the slippage ticks; any other value changes nothing.
        switch ((selector ^ key) - 101)
        {
            case 0:
                settings.MaxPyramidingContracts = value;
                break;
            case 1:
                settings.SlippageTicks = value;
                break;
        }
    }

    internal static void ApplyDateTimeOptions<T0>(T0 input, bool value, int key, short selector) where T0 : DateTimeInput
    {
        // With base 106, an XOR result of 106 sets whether the popup calendar is open and 107 sets
        // the up-down spinner; other results are ignored.
        switch ((selector ^ key) - 106)
        {
            case 0:
                input.IsPopupCalendarOpen = value;
                break;
            case 1:
                input.ShowUpDown = value;
                break;
        }
    }

    internal sealed class OrderQuantityHolder
    {
        /// <summary>
        /// Starts null until a form is assigned.
        /// </summary>
        internal DataFeed.ChartSources.FrmChartOrderQuantity OrderQuantityForm;
    }

    /// <summary>
    /// LayoutKind.Auto lets the runtime reorder these fields, so the struct cannot be marshalled to
    /// unmanaged code.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ControlGroup
    {
        internal PanelEx Container;
        internal System.Windows.Forms.Label TitleLabel;
        internal System.Windows.Forms.Label ValueLabel;
        internal System.Windows.Forms.Label MinimumLabel;
        internal System.Windows.Forms.Label MaximumLabel;
        internal System.Windows.Forms.Label StepLabel;
        internal System.Windows.Forms.Label UnitLabel;
        internal IntegerInput IntegerBox;
        internal ColorPickerButton ForeColorButton;
        internal ComboBoxEx StyleCombo;
        internal ColorPickerButton BackColorButton;
    }
}
