/*
 * Shows a cointegration pair in a SuperGrid as two top-level rows, one per asset, each holding a
 * nested SpreadGridPanel of that asset's trades. The constructor builds six read-only columns and
 * picks a font, taken either from a form found through the given row or newly created. BindPair
 * adds both asset rows and their detail panels, while BindPairRows only rewrites rows already
 * present, so it does nothing until exactly two of them exist. Both write cells through
 * SetRowValues, which matches each cell to a value by its column's key, and both call
 * EndDataUpdate in a finally block.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SpreadGridViews
{
    internal sealed partial class CointegrationGridPanel : GridPanel
    {
        /// <summary>
        /// Its ei member receives every pair passed to BindPair, before any null check, so a null
        /// pair is stored as well; BindPairRows never changes it.
        /// </summary>
        private lorriTix.Resources.Controls.ctlCointegrationMonitor_it.CointegrationMonitorEditor monitorEditor = new lorriTix.Resources.Controls.ctlCointegrationMonitor_it.CointegrationMonitorEditor();

        /// <summary>
        /// The optional row is used only by CreateColumns, to look for a parent form that can
        /// supply the font for the columns and style; with null, a new font is created.
        /// </summary>
        public CointegrationGridPanel(GridElement row = null)
        {
            // Create columns
            CreateColumns(row);
            lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴜ<GridPanel>(this, true, 'ǖ', 'ǀ');
            lorriTix.Resources.Forms.frmSpreadSymbols.Ⴍ<GridPanel>(this, false, 134, 218);
            lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.ႳႰ<GridContainer>(this, true, 938, 960);
            DateConverter.Ⴐ<GridPanel>(this, false, 489, 'ƪ');
            ((GridElement)lorriTix.frmSpreadGridView.ႣႭ<GridPanel>(this, 998, 'Ο')).Visible = false;
            // Expanding type
            ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            // Tree buttons and lines let each asset row be expanded to show the nested detail
            // panel that BindPair adds beneath it.
            ShowTreeButton = true;
            ShowTreeButtons = true;
            ShowTreeLines = true;
        }

        private void CreateColumns(GridElement row)
        {
            // All six tags are read-only and auto-sized; the name column is left-aligned and
            // frozen so it stays in view when the grid scrolls sideways, and the five numeric
            // columns are right-aligned.
            List<beeUI.GenericColumnTag> columnTags = new List<beeUI.GenericColumnTag>()
            {
                new beeUI.GenericColumnTag() {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true, 
                    columnID = ColumnKey.Consistency, 
                    HeaderText = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618296, null, 0),
                    ReadOnly = true,
                    Frozen = true
                },
                new beeUI.GenericColumnTag() {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.AssetA,
                    HeaderText = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996624, 2),
                    ReadOnly = true,
                },
                new beeUI.GenericColumnTag() {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.AssetB,
                    HeaderText = lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(4, null, 1851837747, 'i'),
                    ReadOnly = true,
                },
                new beeUI.GenericColumnTag() {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.HedgeRatio,
                    HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955583, 1, 3),
                    ReadOnly = true,
                },
                new beeUI.GenericColumnTag() {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.G_ADF_Test,
                    HeaderText = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(3, null, 413882321),
                    ReadOnly = true,
                    CellType = typeof(beeUI.CurrencyGridCell)
                },
                new beeUI.GenericColumnTag() {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.F_ADF_Test,
                    HeaderText = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996637, 5),
                    ReadOnly = true,
                    CellType = typeof(beeUI.CurrencyGridCell)
                },
            };
            // Stays null unless a parent form can be reached from the given row and the lookup on
            // it yields a Font; the as-casts turn any other result into null, which sends control
            // to the branch that creates a font.
            Font myFont = null;
            if (row != null && lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴈ<GridElement>(row, '̤', '̩') != null)
            {
                // The same lookup on the row is repeated here to get the control whose parent form
                // is searched.
                Form parentForm = CointegrationResultForm.FindParentForm<Control>(lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴈ<GridElement>(row, 'õ', 'ø'), 'Ē', 343) as Form;
                if (parentForm != null)
                {
                    myFont = lorriTix.QQResult.Ⴐ<Control>(parentForm, 433, 402) as Font;
                }
            }
            if (myFont == null)
            {
                // This font is created here only when no parent form supplies one, and it stays
                // alive because the panel style keeps using it; a font taken from the parent form
                // is not disposed because this panel does not own it.
                myFont = new System.Drawing.Font(MainRibbonForm.ReadTableString('À', 1958736192, 3), 9F, FontStyle.Regular);
                {
                    // Columns are created from the tags first and the panel style step runs
                    // afterwards with the same font; the else branch keeps that order but uses
                    // SetGridPanelStyle instead.
                    beeUI.GenericColumnTag.CreateColumns(this, columnTags, myFont);
                    lorriTix.Resources.Classes.Filters.Ⴅ<Font, GridPanel>(this, myFont, 596, 538);
                }
            }
            else
            {
                beeUI.GenericColumnTag.CreateColumns(this, columnTags, myFont);
                beeUI.GridStyle.SetGridPanelStyle(this, myFont);
            }
        }

        /// <summary>
        /// Rebuilds the rows of both assets of the given pair
        /// </summary>
        /// <param name="pair"></param>
        public void BindPair(lorriTix.CointegrationPair pair)
        {
            // Assigned before the pair is checked, so the editor follows the latest call even when
            // no rows are built.
            monitorEditor.ei = pair;
            GridDataHelper.ႭႠ<GridPanel>(this, 961, 899);
            // Everything from here on, including the early return below, ends with EndDataUpdate
            // in the finally block.
            try
            {
                CellValueSetter.ႤႳ<GridContainer>(this, 935, 896);
                // A pair missing its actions or either asset's trades produces no rows at all, not
                // just one.
                if (pair == null || pair.AssetsActions == null || pair.AssetsActions.TradesA == null || pair.AssetsActions.TradesB == null) return;

                // Row A is added before row B; BindPairRows relies on that order, reading index 0
                // as asset A and index 1 as asset B.
                GridRow myRowA = new GridRow();
                lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴐ<GridElement, object>(myRowA, pair.AssetsActions.TradesA, 1012, 1017);
                GridHelper.ႭႤ<GridPanel, GridRow>(myRowA, this, 'Ͷ', '͖');
                ((CustomCollection<GridElement>)lorriTix.Resources.Controls.Columns.Ⴀ<GridContainer>(this, 664, 694)).Add(myRowA);
                // The five values from TradesA fill value1 to value5 in this order, and the
                // currency symbol derived from AssetASymbol goes to the currency cells.
                SetRowValues(myRowA, pair.AssetsActions.TradesA.ႷႥ(), pair.AssetsActions.TradesA.ႷႳ(), pair.AssetsActions.TradesA.ႥႷ(),
                    pair.AssetsActions.TradesA.ႥႤ(), pair.AssetsActions.TradesA.ႷႨ(), pair.AssetAName,
                    GridDataHelper.ႭႭ<DataFeed.SymbolSelection>(pair.AssetASymbol, 567, 578));
                // Linked detail grid for the first asset
                SpreadGridPanel myPanelA = new SpreadGridPanel(myRowA);
                ((CustomCollection<GridElement>)lorriTix.Resources.Controls.Columns.Ⴀ<GridContainer>(myRowA, 714, 740)).Add(myPanelA);
                // LoadRows fills the new detail panel; later updates reach it through PopulateRows
                // in BindPairRows instead of a new panel being added.
                myPanelA.LoadRows(pair.AssetsActions.TradesA);

                GridRow myRowB = new GridRow();
                lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴐ<GridElement, object>(myRowB, pair.AssetsActions.TradesB, 818, 831);
                GridHelper.ႭႤ<GridPanel, GridRow>(myRowB, this, '\u0004', '$');
                ((CustomCollection<GridElement>)lorriTix.Resources.Controls.Columns.Ⴀ<GridContainer>(this, 682, 644)).Add(myRowB);
                // Row B is filled the same way, except that its currency symbol is read straight
                // from AssetBSymbol.CurrencySymbol.
                SetRowValues(myRowB, pair.AssetsActions.TradesB.ႷႥ(), pair.AssetsActions.TradesB.ႷႳ(), pair.AssetsActions.TradesB.ႥႷ(),
                    pair.AssetsActions.TradesB.ႥႤ(), pair.AssetsActions.TradesB.ႷႨ(), pair.AssetBName,
                    pair.AssetBSymbol.CurrencySymbol);
                // Linked detail grid for the second asset
                SpreadGridPanel myPanelB = new SpreadGridPanel(myRowB);
                // The detail panel becomes the first child of row B, which is where BindPairRows
                // looks for it.
                myRowB.Rows.Add(myPanelB);
                myPanelB.LoadRows(pair.AssetsActions.TradesB);
            }
            finally
            {
                // Runs on every exit path, so the data update is ended even when the pair is
                // rejected or a step throws.
                EndDataUpdate();
            }
        }

        /// <summary>
        /// Writes the given values into the cells of the row
        /// </summary>
        private static void SetRowValues(GridRow row, double value1, double value2, double value3, double value4, double value5,
            string assetName, string currencySymbol)
        {
            // Returns without writing when the row is null or the element looked up for it is
            // null, since the columns are read from that element.
            if (row == null || lorriTix.Resources.Forms.frmSpreadSymbols.Ⴈ<GridElement>(row, 191, 216) == null) return;

            // The enumerator is walked by hand, and the finally block disposes it only if it
            // implements IDisposable, matching what a foreach loop does.
            IEnumerator columns = (IEnumerator)GridHelper.ႭႰ<CollectionBase>(
                RealMarketSettingsForm.GetColumns<GridPanel>(lorriTix.Resources.Forms.frmSpreadSymbols.Ⴈ<GridElement>(row, 646, 737), 'Ǐ', 436), 705, 740);
            try
            {
                while (columns.MoveNext())
                {
                    GridColumn column = (GridColumn)columns.Current;
                    if (column == null) continue;
                    // Columns without a GenericColumnTag, and columns with no matching cell in
                    // this row, are skipped without error.
                    beeUI.GenericColumnTag columnTag = PairEditDialog.GetGridElementTag<GridElement>(column, 'Ϧ', 983) as beeUI.GenericColumnTag;
                    if (columnTag == null) continue;
                    // Search the cell of the column
                    GridCell cell = lorriTix.CointegrationParams.Ⴄ<GridColumn, GridCellCollection>(
                        lorriTix.Resources.Forms.frmSpreadGridView.Ⴈ<GridRow>(row, 'c', 30), column, 705, 762) as GridCell;
                    if (cell == null) continue;
                    beeUI.CurrencyGridCell currencyCell = cell as beeUI.CurrencyGridCell;
                    // Among this panel's columns only G_ADF_Test and F_ADF_Test are declared with
                    // CurrencyGridCell, so those cells get the currency symbol before their value
                    // is set.
                    if (currencyCell != null)
                    {
                        CellValueSetter.ႤႨ<beeUI.CurrencyGridCell, string>(currencyCell, currencySymbol, 'ǩ', 'Ǉ');
                    }
                    try
                    {
                        // Set the appropriate value, depending on the column
                        switch ((ColumnKey)columnTag.columnID)
                        {
                            // Consistency takes the asset name, and AssetA, AssetB, HedgeRatio,
                            // G_ADF_Test and F_ADF_Test take value1 to value5; a key outside these
                            // cases leaves the cell unchanged.
                            case ColumnKey.Consistency:
                                cell.Value = assetName;
                                break;
                            case ColumnKey.AssetA:
                                cell.Value = value1;
                                break;
                            case ColumnKey.AssetB:
                                // AssetA and F_ADF_Test assign Value directly, while AssetB,
                                // HedgeRatio and G_ADF_Test pass the cell and value to a helper
                                // instead.
                                lorriTix.ctlSpreadViewStatistical.ႭႭ<GridCell, object>(cell, value2, 349, 'ā');
                                break;
                            case ColumnKey.HedgeRatio:
                                lorriTix.ctlSpreadViewStatistical.ႭႭ<GridCell, object>(cell, value3, 817, 'ͭ');
                                break;
                            case ColumnKey.G_ADF_Test:
                                lorriTix.ctlSpreadViewStatistical.ႭႭ<GridCell, object>(cell, value4, 91, '\u0007');
                                break;
                            case ColumnKey.F_ADF_Test:
                                cell.Value = value5;
                                break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                IDisposable disposable = columns as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Updates the existing rows of both assets of the given pair
        /// </summary>
        /// <param name="pair"></param>
        public void BindPairRows(lorriTix.CointegrationPair pair)
        {
            // Unlike BindPair, this adds no rows and leaves monitorEditor alone; it only rewrites
            // the two existing asset rows in place.
            GridDataHelper.ႭႠ<GridPanel>(this, 449, 387);
            try
            {
                if (pair == null || pair.AssetsActions == null || pair.AssetsActions.TradesA == null || pair.AssetsActions.TradesB == null) return;
                // Continue only if both asset rows exist
                if (((CustomCollection<GridElement>)lorriTix.Resources.Controls.Columns.Ⴀ<GridContainer>(this, 786, 828)).Count != 2) return;

                // Index 0 is read as asset A and index 1 as asset B, matching the order BindPair
                // adds them; a non-GridRow element at either index ends the update with nothing
                // written.
                GridRow myRowA = ((CustomCollection<GridElement>)lorriTix.Resources.Controls.Columns.Ⴀ<GridContainer>(this, 176, 158))[0] as GridRow;
                if (myRowA == null) return;
                GridRow myRowB = ((CustomCollection<GridElement>)lorriTix.Resources.Controls.Columns.Ⴀ<GridContainer>(this, 925, 947))[1] as GridRow;
                if (myRowB == null) return;

                // The same five values and name as in BindPair, here with both currency symbols
                // derived through the same helper call.
                SetRowValues(myRowA, pair.AssetsActions.TradesA.ႷႥ(), pair.AssetsActions.TradesA.ႷႳ(), pair.AssetsActions.TradesA.ႥႷ(),
                    pair.AssetsActions.TradesA.ႥႤ(), pair.AssetsActions.TradesA.ႷႨ(), pair.AssetAName,
                    GridDataHelper.ႭႭ<DataFeed.SymbolSelection>(pair.AssetASymbol, 289, 340));
                SetRowValues(myRowB, pair.AssetsActions.TradesB.ႷႥ(), pair.AssetsActions.TradesB.ႷႳ(), pair.AssetsActions.TradesB.ႥႷ(),
                    pair.AssetsActions.TradesB.ႥႤ(), pair.AssetsActions.TradesB.ႷႨ(), pair.AssetBName,
                    GridDataHelper.ႭႭ<DataFeed.SymbolSelection>(pair.AssetBSymbol, 912, 997));

                // Refresh the detail grids only when they are shown
                if (CointegrationView.IsExpanded<GridContainer>(myRowA, 'Ϋ', 982) &&
                    ((CustomCollection<GridElement>)lorriTix.Resources.Controls.Columns.Ⴀ<GridContainer>(myRowA, 230, 200)).Count > 0)
                {
                    // The first child of row A is taken as its detail panel; when the expanded
                    // check fails, the panel keeps whatever LoadRows or an earlier PopulateRows
                    // put there.
                    SpreadGridPanel myPanelA = ((CustomCollection<GridElement>)lorriTix.Resources.Controls.Columns.Ⴀ<GridContainer>(myRowA, 332, 354))[0] as SpreadGridPanel;
                    if (myPanelA != null)
                    {
                        myPanelA.PopulateRows(pair.AssetsActions.TradesA);
                    }
                }
                // Row B is checked through Expanded and Rows directly, and Rows[0] is the panel
                // BindPair added with myRowB.Rows.Add.
                if (myRowB.Expanded && myRowB.Rows.Count > 0)
                {
                    SpreadGridPanel myPanelB = myRowB.Rows[0] as SpreadGridPanel;
                    if (myPanelB != null)
                    {
                        myPanelB.PopulateRows(pair.AssetsActions.TradesB);
                    }
                }
            }
            finally
            {
                // Also runs after each early return above, so a call with too few rows still ends
                // the update.
                EndDataUpdate();
            }
        }
    }
}
