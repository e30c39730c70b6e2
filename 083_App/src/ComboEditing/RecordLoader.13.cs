/*
 * Two SuperGrid cell-style handlers restyle securities rows from the same data by two routes.
 * ApplyCellStyle reads the expiry and owner from the row's cells and looks up a cached item by the
 * row's integer Tag. ApplyRowStyle reads the same facts from a PurchaseOrder stored in the row
 * Tag. Both leave selected cells untouched and paint alert colours on any column when the expiry
 * test passes. Font and text changes apply only to the NAME column, and each new Font builds on
 * the style already set, so bold, underline and italic stack.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManager2.Resources.Forms;
using System;
using System.Collections.Concurrent;
using System.Drawing;

namespace ComboEditing
{
    internal static partial class RecordLoader
    {



        /// <summary>
        /// Changes e.Style in place and returns nothing. Any missing link from the event to its row
        /// or column ends the call with the style unchanged.
        /// </summary>
        public static void ApplyCellStyle(GridGetCellStyleEventArgs e)
        {
            if (e == null || e.Style == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }
            // Selected and mouse-over-selected states, including read-only ones, return early so
            // the grid's own selection look is kept.
            switch (e.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    return;
            }
            // Stays -1 if the grid is not a beeSuperGrid, because the owner lookup below then
            // never runs.
            int owner = -1;
            beeSuperGrid grid = e.GridCell.SuperGrid as beeSuperGrid;
            if (grid != null)
            {
                object expiryCell = FrmDataLogin.ႭႨ<object, GridRow, beeSuperGrid>(grid, e.GridCell.GridRow, SecuritiesColumns.EXPIRY, 717, 'ʂ');
                if (expiryCell is GridCell && ((GridCell)expiryCell).Value != null)
                {
                    // A non-null cell value that is not a boxed DateTime makes the cast throw, and
                    // it falls back to DateTime.MaxValue.
                    DateTime expiry = DateTime.MaxValue;
                    try
                    {
                        expiry = (DateTime)((GridCell)expiryCell).Value;
                    }
                    catch
                    {
                        expiry = DateTime.MaxValue;
                    }
                    // When the check passes, both gradient colours are set to AlertColor and the
                    // method returns, so no NAME-column font or colour logic runs for that cell.
                    if (SymbolManager2.Resources.Forms.Common.ႤႤ(expiry, PurchaseOrderControl.GetCurrentTime(816, 808), 88, 80))
                    {
                        e.Style.Background.Color1 = RecordLoader.AlertColor;
                        e.Style.Background.Color2 = RecordLoader.AlertColor;
                        FuturesPanel.Ⴈ<VisualStyle>(e.Style, FormCurrencies.ႳႣ(RecordLoader.AlertColor, 'ʀ', 'ˁ'), 'á', 222);
                        return;
                    }
                }
                // Reads the OWNER cell with -1 as the default value passed in.
                owner = ComboItemHelper.GetGridIntCell<object, beeSuperGrid, GridRow>(grid, e.GridCell.GridRow, SecuritiesColumns.OWNER, owner, 789, 869);
            }
            GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            // Everything after this affects only the NAME column.
            if (genericColumnTag == null || (SecuritiesColumns)genericColumnTag.columnID != SecuritiesColumns.NAME)
            {
                return;
            }
            int tag = -1;
            // A null Tag or a Tag that is not a boxed int leaves the lookup key at -1.
            if (e.GridCell.GridRow.Tag != null)
            {
                try
                {
                    tag = (int)e.GridCell.GridRow.Tag;
                }
                catch
                {
                    tag = -1;
                }
            }
            RecordLoader.CachedItem item;
            if (!RecordLoader.ItemsById.TryGetValue(tag, out item))
            {
                item = null;
            }
            // HasSecondaryKeys recolours the text; it is independent of the owner and loaded
            // checks below.
            if (item != null && item.HasSecondaryKeys())
            {
                e.Style.TextColor = RecordLoader.HighlightColor;
            }
            // For admins the name is bold and underlined when the owner is not the current user;
            // for other users it is bold and underlined when it is the current user.
            if (UserInfo.Admin)
            {
                if (owner != UserInfo.SymbolManagerID)
                {
                    e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
                }
            }
            else if (owner == UserInfo.SymbolManagerID)
            {
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
            }
            // Italic is added to whatever font style the owner step produced, so a row can end up
            // bold, underlined and italic.
            if (item != null && item.IsLoaded)
            {
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Italic);
            }
        }

        /// <summary>
        /// Rows whose Tag is not a PurchaseOrder are left unstyled.
        /// </summary>
        public static void ApplyRowStyle(GridGetCellStyleEventArgs e)
        {
            if (e == null || e.Style == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }
            RecordLoader.PurchaseOrder order = e.GridCell.GridRow.Tag as RecordLoader.PurchaseOrder;
            if (order == null)
            {
                return;
            }
            switch (e.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    return;
            }
            // ExpiryDate is nullable, and an order without one skips the alert.
            if (order.ExpiryDate.HasValue && SymbolManager2.Resources.Forms.Common.ႤႤ(order.ExpiryDate.GetValueOrDefault(), PurchaseOrderControl.GetCurrentTime(970, 978), 421, 429))
            {
                e.Style.Background.Color1 = RecordLoader.AlertColor;
                e.Style.Background.Color2 = RecordLoader.AlertColor;
                FuturesPanel.Ⴈ<VisualStyle>(e.Style, FormCurrencies.ႳႣ(RecordLoader.AlertColor, 'Ƈ', 'ǆ'), 'Ĝ', 291);
                return;
            }
            GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (genericColumnTag == null || (SecuritiesColumns)genericColumnTag.columnID != SecuritiesColumns.NAME)
            {
                return;
            }
            // The owner test is flipped by this call's result, just as UserInfo.Admin flips it in
            // ApplyCellStyle.
            if (FormWizardCommissioni.Ⴃ(94, 127))
            {
                if (order.OwnerID != UserInfo.SymbolManagerID)
                {
                    e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
                }
            }
            else if (order.OwnerID == UserInfo.SymbolManagerID)
            {
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
            }
            // Order.Info can be null, and then neither the highlight colour nor the italic is
            // applied.
            if (order.Info != null && order.Info.HasSecondaryKeys())
            {
                e.Style.TextColor = RecordLoader.HighlightColor;
            }
            if (order.Info != null && order.Info.IsLoaded)
            {
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Italic);
            }
        }
    }
}
