using System;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The security row fill GridPartControl.ColumnPanelColumns's FormatRow calls, which no
    // file holds (027's Security.UpdateGridRow, which takes the same row, security, date and font).
    internal partial class Simulation
    {
        internal static void UpdateGridRow<T0, T1, T2>(T0 row, T2 security, DateTime date, T1 font, int key1, char key2) where T0 : GridRow where T1 : class where T2 : Security => Security.UpdateGridRow(row, security, date, font as Font);
    }
}
