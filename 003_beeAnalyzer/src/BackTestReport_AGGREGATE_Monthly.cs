/*
 * Builds the monthly-analysis page of an aggregate backtest report as a WinForms control with
 * tabbed grids. The constructor does all the work, in a fixed order. It creates the designer
 * controls and takes two monthly analysis lists from the supplied aggregate report. It then styles
 * scroll bars, initializes the grid panels and columns, applies the grid look, and hands the main
 * grid's panel to the summary step. Last, it removes and disposes the Grid tab and selects the
 * first remaining tab.
 */
using fenviLin;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Monthly : BackTestReportBase_Aggregate
    {
        /// <summary>
        /// Like the other wrappers below, the setter is marked Synchronized, so an assignment locks
        /// on this instance while the getter takes no lock.
        /// </summary>
        internal virtual MyNRichTextLabel MyNRichTextLabel_MainLabel
        {
            get
            {
                return this._MyNRichTextLabel_MainLabel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._MyNRichTextLabel_MainLabel = value;
            }
        }

        internal virtual MyNRichTextLabel MyNRichTextLabel_MainSummary
        {
            get
            {
                return this._MyNRichTextLabel_MainSummary;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._MyNRichTextLabel_MainSummary = value;
            }
        }

        internal virtual MyNRichTextLabel boh
        {
            get
            {
                return this.Ⴗ.Ⴗ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this.Ⴗ.Ⴗ = value;
            }
        }

        internal virtual MySuperGrid SuperGrid_cumulative
        {
            get
            {
                return this.Ⴗ.Ⴓ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this.Ⴗ.Ⴓ = value;
            }
        }

        /// <summary>
        /// Replacing this grid moves the CellValueChanged and RowHeaderClick subscriptions from the
        /// old grid to the new one. Only the current grid raises them to this report, and assigning
        /// null just detaches the old grid.
        /// </summary>
        internal virtual MySuperGrid MySuperGrid1
        {
            get
            {
                return this.Ⴅ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The same handler methods are used for both -= and +=, so removal matches the
                // subscription made when the previous grid was assigned.
                EventHandler<GridCellValueChangedEventArgs> cellValueChangedEventHandler = MySuperGrid_CellValueChanged;
                EventHandler<GridRowHeaderClickEventArgs> rowHeaderClickEventHandler = MySuperGrid1_RowHeaderClick;
                MySuperGrid mySuperGrid1 = this.Ⴅ;
                // The first assignment, from InitializeComponent, finds no previous grid and skips
                // detaching.
                if (mySuperGrid1 != null)
                {
                    mySuperGrid1.CellValueChanged -= cellValueChangedEventHandler;
                    mySuperGrid1.RowHeaderClick -= rowHeaderClickEventHandler;
                }

                this.Ⴅ = value;
                mySuperGrid1 = this.Ⴅ;
                // A null value leaves the report with no grid subscribed.
                if (mySuperGrid1 != null)
                {
                    mySuperGrid1.CellValueChanged += cellValueChangedEventHandler;
                    mySuperGrid1.RowHeaderClick += rowHeaderClickEventHandler;
                }
            }
        }

        internal virtual MySuperGrid SuperGrid_incremental
        {
            get
            {
                return this.Ⴗ.Ⴅ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this.Ⴗ.Ⴅ = value;
            }
        }

        internal virtual SuperTabControl STabItem_Stats
        {
            get
            {
                return this.Ⴗ.Ⴐ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this.Ⴗ.Ⴐ = value;
            }
        }

        internal virtual SuperTabControlPanel STabPanel_summary
        {
            get
            {
                return this.Ⴗ.Ⴃ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this.Ⴗ.Ⴃ = value;
            }
        }

        internal virtual SuperTabItem STabItem_Summary
        {
            get
            {
                return this._STabItem_Summary;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._STabItem_Summary = value;
            }
        }

        internal virtual SuperTabControlPanel STabPanel_Detail
        {
            get
            {
                return this._SuperTabControlPanel_Detail;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._SuperTabControlPanel_Detail = value;
            }
        }

        internal virtual SuperTabItem STabItem_detail
        {
            get
            {
                return this._SuperTabItem_detail;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._SuperTabItem_detail = value;
            }
        }

        internal virtual SuperTabControlPanel STabPanel_grid
        {
            get
            {
                return this.Ⴗ.Ⴈ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this.Ⴗ.Ⴈ = value;
            }
        }

        internal virtual SuperTabItem STabItem_Grid
        {
            get
            {
                return this._SuperTabItem_Grid;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._SuperTabItem_Grid = value;
            }
        }

        internal virtual PanelEx Tbl_Summary
        {
            get
            {
                return this._Tbl_Summary;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Tbl_Summary = value;
            }
        }

        internal virtual PanelEx Pnl_ColumnSummary
        {
            get
            {
                return this._Pnl_ColumnSummary;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Pnl_ColumnSummary = value;
            }
        }

        internal virtual PanelEx Pnl_Main
        {
            get
            {
                return this._Pnl_Main;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Pnl_Main = value;
            }
        }

        internal virtual beeTableLayoutPanel PanelEx1
        {
            get
            {
                return this._PanelEx1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._PanelEx1 = value;
            }
        }

        internal virtual beeTableLayoutPanel tblColumnsSummary
        {
            get
            {
                return this.Ⴗ.Ⴄ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this.Ⴗ.Ⴄ = value;
            }
        }

        internal virtual beeTableLayoutPanel tblColumnsSummary1
        {
            get
            {
                return this.Ⴗ.Ⴍ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this.Ⴗ.Ⴍ = value;
            }
        }

        /// <summary>
        /// The node and help viewer are cast and passed to the base class. The image manager
        /// parameter is not used in this constructor.
        /// </summary>
        public BackTestReport_AGGREGATE_Monthly(Nevron.UI.WinForm.Controls.NTreeNode MyNode, AggregatePerfomanceReport MyAggregatePerfomanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)(object)MyNode, (controller)(object)VisualizzatoreDynamicHelp)
        {
            // Must run first: every wrapper property read below returns a control that
            // InitializeComponent creates.
            InitializeComponent();
            MyChart.Ⴄ<System.Windows.Forms.Control>(this, 'ʈ', 760);
            Assegna_ALL_HandlerAControlliLabel(this);
            FORM_AggregateChart_GANTT_Settings.ႳႠ<System.Windows.Forms.Control>(this, 723, 741);
            // Both Value reads happen at construction, so the two monthly lists are obtained
            // before any grid is built from them.
            a = MyAggregatePerfomanceReport._Lazy_Liste_MonthlyAverageAnalysisAnalysi.Value;
            b = MyAggregatePerfomanceReport._Lazy_Liste_MonthlyPeriodAnalysisAnalysi.Value;
            // Only the cumulative grid and MySuperGrid1 get this step; the incremental grid keeps
            // its own scroll bar setup apart from GridPanel_Init.
            SuperGrid_ScrollBarInit(SuperGrid_cumulative);
            SuperGrid_ScrollBarInit(MySuperGrid1);
            // Each of the three grids has its primary panel initialized before
            // CreateColumnMonthlyAnalysis adds the columns.
            GridPanel_Init(BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(SuperGrid_cumulative, 755, 651));
            // obj keeps MySuperGrid1's primary panel so the same panel can be named here and later
            // passed to the summary step.
            DevComponents.DotNetBar.SuperGrid.GridPanel obj = (DevComponents.DotNetBar.SuperGrid.GridPanel)BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(MySuperGrid1, 667, 739);
            global::ႷႷ.ႼႨ.SetName<DevComponents.DotNetBar.SuperGrid.GridPanel, string>(obj, Informative.Ⴈ(8, 1284034201, null), 'ȩ', 616);
            GridPanel_Init(BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(MySuperGrid1, 881, 777));
            GridPanel_Init(BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(SuperGrid_incremental, 45, 85));
            SuperGridControl_Init();
            // Columns must exist before the styling calls below, because
            // Aggrega_Monthly_Analysis_Grid sets fonts only on the columns present when it runs.
            CreateColumnMonthlyAnalysis();
            // Only the cumulative grid and MySuperGrid1 receive this look; the incremental grid is
            // not passed here.
            Aggrega_Monthly_Analysis_Grid(SuperGrid_cumulative, BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(SuperGrid_cumulative, 750, 662));
            Aggrega_Monthly_Analysis_Grid(MySuperGrid1, BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(MySuperGrid1, 596, 556));
            // Runs after the styling of MySuperGrid1, so the summary works on a panel that already
            // has its columns and look.
            Aggrega_Monthly_Analysis_Summary(obj);
            // The Grid item is taken out of the stats tab control's item collection before it is
            // disposed, so the control never keeps a disposed item.
            MyPropertygridFormAdvanced.Remove<SubItemsCollection, BaseItem>(BackTestReport_Time.ႤႷ<DevComponents.DotNetBar.SuperTabControl>(STabItem_Stats, 154, 'É'), STabItem_Grid, 726, 698);
            STabItem_Grid.Dispose();
            // Setting the property to null means any later use of STabItem_Grid or STabPanel_grid
            // sees null rather than a disposed control.
            STabItem_Grid = null;
            STabPanel_grid.Dispose();
            STabPanel_grid = null;
            // The tab strip background becomes a one-colour array taken from the current Metro
            // canvas colour, so it blends with the page.
            STabItem_Stats.TabStripColor.Background.Colors = new Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Index 0 is the first tab left after the Grid tab is removed.
            STabItem_Stats.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Gives both scroll bars of the grid the application scroll appearance: the horizontal one
        /// through the helper call, the vertical one directly.
        /// </summary>
        private void SuperGrid_ScrollBarInit(MySuperGrid MySuper_Grid)
        {
            RibbonTabDrawingButton.SetAppearance<ScrollBarAdv>(beeAnalyzer.My.Resources.Icon_Resource.GetHScrollBar<SuperGridControl>(MySuper_Grid, 'ȱ', 'ȷ'), eScrollBarAppearance.ApplicationScroll, 533, 617);
            MySuper_Grid.VScrollBar.Appearance = eScrollBarAppearance.ApplicationScroll;
        }

        /// <summary>
        /// Applies the shared look to one grid and its primary panel. It sets the scroll bar
        /// appearance and removes borders and the default style's lines. It draws grid lines in
        /// both directions, sizes the headers and sets a 9-point font on each column's cells and
        /// headers.
        /// </summary>
        private void Aggrega_Monthly_Analysis_Grid(MySuperGrid MySuper_Grid_GridVerticale, DevComponents.DotNetBar.SuperGrid.GridPanel obj)
        {
            RibbonTabDrawingButton.SetAppearance<ScrollBarAdv>(beeAnalyzer.My.Resources.Icon_Resource.GetHScrollBar<SuperGridControl>(MySuper_Grid_GridVerticale, '˜', '˚'), eScrollBarAppearance.ApplicationScroll, 19, 111);
            RibbonTabDrawingButton.SetAppearance<ScrollBarAdv>(global::ႷႷ.ႼႥ.GetVScrollBar<SuperGridControl>(MySuper_Grid_GridVerticale, 545, 563), eScrollBarAppearance.ApplicationScroll, 62, 66);
            // The panel's own border pattern is set to none; the cell separators come from the
            // GridLines setting on the next line instead.
            BackTestReport_AGGREGATE_GANTT.TagPerPoints.SetAll<BorderPattern>(global::ႷႷ.ႼႠ.GetBorderPattern<DevComponents.DotNetBar.SuperGrid.Style.VisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(BackTestReportBase_Signal.Ⴓ<DevComponents.DotNetBar.SuperGrid.GridPanel>(obj, 668, 752), 469, 400), '#', 102), LinePattern.None, 914, 984);
            MyPropertygridForm.SetGridLines<DevComponents.DotNetBar.SuperGrid.GridPanel>(obj, DevComponents.DotNetBar.SuperGrid.GridLines.Both, 106, 106);
            // These three calls set lines to none on the grid's default panel style, while the
            // explicit GridLines.Both on the panel keeps cell lines visible.
            BackTestReport_Summary_Piramiding.ႷႤ<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(MySuper_Grid_GridVerticale, 'Ŭ', 331), 836, 769), LinePattern.None, 'Ā', 377);
            BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.SetVerticalLinePattern<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(MySuper_Grid_GridVerticale, 'ϣ', 964), 339, 278), LinePattern.None, 25, 60);
            MyCommand.SetHeaderHLinePattern<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(MySuper_Grid_GridVerticale, 'ś', 380), 908, 969), LinePattern.None, 412, 435);
            // Row headers are 40 pixels wide. With an index offset of 1, the first row is numbered
            // 1 instead of 0, the second 2, and so on.
            obj.RowHeaderWidth = 40;
            obj.RowHeaderIndexOffset = 1;
            obj.ColumnHeader.RowHeight = 21;
            // Only columns already in the panel get these fonts; a column added after this call
            // keeps the default fonts.
            foreach (GridColumn item in obj.Columns)
            {
                // Cells and headers each get a font family from their own helper call, both at 9
                // points.
                item.CellStyles.Default.Font = new Font(BackTestReport_Summary.ႳႷ(531608181, 7, 3u), 9f);
                item.HeaderStyles.Default.Font = new Font(BackTestReport_Summary.ႳႷ(531608179, 1, 10u), 9f);
            }
        }

        /// <summary>
        /// Overrides the base hook with an empty body, so a template refresh request leaves this
        /// report unchanged.
        /// </summary>
        public override void RefreshTemplate()
        {
        }
    }
}
