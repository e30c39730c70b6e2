/*
 * Holds one trade's base and limit values, notes and buy/sell side, and gathers static helpers
 * that each read or set one member of a chart, drawing, Renko, ribbon or writer object. The static
 * constructor registers a resource resolver through EditDataDialog before the type is first used.
 * Three nested classes hold only field references to the controls of a volume-by-price form, an
 * options form and a layout form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using miraFen;
using jallaLix;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ComboItem = DevComponents.Editors.ComboItem;
using StockChartDX;
using StockChartDX.Headers;

namespace App.ChartSettings;

internal sealed class TradeState
{
    public double BaseValue;

    public double LimitValue;

    /// <summary>
    /// Starts as an empty list, so a new instance never has null notes.
    /// </summary>
    public List<string> Notes = new List<string>();

    /// <summary>
    /// Starts at None until a buy or sell side is assigned.
    /// </summary>
    public ExpertAdvisor.BuyOrSell Side = ExpertAdvisor.BuyOrSell.None;

    [SecuritySafeCritical]
    static TradeState()
    {
        // The runtime runs this once per application domain, before the first instance is created
        // or any static member is used. The resolver is therefore registered before any helper
        // below runs.
        EditDataDialog.RegisterResourceResolver();
    }

    [SecuritySafeCritical]
    internal static Graphics GetDrawGraphics<T>(T args, short key, char salt)
        where T : DrawItemEventArgs
    {
        return args.Graphics;
    }

    [SecuritySafeCritical]
    internal static Rectangle GetItemBounds<T>(T args, char key, int salt)
        where T : DrawItemEventArgs
    {
        return args.Bounds;
    }

    [SecuritySafeCritical]
    internal static void SetPercentBoxSize<T>(T parameters, double value, int key, char salt)
        where T : RenkoParameters
    {
        parameters.PercentBoxSize = value;
    }

    [SecuritySafeCritical]
    internal static void ApplySelection<TSelection, THeader>(THeader header, TSelection selection, short key, short salt)
        where TSelection : ChartSelection
        where THeader : CtlHisoricalSeriesHeader
    {
        header.SetSelection(selection);
    }

    [SecuritySafeCritical]
    internal static void LoadDefaultColors(bool isDark, ref Color first, ref Color second, ref Color third, int key, char salt)
    {
        // The three colors are passed by reference, so GetDefaultColors writes its results
        // straight into the caller's variables.
        ChartSignalsStyle.GetDefaultColors(isDark, ref first, ref second, ref third);
    }

    [SecuritySafeCritical]
    internal static AreaDrawingMode GetDrawingMode<T>(T area, short key, int salt)
        where T : ColoredAreaData
    {
        return area.DrawingMode;
    }

    [SecuritySafeCritical]
    internal static object GetControlTag<T>(T control, char key, short salt)
        where T : Control
    {
        return control.Tag;
    }

    [SecuritySafeCritical]
    internal static void WriteFlag<T>(T writer, bool value, char key, char salt)
        where T : BinaryWriter
    {
        // BinaryWriter stores a bool as a single byte.
        writer.Write(value);
    }

    [SecuritySafeCritical]
    internal static void SetRibbonLabels<TLocalization, TText>(TLocalization localization, TText text, int key, short salt)
        where TLocalization : RibbonLocalization
        where TText : class
    {
        // The label is chosen by key and salt. For example, key 5 and salt 2 give 5 ^ 2 = 7, then
        // 7 - 7 = 0, which sets QatAddItemText. Any pair whose XOR is not 7 sets
        // QatCustomizeMenuLabel.
        if ((salt ^ key) - 7 == 0)
        {
            // If text is not a string, the "as" cast yields null, and null is assigned.
            localization.QatAddItemText = text as string;
        }
        else
        {
            localization.QatCustomizeMenuLabel = text as string;
        }
    }

    /// <summary>
    /// Holds a VolumeByPriceParameters object together with the controls of its form, so both can
    /// be passed around as one object.
    /// </summary>
    internal sealed class VolumeByPriceFormControls
    {
        internal VolumeByPriceParameters VolumeParameters;

        internal IContainer Components;

        internal beeTableLayoutPanel LayoutPanel;

        internal Label TitleLabel;

        internal Label ValueLabel;

        internal ComboBoxEx SymbolComboBox;

        internal ComboBoxEx PeriodComboBox;

        internal ColorPickerButton ColorButton;
    }

    internal sealed class OptionsFormControls
    {
        /// <summary>
        /// Holds a handler so that code with access to this object can attach it to these controls.
        /// </summary>
        internal EventHandler ChangedHandler;

        internal IContainer Components;

        internal beeTableLayoutPanel LayoutPanel;

        internal Label FirstLabel;

        internal Label SecondLabel;

        internal PanelEx ContentPanel;

        internal ComboBoxEx OptionComboBox;

        internal ComboItem FirstItem;

        internal ComboItem SecondItem;

        internal ComboItem ThirdItem;
    }

    internal sealed class LayoutFormControls
    {
        internal IContainer Components;

        internal beeTableLayoutPanel LayoutPanel;
    }
}
