/*
 * Sets up an aggregate back-test report view with an equity chart and several buttons wired to
 * handlers, then draws the first equity curve. Each control property detaches its handlers from
 * the old control before storing and subscribing the new one, so reassigning a control leaves no
 * handler on two controls. The constructor subscribes to form-level events, creates empty lists,
 * and calls ႭႳ before EquityChart is read. It then stores the report's inputs and sets the
 * legend's checked and unchecked values on TagPerLegendAggregateChart. Last, it plots the curve as
 * a 2D FastLine series.
 */
using fenviLin;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
        : BackTestReportBase_Aggregate
    {
        /// <summary>
        /// The setter builds fresh delegates on each call, and -= still removes earlier
        /// subscriptions because delegates with the same target and method compare equal.
        /// Synchronized locks the instance, so two concurrent sets cannot interleave their detach
        /// and attach steps.
        /// </summary>
        internal virtual MyChart EquityChart
        {
            get
            {
                return _EquityChart;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler doubleClickHandler = new EventHandler(Chart_DoubleClick);
                MouseEventHandler mouseDownHandler = new MouseEventHandler(Chart_MouseDown);
                MouseEventHandler mouseMoveHandler = new MouseEventHandler(ႨႥ);
                EventHandler<CursorEventArgs> selectionHandler = new EventHandler<CursorEventArgs>(ႼႷ);
                MyChart myChart;
                // On the first assignment the old chart is null, so nothing is detached.
                if ((myChart = _EquityChart) != null)
                {
                    myChart.DoubleClick -= doubleClickHandler;
                    myChart.MouseDown -= mouseDownHandler;
                    myChart.MouseMove -= mouseMoveHandler;
                    myChart.SelectionRangeChanged -= selectionHandler;
                }
                // Assigning null only detaches, because the attach block below is skipped.
                _EquityChart = value;
                if ((myChart = _EquityChart) != null)
                {
                    myChart.DoubleClick += doubleClickHandler;
                    myChart.MouseDown += mouseDownHandler;
                    myChart.MouseMove += mouseMoveHandler;
                    myChart.SelectionRangeChanged += selectionHandler;
                }
            }
        }

        internal virtual Button Button1
        {
            get
            {
                return _Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Only Click is managed. Setting the same button twice removes the handler and
                // adds it again, so it never ends up subscribed twice.
                EventHandler clickHandler = new EventHandler(ႨႷ);
                Button button;
                if ((button = _Button1) != null)
                {
                    button.Click -= clickHandler;
                }
                _Button1 = value;
                if ((button = _Button1) != null)
                {
                    button.Click += clickHandler;
                }
            }
        }

        /// <summary>
        /// The control is kept in ႭႥ.Ⴍ rather than in a field of its own, so the getter and setter
        /// read and write that member.
        /// </summary>
        internal virtual DevComponents.DotNetBar.ButtonX ButtonX1
        {
            get
            {
                return ႭႥ.Ⴍ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(ႥႼ);
                DevComponents.DotNetBar.ButtonX buttonX;
                if ((buttonX = ႭႥ.Ⴍ) != null)
                {
                    buttonX.Click -= clickHandler;
                }
                ႭႥ.Ⴍ = value;
                if ((buttonX = ႭႥ.Ⴍ) != null)
                {
                    buttonX.Click += clickHandler;
                }
            }
        }

        /// <summary>
        /// Like ButtonX1, the control is kept in a member of ႭႥ, here Ⴓ, with one Click handler
        /// swapped on assignment.
        /// </summary>
        internal virtual Button Button2
        {
            get
            {
                return ႭႥ.Ⴓ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(ႼႳ);
                Button button;
                if ((button = ႭႥ.Ⴓ) != null)
                {
                    button.Click -= clickHandler;
                }
                ႭႥ.Ⴓ = value;
                if ((button = ႭႥ.Ⴓ) != null)
                {
                    button.Click += clickHandler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX ButtonX2
        {
            get
            {
                return _ButtonX2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(ႨႼ);
                DevComponents.DotNetBar.ButtonX buttonX;
                if ((buttonX = _ButtonX2) != null)
                {
                    buttonX.Click -= clickHandler;
                }
                _ButtonX2 = value;
                if ((buttonX = _ButtonX2) != null)
                {
                    buttonX.Click += clickHandler;
                }
            }
        }

        /// <summary>
        /// A plain stored value: setting it does not redraw the chart by itself.
        /// </summary>
        public GraphDimensions CurrentChartDimension
        {
            get
            {
	            return _CurrentChartDimension;
            }
            set
            {
	            _CurrentChartDimension = value;
            }
        }

        /// <summary>
        /// MyNode and VisualizzatoreDynamicHelp are cast for the base constructor, so arguments of
        /// other runtime types throw there, before any field is set.
        /// </summary>
        public BackTestReport_AGGREGATE_ChartDotNet_Equity(beeAnalyzerUI AnalyzerUI, DevComponents.DotNetBar.Bar barraDeiDocumentiCheContieneIReport, Nevron.UI.WinForm.Controls.NTreeNode MyNode, AggregatePerfomanceReport MyAggregatePerfomanceReport, List<BackTestResults> results_NONEspansi, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager, Lingua Lingua, MyNTreeNode AggreateSummaryNode, Dictionary<BackTestResults, MyNTreeNode> ListaNodiDeireport)
            : base((MyNTreeNode)MyNode, (controller)VisualizzatoreDynamicHelp)
        {
            ResizeEnd += ႨႤ;
            VisibleChanged += ႨႭ;
            ParentChanged += ႨႠ;
            // ႷႰ starts false and the redo list starts empty, before any chart work runs.
            ႷႰ = false;
            RedoAnnotationList = new List<List<Annotation>>();
            ႭႥ.Ⴗ = new List<string>();
            ႭႳ();
            // EquityChart is read after ႭႳ, so the call receives whatever chart that step
            // assigned.
            MyPropertygridForm.Ⴈ<Chart>(EquityChart, 350, 347);
            _AnalyzerUI = AnalyzerUI;
            _barraDeiDocumentiCheContieneIReport = barraDeiDocumentiCheContieneIReport;
            _MyNode = (MyNTreeNode)MyNode;
            ႷႠ = MyAggregatePerfomanceReport;
            _ListaVarTest = results_NONEspansi;
            _Lingua = Lingua;
            _AggreateSummaryNode = AggreateSummaryNode;
            _ListaNodiDeireport = ListaNodiDeireport;
            // The two combined values are built once per construction and kept in ex and ႷႥ as
            // well.
            ex = BackTestReport_Trades.TagPerCell.Combine<string, string>(beeAnalyzer.My.Resources.Icon_Resource.ႣႤ('Ϥ', 981), BackTestresult_Example.Ⴀ(1975284974, 7, 8, 15), '˙', 659);
            ႷႥ = BackTestReport_Trades.TagPerCell.Combine<string, string>(beeAnalyzer.My.Resources.Icon_Resource.ႣႤ('Ƨ', 406), global::ႷႷ.ႼႠ.Ⴀ(1376381983, 2, typeof(TagPerLegendAggregateChart.TipoDiAzione)), 'ɓ', 537);
            // Each new report overwrites these values on TagPerLegendAggregateChart: the checked
            // value first, the unchecked one second.
            TagPerLegendAggregateChart._file_Checked = ex;
            TagPerLegendAggregateChart._file_UnChecked = ႷႥ;
            // Layout is suspended while handlers are assigned to the form's controls, so any
            // layout passes run once on ResumeLayout.
            SuspendLayout();
            Assegna_ALL_HandlerAControlliLabel(this);
            ResumeLayout();
            // The first drawing always uses FastLine in 2D, whatever CurrentChartDimension later
            // holds.
            AssegnaGrafico_PL_EcquityCurveLine(SeriesChartType.FastLine, GraphDimensions._2D);
            // ButtonX2 is hidden but keeps its Click subscription from its property setter.
            ButtonX2.Visible = false;
        }
    }
}
