/*
 * Fills a SuperGrid combo-box cell editor with items and preselects the one that matches a key,
 * cancelling the edit when anything it needs is missing. Both entry points follow the same steps.
 * They check the shared connection, the event and its cell, then pass the font of the cell's
 * default visual style to LoadComboItems2. The returned items are copied into the editor, the
 * matching index is selected and the style's colours are applied. InitComboCellEditor takes its
 * key from the cell value, while InitComboCellEditorStyled takes it from a record's MarketId.
 */
using SymbolManager2.Connectors;
using SymbolManager2.Forms;
using SymbolManager2.Resources;
using SymbolManager2.Resources.Forms;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Controls;
using beeUI;
using System.Data.Common;
using SymbolManager2.MDI;
namespace App.Forms
{
    static partial class GridComboEditor
    {
        public static void InitComboCellEditor(GridEditEventArgs m, GridCell cell)
        {
            IGridCellEditControl editController;
            // Cancel starts true, so every early return below leaves the edit cancelled; only the
            // last line of the method clears it.
            m.Cancel = true;

            // The editor is filled only while the shared second connection exists and is open.
            if (ConnectionHolder.Connection2 == null)
                return;

            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            if (m == null)
                return;

            if (m.GridCell == null)
                return;

            if (OrderEntryForm.GetRowOfCell(m.GridCell, 'ϐ', 947) == null)
                return;

            if (m.GridCell.GridColumn == null)
                return;

            if (m.GridPanel == null)
                return;

            if (m.EditControl == null)
                return;

            if (cell == null)
                return;

            // The assignment and test happen together: the edit control must be a
            // GridComboBoxExEditControl or the edit stays cancelled.
            if ((editController = m.EditControl as GridComboBoxExEditControl) == null)
                return;

            object visualStyle = DataFeedWizardForm.GetCellVisualStyle(m.GridCell, StyleType.Default, 'ϵ', 1018);

            Font estimatedFont = null;

            // The font stays null when the default style is not a CellVisualStyle, and
            // LoadComboItems2 receives that null.
            if (visualStyle is CellVisualStyle)
                estimatedFont = (visualStyle as CellVisualStyle).Font;

            var objDest = LoadComboItems2(estimatedFont);

            if (objDest == null)
                return;

            if (objDest.ComboItems == null)
                return;

            int AccountId;

            try
            {
                // The unboxing cast throws when the cell value is null or not a boxed int (a long
                // or a DBNull, for example), and the catch then gives up.
                AccountId = (int)cell.Value;
            }
            catch
            {
                //impostazione dell'evento da rilanciare
                m.Cancel = true;
                return;
            }

            int indiceGriglia = 0;
            int indiceSelezionato = -1;

            (editController as GridComboBoxExEditControl).Items.Clear();
            (editController as GridComboBoxExEditControl).StretchBehavior = StretchBehavior.Both;

            // Items are added in the order LoadComboItems2 returns them, so the running counter
            // equals each item's index in the editor.
            foreach (var accountId in objDest.ComboItems)
            {
                int itemAccountId = int.MinValue;

                try
                {
                    itemAccountId = (int)(accountId as ComboItem).Value;
                }
                catch
                {
                    // An item whose value is not a boxed int gets the sentinel int.MinValue; it is
                    // still added but only matches a key that is itself int.MinValue.
                    itemAccountId = int.MinValue;
                }

                // Later matches overwrite earlier ones. With item values 5, 7, 5 and key 5, the
                // selected index ends as 2.
                if (itemAccountId == AccountId)
                    indiceSelezionato = indiceGriglia;

                (editController as GridComboBoxExEditControl).Items.Add(accountId as ComboItem);

                indiceGriglia++;
            }

            // When no item matches, SelectedIndex is not set here.
            if (indiceSelezionato >= 0)
                (editController as GridComboBoxExEditControl).SelectedIndex = indiceSelezionato;

            if (visualStyle is CellVisualStyle)
            {
                // Only the back colour is guarded against a missing background; the fore colour is
                // copied from TextColor unconditionally.
                if (((CellVisualStyle)visualStyle).Background != null)
                    (editController as GridComboBoxExEditControl).BackColor = ((CellVisualStyle)visualStyle).Background.Color1;

                (editController as GridComboBoxExEditControl).ForeColor = (visualStyle as CellVisualStyle).TextColor;
            }

            (editController as GridComboBoxExEditControl).DropDownWidth = (objDest as GridComboEditor.ComboColumnState).ItemIndex;

            //per evitare che venga riemesso l'evento
            m.Cancel = false;
        }

