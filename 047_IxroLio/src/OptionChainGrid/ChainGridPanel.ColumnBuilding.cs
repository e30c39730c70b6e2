/*
 * Builds one expiry's block of option-chain grid columns and switches market-data subscriptions on
 * the cached rows. BuildColumns turns a fixed list of ten column descriptors into grid columns
 * through ctlQuickComparison and adds them to the primary grid in order. It wraps them in a header
 * group that is both shown and kept in columnGroups, and may then pass the shared display-index
 * counter on to AddColumns. RefreshRows walks strikeCache, which maps each expiry to its strike
 * rows, and queues unsubscription for unselected rows and subscription for selected ones.
 */
using DataFeed;
using beeUI;
using calneVo;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Resources;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;



namespace OptionChainGrid
{
    internal sealed partial class ChainGridPanel : AbstractPartControl
    {
        /// <summary>
        /// numRows is a running display-index counter owned by the caller: each column built here
        /// takes its current value and advances it, so repeated calls place expiry blocks side by
        /// side. Starting at 5 with all ten columns built, they get indexes 5 to 14 and the caller
        /// gets 15 back.
        /// </summary>
        private void BuildColumns(OptionChainTradingClassExpirySelection oseExpiry, SymbolSelection symbol, int mktPrice, ref int numRows, bool isStandardPosition = true)
        {
            // A fresh GUID, formatted with a format string read from resources, is put into every
            // column name below, so columns from separate calls, even for the same expiry, never
            // share names.
            var nameSuffix = Guid.NewGuid().ToString(CtlSimpleChain.ReadResourceString(null, 4, 193703351));
            // The expiry's text form becomes the group's tag, so the group can later be matched
            // back to its expiry.
            var tableTag = oseExpiry.ToString();

            // The order of this list is the left-to-right order in the grid, because display
            // indexes are handed out while iterating it. Only PosEditor is editable, through the
            // double input editor; every other column is read-only.
            List<GenericColumnTag> columns = new List<GenericColumnTag>()
            {
                new GenericColumnTag()
                {
                    columnID = ColumnId.Strategy,
                    HeaderText = Localization.GetTranslatedString(9),
                    Nome = string.Format(Localization.GetTranslatedString(21), nameSuffix),
                    ReadOnly = true,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 70,
                    MinWidth = 70,
                    Tooltip = Localization.GetTranslatedString(25)
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.Position,
                    HeaderText = Localization.GetTranslatedString(10),
                    Nome = string.Format(Localization.GetTranslatedString(22), nameSuffix),
                    ReadOnly = true,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 70,
                    MinWidth = 70,
                    Tooltip = Localization.GetTranslatedString(26)
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.PosEditor,
                    HeaderText = Localization.GetTranslatedString(11),
                    Nome = string.Format(Localization.GetTranslatedString(23), nameSuffix),
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    ReadOnly = false,
                    Width = 35,
                    FixedWidth = true,
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.OrderCreditDebit,
                    HeaderText = Localization.GetTranslatedString(14),
                    Nome = string.Format(Localization.GetTranslatedString(29), nameSuffix),
                    ReadOnly = true,
                    NumericFormat = VQuickComparison.fe0pc,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 50,
                    MinWidth = 50,
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.Bid_x_Ask,
                    HeaderText = Localization.GetTranslatedString(15),
                    Nome = string.Format(Localization.GetTranslatedString(30), nameSuffix),
                    ReadOnly = true,
                    NumericFormat = VQuickComparison.fe2,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 55,
                    MinWidth = 55
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.Volume_x_OpenInt,
                    HeaderText = Localization.GetTranslatedString(16),
                    Nome = string.Format(Localization.GetTranslatedString(31), nameSuffix),
                    ReadOnly = true,
                    NumericFormat = VQuickComparison.fe0,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 60,
                    MinWidth = 60
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.ImplVol,
                    HeaderText = Localization.GetTranslatedString(17),
                    Nome = string.Format(Localization.GetTranslatedString(32), nameSuffix),
                    ReadOnly = true,
                    NumericFormat = VQuickComparison.fe3,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 60,
                    MinWidth = 60
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.NetDelta,
                    HeaderText = Localization.GetTranslatedString(18),
                    Nome = string.Format(Localization.GetTranslatedString(33), nameSuffix),
                    ReadOnly = true,
                    NumericFormat = VQuickComparison.fe2pc,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 60,
                    MinWidth = 60
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.NetGamma,
                    HeaderText = Localization.GetTranslatedString(19),
                    Nome = string.Format(Localization.GetTranslatedString(34), nameSuffix),
                    ReadOnly = true,
                    NumericFormat = VQuickComparison.fe,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 60,
                    MinWidth = 60
                },
                new GenericColumnTag()
                {
                    columnID = ColumnId.NetVega,
                    HeaderText = Localization.GetTranslatedString(20),
                    Nome = string.Format(Localization.GetTranslatedString(35), nameSuffix),
                    ReadOnly = true,
                    NumericFormat = VQuickComparison.fe3,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 60,
                    MinWidth = 60,
                    Tooltip = Localization.GetTranslatedString(28)
                }
            };
            // Holds only the columns actually built, so the group created below never refers to a
            // skipped descriptor.
            List<DevComponents.DotNetBar.SuperGrid.GridColumn> columnz = new List<DevComponents.DotNetBar.SuperGrid.GridColumn>();

            foreach (var c in columns)
            {
                var column = ctlQuickComparison.GetGridColumn(c, 683, 664) as GridColumn;
                // A null from the factory, or a result that isn't a GridColumn, skips the
                // descriptor without using up a display index.
                if (column == null) continue;

                columnz.Add(column);
                // A column starts hidden unless its id is in expandedGroups.
                column.Visible = expandedGroups.Contains((ColumnId)c.columnID);
                // Post-increment: the column takes the current counter value and the counter moves
                // on by one.
                column.DisplayIndex = numRows++;
                grid.PrimaryGrid.Columns.Add(column);
            }
            // The group is created only after all its columns are in the grid, and is added to
            // columnGroups as well, which RefreshRows requires to be set.
            var group = CreateColumnGroup(oseExpiry, symbol, mktPrice, columnz, tableTag, Color.Empty, 1);
            this.grid.PrimaryGrid.ColumnHeader.GroupHeaders.Add(group as ColumnGroup);
            columnGroups.Add(group);
            // Callers passing false stop here; otherwise AddColumns continues numbering from the
            // advanced counter.
            if (isStandardPosition)
            {
                AddColumns(ref numRows);
            }
        }

