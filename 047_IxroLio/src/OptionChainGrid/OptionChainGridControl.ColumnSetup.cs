/*
 * Builds the full column layout of the control's primary grid: it clears the existing columns,
 * adds one hand-built leading column, then turns 27 GenericColumnTag descriptions into GridColumns
 * through ctlQuickComparison.GetGridColumn and appends them in list order with consecutive display
 * indices. While the columns are added, gridHost.columnWidths collects a width for the leading
 * column and for every 24-wide tag column, and that map is handed to
 * beeUI.GridStyle.AutoSizeColumns only after every column exists. After sizing, the ten 35-wide
 * columns get a raised minimum width, and 26 columns get header colors from five ctlComparison
 * palettes. The lookups by ColumnId all run after the add loop, so they can find the columns it
 * created.
 */
using System.Collections.Generic;
using System.Drawing;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using Res = IxroLio.Chain.Resources;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl : AbstractPartControl
    {
        #region defaults
        /// <summary>
        /// Runs as one pass with a fixed order: define tags, clear, add the leading column, add the
        /// tag columns, fix frozen display order, auto-size, raise minimum widths, then color
        /// headers. Moving the sizing or color steps before the add loop would leave them with no
        /// columns to act on.
        /// </summary>
        private void InitializeColumns()
        {
            // Shared display-order counter. The leading column takes 0 and the tag columns take 1
            // through 27 in list order, because each use post-increments it.
            int displayIndex = 0;

            // The list order is the display order. Tags with Width 24 are exactly the ids tested
            // in the if inside the add loop, and tags with Width 35 are exactly the ten ids in the
            // minimum-width list further down. A new or resized column has to be added to the
            // matching list as well. spacer5 sets only alignment, id and header text, so its other
            // properties keep GenericColumnTag's defaults, and it appears in neither list.
            List<GenericColumnTag> columnTags = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    // Every tag centers its content. The header and tooltip strings are produced
                    // by calls that run each time this method builds the list, so their results
                    // are not cached between calls.
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.spacer1,
                    HeaderText = WhatIfSettings.DecodeString(2L, 1052198172, 5),
                    Tooltip = WhatIfSettings.DecodeString(11L, 1052198254, 2),
                    FixedWidth = true,
                    Width = 24,
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.callBidQty,
                    HeaderText = ctlQuickComparison.DecodeString(966056533, null, 0),
                    Tooltip = CtlSimpleChain.ReadResourceString(null, 1, 193703219),
                    EditorType = typeof(GridIntegerInputEditControl),
                    ReadOnly = false,
                    FixedWidth = true,
                    Width = 35
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.callBid,
                    HeaderText = ctlQuickComparison.DecodeString(966056600, null, 0),
                    Tooltip = ctlQuickComparison.DecodeString(966056519, null, 5),
                    FixedWidth = true,
                    Width = 24
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.Last,
                    HeaderText = WhatIfSettings.DecodeString(14L, 1052198161, 8),
                    Tooltip = Res.ctlChain.DecodeString(null, 1182287730, null, 6),
                    FixedWidth = true,
                    Width = 24
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.callLastQty,
                    HeaderText = frmQuickComparison.DecodeString(null, 30, 4, 1264984441),
                    Tooltip = Res.FrmMissingUnderlyingPrice.DecodeString(null, 215175197, 8),
                    EditorType = typeof(GridIntegerInputEditControl),
                    ReadOnly = false,
                    FixedWidth = true,
                    Width = 35
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.spacer2,
                    HeaderText = ctlQuickComparison.DecodeString(966056605, null, 5),
                    Tooltip = frmQuickComparison.DecodeString(null, 5, 5, 1264984713),
                    FixedWidth = true,
                    Width = 24
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.Call2Minus,
                    HeaderText = WhatIfSettings.DecodeString(7L, 1052198175, 6),
                    Tooltip = WhatIfSettings.DecodeString(14L, 1052198334, 8),
                    FixedWidth = true,
                    Width = 24
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.spacer3,
                    HeaderText = ctlQuickComparison.DecodeString(966056556, null, 0),
                    Tooltip = CtlSimpleChain.ReadResourceString(null, 7, 193703250),
                    EditorType = typeof(GridIntegerInputEditControl),
                    ReadOnly = false,
                    FixedWidth = true,
                    Width = 35
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.putLastQty,
                    HeaderText = ctlQuickComparison.DecodeString(966056604, null, 4),
                    Tooltip = ctlQuickComparison.DecodeString(966056475, null, 6),
                    FixedWidth = true,
                    Width = 24
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.LastPut,
                    HeaderText = WhatIfSettings.DecodeString(13L, 1052198174, 7),
                    Tooltip = Res.ctlChain.DecodeString(null, 1182287662, null, 0),
                    FixedWidth = true,
                    Width = 24
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.spacer4,
                    HeaderText = frmQuickComparison.DecodeString(null, 24, 7, 1264984737),
                    Tooltip = Res.FrmMissingUnderlyingPrice.DecodeString(null, 215175678, 8),
                    EditorType = typeof(GridIntegerInputEditControl),
                    ReadOnly = false,
                    FixedWidth = true,
                    Width = 35
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleCenter,
                    columnID = ColumnId.putOfferQty,
                    HeaderText = ctlQuickComparison.DecodeString(966056603, null, 3),
                    Tooltip = frmQuickComparison.DecodeString(null, 6, 4, 1264984753),
                     FixedWidth = true,
                     Width = 24
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.putOffer,
                     HeaderText = Res.FrmMissingUnderlyingPrice.DecodeString(null, 215175639, 4),
                     Tooltip = WhatIfSettings.DecodeString(5L, 1052198302, 6),
                     ReadOnly = true,
                     FixedWidth = true,
                     Width = 35
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.spacer5,
                     HeaderText = CtlSimpleChain.ReadResourceString(null, 3, 193703243)
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.putBidQty,
                     HeaderText = Res.FrmMissingUnderlyingPrice.DecodeString(null, 215175643, 8),
                     Tooltip = CtlSimpleChain.ReadResourceString(null, 7, 193703267),
                     ReadOnly = true,
                     FixedWidth = true,
                     Width = 35
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.putBid,
                     HeaderText = WhatIfSettings.DecodeString(8L, 1052198168, 1),
                     Tooltip = Res.FrmMissingUnderlyingPrice.DecodeString(null, 215175585, 2),
                     FixedWidth = true,
                     Width = 24
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.spacer6,
                     HeaderText = frmQuickComparison.DecodeString(null, 16, 8, 1264984750),
                     Tooltip = ctlQuickComparison.DecodeString(966056480, null, 7),
                     EditorType = typeof(GridIntegerInputEditControl),
                     ReadOnly = false,
                     FixedWidth = true,
                     Width = 35
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.spacer7,
                     HeaderText = ctlQuickComparison.DecodeString(966056592, null, 8),
                     Tooltip = Res.FrmMissingUnderlyingPrice.DecodeString(null, 215175590, 5),
                     FixedWidth = true,
                     Width = 24
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.putPriceStepQty,
                     HeaderText = WhatIfSettings.DecodeString(8L, 1052198169, 0),
                     Tooltip = CtlSimpleChain.ReadResourceString(null, 2, 193703065),
                     FixedWidth = true,
                     Width = 24
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.putPriceStep,
                     HeaderText = ctlQuickComparison.DecodeString(966056559, null, 3),
                     Tooltip = frmQuickComparison.DecodeString(null, 20, 0, 1264984815),
                     EditorType = typeof(GridIntegerInputEditControl),
                     ReadOnly = false,
                     FixedWidth = true,
                     Width = 35
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.spacer8,
                     HeaderText = ctlQuickComparison.DecodeString(966056601, null, 1),
                     Tooltip = Res.ctlChain.DecodeString(null, 1182287820, null, 4),
                     FixedWidth = true,
                     Width = 24
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.putPriceQty,
                     HeaderText = WhatIfSettings.DecodeString(12L, 1052198170, 3),
                     Tooltip = Res.FrmMissingUnderlyingPrice.DecodeString(null, 215175564, 8),
                     FixedWidth = true,
                     Width = 24
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.putPrice,
                     HeaderText = frmQuickComparison.DecodeString(null, 8, 2, 1264984447),
                     Tooltip = ctlQuickComparison.DecodeString(966056915, null, 8),
                     EditorType = typeof(GridIntegerInputEditControl),
                     ReadOnly = false,
                     FixedWidth = true,
                     Width = 35
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.spacer9,
                     HeaderText = ctlQuickComparison.DecodeString(966056607, null, 7),
                     Tooltip = WhatIfSettings.DecodeString(15L, 1052198391, 1),
                     FixedWidth = true,
                     Width = 24
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.putPriceStepQty2,
                     HeaderText = WhatIfSettings.DecodeString(14L, 1052198170, 3),
                     Tooltip = CtlSimpleChain.ReadResourceString(null, 6, 193703072),
                     FixedWidth = true,
                     Width = 24
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.putPriceStep2,
                     HeaderText = ctlQuickComparison.DecodeString(966056534, null, 3),
                     Tooltip = frmQuickComparison.DecodeString(null, 9, 8, 1264984579),
                     EditorType = typeof(GridIntegerInputEditControl),
                     ReadOnly = false,
                     FixedWidth = true,
                     Width = 35
                 },
                new GenericColumnTag
                 {
                     Alignment = Alignment.MiddleCenter,
                     columnID = ColumnId.spacer10,
                     HeaderText = ctlQuickComparison.DecodeString(966056607, null, 7),
                     Tooltip = Res.ctlChain.DecodeString(null, 1182287844, null, 7),
                     FixedWidth = true,
                     Width = 24
                 }
            };

            // Clearing first means the grid holds only the 28 columns built here, even if the
            // method runs again.
            gridHost.advancedDataGrid.PrimaryGrid.Columns.Clear();

            // The leading column is built directly rather than from a tag, so none of the
            // tag-driven settings in the loop below apply to it.
            GridColumn firstColumn = new GridColumn();
            // Takes display index 0, which places it ahead of every tag column.
            firstColumn.DisplayIndex = displayIndex++;
            firstColumn.HeaderText = CtlSimpleChain.ReadResourceString(null, 6, 193703111);
            // Automatic sizing is turned off, and Width and MinimumWidth are both set to 40, so
            // the column starts at its minimum width.
            firstColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            firstColumn.Width = 40;
            firstColumn.MinimumWidth = 40;
            firstColumn.ReadOnly = true;
            // No tag is attached, unlike the columns produced by GetGridColumn from a
            // GenericColumnTag.
            firstColumn.Tag = null;
            // Sorting is disabled here just as it is for every tag column in the loop, so no
            // column in this grid offers a sort.
            firstColumn.ColumnSortMode = ColumnSortMode.None;
            // The three-argument Color.FromArgb gives an opaque color, and it is applied only to
            // this column's header text.
            firstColumn.HeaderStyles.Default.TextColor = Color.FromArgb(255, 223, 127);
            gridHost.advancedDataGrid.PrimaryGrid.Columns.Add(firstColumn);
            // The grid and two constants produce a Size. It is passed by ref to ReadSizeValue,
            // whose result becomes the width recorded for the leading column; panelSize is not
            // read again after that call.
            Size panelSize = WhatIfSettings.GetPanelSize(gridHost.advancedDataGrid.PrimaryGrid, 40, 36);
            gridHost.columnWidths.Add(firstColumn, frmQuickComparison.ReadSizeValue(ref panelSize, 830, 771));

            // Each tag becomes exactly one grid column, appended in list order.
            foreach (GenericColumnTag tag in columnTags)
            {
                // Forced to false on every tag before the tag is handed to GetGridColumn, whatever
                // value the tag was built with.
                tag.AutoSize = false;
                // Converts the stored id back to ColumnId so it can be compared against the enum
                // values below.
                ColumnId columnID = (ColumnId)tag.columnID;
                GridColumn column = ctlQuickComparison.GetGridColumn(tag, 95, 108) as GridColumn;
                // Matches the 16 tags declared with Width 24. The ten 35-wide columns and spacer5
                // get no entry in columnWidths, so AutoSizeColumns receives no recorded width for
                // them.
                if (columnID == ColumnId.spacer1 || columnID == ColumnId.callBid || columnID == ColumnId.Last
                    || columnID == ColumnId.spacer2 || columnID == ColumnId.Call2Minus
                    || columnID == ColumnId.putLastQty || columnID == ColumnId.LastPut
                    || columnID == ColumnId.putOfferQty || columnID == ColumnId.putBid
                    || columnID == ColumnId.spacer7 || columnID == ColumnId.putPriceStepQty
                    || columnID == ColumnId.spacer8 || columnID == ColumnId.putPriceQty
                    || columnID == ColumnId.spacer9 || columnID == ColumnId.putPriceStepQty2
                    || columnID == ColumnId.spacer10)
                {
                    // Records 24 for these columns, which agrees with the Width each of their tags
                    // declares.
                    gridHost.columnWidths.Add(column, 24);
                }

                // Tag columns receive display indices 1 through 27, following their position in
                // the list.
                column.DisplayIndex = displayIndex++;
                column.ColumnSortMode = ColumnSortMode.None;
                gridHost.advancedDataGrid.PrimaryGrid.Columns.Add(column);
            }

            // Runs after all 28 columns exist, so the frozen-column loop below reads whatever
            // FrozenColumnCount holds once this call returns.
            FrmExtendedChain.SetGridRowLayout(gridHost.advancedDataGrid.PrimaryGrid, 1, 490, 497);
            // Rewrites the display index of each frozen column to its position in the Columns
            // collection. For example, with FrozenColumnCount 2, columns 0 and 1 get DisplayIndex
            // 0 and 1. With a count of 0 the loop does nothing.
            for (int i = 0; i < gridHost.advancedDataGrid.PrimaryGrid.FrozenColumnCount; i++)
            {
                gridHost.advancedDataGrid.PrimaryGrid.Columns[i].DisplayIndex = i;
            }
            // Called only once columnWidths holds entries for the leading column and the 16 narrow
            // columns, together with the control's font. Any width change it makes is in place
            // before the minimum widths below are derived.
            beeUI.GridStyle.AutoSizeColumns(gridHost.advancedDataGrid.PrimaryGrid, this.Font, gridHost.columnWidths);

            // The same ten columns that were declared with Width 35, looked up by id after sizing.
            foreach (GridColumn col in new List<GridColumn>
            {
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.putOffer, null),
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer4, null),
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer3, null),
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.callLastQty, null),
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.callBidQty, null),
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.putBidQty, null),
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer6, null),
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.putPriceStep, null),
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.putPrice, null),
                gridHost.advancedDataGrid.GetColumnByID(ColumnId.putPriceStep2, null),
            })
            {
                // A lookup that yields null is skipped, so a missing id does not stop the
                // remaining columns from being adjusted.
                if (col != null)
                {
                    // Uses the width as it stands after AutoSizeColumns, and the int cast
                    // truncates. For example, a width of 35 gives 35 * 1.33 = 46.55, so the
                    // minimum becomes 46; a width of 40 gives 53.2, so the minimum becomes 53.
                    col.MinimumWidth = (int)(col.Width * 1.33);
                }
            }

            // ColorPalette group: only putOffer and putBidQty, the two 35-wide columns whose tags
            // are marked ReadOnly true.
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putOffer, null), ctlComparison.ColorPalette);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putBidQty, null), ctlComparison.ColorPalette);

            // SecondaryColors group: spacer4, putOfferQty, LastPut, spacer6, putBid and spacer7.
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer4, null), ctlComparison.SecondaryColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putOfferQty, null), ctlComparison.SecondaryColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.LastPut, null), ctlComparison.SecondaryColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer6, null), ctlComparison.SecondaryColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putBid, null), ctlComparison.SecondaryColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer7, null), ctlComparison.SecondaryColors);

            // ChartFillColors group: Call2Minus, spacer3, putLastQty, putPriceStep, putPriceStepQty
            // and spacer8.
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer3, null), ctlComparison.ChartFillColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putLastQty, null), ctlComparison.ChartFillColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.Call2Minus, null), ctlComparison.ChartFillColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putPriceStep, null), ctlComparison.ChartFillColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putPriceStepQty, null), ctlComparison.ChartFillColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer8, null), ctlComparison.ChartFillColors);

            // AccentColors2 group: callLastQty, spacer2, Last, putPrice, putPriceQty and spacer9.
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.callLastQty, null), ctlComparison.AccentColors2);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer2, null), ctlComparison.AccentColors2);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.Last, null), ctlComparison.AccentColors2);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putPrice, null), ctlComparison.AccentColors2);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putPriceQty, null), ctlComparison.AccentColors2);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer9, null), ctlComparison.AccentColors2);

            // AccentColors group: callBidQty, callBid, spacer1, putPriceStep2, putPriceStepQty2
            // and spacer10. Across all five groups every tag column except spacer5 gets exactly
            // one header color call, and the leading column keeps the text color set when it was
            // built.
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.callBidQty, null), ctlComparison.AccentColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.callBid, null), ctlComparison.AccentColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer1, null), ctlComparison.AccentColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putPriceStep2, null), ctlComparison.AccentColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.putPriceStepQty2, null), ctlComparison.AccentColors);
            ApplyColumnHeaderColor(gridHost.advancedDataGrid.GetColumnByID(ColumnId.spacer10, null), ctlComparison.AccentColors);
        }

        #endregion
    }
}
