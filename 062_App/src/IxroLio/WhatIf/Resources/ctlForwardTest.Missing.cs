// Not in the source: the forward curve editor's state holder (App.ForwardCurves.ControlHelpers keeps its
// strategy, spot price, window handle, two of its period menu items, components and selected cell here); in no file,
// typed by its callers.
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace IxroLio.WhatIf.Resources
{
    internal static partial class ctlForwardTest
    {
        internal sealed class ForwardTestOptions
        {
            public StrategyContext Context;
            public double SpotPrice;
            // The editor's own window: it posts itself WM_USER + 1 to regenerate the curve.
            public HandleRef Handle;
            public IContainer Components;
            // The 15- and 10-minute period items (the fourth and fifth of the context menu).
            public ToolStripMenuItem FourthMenuItem;
            public ToolStripMenuItem FifthMenuItem;
            public GridCell SelectedCell;
            // A segment whose start and end prices differ by less than this is shown as flat (0.01, the example the cell style gives).
            public double FlatTolerance = 0.01;
        }
    }
}

namespace IxroLio.WhatIf.Resources
{
    // The wrappers the forward curve editor calls (trailing key arguments are obfuscation and are ignored).
    internal static partial class ctlForwardTest
    {
        // The element's Tag (a row's segment, a column's GenericColumnTag).
        internal static object GetTag<T0>(T0 element, int key1, int key2) where T0 : GridElement => element.Tag;

        // The theme's canvas colour, and a colour's brightness on a 0-255 scale.
        internal static System.Drawing.Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key1, char key2) => parameters.CanvasColor;

        internal static int ႰႤ(System.Drawing.Color color, int key1, int key2) => (int)(color.GetBrightness() * 255);

        internal static GridTextRow GetTitleRow<T0>(T0 panel, int key1, char key2) where T0 : GridPanel => panel.Title;

        internal static GridTextRow GetHeaderRow<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.Header;

        internal static void SetHeaderRowHeight<T0>(T0 header, int height, char key1, int key2) where T0 : GridColumnHeader => header.RowHeight = height;

        // The text a panel shows when it has no rows.
        internal static void SetPanelText<T0, T1>(T0 panel, T1 text, char key1, int key2) where T0 : GridPanel where T1 : class => panel.NoRowsText = (string)(object)text;

        internal static void SetGridPanelText<T0>(T0 panel, string text, char key1, int key2) where T0 : GridPanel => panel.NoRowsText = text;
    }
}