        /// <summary>
        /// Works like InitComboCellEditor, but the key comes from the record instead of the cell
        /// value, so no cast can fail and no try block guards it.
        /// </summary>
        public static void InitComboCellEditorStyled(GridEditEventArgs m, DividendWriter.SecurityRecord record)
        {
            DevComponents.DotNetBar.Controls.ComboBoxEx editController;
            m.Cancel = true;

            if (ConnectionHolder.Connection2 == null)
                return;

            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            if (m == null)
                return;

            if (m.GridCell == null)
                return;

            if (OrderEntryForm.GetRowOfCell(m.GridCell, 'ȸ', 603) == null)
                return;

            if (m.GridCell.GridColumn == null)
                return;

            if (m.GridPanel == null)
                return;

            if (m.EditControl == null)
                return;

            if (record == null)
                return;

            // The is test on the as result only fails when the cast gave null.
            if (!((editController = m.EditControl as GridComboBoxExEditControl) is GridComboBoxExEditControl))
                return;

            object visualStyle = DataFeedWizardForm.GetCellVisualStyle(m.GridCell, StyleType.Default, 'ϔ', 987);

            Font forniteCaratteria = null;

            if (visualStyle is CellVisualStyle)
                forniteCaratteria = (visualStyle as CellVisualStyle).Font;

            var oggettoDestinazione = LoadComboItems2(forniteCaratteria);

            if (oggettoDestinazione == null)
                return;

            if (oggettoDestinazione.ComboItems == null)
                return;

            // MarketId is compared against each item value, which is unboxed to int the same way
            // as in the first method.
            int numeroSelezionato = record.MarketId;

            (editController as GridComboBoxExEditControl).Items.Clear();
            (editController as GridComboBoxExEditControl).StretchBehavior = StretchBehavior.Both;

            int indiceGriglia = 0;
            int indiceSelezionato = -1;

            // Non-int item values fall back to int.MinValue, and the last match wins, as in the
            // first method.
            foreach (var feeId in oggettoDestinazione.ComboItems)
            {
                int itemFeeId = int.MinValue;

                try
                {
                    itemFeeId = (int)((ComboItem)feeId).Value;
                }
                catch
                {
                    itemFeeId = int.MinValue;
                }

                if (itemFeeId == numeroSelezionato)
                    indiceSelezionato = indiceGriglia;

                (editController as GridComboBoxExEditControl).Items.Add(feeId as ComboItem);

                indiceGriglia++;
            }

            // The selection is skipped when nothing matched, leaving the freshly cleared list
            // without a chosen item from this loop.
            if (indiceSelezionato >= 0)
                (editController as GridComboBoxExEditControl).SelectedIndex = indiceSelezionato;

            if (visualStyle is CellVisualStyle)
            {
                if (((CellVisualStyle)visualStyle).Background != null)
                    (editController as GridComboBoxExEditControl).BackColor = ((CellVisualStyle)visualStyle).Background.Color1;

                (editController as GridComboBoxExEditControl).ForeColor = (visualStyle as CellVisualStyle).TextColor;
            }

            (editController as GridComboBoxExEditControl).DropDownWidth = (oggettoDestinazione as GridComboEditor.ComboColumnState).ItemIndex;

            //per evitare che venga riemesso l'evento
            m.Cancel = false;
        }
    }
}
