/*
 * Styles cells of a securities grid for the two cell-style handlers, and leaves every selected
 * state to the grid's own look. ApplyCellStyle reads expiry and owner from other cells of the row
 * and an integer key from the row tag, which it looks up in RowStyleCache. ApplyRowStyle takes the
 * same kinds of facts from a SecurityRecord held in the row tag. Both recolor an expired row with
 * defaultColor and stop there. Otherwise only NAME column cells get owner-based bold underline,
 * currentColor text and italic.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManager2.Resources.Forms;

using System;
using System.Collections.Concurrent;
using System.Drawing;


namespace App.GridEditing
{
    internal static partial class RecordCopier
    {



        public static void ApplyCellStyle(GridGetCellStyleEventArgs m)
        {
            // Any missing piece ends the handler with the style unchanged, because every later
            // step dereferences the cell, row, column or style.
            if (m == null)
                return;

            if (m.Style == null)
                return;

            if (m.GridCell == null)
                return;

            if (m.GridCell.GridRow == null)
                return;

            if (m.GridCell.GridColumn == null)
                return;

            // Selected and selected mouse-over states return early, so custom colors and fonts
            // apply only to unselected states.
            switch (m.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                case StyleType.SelectedInactive:
                    return;
                default:
                    break;
            }

            // Stays -1 when the grid is not a beeSuperGrid, so the owner test below sees the row
            // as not the user's unless SymbolManagerID is also -1.
            int owner = -1;

            beeSuperGrid superGrid = m.GridCell.SuperGrid as beeSuperGrid;

            if (superGrid != null)
            {
                GridCell expiryCell = FormBrokerCosts.GetGridCell(superGrid, m.GridCell.GridRow, SecuritiesColumns.EXPIRY, 'Ď', 326) as GridCell;

                if (expiryCell != null && expiryCell.Value != null)
                {
                    DateTime expirationDate;

                    // A value that is not a DateTime becomes DateTime.MaxValue, so it never counts
                    // as expired, and the style event does not throw.
                    try
                    {
                        expirationDate = (DateTime)expiryCell.Value;
                    }
                    catch
                    {
                        expirationDate = DateTime.MaxValue;
                    }

                    // Setting Color1 and Color2 to the same color gives a flat background; the
                    // return skips all NAME-column styling for the expired row.
                    if (expirationDate < DateTime.Now)
                    {
                        m.Style.Background.Color1 = defaultColor;
                        m.Style.Background.Color2 = defaultColor;
                        m.Style.TextColor = BrokerSelectionForm.InvertColor(defaultColor, 586, 564);
                        return;
                    }
                }

                owner = FormLegend.ReadIntCell(superGrid, m.GridCell.GridRow, SecuritiesColumns.OWNER, owner, '˿', '˒');
            }

            GenericColumnTag genericColumnTag = m.GridCell.GridColumn.Tag as GenericColumnTag;

            if (genericColumnTag == null)
                return;

            // Only NAME column cells get font or text color changes; other columns keep the grid
            // default.
            if ((SecuritiesColumns)genericColumnTag.columnID != SecuritiesColumns.NAME)
                return;

            int securityClass = -1;

            // A tag that is not a boxed int fails to unbox, so it falls back to -1, which is then
            // looked up as a cache key like any other.
            if (m.GridCell.GridRow.Tag != null)
            {
                try
                {
                    securityClass = (int)m.GridCell.GridRow.Tag;
                }
                catch
                {
                    securityClass = -1;
                }
            }

            CacheEntry securityClassColors;

            // With no entry, securityClassColors is null, and both later checks skip, so text
            // color and italic stay unchanged.
            if (!RowStyleCache.TryGetValue(securityClass, out securityClassColors))
                securityClassColors = null;

            if (securityClassColors != null && securityClassColors.HasExcludedIds())
                m.Style.TextColor = currentColor;

            // Admins see rows owned by others emphasized, and non-admins see their own; with owner
            // 5 and SymbolManagerID 5, an admin sees plain text and a non-admin sees bold
            // underline.
            if (UserInfo.Admin)
            {
                if (owner != UserInfo.SymbolManagerID)
                    m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
            }
            else
            {
                if (owner == UserInfo.SymbolManagerID)
                    m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
            }

            // Italic is ORed onto the current font style, so it stacks with any bold underline set
            // above.
            if (securityClassColors != null && securityClassColors.IsActive)
                m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Italic);
        }

        /// <summary>
        /// Same flow as ApplyCellStyle, with LastUpdated in place of the expiry cell, Depth as
        /// owner and Filter as the cache entry; rows whose tag is not a SecurityRecord get no
        /// styling.
        /// </summary>
        public static void ApplyRowStyle(GridGetCellStyleEventArgs m)
        {
            if (m == null)
                return;

            if (m.Style == null)
                return;

            if (m.GridCell == null)
                return;

            if (m.GridCell.GridRow == null)
                return;

            if (m.GridCell.GridColumn == null)
                return;

            SecurityRecord sdt = m.GridCell.GridRow.Tag as SecurityRecord;

            if (sdt == null)
                return;

            switch (m.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                case StyleType.SelectedInactive:
                    return;
                default:
                    break;
            }

            // A null LastUpdated skips the expired look; any earlier time than now triggers it.
            if (sdt.LastUpdated.HasValue && sdt.LastUpdated < DateTime.Now)
            {
                m.Style.Background.Color1 = defaultColor;
                m.Style.Background.Color2 = defaultColor;
                m.Style.TextColor = BrokerSelectionForm.InvertColor(defaultColor, 988, 930);
                return;
            }

            GenericColumnTag genericColumnTag = m.GridCell.GridColumn.Tag as GenericColumnTag;

            if (genericColumnTag == null)
                return;

            if ((SecuritiesColumns)genericColumnTag.columnID != SecuritiesColumns.NAME)
                return;

            if (UserInfo.Admin)
            {
                if (sdt.Depth != UserInfo.SymbolManagerID)
                    m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
            }
            else
            {
                if (sdt.Depth == UserInfo.SymbolManagerID)
                    m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Bold | FontStyle.Underline);
            }

            if (sdt.Filter != null && sdt.Filter.HasExcludedIds())
                m.Style.TextColor = currentColor;

            if (sdt.Filter != null && sdt.Filter.IsActive)
                m.Style.Font = new Font(m.Style.Font, m.Style.Font.Style | FontStyle.Italic);
        }
    }
}
