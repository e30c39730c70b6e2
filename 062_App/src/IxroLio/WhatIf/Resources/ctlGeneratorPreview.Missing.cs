// Not in the source: the wrappers the forward curve editor (App.ForwardCurves.ControlHelpers) calls on this
// resource class, which is not in the source; the trailing key arguments are obfuscation and are ignored. Its string
// table is not in the source: DecodeString gives "". The colours ႷႠ picks by key are in no file, so it gives none
// (Color.Empty: the control's default colour); SetContainerOption's key-picked option is in no file and it sets none.
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.WhatIf.Resources
{
    internal static partial class ctlGeneratorPreview
    {
        internal static string DecodeString(int id, object assembly, int key1, object key2) => "";

        internal static Color ႷႠ(int key1, char key2) => Color.Empty;

        // The column of a cell (its Tag holds the column's GenericColumnTag).
        internal static GridColumn GetGridColumn<T0>(T0 cell, char key1, char key2) where T0 : GridCell => cell.GridColumn;

        internal static MetroColorGeneratorParameters GetMetroColorGeneratorParameters(int key1, char key2) => StyleManager.MetroColorGeneratorParameters;

        internal static void SetGridExpandButtonType<T0>(T0 grid, ExpandButtonType type, char key1, char key2) where T0 : SuperGridControl => grid.PrimaryGrid.ExpandButtonType = type;

        internal static void SetGridString<T0, T1>(T1 grid, T0 text, char key1, int key2) where T0 : class where T1 : SuperGridControl => grid.Text = (string)(object)text;

        internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType type, char key1, char key2) where T0 : GridPanel => panel.ExpandButtonType = type;

        internal static void SetContainerOption<T0>(T0 container, bool value, int key1, int key2) where T0 : GridContainer { }
    }
}