        /// <summary>
        /// Refreshes the state of every cached row, selected rows last.
        /// </summary>
        private void RefreshRows()
        {
            // Unless strikes, columnGroups and strikeCache are all set, the method returns without
            // touching any row.
            if (strikes == null || columnGroups == null || strikeCache == null)
            {
                return;
            }

            List<OptionChainRow> rows = new List<OptionChainRow>();
            // Null expiry entries and null rows are skipped, so rows holds only real cached rows.
            foreach (var expiry in strikeCache)
            {
                if (expiry.Value == null) continue;

                foreach (var strike in expiry.Value)
                {
                    if (strike.Value != null)
                    {
                        rows.Add(strike.Value);
                    }
                }
            }

            List<OptionChainRow> selectedRows = CollectSelectedOptions();
            // Except uses default equality and also drops duplicates. When no selection list comes
            // back, every cached row counts as unselected and is unsubscribed.
            List<OptionChainRow> otherRows = selectedRows != null ? rows.Except(selectedRows).ToList() : rows;

            foreach (var row in otherRows)
            {
                if (row != null)
                {
                    // Unselected rows are all queued to unsubscribe before any selected row is
                    // queued to subscribe; since Except removed the selected rows, no row gets
                    // both requests.
                    row.QueueUnsubscribe();
                }
            }

            if (selectedRows != null)
            {
                foreach (var row in selectedRows)
                {
                    if (row != null)
                    {
                        // Selected rows are queued even if they were not found in strikeCache,
                        // because this loop uses selectedRows directly rather than the cached
                        // list.
                        row.QueueSubscribe();
                    }
                }
            }
        }
    }
}
