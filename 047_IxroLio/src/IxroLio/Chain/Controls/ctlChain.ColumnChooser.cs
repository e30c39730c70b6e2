/*
 * Lets the user choose which chain grid columns are visible and in what order, and re-hides
 * excluded columns on refresh. ChooseVisibleProperties gathers the visible columns in on-screen
 * order and shows them in a chooser dialog. On OK it hides every ID-tagged unfrozen column,
 * re-shows the chosen ones in dialog order after the fixed columns, and moves hidden columns to
 * the end. RefreshColumnSelection may first apply the chain layout, then hides any visible column
 * listed in hiddenColumns. Both methods call ResetCachedRow first and FireOnLayoutChanged last.
 */
using System;
using galdaLio.Options;
using IxroLio.UI;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using System.Collections.Generic;
using IxroLio.Chain.Resources;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;
using System.Linq;

namespace IxroLio.Chain.Controls
{
    /// <summary>
    ///     Formatka do łańcucha.
    /// </summary>
    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        ///     Select columns of chain.
        /// </summary>
        private void ChooseVisibleProperties(object c, EventArgs e)
        {
            const int FirstRestrictedColumn = 63;
            const int LastRestrictedColumn = 68;

            ResetCachedRow();
            // Keyed by DisplayIndex so the dialog receives columns in the order they currently
            // appear on screen.
            var result = new SortedDictionary<int, Tuple<object, string>>();

            foreach (GridColumn column in superGrid.PrimaryGrid.Columns)
            {
                var tag = column?.Tag as GenericColumnTag;
                if (tag == null || tag.columnID == null)
                    continue;

                var columnID = (ChainColumns)tag.columnID;
                var visibleText = GetColumnText(column, out columnID);

                var entry = new Tuple<object, string>(columnID, visibleText);

                if (!column.Visible)
                    continue;

                result.Add(column.DisplayIndex, entry);
            }

            //Form of custom mode
            var form = new frmChooseProperties(result.Values.ToList(), chooserItems);

            try
            {
                form.HasDefault = true;

                // Retry applies the chain layout and returns without saving; any result other than
                // OK or Retry leaves the columns unchanged.
                switch (form.ShowDialog())
                {
                    case DialogResult.Retry:
                        ApplyChainLayout();
                        return;

                    case DialogResult.OK:
                        break;

                    default:
                        return; // anulowanie formatek
                }

                // Columns with no ID or frozen horizontally keep their place, and index counts
                // them so chosen columns are numbered after them. With two frozen columns the
                // first chosen column gets DisplayIndex 2.
                var index = 0;
                foreach (GridColumn column in superGrid.PrimaryGrid.Columns)
                {
                    var tag = column?.Tag as GenericColumnTag;
                    // Untagged columns are neither counted nor hidden.
                    if (tag == null)
                        continue;

                    if (tag.columnID == null || column.IsHFrozen)
                    {
                        index++;
                        continue;
                    }

                    column.Visible = false;
                }

                var canEdit = WhatIfSettings.CanEdit(calneVo.UserPermissions.WhatIf);

                // dodawanie kolumn w odpowiedniej kolejności
                foreach (var element in form.result)
                {
                    ChainColumns columnID;
                    try
                    {
                        // Entries whose Item1 is not a ChainColumns are skipped.
                        columnID = (ChainColumns)element.Item1;
                    }
                    catch
                    {
                        continue;
                    }

                    GridColumn gridColumn;

                    if (!columnMap.TryGetValue(columnID, out gridColumn) || gridColumn == null)
                        continue;

                    // IDs 63 to 68 inclusive are shown only when the user can edit what-if;
                    // otherwise they stay hidden from the loop above.
                    if ((int)columnID >= FirstRestrictedColumn && (int)columnID <= LastRestrictedColumn && !canEdit)
                        continue;

                    gridColumn.Visible = true;
                    gridColumn.DisplayIndex = index++;
                }

                // Hidden columns, including untagged ones, are numbered after all visible ones so
                // visible columns keep the lowest indexes.
                foreach (GridColumn column in superGrid.PrimaryGrid.Columns)
                {
                    if (column.Visible)
                        continue;

                    column.DisplayIndex = index++;
                }

                m_autoSizeAfterFullRedraw = true;
                m_fullRedrawRequired = true;

                //////////////////////////////
                //
                //   save settings
                //
                /////////////////////////////
                if (!WhatIf && CanHaveRealTime && CanEdit && ControlMode == ChainControlMode.Normal && strategy != null)
                {
                    // The saved layout lists every chosen ID in dialog order, including restricted
                    // IDs that were left hidden.
                    var columnsLayout = form.result.Select(a => (int)((ChainColumns)a.Item1)).ToList();
                    strategy.SetChainColumnsLayout(columnsLayout);
                }

                FireOnLayoutChanged();
            }
            finally
            {
                (form as IDisposable)?.Dispose();
            }
        }

        private void RefreshColumnSelection(object c, EventArgs e)
        {
            ResetCachedRow();
            // When HasVisibleChainColumn returns false, the chain layout is applied before
            // filtering.
            if (!HasVisibleChainColumn())
                ApplyChainLayout();

            foreach (GridColumn column in superGrid.PrimaryGrid.Columns)
            {
                if (column == null || !column.Visible)
                    continue;

                var tag = column.Tag as GenericColumnTag;
                if (tag == null)
                    continue;

                // Filtering runs after ApplyChainLayout, so columns in hiddenColumns stay hidden
                // even if that layout showed them.
                if (tag.columnID != null && hiddenColumns.Contains((ChainColumns)tag.columnID))
                    column.Visible = false;
            }

            FireOnLayoutChanged();
        }
    }
}
