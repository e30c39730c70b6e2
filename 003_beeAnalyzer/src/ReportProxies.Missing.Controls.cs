// Proxies of the report classes that their calls pin (the obfuscator's initializer that
// the static constructors call, the trade's number, a control's location, size, dock, name, child controls and click
// handler, a designer's SuspendLayout, a tab item's panel, colour and GlobalItem flag, a panel's style and a colour's
// scheme part, a tab strip's item removal, a file dialog's initial folder, a control's tab index, a button's image
// position, a label's text, a grid column's header, name, width, editor, auto-size mode and cell styles, a cell style's
// alignment, a grid's primary panel, the end of an annotation's placement, an axis's scale view, a style's border
// pattern and corner type, a text lowered into a column name, a tab control's control box, an item's name, a grid row's
// index, a path joined (TagPerCell.Combine: BackTestReport_ChartDotNet.cs builds the checked icon's file with it and the unchecked one with Path.Combine, the same step), Tools' axis and title colouring under the names Tools.ChartSettings.cs calls them; ႼႠ.Ⴜ is key-switched and no call pins a key, so it does nothing) and the holder of BackTestReport_AGGREGATE_Monthly's controls (Ⴗ),
// its members typed by the accessors that wrap them; and the string decoders under the plain names some pieces call
// them (same keys; their tables are not in the source, so they return no text). The trailing char/int arguments are
// obfuscation.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
    public partial class BackTestReport_Annual
    {
        // The obfuscator's initializer, called by the static constructors of the report classes: it prepares the
        // decoder table, which is not in the source.
        internal static void Ⴀ()
        {
        }
    }

    public partial class BackTestReport_Summary
    {
        // the decoder ႳႷ under the name some pieces call it
        internal static string GetString(int key1, uint key2, long key3) => ႳႷ(key1, key2, key3);
    }

    public partial class BackTestReport_AGGREGATE_Weekly
    {
        // the decoder ႣႣ under the name some pieces call it
        internal static string DecodeString(int key1, object key2, int key3, int key4) => ႣႣ(key1, key2, key3, key4);
    }

    public partial class BackTestReportBase_Aggregate
    {
        // the decoder Ⴓ under the name some pieces call it
        internal static string DecodeString(object key1, int key2, int key3) => Ⴓ(key1, key2, key3);
    }

    public partial class Informative
    {
        // the decoder Ⴈ under the name some pieces call it
        internal static string DecodeString(int key1, int key2, object key3) => Ⴈ(key1, key2, key3);
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        // the monthly report's grids, labels, tab panels and layout tables
        internal ControlsHolder Ⴗ = new ControlsHolder();

        internal class ControlsHolder
        {
            internal MyNRichTextLabel Ⴗ;
            internal MySuperGrid Ⴓ;
            internal MySuperGrid Ⴅ;
            internal SuperTabControl Ⴐ;
            internal SuperTabControlPanel Ⴃ;
            internal SuperTabControlPanel Ⴈ;
            internal beeUI.beeTableLayoutPanel Ⴄ;
            internal beeUI.beeTableLayoutPanel Ⴍ;
        }
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        // Sets the folder a file dialog opens in (callers pass the default image and template folders).
        internal static void ႰႨ<T0, T1>(T0 dialog, T1 folder, int a, int b) where T0 : FileDialog where T1 : class
        {
            dialog.InitialDirectory = folder as string;
        }
    }

    public partial class MyNTreeNode_AGGREGATE
    {
        // Adds a click handler to a control (the reports' buttons and the reports themselves).
        internal static void Ⴈ<T0, T1>(T1 control, T0 handler, char a, int b) where T0 : Delegate where T1 : Control
        {
            control.Click += (EventHandler)(object)handler;
        }
    }

    public partial class MyNTreeNode_Signal
    {
        // Suspends a control's layout (the designers call it on each container before they set it up).
        internal static void SuspendLayout<T0>(T0 control, int a, char b) where T0 : Control
        {
            control.SuspendLayout();
        }
    }

    public partial class MyCommand
    {
        // Names a control (the designers call it once per control, with its name).
        internal static void SetName<T0, T1>(T0 control, T1 name, int a, int b) where T0 : Control where T1 : class
        {
            control.Name = name as string;
        }
    }
    public partial class MyPropertygridFormAdvanced
    {
        // Sets a control's size (the designers pass the size they give it).
        internal static void SetSize<T0>(T0 control, Size size, char a, char b) where T0 : Control
        {
            control.Size = size;
        }

        // Removes an item from a tab strip's items (the monthly report removes its grid tab before disposing it).
        internal static void Remove<T0, T1>(T0 items, T1 item, int a, int b) where T0 : SubItemsCollection where T1 : BaseItem
        {
            items.Remove(item);
        }
    }

    public partial class BackTestReportBase
    {
        // Docks a control (the designers pass DockStyle.Fill).
        internal static void SetDock<T0>(T0 control, DockStyle dock, char a, int b) where T0 : Control
        {
            control.Dock = dock;
        }
    }

    public partial class MyNRichTextLabel
    {
        // A control's child controls (the designers add to them; the window reads its ribbon panels from them).
        internal static Control.ControlCollection GetControls<T0>(T0 control, int a, char b) where T0 : Control
        {
            return control.Controls;
        }
    }

    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        public partial class TagPerInterval
        {
            // Sets a tab item's predefined colour (the designers pass an eTabItemColor).
            internal static void SetPredefinedColor<T0>(T0 item, eTabItemColor color, int a, char b) where T0 : SuperTabItem
            {
                item.PredefinedColor = color;
            }
        }
    }

    public partial class MyCommand
    {
        // Attaches a tab's panel to its tab item (the designers pass the item and its panel).
        internal static void SetAttachedControl<T0, T1>(T0 item, T1 panel, int a, int b) where T0 : SuperTabItem where T1 : Control
        {
            item.AttachedControl = panel;
        }
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        internal sealed partial class ႣႷႨႨ
        {
            // A panel's style (the designers then set its colours' scheme parts).
            internal static ItemStyle GetStyle<T0>(T0 panel, int a, int b) where T0 : PanelEx
            {
                return panel.Style;
            }
        }
    }
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        public partial class TagPerInterval
        {
            // Sets a control's tab index (the designers pass its index).
            internal static void SetTabIndex<T0>(T0 control, int index, int a, int b) where T0 : Control
            {
                control.TabIndex = index;
            }
        }
    }

    public partial class BackTestReport_OrdersStats
    {
        // Sets a button's image position (the menus pass eImagePosition.Top).
        internal static void SetImagePosition<T0>(T0 button, eImagePosition position, int a, char b) where T0 : ButtonItem
        {
            button.ImagePosition = position;
        }

        // Sets the editor type of a grid column (the grids pass the cell editor's type).
        internal static void SetEditorType<T0, T1>(T0 column, T1 editorType, char a, int b) where T0 : GridColumn where T1 : Type
        {
            column.EditorType = editorType;
        }
    }

    public partial class FORM_AggregateChart_GANTT_Settings
    {
        // Sets a control's back colour: the designers call it first for each tab label, where the designer's
        // alphabetical order puts BackColor (the label's Text is set further down), and pass it a colour
        // (AggregateComparisonColumns.Ⴄ, MyApplication.FromArgb(45, 45, 48, ...)).
        internal static void SetBackColor<T0>(T0 control, Color color, int a, char b) where T0 : Control
        {
            control.BackColor = color;
        }
    }

    public partial class MyNTreeNode_RootAggregate
    {
        // Sets a grid column's header text.
        internal static void SetHeaderText<T0, T1>(T0 column, T1 text, char a, int b) where T0 : GridColumn where T1 : class
        {
            column.HeaderText = text as string;
        }
    }

    public partial class BackTestReport_ChartDotNet
    {
        // Names a grid column (the grids pass the header text lowered: their cells are found by that name).
        internal static void SetName<T0, T1>(T1 column, T0 name, int a, char b) where T0 : class where T1 : GridColumn
        {
            column.Name = name as string;
        }

        internal static partial class ႣႷႨႥ
        {
            // Ends the placement of the annotation just added (the reports then remove it if one is left over).
            internal static void EndPlacement<T0>(T0 annotation, int a, char b) where T0 : Annotation
            {
                annotation.EndPlacement();
            }
        }
    }

    public partial class MyChart
    {
        // Sets a grid column's width.
        internal static void SetWidth<T0>(T0 column, int width, char a, int b) where T0 : GridColumn
        {
            column.Width = width;
        }

        // Suspends a control's layout (the reports call it right after InitializeComponent, as their plain twins call
        // SuspendLayout there).
        internal static void Ⴄ<T0>(T0 control, char a, int b) where T0 : Control
        {
            control.SuspendLayout();
        }
    }

    public partial class BackTestReport_Aggregate_Summary
    {
        // Sets a grid column's auto-size mode.
        internal static void ႷႰ<T0>(T0 column, ColumnAutoSizeMode mode, char a, int b) where T0 : GridColumn
        {
            column.AutoSizeMode = mode;
        }
    }

    public partial class Tools
    {
        // A grid column's cell styles.
        internal static CellVisualStyles GetCellStyles<T0>(T0 column, char a, char b) where T0 : GridColumn
        {
            return column.CellStyles;
        }
    }

    public partial class BackTestReport_Time
    {
        // Sets a cell style's alignment.
        internal static void ႤႳ<T0>(T0 style, Alignment alignment, char a, char b) where T0 : CellVisualStyle
        {
            style.Alignment = alignment;
        }
    }

    public partial class BackTestReport_Monthly
    {
        internal static partial class ႣႷႨႳ
        {
            // A grid's primary panel (the reports set up its columns and rows).
            internal static GridPanel GetPrimaryGrid<T0>(T0 grid, int a, int b) where T0 : SuperGridControl
            {
                return grid.PrimaryGrid;
            }
        }
    }
    public partial class BackTestReport_Aggregate_Summary
    {
        // Sets a style's corner type (the designers pass eCornerType.Square).
        internal static void SetCornerType<T0>(T0 style, eCornerType corner, int a, int b) where T0 : ElementStyle
        {
            style.CornerType = corner;
        }
    }

    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        // A text lowered (the grids name their columns so; their cells are looked up by the lowered header).
        internal static string ႤႷ<T0>(T0 text, int a, char b) where T0 : class
        {
            return (text as string)?.ToLower();
        }
    }

    public partial class BackTestReport_Trades
    {
        // A tab control's control box (the designers name it and its boxes).
        internal static SuperTabControlBox GetControlBox<T0>(T0 tabs, int a, int b) where T0 : SuperTabControl
        {
            return tabs.ControlBox;
        }
    }

    public partial class BackTestReport_ChartDotNet
    {
        internal static partial class ႣႷႨႥ
        {
            // Names an item (the designers name the control boxes' items).
            internal static void SetName<T0, T1>(T0 item, T1 name, int a, int b) where T0 : BaseItem where T1 : class
            {
                item.Name = name as string;
            }
        }
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        internal sealed partial class ႣႷႨႨ
        {
            // A grid row's index (the grids read the data row of the clicked row by it).
            internal static int GetIndex<T0>(T0 row, int a, char b) where T0 : GridContainer
            {
                return row.Index;
            }
        }
    }
    public partial class Tools
    {
        // ApplyAxisColors (Tools.Formatting.cs) under the name Tools.ChartSettings.cs calls it (its twins Tools.AggregateColors.cs/Tools.ChartStyle.cs call
        // ApplyAxisColors at the same step with the same arguments).
        internal static void Ⴐ(System.Windows.Forms.DataVisualization.Charting.Axis axis, Color fore, Color textfore)
        {
            ApplyAxisColors(axis, fore, textfore);
        }

        // ApplyTitleColors (Tools.Formatting.cs) under the name Tools.ChartSettings.cs calls it (as its twin Tools.AggregateColors.cs does).
        internal static void Ⴜ(Chart chart, Color color)
        {
            ApplyTitleColors(chart, color);
        }
    }
    public partial class BackTestReport_Trades
    {
        public partial class TagPerCell
        {
            // Joins a folder and a file name (the reports build their legend icons' files with it).
            internal static string Combine<T0, T1>(T0 folder, T1 name, char a, int b) where T0 : class where T1 : class
            {
                return System.IO.Path.Combine(folder as string, name as string);
            }
        }
    }
}

