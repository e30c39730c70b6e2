/*
 * Shows an embedded strategy designer beside a read-only grid that lists the legs of the current
 * strategy, one row per leg. The constructor builds the layout and columns, hands the supplied
 * parameters to the designer and, when the index points at an existing strategy, applies it and
 * collapses the editing controls. RefreshResults rebuilds the rows in leg-index order, fills each
 * one through AddLegCells, redraws the preview and then raises SearchCompleted. Parameters,
 * Strategy and MasterStrategy read and write state held by the designer, not by fields of this
 * class.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Search.Engine;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Ui.Helpers
{
    internal sealed partial class SearchPanel : UserControl
    {
        public event EventHandler<string> StatusChanged;

        /// <summary>
        /// Subscribers are kept in refreshHandler rather than in a field-like event, and
        /// RefreshResults invokes it after each rebuild that gets past its early return.
        /// </summary>
        public event EventHandler SearchCompleted
        {
            add
            {
                this.refreshHandler += value;
            }
            remove
            {
                this.refreshHandler -= value;
            }
        }

        private EventHandler refreshHandler;

        private IContainer components;

        private beeSuperGrid grid;

        private OpenFileDialog openFileDialog;

        private beeTableLayoutPanel tableLayout;

        private Counters activeStrategy;

        private TextBoxX SearchTextBox;

        private ButtonX actionButton;

        private PanelEx headerPanel;

        private ExpandableSplitter resultsSplitter;

        private PanelEx footerPanel;

        private PanelEx leftPanel;

        private PanelEx detailPanel;

        private IxroLio.Search.UI.DesignControls.CtlMasterStrategy.StrategyDesignPanel masterStrategy;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchParameters Parameters
        {
            get
            {
                return this.masterStrategy.m_Parameters;
            }
            // Writes the value both to the designer's field and to its Designer so the two copies
            // stay in step; setting only one would leave them disagreeing.
            set
            {
                this.masterStrategy.m_Parameters = value;
                this.masterStrategy.Designer.Parameters = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SearchStrategy Strategy
        {
            get
            {
                return this.masterStrategy.m_SearchStrategy;
            }
            private set
            {
                this.masterStrategy.m_SearchStrategy = value as SearchStrategy;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchMasterStrategy MasterStrategy
        {
            get
            {
                return this.masterStrategy.SearchMasterStrategy;
            }
            // The value is passed to ResourceData and not stored here; the getter reads back from
            // the designer.
            set
            {
                this.ResourceData(value);
            }
        }

        /// <summary>
        /// The parameters argument is passed by ref but never reassigned here, so the caller's
        /// reference is unchanged. A negative or out-of-range index, or null parameters or
        /// Strategies, skips applying a strategy and keeps the full editing layout.
        /// </summary>
        public SearchPanel(ref SearchParameters parameters, int index)
        {
            this.BuildLayout();
            // Columns must exist before any refresh, because AddLegCells fills cells by walking
            // the grid's columns.
            this.InitializeColumns();
            this.grid.Font = this.Font;
            SearchOptionsPanel.ApplyGridPanelFlags(this.grid.PrimaryGrid, false, 487, 459);
            SearchOptionsPanel.ApplyGridPanelFlags(this.grid.PrimaryGrid, true, 826, 791);
            StrategyEditor.ConfigureGridContainer(this.grid.PrimaryGrid, false, 222, 'Ö');
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            StrategyEditor.ConfigureGridPanelTexts(this.grid.PrimaryGrid, IxroLio.Search.UI.Resources.SearchUI.CTL_SIMPLE_RESULTS_NO_ROWS, 535, 'ȇ');
            this.grid.RowDoubleClick += new EventHandler<GridRowDoubleClickEventArgs>(this.grid_RowDoubleClick);
            // Same pairing as the Parameters setter, done directly because the constructor
            // bypasses that property.
            this.masterStrategy.m_Parameters = parameters;
            this.masterStrategy.Designer.Parameters = parameters;
            // Bounds check on index, e.g. with three strategies only 0, 1 and 2 select one.
            if (parameters != null && parameters.Strategies != null && index >= 0 && index < parameters.Strategies.Count)
            {
                this.ApplyStrategy(parameters.Strategies[index]);
                this.masterStrategy.pnlOptions.Visible = false;
                this.SearchTextBox.Visible = false;
                this.actionButton.Visible = false;
                // Zeroing the first three column widths, shrinking row 1 to 20 and the footer to
                // 22 hides the editing area, leaving a compact view of the applied strategy.
                this.tableLayout.ColumnStyles[0].Width = 0f;
                this.tableLayout.ColumnStyles[1].Width = 0f;
                this.tableLayout.ColumnStyles[2].Width = 0f;
                this.tableLayout.RowStyles[1].Height = 20f;
                this.footerPanel.Height = 22;
                this.masterStrategy.lblSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            }
        }

        private void InitializeColumns()
        {
            List<GenericColumnTag> list = new List<GenericColumnTag>
        {
            new GenericColumnTag
            {
                columnID = ColumnId.Type,
                HeaderText = IxroLio.Search.UI.Resources.SearchUI.CTL_SIMPLE_RESULTS_COL_TYPE,
                Alignment = Alignment.MiddleLeft,
                ReadOnly = true
            },
            new GenericColumnTag
            {
                columnID = ColumnId.Action,
                HeaderText = IxroLio.Search.UI.Resources.SearchUI.CTL_SIMPLE_RESULTS_COL_ACTION,
                Alignment = Alignment.TopRight,
                ReadOnly = true
            },
            new GenericColumnTag
            {
                columnID = ColumnId.Symbol,
                HeaderText = IxroLio.Search.UI.Resources.SearchUI.CTL_SIMPLE_RESULTS_COL_SYMBOL,
                Alignment = Alignment.MiddleCenter,
                ReadOnly = true
            },
            new GenericColumnTag
            {
                columnID = ColumnId.Description,
                HeaderText = IxroLio.Search.UI.Resources.SearchUI.CTL_SIMPLE_RESULTS_COL_DESCR,
                Alignment = Alignment.TopRight,
                ReadOnly = true
            }
        };
            GenericColumnTag.CreateColumns(this.grid.PrimaryGrid, list, this.Font);
        }

        internal void RefreshResults()
        {
            // Returns before touching the grid, so SearchCompleted is not raised and the old rows
            // remain when there is no strategy or leg list.
            if (this.Strategy == null || this.Strategy.Legs == null)
            {
                return;
            }
            this.SearchTextBox.Text = this.Strategy.Name;
            this.masterStrategy.lblSymbol.Text = this.Strategy.Symbol;
            // Suspends grid redraws while rows are rebuilt; the matching EndDataUpdate sits in
            // finally so the grid is reopened even if filling a row throws.
            this.grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                this.grid.PrimaryGrid.Rows.Clear();
                // Null legs are dropped and the rest sorted by LegIndex, so legs stored with
                // indexes 2, 0, 1 appear as rows 0, 1, 2.
                foreach (SearchLeg leg in from l in this.Strategy.Legs
                                          where l != null
                                          orderby l.LegIndex
                                          select l)
                {
                    if (leg == null)
                    {
                        continue;
                    }
                    GridRow row = new GridRow();
                    row.Tag = leg;
                    this.grid.PrimaryGrid.Rows.Add(row);
                    // AddLegCells only writes into cells the row already has, so the cells are
                    // created here first.
                    IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.RowCellBuilder.CreateCells(row, this.grid.PrimaryGrid, 112, 58);
                    this.AddLegCells(row, leg);
                }
            }
            catch (Exception exception)
            {
                // The error is logged and swallowed; rows added before the failure stay in the
                // grid.
                zalneBex.Logger.Iceberg.Error(exception);
            }
            finally
            {
                // Runs on success and failure alike: column widths are fitted to the new contents,
                // the update is closed, the preview is redrawn from the same strategy, and
                // SearchCompleted subscribers are notified.
                beeUI.GridStyle.AutoSizeColumns(this.grid.PrimaryGrid, this.Font);
                this.grid.PrimaryGrid.EndDataUpdate();
                this.masterStrategy.Preview.DrawPreview(this.Strategy, false);
                if (this.refreshHandler != null)
                {
                    this.refreshHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Fills one row by matching each visible column's GenericColumnTag id to a leg property;
        /// nothing is returned and cells of unmatched columns keep whatever value they had.
        /// </summary>
        private void AddLegCells(GridRow rw, SearchLeg leg)
        {
            if (rw == null || leg == null)
            {
                return;
            }
            foreach (GridColumn col in this.grid.PrimaryGrid.Columns)
            {
                // Hidden columns are not filled, so a column made visible later shows empty cells
                // until the next refresh.
                if (col == null || !col.Visible)
                {
                    continue;
                }
                GridCell cell = rw.Cells[col] as GridCell;
                if (!(cell is GridCell))
                {
                    continue;
                }
                GenericColumnTag ctag = col.Tag as GenericColumnTag;
                if (!(ctag is GenericColumnTag))
                {
                    continue;
                }
                // Columns whose id is not one of the four listed fall to default and stay
                // untouched.
                switch ((ColumnId)ctag.columnID)
                {
                    case ColumnId.Type:
                        cell.Value = leg.LegDirectionString;
                        continue;
                    case ColumnId.Action:
                        cell.Value = leg.LegTypeString;
                        continue;
                    // The Symbol column receives the leg's numeric LegIndex, the same value used
                    // to order the rows.
                    case ColumnId.Symbol:
                        cell.Value = leg.LegIndex;
                        continue;
                    case ColumnId.Description:
                        cell.Value = leg.ToString();
                        continue;
                    default:
                        continue;
                }
            }
        }
    }
}
