/*
 * Backs a report view with one chart that keeps a separate set of user-drawn annotations for each
 * chart type. The Set methods attach and detach the event handlers of the controls. The
 * CurrentChartType setter saves the chart's annotations into the entry of the outgoing type,
 * restores the ones saved for the incoming type, and then hands this view to the ribbon.
 * CreateDrawingButtons must fill the entry list before any chart type is set, and the chart must
 * exist before the annotation swap runs.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        /// <summary>
        /// Returns the field that the Click handler is bound to; unlike SetButton, reading it takes
        /// no lock.
        /// </summary>
        internal virtual Button GetButton()
        {
            return Ⴃ;
        }

        /// <summary>
        /// Synchronized locks on this instance, so two threads cannot swap the button at once and
        /// leave the handler attached to both controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetButton(Button WithEventsValue)
        {
            // A fresh delegate still works for removal, because delegates with the same target and
            // method compare equal, so -= detaches the one attached earlier.
            var handler = new EventHandler(ႭႼ);
            {
                var copy = Ⴃ;
                if (copy is object)
                {
                    // Detaching from the outgoing button first means a replaced button no longer
                    // fires this handler; passing null only detaches.
                    copy.Click -= handler;
                }
            }

            Ⴃ = WithEventsValue;
            {
                var copy = Ⴃ;
                if (copy is object)
                {
                    copy.Click += handler;
                }
            }
        }

        /// <summary>
        /// Reads the first ButtonX field without a lock.
        /// </summary>
        internal virtual DevComponents.DotNetBar.ButtonX GetButtonX1()
        {
            return Ⴄ;
        }

        /// <summary>
        /// Uses the same detach-then-attach pattern as SetButton, for the first ButtonX.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetButtonX1(DevComponents.DotNetBar.ButtonX WithEventsValue)
        {
            var handler = new EventHandler(ႰႠႰ);
            {
                var copy = Ⴄ;
                if (copy is object)
                {
                    copy.Click -= handler;
                }
            }

            Ⴄ = WithEventsValue;
            {
                var copy = Ⴄ;
                if (copy is object)
                {
                    copy.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX GetButtonX2()
        {
            return Ⴍ;
        }

        /// <summary>
        /// Uses the same detach-then-attach pattern, for the second ButtonX.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetButtonX2(DevComponents.DotNetBar.ButtonX WithEventsValue)
        {
            var handler = new EventHandler(ႭႭ);
            {
                var copy = Ⴍ;
                if (copy is object)
                {
                    copy.Click -= handler;
                }
            }

            Ⴍ = WithEventsValue;
            {
                var copy = Ⴍ;
                if (copy is object)
                {
                    copy.Click += handler;
                }
            }
        }

        /// <summary>
        /// GetChart is called throughout with no null check, so the chart must be assigned before
        /// annotations or the chart type are touched.
        /// </summary>
        internal virtual MyChart GetChart()
        {
            return Ⴅ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetChart(MyChart WithEventsValue)
        {
            // All five chart handlers are detached and reattached together, so the old and new
            // chart never share a partial set of handlers.
            var placedHandler = new EventHandler(ႭႳ);
            var handler = new MouseEventHandler(ႼႷ);
            var mouseMoveHandler = new MouseEventHandler(ႼႭ);
            var prePaintHandler = new EventHandler<ChartPaintEventArgs>(ႼႼ);
            var value = new EventHandler<CursorEventArgs>(ႰႠႣ);
            {
                var chart = Ⴅ;
                if (chart is object)
                {
                    chart.AnnotationPlaced -= placedHandler;
                    chart.MouseDown -= handler;
                    chart.MouseMove -= mouseMoveHandler;
                    chart.PrePaint -= prePaintHandler;
                    chart.SelectionRangeChanged -= value;
                }
            }

            Ⴅ = WithEventsValue;
            {
                var chart = Ⴅ;
                if (chart is object)
                {
                    chart.AnnotationPlaced += placedHandler;
                    chart.MouseDown += handler;
                    chart.MouseMove += mouseMoveHandler;
                    chart.PrePaint += prePaintHandler;
                    chart.SelectionRangeChanged += value;
                }
            }
        }

        public ChartType CurrentChartType
        {
            get
            {
                return _CurrentChartType;
            }

            set
            {
                // The new type is stored before the swap, so the switch below reads the incoming
                // type while ႣႤ still names the outgoing entry.
                _CurrentChartType = value;
                // On the first assignment ႣႤ is still null, so nothing is saved and the chart's
                // annotations are simply cleared.
                if (ႣႤ is object)
                {
                    // The non-short-circuit | evaluates both Checked flags; either one being on
                    // means a drawing is in progress.
                    if (ႣႤ._btn_LineDraw.Checked | ႣႤ._btn_FreehandDraw.Checked)
                    {
                        // The last annotation is treated as the one being placed; placement is
                        // ended and the annotation is removed, so a half-drawn shape is not saved
                        // with the outgoing chart.
                        if (GetChart().Annotations.Count > 0)
                        {
                            ႣႷႨႥ.EndPlacement<Annotation>(GetChart().Annotations[GetChart().Annotations.Count - 1], 236, 'Å');
                            GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                        }

                        // Both drawing modes are turned off and the in-progress flag is cleared,
                        // so the incoming chart starts with no active tool.
                        ႣႤ._btn_LineDraw.Checked = false;
                        ႣႤ._btn_FreehandDraw.Checked = false;
                        ႣႤ.AnnotazioneInCorso = false;
                    }

                    // Clearing and then copying replaces the saved set rather than appending to
                    // it, so switching back and forth never duplicates annotations.
                    ႣႤ.AnnotationsCollection.Clear();
                    foreach (Annotation ctn in GetChart().Annotations)
                        ႣႤ.AnnotationsCollection.Add(ctn);
                }

                // The chart must be emptied because the same Annotation objects are added back
                // later; leaving them in would mix two types' drawings.
                GetChart().Annotations.Clear();
                // Each of the 19 listed types maps to a distinct index from 0 to 18, one for every
                // entry made by CreateDrawingButtons; TRADE_Loosing, for example, takes entry 16.
                // A type not listed leaves ႣႤ on the outgoing entry, whose annotations were just
                // saved and so come straight back.
                switch (_CurrentChartType)
                {
                    case ChartType.EQ_Line:
                        {
                            ႣႤ = ႣႣ[0b10];
                            break;
                        }

                    case ChartType.EQ_Area:
                        {
                            ႣႤ = ႣႣ[0b0101];
                            break;
                        }

                    case ChartType.EQ_SubTrade:
                        {
                            ႣႤ = ႣႣ[0b0111];
                            break;
                        }

                    case ChartType.TRADE_Total:
                        {
                            ႣႤ = ႣႣ[0b0110];
                            break;
                        }

                    case ChartType.TRADE_Winning:
                        {
                            ႣႤ = ႣႣ[0b0100];
                            break;
                        }

                    case ChartType.TRADE_Loosing:
                        {
                            ႣႤ = ႣႣ[16];
                            break;
                        }

                    case ChartType.Monthly_NetProfit:
                        {
                            ႣႤ = ႣႣ[0b1101];
                            break;
                        }

                    case ChartType.Monthly_Average:
                        {
                            ႣႤ = ႣႣ[0b1100];
                            break;
                        }

                    case ChartType.Efficiency_Entry:
                        {
                            ႣႤ = ႣႣ[0b1001];
                            break;
                        }

                    case ChartType.Efficiency_Exit:
                        {
                            ႣႤ = ႣႣ[0b11];
                            break;
                        }

                    case ChartType.Efficiency_Total:
                        {
                            ႣႤ = ႣႣ[0b1010];
                            break;
                        }

                    case ChartType.DrawDown:
                        {
                            ႣႤ = ႣႣ[0b0000];
                            break;
                        }

                    case ChartType.DrawDown_PL:
                        {
                            ႣႤ = ႣႣ[0b1];
                            break;
                        }

                    case ChartType.RunUp:
                        {
                            ႣႤ = ႣႣ[0b1011];
                            break;
                        }

                    case ChartType.RunUp_PL:
                        {
                            ႣႤ = ႣႣ[0b1111];
                            break;
                        }

                    case ChartType.Maximum_Adverse_Excursion:
                        {
                            ႣႤ = ႣႣ[0b1000];
                            break;
                        }

                    case ChartType.Maximum_Adverse_Excursion_perc:
                        {
                            ႣႤ = ႣႣ[0b1110];
                            break;
                        }

                    case ChartType.Maximum_Favorable_Excursion:
                        {
                            ႣႤ = ႣႣ[17];
                            break;
                        }

                    case ChartType.Maximum_Favorable_Excursion_perc:
                        {
                            ႣႤ = ႣႣ[18];
                            break;
                        }
                }

                if (ႣႤ is object)
                {
                    // Re-adds the annotations last saved for the incoming type, in their saved
                    // order.
                    foreach (Annotation ctn in ႣႤ.AnnotationsCollection)
                        GetChart().Annotations.Add(ctn as Annotation);
                }

                // Runs on every type change, including the first, after the annotation swap is
                // complete.
                fk.Ⴅ.AddSpecializzedRibbonTab(fk.Ⴅ.ႷႥႤ(), this);
            }
        }

        /// <summary>
        /// The dimension is kept on fk rather than in a field of this class, and the getter reads
        /// it back from there.
        /// </summary>
        public GraphDimensions CurrentChartDimension
        {
            get
            {
                return fk.Ⴈ;
            }

            set
            {
                fk.Ⴈ = value;
            }
        }

        /// <summary>
        /// The node is cast to MyNTreeNode, so a node of any other type throws InvalidCastException
        /// during construction.
        /// </summary>
        public BackTestReport_ChartDotNet(Nevron.UI.WinForm.Controls.NTreeNode myNode, StrategyPerformanceReport myStrategyPerformanceReport, controller UIController, beeAnalyzerUI AnalyzerUI) : base((MyNTreeNode)myNode, myStrategyPerformanceReport, UIController)
        {
            // fk is created first because later lines store the UI reference and the checked path
            // on it.
            fk = new My.MyApplication.ႣႨ();
            MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(this, new EventHandler(ႼႰ), 'ɀ', 611);
            ChartDataTableHelper.Ⴓ<Control, EventHandler>(this, new EventHandler(ႼႳ), 'ƺ', 'Ǯ');
            Load += new EventHandler(ႼႨ);
            InformativaPersonalizzata.ႭႠ<Control, EventHandler>(this, new EventHandler(ႰႠႳ), 'ʹ', 889);

            // This call is required by the designer.
            ႨႠ();

            // Add any initialization after the InitializeComponent() call.
            MyPropertygridForm.Ⴈ<Chart>(GetChart(), 1010, 1015);
            // Passing through object and casting back with as yields the same reference, because
            // the parameter is already typed beeAnalyzerUI.
            object args = AnalyzerUI;
            fk.Ⴅ = args as beeAnalyzerUI;
            object args1 = BackTestReport_Trades.TagPerCell.Combine<string, string>(My.Resources.Icon_Resource.ႣႤ('#', 18), BackTestresult_Example.Ⴀ(1975284965, 7, 3, 10), '͌', 774);
            fk.Ⴗ = args1 as string;
            Ⴀ = Path.Combine(My.Resources.Icon_Resource.ႣႤ('ɠ', 593), global::ႷႷ.ႼႠ.Ⴀ(1376381980, 1, typeof(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints)));
            // Both paths built above go to TagPerLegendChart, the first as the checked file and
            // the second as the unchecked file.
            TagPerLegendChart._file_Checked = fk.Ⴗ;
            TagPerLegendChart._file_UnChecked = Ⴀ;
            // Layout is suspended for the call below and recalculated once at ResumeLayout.
            SuspendLayout();
            Assegna_ALL_HandlerAControlliLabel(this);
            ResumeLayout();
        }

        #region Strumenti Ribbon

        private object GetRibbonTools()
        {
            return ႣႰ;
        }

        /// <summary>
        /// The value passes through InformativaPersonalizzata.Ⴍ before it is stored, so
        /// GetRibbonTools returns what that call produced, which need not be the object that was
        /// given.
        /// </summary>
        private void SetRibbonTools(object value)
        {
            ႣႰ = InformativaPersonalizzata.Ⴍ<object>(value, 805, 892);
        }
        #endregion

        /// <summary>
        /// This method changes no annotation or chart-type state itself; it only asks for a redraw.
        /// </summary>
        public override void RefreshTemplate()
        {
            RedrawChart();
        }

        /// <summary>
        /// Builds exactly 19 entries, indices 0 to 18, which is the range the CurrentChartType
        /// switch indexes into. It must run before that setter, or the indexer throws. Calling it
        /// again discards every saved annotation set.
        /// </summary>
        private void CreateDrawingButtons()
        {
            ႣႣ = new List<RibbonTabDrawingButton>();
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
            ႣႣ.Add(new RibbonTabDrawingButton());
        }
    }
}
