/*
 * Builds a weekly aggregate backtest report window whose results sit in tabbed grids. The
 * constructor wires the timer and grid event handlers through synchronized property setters,
 * removes the first tab, and takes the weekly analysis list from the report. A list of under 500
 * entries is aggregated into tableAggregate during construction, and the second tab is removed. A
 * larger or missing list is left for the Load event, which starts a 50 ms timer; the timer's
 * single tick runs the 1-minute aggregation path and then removes the second tab. Both paths
 * finish by styling the grid's primary panel: scrollbars, gridlines, row headers and fonts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using fenviLin.TradingObjects;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using fenviLin;
using Color = System.Drawing.Color;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Weekly : BackTestReportBase_Aggregate
    {
        /// <summary>
        /// Every setter in this class carries MethodImplOptions.Synchronized, so each assignment
        /// locks on the form instance; the getters take no lock.
        /// </summary>
        internal virtual MyNRichTextLabel lblViewRicco_LastXYears
        {
            get { return _lblViewRicco_LastXYears; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _lblViewRicco_LastXYears = value; }
        }

        internal virtual MyNRichTextLabel lblViewRicco_Total
        {
            get { return Ⴜ.Ⴅ; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴜ.Ⴅ = value; }
        }

        internal virtual MySuperGrid tableAggregate
        {
            get { return _tableAggregate; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Replacing the grid moves the RowHeaderClick subscription by unhooking the old
                // grid before hooking the new one, so assigning the same grid twice still leaves
                // one subscription, and assigning null leaves none.
                EventHandler<GridRowHeaderClickEventArgs> handler = sgSummary_RowHeaderClick;
                if (_tableAggregate != null)
                    _tableAggregate.RowHeaderClick -= handler;
                _tableAggregate = value;
                if (_tableAggregate != null)
                    _tableAggregate.RowHeaderClick += handler;
            }
        }

        internal virtual MySuperGrid tableAggregate_1min
        {
            get { return _tableAggregate_1min; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _tableAggregate_1min = value; }
        }

        internal virtual ReflectionLabel lblTotalWinning
        {
            get { return _lblTotalWinning; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _lblTotalWinning = value; }
        }

        internal virtual ReflectionLabel lblTotalLossing
        {
            get { return Ⴜ.Ⴐ; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴜ.Ⴐ = value; }
        }

        internal virtual SuperTabControl SuperTabControl1
        {
            get { return Ⴜ.Ⴗ; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴜ.Ⴗ = value; }
        }

        internal virtual SuperTabControlPanel SuperTabControlPanel2
        {
            get { return Ⴜ.Ⴀ; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴜ.Ⴀ = value; }
        }

        internal virtual PanelEx panelLeft
        {
            get { return et; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { et = value; }
        }

        internal virtual ProgressBarX ProgressBar1
        {
            get { return Ⴜ.Ⴈ; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴜ.Ⴈ = value; }
        }

        internal virtual SuperTabItem SuperTabItem2
        {
            get { return ႨႨ; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႨ = value; }
        }

        internal virtual SuperTabControlPanel SuperTabControlPanel1
        {
            get { return _SuperTabControlPanel1; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SuperTabControlPanel1 = value; }
        }

        internal virtual PanelEx PanelEx1
        {
            get { return _PanelEx1; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _PanelEx1 = value; }
        }

        internal virtual SuperTabItem SuperTabItem1
        {
            get { return _SuperTabItem1; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SuperTabItem1 = value; }
        }

        internal virtual SuperTabControlPanel SuperTabControlPanel3
        {
            get { return _SuperTabControlPanel3; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SuperTabControlPanel3 = value; }
        }

        internal virtual PanelEx PanelEx2
        {
            get { return _PanelEx2; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _PanelEx2 = value; }
        }

        internal virtual SuperTabItem SuperTabItem3
        {
            get { return Ⴜ.Ⴓ; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴜ.Ⴓ = value; }
        }

        internal virtual beeUI.beeTableLayoutPanel TopTablePanel
        {
            get { return _TopTablePanel; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TopTablePanel = value; }
        }

        internal virtual beeUI.beeTableLayoutPanel TablePanelContainer
        {
            get { return _TablePanelContainer; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TablePanelContainer = value; }
        }

        public BackTestReport_AGGREGATE_Weekly(Nevron.UI.WinForm.Controls.NTreeNode MyNode, AggregatePerfomanceReport MyAggregatePerfomanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, (controller)VisualizzatoreDynamicHelp)
        {
            Load += FORM_Backtestreport_AGGREGATE_Daily_Load;
            // Assigning through the tim property hooks CalculateTimeTick to Tick; the timer is not
            // started until Load.
            tim = new System.Windows.Forms.Timer();
            // This starts false, and only the small-list branch below sets it to true, so a null
            // list also ends up on the deferred timer path.
            ႤႨ = false;
            Ⴜ.Ⴍ = true;

            ႥႤ();
            // The first tab is removed and disposed unconditionally, and its references are set to
            // null so nothing later reaches the disposed controls through these properties.
            SuperTabControl1.Tabs.Remove(SuperTabItem1);
            SuperTabItem1.Dispose();
            SuperTabItem1 = null;
            SuperTabControlPanel1.Dispose();
            SuperTabControlPanel1 = null;

            MyChart.Ⴄ<Control>(this, '\u0348', 824);
            Assegna_ALL_HandlerAControlliLabel(this);
            FORM_AggregateChart_GANTT_Settings.ႳႠ<Control>(this, 966, 1008);

            WeeklyAnalysisList = MyAggregatePerfomanceReport._Lazy_Liste_WeeklyAnalysi.Value;
            if (WeeklyAnalysisList != null)
            {
                // Example: a list of 120 weeks is below 500, so the grid is filled here and the
                // timer tick later does nothing. A list of 800 weeks skips this branch and is
                // filled by the 1-minute path after the form loads.
                if (WeeklyAnalysisList.Count < 500)
                {
                    SuperTabControl1.Tabs.Remove(SuperTabItem2);
                    SuperTabItem2.Dispose();
                    SuperTabItem2 = null;
                    SuperTabControlPanel2.Dispose();
                    SuperTabControlPanel2 = null;
                    Ⴜ.Ⴍ = false;
                    CalculateAggregated();
                    // This is set only after CalculateAggregated has run, so
                    // btnCalculateAggregated_Click skips its work when the timer ticks.
                    ႤႨ = true;
                }
                else
                {
                    ႤႨ = false;
                }
            }

            // Paints the tab strip background in the style manager's canvas colour and selects the
            // first remaining tab.
            SuperTabControl1.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            SuperTabControl1.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Overrides the base hook with no action, so a template refresh leaves this report as it
        /// is.
        /// </summary>
        public override void RefreshTemplate()
        {
        }

        /// <summary>
        /// Only changes the appearance of both scrollbars; the grid's columns and data are left
        /// untouched.
        /// </summary>
        private void InitComboSuperGrid(MySuperGrid sgridComboSuperGrid)
        {
            sgridComboSuperGrid.HScrollBar.Appearance = eScrollBarAppearance.ApplicationScroll;
            sgridComboSuperGrid.VScrollBar.Appearance = eScrollBarAppearance.ApplicationScroll;
        }

        private void InitializeSuperGridPrimaryGrid(MySuperGrid grid, GridPanel panel)
        {
            grid.HScrollBar.Appearance = eScrollBarAppearance.ApplicationScroll;
            grid.VScrollBar.Appearance = eScrollBarAppearance.ApplicationScroll;
            // These chained style calls pass LinePattern.None into the panel's and the grid's
            // default visual styles; after that, GridLines.Both draws both horizontal and vertical
            // lines between cells.
            BackTestReport_AGGREGATE_GANTT.TagPerPoints.SetAll<BorderPattern>(global::ႷႷ.ႼႠ.GetBorderPattern<VisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(BackTestReportBase_Signal.Ⴓ<GridPanel>(panel, 959, 979), 440, 509), '\u01EF', 426), LinePattern.None, 990, 916);
            panel.GridLines = GridLines.Both;
            BackTestReport_Summary_Piramiding.ႷႤ<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(grid, '\u0161', 326), 384, 453), LinePattern.None, '\u015B', 290);
            BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.SetVerticalLinePattern<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(grid, '\u01F3', 468), 804, 865), LinePattern.None, 902, 931);
            MyCommand.SetHeaderHLinePattern<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(grid, '\u03A2', 901), 607, 538), LinePattern.None, 473, 502);

            panel.RowHeaderWidth = 40;
            // With an offset of 1, row header numbers start at 1 instead of 0.
            panel.RowHeaderIndexOffset = 1;

            panel.ColumnHeader.RowHeight = 21;
            // Only columns already on the panel get the font, so this method has to run after the
            // grid has been filled; each column gets two new 9-point Segoe UI Font instances.
            foreach (GridColumn gridColumn in panel.Columns)
            {
                gridColumn.CellStyles.Default.Font = new Font("Segoe UI", 9.0f);
                gridColumn.HeaderStyles.Default.Font = new Font("Segoe UI", 9.0f);
            }
        }

        public virtual System.Windows.Forms.Timer tim
        {
            get { return Ⴜ.Ⴃ; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Swaps the Tick subscription in the same way as tableAggregate's setter, so
                // replacing the timer never leaves CalculateTimeTick hooked to the old one.
                EventHandler handler = CalculateTimeTick;
                if (Ⴜ.Ⴃ != null)
                    Ⴜ.Ⴃ.Tick -= handler;
                Ⴜ.Ⴃ = value;
                if (Ⴜ.Ⴃ != null)
                    Ⴜ.Ⴃ.Tick += handler;
            }
        }

        private void FORM_Backtestreport_AGGREGATE_Daily_Load(object sender, EventArgs e)
        {
            // Starting a short timer instead of calculating here lets pending UI messages, such as
            // painting, be handled before the heavy work runs, and DoEvents pumps them at once.
            tim.Interval = 50;
            tim.Start();
            Application.DoEvents();
        }

        private void CalculateTimeTick(object sender, EventArgs e)
        {
            // The work runs once, then the timer stops so later ticks do not repeat it; a WinForms
            // timer ticks on the UI thread, so the grid controls can be changed here directly.
            btnCalculateAggregated_Click();
            tim.Stop();
        }

        private void btnCalculateAggregated_Click()
        {
            // Only the deferred case, where the list is missing or has 500 or more entries, does
            // work here. It fills the grid through the 1-minute path and then removes the second
            // tab, which the small-list branch already removed in the constructor.
            if (!ႤႨ)
            {
                btnCalculateAggregated_Click_1min();
                SuperTabControl1.Tabs.Remove(SuperTabItem2);
                SuperTabItem2.Dispose();
                SuperTabItem2 = null;
                SuperTabControlPanel2.Dispose();
                SuperTabControlPanel2 = null;
            }
        }

        /// <summary>
        /// Fills tableAggregate in the small-list case: scrollbars first, then the primary grid
        /// goes to ႥႥႳ, then ႥႥႭ(true, false), and styling last so that the font loop reaches the
        /// columns present at that point.
        /// </summary>
        private void CalculateAggregated()
        {
            InitComboSuperGrid(tableAggregate);
            ႥႥႳ(BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(tableAggregate, 98, 26));
            ႥႥႭ(true, false);
            InitializeSuperGridPrimaryGrid(tableAggregate, tableAggregate.PrimaryGrid);
        }

        /// <summary>
        /// Follows the same sequence as CalculateAggregated, but with ႥႥႰ and ႥႥႭ(true, true); it
        /// also writes into tableAggregate, not tableAggregate_1min.
        /// </summary>
        private void btnCalculateAggregated_Click_1min()
        {
            InitComboSuperGrid(tableAggregate);
            ႥႥႰ(BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(tableAggregate, 1021, 901));
            ႥႥႭ(true, true);
            InitializeSuperGridPrimaryGrid(tableAggregate, tableAggregate.PrimaryGrid);
        }
    }
}
