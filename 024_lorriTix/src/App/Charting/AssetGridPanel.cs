/*
 * A grid panel that lists one row per pair strategy snapshot and switches which of two check
 * columns is shown by monitor mode. The constructor builds fourteen columns from tags and applies
 * grid styling. It then hooks edit, value-change, mouse-up and formatting events to this control's
 * handlers, and picks a status label colour from the theme canvas. LoadCointegrationResults
 * rebuilds the rows inside a data-update batch and refreshes the totals text. ApplyViewMode can be
 * called at any time to hide the Cointegration or Correlation column.
 */
using lorriTix;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class AssetGridPanel : UserControl
    {
        /// <summary>
        /// Current monitor mode; set to Correlation in the constructor and replaced on each
        /// ApplyViewMode call, including calls with modes that change no column.
        /// </summary>
        private CointegrationMonitorForm.MonitorState dataSource;
        /// <summary>
        /// Cleared to null on every LoadCointegrationResults call, so it never points at a row from
        /// an earlier load.
        /// </summary>
        private GridRow currentRow;
        private IContainer components;
        private beeSuperGrid superGrid;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem menuItem;
        private ToolStripMenuItem clearMenuItem;
        private ToolStripMenuItem contextMenuItemThird;
        private ToolStripSeparator contextMenuSeparator;
        private beeTableLayoutPanel layoutPanel;
        private Label statusLabel;
        private ContextMenuStrip headerContextMenu;
        private ToolStripMenuItem headerMenuItem;

        /// <summary>
        /// Chart menu settings whose ownerCharts link is dropped at the start of every results
        /// load.
        /// </summary>
        private PairChartControl.ChartMenus settings;

        public AssetGridPanel()
        {
            this.settings = new PairChartControl.ChartMenus();
            // Only the mode is stored here and no column is hidden, so both check columns stay
            // visible until ApplyViewMode is called.
            this.dataSource = CointegrationMonitorForm.MonitorState.Correlation;

            // InitializeColumns and the lines below all work on superGrid, so they run only after
            // InitializeComponent.
            this.InitializeComponent();
            this.InitializeColumns();
            // The grid uses the control's font, the same font handed to CreateColumns in
            // InitializeColumns.
            this.superGrid.Font = this.Font;
            this.superGrid.PrimaryGrid.ShowRowHeaders = false;
            frmOverspreadNotification.ConfigureGridPanel(this.superGrid.PrimaryGrid, true, '\u0081', 177);
            SpreadChartControl2.ConfigureGrid<GridContainer>(this.superGrid.PrimaryGrid, false, 897, 938);
            FrmRealMarketSettingsHeaders_it.ApplyGridPanelSettings(this.superGrid.PrimaryGrid, false, 54, '|');
            this.superGrid.AllowDrop = true;
            lorriTix.Resources.Controls.ctlSpreadViewTechnical.ApplyGroupFilterVisibility(this.superGrid.PrimaryGrid.GroupByRow, ImageVisibility.Auto, 555, 520);
            // The group-by row and footer are hidden after the group filter visibility call, so
            // neither shows even though that call configured the group-by row.
            this.superGrid.PrimaryGrid.GroupByRow.Visible = false;
            this.superGrid.PrimaryGrid.Footer.Visible = false;
            this.superGrid.EndEdit += this.HandleCellEdit;
            this.superGrid.BeginEdit += this.ConfigureEditor;
            this.superGrid.CellValueChanged += this.GridCellValueChanged;
            this.superGrid.CellMouseUp += this.GridCellMouseDown;
            this.superGrid.GetCellFormattedValue += this.GridCellFormatting;

            // Sets the totals text once while the grid has no rows, so the label starts in step
            // with the empty grid.
            this.UpdateTotalsText();
            // Luminance of the theme canvas decides the label colour: values above 127 count as a
            // light canvas and get Navy text. For example, 200 gives Navy and 40 gives pale yellow
            // (255, 255, 192).
            int luminance = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor);
            
            //theming
            statusLabel.ForeColor = luminance > 127 ? Color.Navy : Color.FromArgb(255, 255, 192);
        }

        private void InitializeColumns()
        {
            // List order is the order the columns are created. Check-box columns, the double-input
            // columns (Hurst and the three z-score levels) and the integer-input columns (Epoch,
            // LookBack) set ReadOnly to false. The spread metrics and the two currency columns
            // leave ReadOnly at the tag's default.
            List<GenericColumnTag> tags = new List<GenericColumnTag>
            {

                new GenericColumnTag
                {
                    // Cointegration and Correlation are both built here. ApplyViewMode later hides
                    // whichever one does not match the mode.
                    columnID = ColumnKind.Cointegration,
                    Alignment = Alignment.MiddleCenter,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextNine(),
                    AutoSize = true,
                    EditorType = typeof(GridCheckBoxXEditControl),
                    RenderType = typeof(GridCheckBoxXEditControl),
                    ReadOnly = false
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.Correlation,
                    Alignment = Alignment.MiddleCenter,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextThirteen(),
                    AutoSize = true,
                    EditorType = typeof(GridCheckBoxXEditControl),
                    RenderType = typeof(GridCheckBoxXEditControl),
                    ReadOnly = false
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.SpreadMae,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextThree(),
                    AutoSize = true
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.SpreadRmse,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextFour(),
                    AutoSize = true
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.SpreadAdf,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextSix(),
                    AutoSize = true
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.Hurst,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextFive(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.ZScoreEntry,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextFifteen(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.ZScoreExit,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextTen(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.ZScoreStop,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextFourteen(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.Epoch,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextTwenty(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridIntegerInputEditControl),
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.MaxDepreciation,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextOne(),
                    AutoSize = true,
                    CellType = typeof(CurrencyGridCell)
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.MaxAppreciation,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextTwo(),
                    AutoSize = true,
                    CellType = typeof(CurrencyGridCell)
                },
                new GenericColumnTag
                {
                    columnID = ColumnKind.LookBack,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextNineteen(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridIntegerInputEditControl),
                },
                 new GenericColumnTag
                {
                    columnID = ColumnKind.Exclude,
                    Alignment = Alignment.MiddleCenter,
                    HeaderText = FrmRealMarketSettingsHeaders.LocalizedTextEight(),
                    AutoSize = true,
                    EditorType = typeof(GridCheckBoxXEditControl),
                    RenderType = typeof(GridCheckBoxXEditControl),
                    ReadOnly = false
                },

            };
            // All fourteen tags are turned into columns of the primary grid in one call, using the
            // control's font.
            GenericColumnTag.CreateColumns(superGrid.PrimaryGrid, tags, this.Font);
        }

        #region Valuation UX


        /// <summary>
        /// Hides the check column that does not belong to the chosen mode: Correlation is hidden in
        /// Cointegration mode, and Cointegration is hidden in Correlation mode. Any other mode is
        /// stored but changes no column. The check column that belongs to the chosen mode is made
        /// visible again.
        /// </summary>
        public void ApplyViewMode(CointegrationMonitorForm.MonitorState state)
        {
            // The mode is stored before any branch, so even a mode that returns early below is
            // remembered.
            this.dataSource = state;
            if (state == CointegrationMonitorForm.MonitorState.Cointegration)
            {
                // The lookup returns an object. The is test means a missing column is passed over
                // without error.
                object item = ctlSpreadViewComplete_it.GetGridColumn<object, GridPanel, beeSuperGrid>(this.superGrid, ColumnKind.Correlation, null, 423, 463);
                if (item is GridColumn)
                {
                    ((GridColumn)item).Visible = false;
                }
                object shown = ctlSpreadViewComplete_it.GetGridColumn<object, GridPanel, beeSuperGrid>(this.superGrid, ColumnKind.Cointegration, null, 298, 322);
                if (shown is GridColumn)
                {
                    ((GridColumn)shown).Visible = true;
                }
            }
            else
            {
                // Modes other than Cointegration and Correlation stop here with columns unchanged.
                if (state != CointegrationMonitorForm.MonitorState.Correlation)
                {
                    return;
                }
                GridColumn item = (GridColumn)ctlSpreadViewComplete_it.GetGridColumn<object, GridPanel, beeSuperGrid>(this.superGrid, ColumnKind.Cointegration, null, 298, 322);
                if (item != null)
                {
                    item.Visible = false;
                }
                object shown = ctlSpreadViewComplete_it.GetGridColumn<object, GridPanel, beeSuperGrid>(this.superGrid, ColumnKind.Correlation, null, 423, 463);
                if (shown is GridColumn)
                {
                    ((GridColumn)shown).Visible = true;
                }
            }
        }

        /// <summary>
        /// Replaces all grid rows with the given results, ordered by pair id. A null dictionary
        /// leaves the existing rows and totals text in place, and an empty one clears the rows, so
        /// the grid matches the empty set; the chart owner and the current row are reset either way.
        /// </summary>
        internal void LoadCointegrationResults(ref Dictionary<CointegrationPair, StrategySnapshot> results)
        {
            // These resets come before the null check, so they happen even when no results are
            // given.
            this.settings.ownerCharts = null;
            this.currentRow = null;
            if (results == null)
            {
                return;
            }
            // The empty case clears rows without opening a data-update batch, since no rows are
            // added.
            if (results.Count < 1)
            {
                this.superGrid.PrimaryGrid.Rows.Clear();
                this.UpdateTotalsText();
                return;
            }

            // Batches the clear and all row additions. EndDataUpdate in the finally block closes
            // the batch even when filling throws.
            this.superGrid.PrimaryGrid.BeginDataUpdate();

            try
            {
                this.superGrid.PrimaryGrid.Rows.Clear();
                // Rows are added in ascending order of the key that SelectPairId returns. For
                // example, entries with keys 7 and 3 become rows 3 then 7, whatever the
                // dictionary's own order.
                foreach (var row in results.OrderBy(PairIdExtractor.Default.SelectPairId))
                {
                    // Entries with a null snapshot get no row, so the row count can be smaller
                    // than results.Count.
                    if (row.Value != null)
                    {

                        GridRow gridRow = new GridRow();
                        // The snapshot stays reachable from the row through its Tag.
                        gridRow.Tag = row.Value;
                        // The row gets its cells before it is added to the grid, and receives its
                        // asset values only after it has been added.
                        QQResult.FillRowCells(gridRow, this.superGrid.PrimaryGrid, 106, '\u000F');
                        this.superGrid.PrimaryGrid.Rows.Add(gridRow);
                        ApplyAssetValues(gridRow, row.Value);
                    }
                }

                // The totals are refreshed once after the last row. If an exception is thrown
                // earlier, this step is skipped.
                this.UpdateTotalsText();
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown. Rows added before the failure stay in
                // the grid.
                zalneBex.Logger.Overspread.Error(e);
            }
            finally
            {
                this.superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        #endregion
    }
}
