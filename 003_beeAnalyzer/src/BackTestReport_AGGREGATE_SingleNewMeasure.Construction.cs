/*
 * Wires a chart control into this single-measure aggregate report and stores the data series the
 * report shows. The constructor stores dates, values, labels, title and measured quantity, then
 * wires control handlers inside one layout pass. ႨႨ swaps the chart held in ႣႷ.Ⴄ, unhooking events
 * from the old chart and hooking the same handlers onto the new one. RefreshTemplate simply
 * redraws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using fenviLin;
using System.Drawing.Drawing2D;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure : BackTestReportBase_Aggregate
    {

        /// <summary>
        /// Synchronized locks on this instance, so two concurrent chart swaps cannot interleave
        /// their detach and attach steps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႨ(MyChart a)
        {
            // Fresh delegate instances still match ones attached by an earlier call, because
            // delegate equality compares target and method, so the later -= calls remove those
            // earlier handlers.
            EventHandler chartHandler = new EventHandler(ႥႭ);
            MouseEventHandler mouseDownHandler = new MouseEventHandler(ႼႭ);
            MouseEventHandler mouseMoveHandler = new MouseEventHandler(ႼႨ);
            EventHandler<ChartPaintEventArgs> prePaintHandler = new EventHandler<ChartPaintEventArgs>(ႼႰ);
            EventHandler<CursorEventArgs> selectionRangeChangedHandler = new EventHandler<CursorEventArgs>(ႤႣႣ);
            var withBlock1 = ႣႷ.Ⴄ;
            // On the first call, or when the field holds no MyChart, the detach step is skipped
            // entirely.
            if (withBlock1 is MyChart)
            {
                BackTestReport_Time.ႤႼ<Chart, EventHandler>(withBlock1 as MyChart, chartHandler, 12, 123);
                beeAnalyzer.My.MyComputer.Ⴜ<MouseEventHandler, Control>(withBlock1, mouseDownHandler, 862, 836);
                BackTestReport_Analysis.ႣႥ<Control, MouseEventHandler>(withBlock1, mouseMoveHandler, 561, 574);
                withBlock1.PrePaint -= prePaintHandler;
                withBlock1.SelectionRangeChanged -= selectionRangeChangedHandler;
            }

            {
                var withBlock2 = this;
                // The attach block reads the chart back from the field, so passing null leaves no
                // chart wired to any handler.
                withBlock2.ႣႷ.Ⴄ = a;
                var withBlock3 = ႣႷ.Ⴄ;
                if (withBlock3 is MyChart)
                {
                    BackTestReport_Annual.ႭႤ<Chart, EventHandler>(withBlock3 as MyChart, chartHandler, 'ς', 925);
                    withBlock3.MouseDown += mouseDownHandler;
                    withBlock3.MouseMove += mouseMoveHandler;
                    withBlock3.PrePaint += prePaintHandler;
                    withBlock3.SelectionRangeChanged += selectionRangeChangedHandler;
                }
            }
        }

        /// <summary>
        /// The getter reads ႣႷ.Ⴈ, and the setter only stores the value there without triggering a
        /// redraw.
        /// </summary>
        public GraphDimensions CurrentChartDimension
        {
            get
            {
                return ႣႷ.Ⴈ;
            }

            set
            {
                var withBlock = this;
                var VB = value;
                withBlock.ႣႷ.Ⴈ = VB;
            }
        }

        /// <summary>
        /// After registering handlers on this control, the constructor clears the ႣႷ.Ⴃ flag and
        /// starts an empty redo list. It stores the X values, Y values, labels, title and measured
        /// quantity, then marks the chart type as Signal_GenericMeasure.
        /// </summary>
        public BackTestReport_AGGREGATE_SingleNewMeasure(Nevron.UI.WinForm.Controls.NTreeNode myNode, AggregatePerfomanceReport myAggregatePerfomanceReport, controller UIController, beeAnalyzerUI AnalyzerUI, List<DateTime> ValoriX, List<double> valoriY, List<string> Labels, string Titolo, string GrandezzaMisurata) : base((MyNTreeNode)myNode, UIController)
        {
            MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(this, ႥႷ, 'Ζ', 949);
            ChartDataTableHelper.Ⴓ<Control, EventHandler>(this, ႥႼ, 'õ', '¡');
            BackTestReport_Summary_Piramiding.ႷႨ<UserControl, EventHandler>(this, ႼႳ, '͙', 808);
            InformativaPersonalizzata.ႭႠ<Control, EventHandler>(this, ႤႣႤ, '̪', 807);
            var withBlock = this;
            withBlock.ႣႷ.Ⴃ = false;
            RedoAnnotationList = new System.Collections.Generic.List<System.Collections.Generic.List<Annotation>>();
            ႭႳ();
            _myAggregatePerfomanceReport = myAggregatePerfomanceReport;
            _AnalyzerUI = AnalyzerUI;
            var withBlock1 = this;
            withBlock1.ႣႷ.Ⴅ = ValoriX;
            _valoriY = valoriY;
            var withBlock2 = this;
            {
                var withBlock3 = Labels;
                withBlock2.ႣႷ.Ⴀ = withBlock3;
            }

            {
                var withBlock4 = this;
                withBlock4.ႣႷ.Ⴓ = Titolo;
            }

            _GrandezzaMisurata = GrandezzaMisurata;
            {
                var withBlock5 = this;
                withBlock5.ႣႷ.Ⴍ = ChartType.Signal_GenericMeasure;
            }

            // Suspending layout lets Assegna_ALL_HandlerAControlliLabel, which starts from this
            // control, run without a relayout for each change, and ResumeLayout then applies them
            // in one pass.
            SuspendLayout();
            Assegna_ALL_HandlerAControlliLabel(this);
            ResumeLayout();
        }

        /// <summary>
        /// A template refresh needs no extra state here, so it only redraws the chart.
        /// </summary>
        public override void RefreshTemplate()
        {
            RedrawChart();
        }
    }
}
