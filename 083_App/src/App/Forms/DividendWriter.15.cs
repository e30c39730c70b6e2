/*
 * Two static handlers style the cells of a securities grid when the grid asks for a cell's style.
 * Each returns early if any lookup yields null, and leaves selected and selected-mouse-over states
 * alone. If a row's expiry compares as earlier than the current time, the whole cell gets the
 * shared backgroundColor and an inverse text color, and nothing else is applied. Otherwise only
 * NAME column cells change: they can get bold-underline, the shared highlightColor and italic.
 * StyleGridCell reads the row's expiry and owner from grid columns and its flags from the static
 * cache, keyed by the row Tag; StyleContractCell reads all of these from the SecurityRecord in the
 * row Tag.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
    static partial class DividendWriter
    {

        public static void StyleGridCell(GridGetCellStyleEventArgs m)
        {
            #region Legenda Futures  BackColor  ForeColor Font
            if (m == null)
                return;

            // Each lookup below is null-checked, so a cell lacking a style, row or column is left
            // unstyled.
            var style = FormCategories.GetCellStyle<GridGetCellStyleEventArgs>(m, 'Ū', 280);
            if (style == null)
                return;

            var cell = FuturesPanel.GetGridCell<GridCellEventArgs>(m, 964, 923);
            if (cell == null)
                return;

            var row = OrderEntryForm.GetRowOfCell<GridCell>(cell, 'Ť', 263);
            if (row == null)
                return;

            var column = Common.GetGridColumn<GridCell>(cell, 'Ͷ', 883);
            if (column == null)
                return;

            // Selected states return here, so expired or owner styling never overrides the
            // selection colors.
            switch (FormWizardCommissioni.GetStyleType<GridGetCellStyleEventArgs>(m, '˞', 742))
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    return;
            }

            // Stays -1 when the cell's grid is not a beeSuperGrid, and is also the default passed
            // to the owner lookup.
            int ownerId = -1;
            var grid = PositionEditForm.GetSuperGrid<GridElement>(cell, 429, 'ǭ') as beeUI.beeSuperGrid;
            if (grid is beeUI.beeSuperGrid)
            {
                var expiryCell = FrmDataLogin.GetCellByColumn<beeUI.beeSuperGrid, GridRow, object>(grid, row, SecuritiesColumns.EXPIRY, 'Ϝ', 970);
                if (expiryCell is GridCell && BrokersPanel.GetCellValue<GridCell>(expiryCell as GridCell, 900, 990) != null)
                {
                    // MaxValue is the fallback when the cell value is not a DateTime; MaxValue is
                    // never earlier than the current time, so such rows skip the expired styling.
                    DateTime expiry = DateTime.MaxValue;
                    try
                    {
                        expiry = (DateTime)BrokersPanel.GetCellValue<GridCell>(expiryCell as GridCell, 230, 188);
                    }
                    catch
                    {
                        expiry = DateTime.MaxValue;
                    }

                    // Both the background and the text color are set before returning, so an
                    // expired row skips the NAME column rules entirely, including in its NAME
                    // cell.
                    if (OrdersForm.IsEarlier(expiry, FormBrokerCosts.GetCurrentTime(976, 'μ'), 954, 959))
                    {
                        #region Expired Futures
                        SymbolManager2.Forms.FormLegend.SetBackgroundColor<Background>(OptionChainForm3.GetBackground<VisualStyle>(style, 647, 645), backgroundColor, '˙', 689);
                        OptionChainForm2.ApplyBackgroundColor<Background>(OptionChainForm3.GetBackground<VisualStyle>(style, 293, 295), backgroundColor, 429, 462);
                        FuturesSymbolForm.SetTextColor<VisualStyle>(style, OptionsChainDownloadForm.GetInverseColor(backgroundColor, '̺', 873), 40, '0');
                        #endregion
                        return;
                    }
                }

                // The owner read here feeds the admin and non-admin comparisons further down.
                ownerId = FormIBContractID.GetColumnValue<beeUI.beeSuperGrid, object, GridRow>(grid, row, SecuritiesColumns.OWNER, ownerId, '¯', 178);
            }

            var columnTag = DividendsForm.GetTag<GridElement>(column, 21, 'R') as beeUI.GenericColumnTag;
            if (columnTag == null)
                return;
            // The remaining font and color rules apply only to the NAME column; other columns keep
            // the grid's default style.
            if ((SecuritiesColumns)columnTag.columnID != SecuritiesColumns.NAME)
                return;

            // The cache key is -1 when the row Tag is null or is not a boxed int, so such rows
            // read whatever entry is stored under -1, if any.
            int rowId = -1;
            if (m.GridCell.GridRow.Tag != null)
            {
                try
                {
                    rowId = (int)m.GridCell.GridRow.Tag;
                }
                catch
                {
                    rowId = -1;
                }
            }

            CacheEntry entry;
            if (!cache.TryGetValue(rowId, out entry))
                entry = null;

            if (entry != null && entry.HasAltIds())
            {
                m.Style.TextColor = highlightColor;
            }

            // Admins see rows owned by other users emphasized, and non-admins see their own rows
            // emphasized. For example, with SymbolManagerID 5, an admin gets bold-underline on a
            // row with owner 7 but not on one with owner 5. An owner left at -1 counts as another
            // user's row.
            if (calneVo.UserInfo.Admin)
            {
                if (ownerId != calneVo.UserInfo.SymbolManagerID)
                {
                    // Building the new Font from the existing style flags keeps any bold or italic
                    // already set; the Italic step below adds to it in the same way.
                    m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
                }
            }
            else if (ownerId == calneVo.UserInfo.SymbolManagerID)
            {
                m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
            }

            // Italic is applied last, so an active entry owned as above shows bold, underline and
            // italic together.
            if (entry != null && entry.isActive)
            {
                m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Italic);
            }
            #endregion
        }

        public static void StyleContractCell(GridGetCellStyleEventArgs m)
        {
            #region Futures  BackColor  ForeColor Font
            if (m == null)
                return;

            var style = FormCategories.GetCellStyle<GridGetCellStyleEventArgs>(m, '\0', 114);
            if (style == null)
                return;

            var cell = FuturesPanel.GetGridCell<GridCellEventArgs>(m, 220, 131);
            if (cell == null)
                return;

            var row = OrderEntryForm.GetRowOfCell<GridCell>(cell, 'h', 11);
            if (row == null)
                return;

            var column = Common.GetGridColumn<GridCell>(cell, 'ϐ', 981);
            if (column == null)
                return;

            // The row Tag must hold a SecurityRecord; rows tagged with anything else get no
            // styling from this method.
            var record = DividendsForm.GetTag<GridElement>(row, 847, '̈') as SecurityRecord;
            if (record == null)
                return;

            switch (FormWizardCommissioni.GetStyleType<GridGetCellStyleEventArgs>(m, 'ħ', 287))
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    return;
            }

            // Records with no expiry date skip the expired check and go straight to the NAME
            // column rules.
            if (record.ExpiryDate.HasValue)
            {
                DateTime? expiry = record.ExpiryDate;
                DateTime now = FormBrokerCosts.GetCurrentTime(939, 'χ');
                if (expiry.HasValue && OrdersForm.IsEarlier(expiry.GetValueOrDefault(), now, 252, 249))
                {
                    #region Expired Futures
                    SymbolManager2.Forms.FormLegend.SetBackgroundColor<Background>(OptionChainForm3.GetBackground<VisualStyle>(style, 382, 380), backgroundColor, 'ϣ', 907);
                    OptionChainForm2.ApplyBackgroundColor<Background>(OptionChainForm3.GetBackground<VisualStyle>(style, 957, 959), backgroundColor, 466, 433);
                    FuturesSymbolForm.SetTextColor<VisualStyle>(style, OptionsChainDownloadForm.GetInverseColor(backgroundColor, 'Ȥ', 631), 237, 'õ');
                    #endregion
                    return;
                }
            }

            var columnTag = DividendsForm.GetTag<GridElement>(column, 148, 'Ó') as beeUI.GenericColumnTag;
            if (columnTag == null)
                return;
            if ((SecuritiesColumns)columnTag.columnID != SecuritiesColumns.NAME)
                return;

            // Same emphasis rule as in StyleGridCell, but the admin flag comes from a helper and
            // the value compared with SymbolManagerID is record.PointValue.
            if (SymbolManager2.Resources.Forms.FormLegend.IsAdmin('Ğ', 261))
            {
                if (record.PointValue != calneVo.UserInfo.SymbolManagerID)
                {
                    m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
                }
            }
            else if (record.PointValue == calneVo.UserInfo.SymbolManagerID)
            {
                m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
            }

            // A null Filter skips both the highlight color and the italic rule.
            if (record.Filter != null && record.Filter.HasAltIds())
            {
                m.Style.TextColor = highlightColor;
            }

            if (record.Filter != null && record.Filter.isActive)
            {
                m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Italic);
            }
            #endregion
        }
    }
}