namespace beeAnalyzer.My
{
    internal partial class MyComputer
    {
        // Sets a control's location (the designers pass the point where they place it).
        internal static void SetLocation<T0>(T0 control, Point location, int a, char b) where T0 : Control
        {
            control.Location = location;
        }

        // An axis's scale view (the reports then set its zoom).
        internal static AxisScaleView GetScaleView<T0>(T0 axis, char a, int b) where T0 : Axis
        {
            return axis.ScaleView;
        }
    }
}

namespace ႷႷ
{
    internal sealed partial class ႼႭ
    {
        // Docks a tab's panel (the designers pass DockStyle.Fill).
        internal static void SetDock<T0>(T0 panel, DockStyle dock, int a, int b) where T0 : SuperTabControlPanel
        {
            panel.Dock = dock;
        }
    }

    internal sealed partial class ႼႷ
    {
        // Sets the scheme part a colour takes (the designers pass an eColorSchemePart).
        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int a, int b) where T0 : ColorEx
        {
            color.ColorSchemePart = part;
        }
    }

    internal sealed partial class ChartSettingsApplier
    {
        // Sets an item's GlobalItem flag (the designers set it false on each tab item).
        internal static void SetGlobalItem<T0>(T0 item, bool value, int a, int b) where T0 : BaseItem
        {
            item.GlobalItem = value;
        }
    }

    internal sealed partial class ႼႠ
    {
        // Key-switched (the two calls pass keys 63 and 64 on a grid panel with true); no call pins what either key
        // sets, so it does nothing.
        internal static void Ⴜ<T0>(T0 panel, bool value, char a, char b) where T0 : GridPanel
        {
        }

        // A style's border pattern (the grids then clear its lines).
        internal static BorderPattern GetBorderPattern<T0>(T0 style, char a, int b) where T0 : VisualStyle
        {
            return style.BorderPattern;
        }

        // The trade's number (the chart points' labels show it as text).
        internal static int GetTradeNum<T0>(T0 trade, int a, int b) where T0 : Trade
        {
            return trade.TradeNum;
        }
    }
}
