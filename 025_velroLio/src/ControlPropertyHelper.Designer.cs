using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

using Nevron.Chart;
using Nevron.Chart.View;
using Nevron.Chart.WinForm;

using beeUI;
using DataFeed;

internal sealed class ControlPropertyHelper
{
    static ControlPropertyHelper()
    {
        velroLio.Dimensions.RegisterResourceResolver();
    }

    internal static void SetFilterImageVisibility<T0>(T0 c, ImageVisibility e, short l, short v)
        where T0 : GridGroupByRow
    {
        if ((v ^ l) == 52)
        {
            c.FilterImageVisibility = e;
        }
    }

    internal static GridCellCollection GetRowCells<T0>(T0 c, int e, char l)
        where T0 : GridRow
    {
        if ((e ^ l) == 93)
        {
            return c.Cells;
        }
        return null;
    }

    internal static GridRow GetCellRow<T0>(T0 c, int e, short l)
        where T0 : GridCell
    {
        if ((e ^ l) == 109)
        {
            return c.GridRow;
        }
        return null;
    }

    internal static void SetColumnAutoSizeMode<T0>(T0 c, ColumnAutoSizeMode e, short l, char v)
        where T0 : GridPanel
    {
        if ((l ^ v) == 63)
        {
            c.ColumnAutoSizeMode = e;
        }
    }

    internal static void SetDefaultRowHeight<T0>(T0 c, int e, short l, int v)
        where T0 : GridPanel
    {
        if ((l ^ v) == 10)
        {
            c.DefaultRowHeight = e;
        }
    }

    internal static void SetRowHeaderWidth<T0>(T0 c, int e, int l, short v)
        where T0 : GridPanel
    {
        if ((l ^ v) == 71)
        {
            c.RowHeaderWidth = e;
        }
    }

    internal static Control.ControlCollection GetChildControls<T0>(T0 c, int e, int l)
        where T0 : Control
    {
        if ((e ^ l) == 48)
        {
            return c.Controls;
        }
        return null;
    }

    internal static void SetShortcut<T0>(T0 c, eShortcut e, char l, char v)
        where T0 : InputButtonSettings
    {
        if ((l ^ v) == 118)
        {
            c.Shortcut = e;
        }
    }

    internal static void SetButtonImage<T0, T1>(T0 c, T1 e, int l, int v)
        where T0 : ButtonX
        where T1 : Image
    {
        if ((v ^ l) == 99)
        {
            c.Image = e;
        }
    }

    internal static void SetElementColorSchemeParts<T0>(T0 c, eColorSchemePart e, char l, int v)
        where T0 : ElementStyle
    {
        int key = v ^ l;
        if (key == 117)
        {
            c.BackColor2SchemePart = e;
        }
        else if (key == 118)
        {
            c.TextColorSchemePart = e;
        }
    }

    internal static NView GetChartView<T0>(T0 c, int e, short l)
        where T0 : NChartControl
    {
        if ((e ^ l) == 63)
        {
            return c.View as NView;
        }
        return null;
    }

    internal static byte GetColorRed(ref Color c, char e, char l)
    {
        if ((e ^ l) == 39)
        {
            return c.R;
        }
        return 30;
    }

    internal static DateTime ConvertFromOADate(double c, short e, short l)
    {
        if ((e ^ l) == 119)
        {
            return DateTime.FromOADate(c);
        }
        return default(DateTime);
    }

    internal static void ClearPanelDeck<T0>(T0 c, char e, char l)
        where T0 : NPanelDeck
    {
        if ((l ^ e) == 10)
        {
            c.Clear();
        }
    }

    internal static void AddMouseMoveHandler<T0, T1>(T0 c, T1 e, short l, int v)
        where T0 : Control
        where T1 : class
    {
        if ((l ^ v) == 52)
        {
            c.MouseMove += e as MouseEventHandler;
        }
    }

    internal static NLegendCollection GetChartLegends<T0>(T0 c, int e, int l)
        where T0 : NChartControl
    {
        if ((e ^ l) == 56)
        {
            return c.Legends;
        }
        return null;
    }

    internal static void SetCustomLabelFitModes<T0>(T0 c, LabelFitMode[] e, int l, int v)
        where T0 : NScaleConfigurator
    {
        if ((v ^ l) == 30)
        {
            c.CustomLabelFitModes = e;
        }
    }

    internal static void SetContentAlignment<T0>(T0 c, ContentAlignment e, char l, int v)
        where T0 : NScaleLabelStyle
    {
        if ((v ^ l) == 104)
        {
            c.ContentAlignment = e;
        }
    }

    internal static int GetSizeWidth(ref Size c, short e, short l)
    {
        if ((e ^ l) == 78)
        {
            return c.Width;
        }
        return 10;
    }

    internal static void SetAxisAnchor<T0, T1>(T1 c, T0 e, short l, short v)
        where T0 : NAxisAnchor
        where T1 : NAxis
    {
        if ((v ^ l) == 97)
        {
            c.Anchor = e;
        }
    }

    internal static void SetGridColumnAutoSizeMode<T0>(T0 c, DataGridViewAutoSizeColumnMode e, int l, int v)
        where T0 : DataGridViewColumn
    {
        if ((v ^ l) == 65)
        {
            c.AutoSizeMode = e;
        }
    }

    internal static AppDomain GetCurrentAppDomain(short c, int e)
    {
        if ((c ^ e) == 106)
        {
            return AppDomain.CurrentDomain;
        }
        return null;
    }

    internal static SuperTabCloseBox GetTabCloseBox<T0>(T0 c, short e, int l)
        where T0 : SuperTabControlBox
    {
        if ((e ^ l) == 120)
        {
            return c.CloseBox as SuperTabCloseBox;
        }
        return null;
    }

    internal static void SetTabItem<T0, T1>(T1 c, T0 e, short l, short v)
        where T0 : SuperTabItem
        where T1 : SuperTabControlPanel
    {
        if ((v ^ l) == 44)
        {
            c.TabItem = e;
        }
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ChartState
    {
        internal NChart Chart;

        internal double MinimumValue;

        internal double MaximumValue;

        internal Dictionary<double, float> ValueMap;

        internal double Scale;

        internal SortedDictionary<DateTime, velroLio.TPOProfitGroupInfo> ProfitGroups;

        internal long Timestamp;

        internal int Index;

        internal List<Tick> Ticks;

        internal object Tag;

        // The series code reads these fields under the names below.
        internal SortedDictionary<DateTime, velroLio.TPOProfitGroupInfo> Groups { get { return ProfitGroups; } set { ProfitGroups = value; } }
        internal SortedDictionary<DateTime, velroLio.TPOProfitGroupInfo> Items { get { return ProfitGroups; } }
        internal Dictionary<double, float> PointsByPosition { get { return ValueMap; } }
        internal double YMin { get { return MinimumValue; } set { MinimumValue = value; } }
        internal double XMin { get { return MaximumValue; } set { MaximumValue = value; } }
        internal double LastPrice { get { return Scale; } set { Scale = value; } }
        internal long TimeFrameTicks { get { return Timestamp; } set { Timestamp = value; } }
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct PanelControls
    {
        internal beeTableLayoutPanel TableLayout;

        internal beeSuperGrid Grid;

        internal Label Label;

        internal CheckBoxX FirstCheckBox;

        internal CheckBoxX SecondCheckBox;

        internal PanelEx Panel;
    }
}
