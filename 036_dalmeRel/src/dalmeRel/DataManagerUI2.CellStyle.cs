/*
 * Customizes the symbol grid by colouring each cell from the row's RowTag for the scripted
 * indicator tied to the cell's column, with one colour pair for selected style states and another
 * for the rest. Delete or Backspace, when no cell editor is open, is passed to
 * ApplyToGridRows(true). Both handlers return early on missing event data, so untagged rows or
 * columns keep the grid's default look.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using beeBook;
using beeCorrelation;
using lorreRia;
using beeHistoricalData;
using zalneBex;
using beeSettings;
using veltaNix;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        private void ApplyCellStyle(object e, GridGetCellStyleEventArgs m)
        {
            // Any missing piece of the event means no override, and the grid keeps its own style.
            if (m == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null ||
                m.Style == null)
                return;
            RowTag rowTag = m.GridCell.GridRow.Tag as RowTag;
            if (rowTag == null)
                return;
            // The column tag pairs the indicator with an int; that int and the indicator's ID
            // together select the style entry in the row tag.
            Tuple<DataManagerScriptedIndicator, int> indicator =
                m.GridCell.GridColumn.Tag as Tuple<DataManagerScriptedIndicator, int>;
            if (indicator == null || indicator.Item1 == null)
                return;
            Tuple<Color, Color, Color, Color> styles =
                rowTag.GetIndicatorStyle(indicator.Item1.ID, indicator.Item2);
            if (styles == null)
                return;
            // When all four colours match, the indicator set no distinct styling, so nothing is
            // changed.
            if (styles.Item1.ToArgb() == styles.Item2.ToArgb() &&
                styles.Item1.ToArgb() == styles.Item3.ToArgb() &&
                styles.Item1.ToArgb() == styles.Item4.ToArgb())
                return;
            Color? defaultBack = symbolGrid.DefaultVisualStyles?.CellStyles?.Default?.Background?.Color1;
            int defaultBackArgb = (defaultBack ?? Color.Empty).ToArgb();
            // Which source supplies the default text colour depends on whether maxRows exceeds
            // 127.
            int defaultTextArgb = (maxRows > 127
                ? global::Support.SettingsForm.PickColor(291, 'ś')
                : dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('*', 60)).ToArgb();
            switch (m.StyleType)
            {
                case StyleType.Default:
                case StyleType.MouseOver:
                case StyleType.ReadOnly:
                case StyleType.ReadOnlyMouseOver:
                    // Item1 and Item2 are the background and text for unselected states. A colour
                    // is applied only if it is not fully transparent, not empty and differs from
                    // the grid default, so an entry that equals the default never overrides it.
                    if (styles.Item1.A != 0 && styles.Item1.ToArgb() != defaultBackArgb && !styles.Item1.IsEmpty)
                    {
                        m.Style.Background.Color1 = styles.Item1;
                        m.Style.Background.Color2 = styles.Item1;
                    }
                    if (styles.Item2.A != 0 && styles.Item2.ToArgb() != defaultTextArgb && !styles.Item2.IsEmpty)
                        m.Style.TextColor = styles.Item2;
                    break;
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    if (styles.Item3.A != 0 && styles.Item3.ToArgb() != defaultBackArgb && !styles.Item3.IsEmpty)
                    {
                        m.Style.Background.Color1 = styles.Item3;
                        m.Style.Background.Color2 = styles.Item3;
                        // Text first takes InverseBW of the selected background, and a usable
                        // Item4 then replaces it.
                        m.Style.TextColor = styles.Item3.InverseBW();
                    }
                    if (styles.Item4.A != 0 && styles.Item4.ToArgb() != defaultTextArgb && !styles.Item4.IsEmpty)
                        m.Style.TextColor = styles.Item4;
                    break;
            }
        }

        private void HandleKeyDown(object e, KeyEventArgs m)
        {
            if (m == null)
                return;
            // While a cell editor is open, Delete and Backspace must reach the editor, so the key
            // is left unhandled.
            if (symbolGrid.IsEditorActive)
            {
                m.Handled = false;
                return;
            }
            if (m.KeyCode == Keys.Delete || m.KeyCode == Keys.Back)
            {
                // Marking the key handled stops the grid's own processing of it.
                m.Handled = true;
                ApplyToGridRows(true);
            }
        }
    }
}
