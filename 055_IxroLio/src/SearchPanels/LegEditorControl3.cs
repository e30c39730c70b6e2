/*
 * A WinForms user control that lists the legs of one search strategy in a read-only grid next to a
 * payoff preview. The constructor builds the grid columns, sets up the primary grid panel for
 * single-row selection, and stores the search parameters. When the strategy index is valid, it
 * also loads that strategy and collapses the surrounding layout. RefreshView rebuilds the rows
 * from the strategy's legs, sorted by leg type, then redraws the preview and raises Completed. The
 * parameters object is shared with the payoff control in bindings, and both the constructor and
 * the Parameters setter write it to that control as well as to the field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using beeColors;
using beeUI;
using IxroLio.WhatIf;
using zalneBex;
using beeScriptEditor;
using System.CodeDom;
using beeCore;
using IxroLio.Search.UI.Resources;
using IxroLio.Search.UI;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using beeConstants;

namespace SearchPanels
{
    internal sealed partial class LegEditorControl3 : UserControl
    {
        private SearchParameters searchParameters;
        private SearchMasterStrategy masterStrategy;
        private SearchStrategy strategy;
        private beeSuperGrid resultsGrid;
        private OpenFileDialog openFileDialog;
        private beeTableLayoutPanel layoutPanel;
        private ToolStripMenuItem openMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem clearMenuItem;
        private CtlPayoffPreview payoffPreview;
        private ButtonX actionButton;
        private ExpandableSplitter leftSplitter;
        private PanelEx leftPanel;
        private PanelEx middlePanel;
        private ExpandableSplitter bottomSplitter;
        private PanelEx bottomPanel;
        private PanelEx LegPanel;
        private ExpandableSplitter detailSplitter;
        private AutoBriefPanel.DialogHolder bindings;

        public event EventHandler<string> StatusChanged;

        public event EventHandler Completed;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SearchParameters Parameters { get => searchParameters; set => this.searchParameters = (this.bindings.CtlPayoff.SearchResultParameters = value); }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchStrategy Strategy { get => strategy; private set => strategy = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchMasterStrategy MasterStrategy {
            get => masterStrategy;
            // Assignment goes through SetMasterStrategy instead of writing masterStrategy
            // directly.
            set => this.SetMasterStrategy(value);
        }

        public LegEditorControl3(ref SearchParameters sp, int strategyIndex)
        {
            // Bindings is created first because the constructor later reads CtlPayoff,
            // btnOpenInWorkflow and the labels from it.
            this.bindings = new AutoBriefPanel.DialogHolder();
            this.InitializeComponent();
            this.BuildColumns();
            CtlSearchResultsList.InitializeGrid(this.resultsGrid, this.Font);
            GridPanel defaultPanel = this.resultsGrid.PrimaryGrid;
            defaultPanel.ShowRowHeaders = false;
            defaultPanel.AllowEdit = true;
            defaultPanel.ShowTreeButtons = false;
            defaultPanel.MultiSelect = false;
            defaultPanel.SelectionGranularity = SelectionGranularity.Row;
            defaultPanel.NoRowsText = SearchUI.LocalizedString34();
            this.resultsGrid.RowDoubleClick += this.OnResultsRowDoubleClick;
            this.searchParameters = sp;
            this.bindings.CtlPayoff.SearchResultParameters = sp;
            // Null parameters, a null strategy list, or an index outside 0 to Count-1 returns
            // here. For example, index 3 with three strategies returns. The control keeps its
            // configured columns but no strategy is loaded and the layout stays as designed.
            if (sp == null || sp.Strategies == null || strategyIndex < 0 || strategyIndex >= sp.Strategies.Count)
            {
                return;
            }
            this.LoadStrategy(sp.Strategies[strategyIndex]);
            // The layout is collapsed only once a strategy has been loaded. The workflow button,
            // strategy label and action button are hidden, the first three columns get zero width,
            // and the second row is set to 20.
            this.bindings.btnOpenInWorkflow.Visible = false;
            this.bindings.lblStrategy.Visible = false;
            this.actionButton.Visible = false;
            this.layoutPanel.ColumnStyles[0].Width = 0f;
            this.layoutPanel.ColumnStyles[1].Width = 0f;
            this.layoutPanel.ColumnStyles[2].Width = 0f;
            this.layoutPanel.RowStyles[1].Height = 20f;
            this.leftPanel.Height = 22;
            this.bindings.LblFilename.TextAlign = ContentAlignment.MiddleCenter;
        }

        private void BuildColumns()
        {
            // Each tag pairs a column id with a localized header and an alignment, and all four
            // columns are marked read-only.
            List<GenericColumnTag> options = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    columnID = ColumnId.SearchStrategyName,
                    HeaderText = SearchUI.LocalizedString32(),
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.StrategyStructure,
                    HeaderText = SearchUI.LocalizedString33(),
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopRight,
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.StrategyResult,
                    HeaderText = SearchUI.LocalizedString30(),
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.StrategyPremium,
                    HeaderText = SearchUI.LocalizedString31(),
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopRight,
                    ReadOnly = true
                }
            };
            GenericColumnTag.CreateColumns(this.resultsGrid.PrimaryGrid, options, this.Font);
        }

        internal void RefreshView()
        {
            // With no strategy, the method returns before touching the grid, so the old rows
            // remain and Completed is not raised.
            if (this.Strategy == null) {
                return;
            }
            List<SearchLeg> list;
            // The same early return applies when the strategy has no leg list.
            if ((list = this.Strategy.Legs) == null) {
                return;
            }

            this.bindings.lblStrategy.Text = this.Strategy.Name;
            this.bindings.LblFilename.Text = this.Strategy.SettingsPreviewText;

            // BeginDataUpdate is matched by EndDataUpdate in the finally block, so the grid leaves
            // update mode even if building a row throws.
            this.resultsGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                this.resultsGrid.PrimaryGrid.Rows.Clear();

                // The query drops null legs and orders the rest by LegType, so rows appear grouped
                // by leg type rather than in list order.
                foreach (SearchLeg Leg in from L in list
                                          where L != null
                                          orderby L.LegType
                                          select L)
                {
                    if (Leg == null) {
                        continue;
                    }
                    // The leg is kept in the row's Tag so later code can get it back from the row.
                    GridRow item = new GridRow
                    {
                        Tag = Leg
                    };
                    // The row is added to the panel before CreateCells builds its cells against
                    // that panel's columns, and PopulateLegRow then fills them.
                    this.resultsGrid.PrimaryGrid.Rows.Add(item);
                    GenericColumnTag.CreateCells(item, this.resultsGrid.PrimaryGrid);
                    this.PopulateLegRow(item, Leg);
                }
            }
            catch (Exception value)
            {
                // The exception is logged and swallowed, so rows added before the failure stay in
                // the grid.
                Logger.Iceberg.Error(value);
            }
            finally
            {
                // The finally block runs even after a failure: columns are resized, the update
                // ends, the preview is redrawn and Completed fires.
                GridStyle.AutoSizeColumns(this.resultsGrid.PrimaryGrid, this.Font);
                this.resultsGrid.PrimaryGrid.EndDataUpdate();
                this.payoffPreview.DrawPreview(this.Strategy, false);
                // The handler is copied to a local before the null check so the check and the call
                // use the same delegate.
                EventHandler completed = this.Completed;
                if (completed != null) {
                    completed(this, EventArgs.Empty);
                }
            }
        }
    }
}
