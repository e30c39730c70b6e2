/*
 * Serves as the base WinForms user control for back-test report pages. It holds a tree node, a UI
 * controller and either a single-strategy report or an aggregate performance report, and
 * subclasses override ShowReport, RefreshTemplate, GetRibbonBars and GetAggregatePerfomanceReport.
 * The Assegna_* methods walk a control tree and subscribe MyNRichTextLabel events to handlers in
 * this class, recording each subscription with a numeric tag. MYremove_Handler uses those tags to
 * undo every subscription during Dispose. When a label fires, the handlers read a list-valued
 * report member by name through reflection, convert its items to doubles and build per-point
 * labels, then hand the result to the controller to open a chart or refresh the micro charts.
 * FormatString and FormatStringOfMyNRichTextLabel turn bound values into colored rich text for the
 * labels.
 */
using beeAnalyzer.My;
using beeAnalyzer.My.Resources;
using fenviLin;
using fenviLin.TradingObjects;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace beeAnalyzer
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class BackTestReportBase : UserControl, ISpecializedRibbonBar
    {

        private IContainer components;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public MyNTreeNode _MyNode;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private controller _MyUIContoller;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SingletonImagesManager _MyImageManager;
        internal System.ComponentModel.IContainer dm;
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if unsubscribing or disposing components
            // throws.
            try
            {
                if (disposing)
                {
                    // Detaches every label handler recorded in _MyListaDeControlliCreatiRuntime
                    // before disposal, so the labels no longer hold delegates into this control.
                    MYremove_Handler();
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BackTestReportBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 14.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(131, 131, 131);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = "BackTestReport";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Records each runtime event subscription as a pair of label and tag: 1 for dynamic help
        /// on hover, 2 for the micro chart click and 3 for chart creation. MYremove_Handler reads
        /// the tag to know which handler to detach.
        /// </summary>
        private List<Tuple<Control, int>> _MyListaDeControlliCreatiRuntime;

        private StrategyPerformanceReport _MyStrategyPerformanceReport;

        private fenviLin.AggregatePerfomanceReport _MyAggregatePerfomanceReport;

        /// <summary>
        /// Builds a page that has a node and a controller but no report; a report can be supplied
        /// later through MyStrategyPerformanceReport or MyStrategyAggregatePerformanceReport. The
        /// subscription list is created before anything else so that MYremove_Handler can always
        /// iterate it.
        /// </summary>
        public BackTestReportBase(MyNTreeNode MyNode, controller MyUIController) : base()
        {

            // This call is required by the Windows Form Designer.
            _MyImageManager = SingletonImagesManager.getInstance();
            _MyListaDeControlliCreatiRuntime = new List<Tuple<Control, int>>() ;
            InitializeComponent();
            _MyNode = MyNode;
            _MyUIContoller = MyUIController;
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Base implementation of the ribbon interface returns null, meaning this page adds no
        /// ribbon bars; subclasses override it to supply their own.
        /// </summary>
        public virtual List<DevComponents.DotNetBar.RibbonBar> GetRibbonBars()
        {
            return null;
        }

        /// <summary>
        /// Same as the first constructor but also stores the single-strategy report that the
        /// _Single chart handler and AssegnaMicrochart(string, string) read from.
        /// </summary>
        public BackTestReportBase(MyNTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, controller MyUIController) : base()
        {

            // This call is required by the Windows Form Designer.
            _MyImageManager = SingletonImagesManager.getInstance();
            _MyListaDeControlliCreatiRuntime = new List<Tuple<Control, int>>() ;

            InitializeComponent();
            _MyNode = MyNode;
            _MyStrategyPerformanceReport = MyStrategyPerformanceReport;
            _MyUIContoller = MyUIController;
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Parameterless constructor used when no node or controller is known; MyUiController stays
        /// null, so the chart, micro chart and dynamic help handlers need a controller before they
        /// run.
        /// </summary>
        public BackTestReportBase() : base()
        {
            _MyImageManager = SingletonImagesManager.getInstance();
            _MyListaDeControlliCreatiRuntime = new List<Tuple<Control, int>>() ;
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Asks the controller's report UI to open the report section tied to this page's node,
        /// passing the stretched JPEG image the same UI provides and true as the final flag.
        /// </summary>
        public void ApriEMostraQuestaSezioneDelReport()
        {
            MyUiController._mybaktestReportUI.ApriUnReportSpecifico(this._MyNode, MyUiController._mybaktestReportUI.GetJpegImageAsStretch(), true);
        }

        public virtual void ShowReport()
        {
        }

        public virtual void RefreshTemplate()
        {
        }

        /// <summary>
        /// Returns null in this class, so AssegnaMicrochart_EventMng's aggregate path does nothing
        /// here until a subclass overrides this method to return its report.
        /// </summary>
        public virtual fenviLin.AggregatePerfomanceReport GetAggregatePerfomanceReport()
        {
            return null;
        }

        /// <summary>
        /// Saves the image stored under the Delete_16x16 resource key to the given path; any
        /// exception, such as a missing key or a path that cannot be written, is swallowed, so the
        /// caller gets no sign of failure.
        /// </summary>
        public void Save_Icon_Checked_inFile(string CompleteFileName)
        {
            try
            {
                _MyImageManager.MyImagesCollection[Resources_BackTestReport.Delete_16x16].Save(CompleteFileName);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Saves the image under the Delete_16x16 key to the given path; as in
        /// Save_Icon_Checked_inFile, failures are caught and ignored.
        /// </summary>
        public void Save_Icon_UnChecked_inFile(string CompleteFileName)
        {
            try
            {
                _MyImageManager.MyImagesCollection[Resources_BackTestReport.Delete_16x16].Save(CompleteFileName);
            }
            catch (Exception ex)
            {
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public controller MyUiController
        {
            get
            {
                return _MyUIContoller;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StrategyPerformanceReport MyStrategyPerformanceReport
        {
            get
            {
                return _MyStrategyPerformanceReport;
            }

            set
            {
                _MyStrategyPerformanceReport = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public fenviLin.AggregatePerfomanceReport MyStrategyAggregatePerformanceReport
        {
            get
            {
                return _MyAggregatePerfomanceReport;
            }

            set
            {
                _MyAggregatePerfomanceReport = value;
            }
        }

        /// <summary>
        /// Exposed as the base Nevron tree node type but stored as MyNTreeNode; assigning a node of
        /// any other type throws InvalidCastException in the setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Nevron.UI.WinForm.Controls.NTreeNode MyNode
        {
            get
            {
                return _MyNode;
            }

            set
            {
                _MyNode = (MyNTreeNode)value;
            }
        }

        /// <summary>
        /// Handles a label's CreateChartRequested event for aggregate pages, and the parameter list
        /// matches that event. It reads the public field named MyPropertyDoubleArrayName from the
        /// aggregate report and turns each item into a double. It builds one label per point from
        /// the title, the value and the matching entry of AGG_Vettore_Date, then opens an aggregate
        /// chart with those dates as the X axis. If the field is missing, the report is null or
        /// AGG_Vettore_Date has fewer entries than the values, the exception is caught and no chart
        /// opens.
        /// </summary>
        public void CreaChartDiUnaMisura_Aggregate_EventMng(object sender, EventArgs e, string MyPropertyDoubleArrayName, string TitoloChart, bool MyIsForAggregateArray)
        {
            object MyVettoreDaPlottareObject; List<DateTime> MyVettoreDelleXData; List<double> MyVettoreDelleXDataText; List<string> MyVettoreDelleEtichette; string MyTitolo;
            MyVettoreDelleXData = new List<DateTime>();
            MyVettoreDelleXDataText = new List<double>();
            MyVettoreDelleEtichette = new List<string>();
            MyTitolo = Resources_AGGREGATE.AggregateRowTAG + TitoloChart;
            try
            {
                // GetField finds only fields, so the name must match a public field of the
                // aggregate report; a missing field yields null, and the following GetValue
                // throws, which the catch below absorbs.
                MyVettoreDaPlottareObject = MyStrategyAggregatePerformanceReport.GetType().GetField(MyPropertyDoubleArrayName).GetValue(MyStrategyAggregatePerformanceReport);
                if (MyVettoreDaPlottareObject is List<double>)
                {
                    // NaN becomes 0 and other values are rounded to two decimals, so 3.14159 plots
                    // as 3.14. IIf evaluates both arms, so Math.Round also runs on NaN, but only
                    // the 0 is kept.
                    MyVettoreDelleXDataText = ((List<double>)MyVettoreDaPlottareObject).Select(a => Conversions.ToDouble(Interaction.IIf(double.IsNaN(a), 0, Math.Round(a, 2)))).ToList();
                    var MyIndex = MyVettoreDelleXDataText.Count - 1;
                    // Labels are built in parallel with the values, using index i into
                    // AGG_Vettore_Date, so the date list must be at least as long as the value
                    // list.
                    for (var i = 0; i <= MyIndex; i++)
                    {
                        var Mystr = string.Concat(new string[] {
                            TitoloChart,
                            Resources_AGGREGATE.AggregateRowTAG,
                            MyVettoreDelleXDataText[i].ToString(),
                            "NOTRANSLATE",
                            MyStrategyAggregatePerformanceReport.AGG_Vettore_Date[i].ToString("NOTRANSLATE")
                        });
                        MyVettoreDelleEtichette.Add(Mystr);
                    }
                    MyVettoreDelleXData = MyStrategyAggregatePerformanceReport.AGG_Vettore_Date;
                }
                else if (MyVettoreDaPlottareObject is List<int>)
                {
                    // Integers are copied as doubles; rounding to zero decimals leaves them
                    // unchanged, so 7 plots as 7.
                    foreach (var MY__ITEM in (List<int>)MyVettoreDaPlottareObject)
                        MyVettoreDelleXDataText.Add(Math.Round((double)MY__ITEM, 0));

                    var MyIndex = MyVettoreDelleXDataText.Count - 1;
                    for (var i = 0; i <= MyIndex; i++)
                    {
                        var Mystr = TitoloChart + Resources_AGGREGATE.AggregateRowTAG + MyVettoreDelleXDataText[i].ToString() + " " + MyStrategyAggregatePerformanceReport.AGG_Vettore_Date[i].ToString("NOTRANSLATE");
                        MyVettoreDelleEtichette.Add(Mystr);
                    }

                    MyVettoreDelleXData = MyStrategyAggregatePerformanceReport.AGG_Vettore_Date;
                }
                else if (MyVettoreDaPlottareObject is List<TimeSpan>)
                {
                    // A TimeSpan is plotted as a number of days, so 36 hours becomes 1.5;
                    // TimeSpan.Zero is mapped straight to 0.
                    MyVettoreDelleXDataText = ((List<TimeSpan>)MyVettoreDaPlottareObject).Select(a => Conversions.ToDouble(Interaction.IIf(a == TimeSpan.Zero, 0d, a.TotalDays))).ToList();
                    var MyIndex = MyVettoreDelleXDataText.Count - 1;
                    for (var i = 0; i <= MyIndex; i++)
                    {
                        var Mystr = TitoloChart + Resources_AGGREGATE.AggregateRowTAG + MyVettoreDelleXDataText[i].ToString() + " " + MyStrategyAggregatePerformanceReport.AGG_Vettore_Date[i].ToString("NOTRANSLATE");
                        MyVettoreDelleEtichette.Add(Mystr);
                    }

                    MyVettoreDelleXData = MyStrategyAggregatePerformanceReport.AGG_Vettore_Date;
                }
                else
                {
                    // Any other member type, such as a list of strings, leaves the method without
                    // opening a chart.
                    return;
                }
            }
            catch (Exception ex)
            {
                // The error is recorded in and then cleared from the Visual Basic project error
                // state, so a failed lookup ends silently.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                return;
            }

            // This line is reached only when one of the three list types matched. The node is cast
            // to MyNTreeNode_AGGREGATE, so this handler suits only pages whose node has that type.
            MyUiController._mybaktestReportUI.ApriUnNuovoChartDiUnaMisura_AGGREGATO((MyNTreeNode_AGGREGATE)MyNode, MyUiController._mybaktestReportUI.GetJpegImageAsStretch(), MyStrategyAggregatePerformanceReport, TitoloChart, MyVettoreDelleXData, MyVettoreDelleXDataText, MyVettoreDelleEtichette, MyTitolo, TitoloChart);
        }

        /// <summary>
        /// Single-strategy counterpart of the aggregate handler. It reads a public property rather
        /// than a field from MyStrategyPerformanceReport and pairs value i with Orders[i]. Each
        /// label then carries the order's signal date, quantity, underlying and executed price, and
        /// the X axis is the list of signal dates of all orders.
        /// </summary>
        public void CreaChartDiUnaMisura_Single_EventMng(object sender, EventArgs e, string MyPropertyDoubleArrayName, string TitoloChart, bool MyIsForAggregateArray)
        {
            object MyVettoreDaPlottareObject; List<DateTime> MyVettoreDaPlottareDateTime; List<double> MyVettoreDaPlottareDouble; List<string> MyVettoreDelleEtichette; string MyTitolo;
            MyVettoreDaPlottareDateTime = new List<DateTime>();
            MyVettoreDaPlottareDouble = new List<double>();
            MyVettoreDelleEtichette = new List<string>();
            MyTitolo = Resources_AGGREGATE.AggregateRowTAG + TitoloChart;
            try
            {
                // GetProperty finds only properties, so a name that is a field here, or a missing
                // name, ends in the catch block and no chart opens.
                MyVettoreDaPlottareObject = MyStrategyPerformanceReport.GetType().GetProperty(MyPropertyDoubleArrayName).GetValue(MyStrategyPerformanceReport, null);
                if (MyVettoreDaPlottareObject is List<double>)
                {
                    MyVettoreDaPlottareDouble = ((List<double>)MyVettoreDaPlottareObject).Select(a => Conversions.ToDouble(Interaction.IIf(double.IsNaN(a), 0, Math.Round(a, 2)))).ToList();
                    var MyIndex = MyVettoreDaPlottareDouble.Count - 1;
                    for (var i = 0; i <= MyIndex; i++)
                    {
                        // Values and orders are matched by position, so the report needs at least
                        // as many orders as values; otherwise the index error is caught and the
                        // method returns.
                        var MyOrder = _MyStrategyPerformanceReport.Orders[i];
                        var Mystr = string.Concat(new string[] {
                            TitoloChart,
                            Resources_AGGREGATE.AggregateRowTAG,
                            MyVettoreDaPlottareDouble[i].ToString(),
                            "NOTRANSLATE",
                            MyOrder.Data_Esecuzione_Segnale.ToString("NOTRANSLATE"),
                            "NOTRANSLATE"
                        }) + Conversions.ToString(Interaction.IIf(MyOrder.Quantita > 0d, "NOTRANSLATE", "NOTRANSLATE"))
                            + MyOrder.Quantita.ToString() + "NOTRANSLATE" + Conversions.ToString(MyOrder.Sottostante) + "NOTRANSLATE"
                            + MyOrder.Prezzo_Eseguito.ToString("NOTRANSLATE");
                        MyVettoreDelleEtichette.Add(Mystr);
                    }

                    // The X axis comes from every order, not just the first Count values, so its
                    // length is the number of orders.
                    MyVettoreDaPlottareDateTime = (from X in _MyStrategyPerformanceReport.Orders select X.Data_Esecuzione_Segnale).ToList();
                }
                else if (MyVettoreDaPlottareObject is List<int>)
                {
                    foreach (var MY__ITEM in (List<int>)MyVettoreDaPlottareObject)
                        MyVettoreDaPlottareDouble.Add(Math.Round((double)MY__ITEM, 0));

                    var MyIndex = MyVettoreDaPlottareDouble.Count - 1;
                    for (var i = 0; i <= MyIndex; i++)
                    {
                        var MyOrder = _MyStrategyPerformanceReport.Orders[i];
                        var Mystr = TitoloChart + Resources_AGGREGATE.AggregateRowTAG + MyVettoreDaPlottareDouble[i].ToString() + " " + MyOrder.Data_Esecuzione_Segnale.ToString("NOTRANSLATE") + "NOTRANSLATE"
                            + Conversions.ToString(Interaction.IIf(MyOrder.Quantita > 0d, "NOTRANSLATE", "NOTRANSLATE"))
                            + MyOrder.Quantita.ToString() + "NOTRANSLATE" + Conversions.ToString(MyOrder.Sottostante) + "NOTRANSLATE"
                            + MyOrder.Prezzo_Eseguito.ToString("NOTRANSLATE");
                        MyVettoreDelleEtichette.Add(Mystr);
                    }

                    MyVettoreDaPlottareDateTime = (from X in _MyStrategyPerformanceReport.Orders select X.Data_Esecuzione_Segnale).ToList();
                }
                else if (MyVettoreDaPlottareObject is List<TimeSpan>)
                {
                    // Durations become days, for example two days and twelve hours gives 2.5, and
                    // zero durations become 0.
                    MyVettoreDaPlottareDouble = ((List<TimeSpan>)MyVettoreDaPlottareObject).Select(a => Conversions.ToDouble(Interaction.IIf(a == TimeSpan.Zero, 0d, a.TotalDays))).ToList();
                    var MyIndex = MyVettoreDaPlottareDouble.Count - 1;
                    for (var i = 0; i <= MyIndex; i++)
                    {
                        var MyOrder = _MyStrategyPerformanceReport.Orders[i];
                        var Mystr = TitoloChart + Resources_AGGREGATE.AggregateRowTAG + MyVettoreDaPlottareDouble[i].ToString() + " " + MyOrder.Data_Esecuzione_Segnale.ToString("NOTRANSLATE") + "NOTRANSLATE"
                            + Conversions.ToString(Interaction.IIf(MyOrder.Quantita > 0d, "NOTRANSLATE", "NOTRANSLATE"))
                            + MyOrder.Quantita.ToString() + "NOTRANSLATE" + Conversions.ToString(MyOrder.Sottostante) + "NOTRANSLATE"
                            + MyOrder.Prezzo_Eseguito.ToString("NOTRANSLATE");
                        MyVettoreDelleEtichette.Add(Mystr);
                    }

                    MyVettoreDaPlottareDateTime = (from X in _MyStrategyPerformanceReport.Orders select X.Data_Esecuzione_Segnale).ToList();
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                return;
            }

            // The node is cast to MyNTreeNode_Signal, so this handler suits only pages whose node
            // has that type.
            MyUiController._mybaktestReportUI.ApriUnNuovoChartDiUnaMisura_SingleSignal((MyNTreeNode_Signal)MyNode, MyUiController._mybaktestReportUI.GetJpegImageAsStretch(), MyStrategyPerformanceReport, TitoloChart, MyVettoreDaPlottareDateTime, MyVettoreDaPlottareDouble, MyVettoreDelleEtichette, MyTitolo, TitoloChart);
        }

        /// <summary>
        /// Handles the label's micro chart click and routes on the flag. The aggregate path uses
        /// the report returned by the virtual GetAggregatePerfomanceReport, not the stored
        /// aggregate field, and the single path uses the stored strategy report.
        /// </summary>
        public void AssegnaMicrochart_EventMng(object sender, EventArgs e, string MyPropertyDoubleArrayName, string TitoloChart, bool MyIsForAggregateArray)
        {
            if (MyIsForAggregateArray)
            {
                AssegnaMicrochartVettoreAggregato(MyPropertyDoubleArrayName, TitoloChart, GetAggregatePerfomanceReport());
            }
            else
            {
                AssegnaMicrochart(MyPropertyDoubleArrayName, TitoloChart);
            }
        }

        /// <summary>
        /// Passes ready-made chart data straight to the controller, skipping the reflection lookup
        /// the other overloads use.
        /// </summary>
        public void AssegnaMicrochart(DevComponents.DotNetBar.eMicroChartType ChartType, string ChartText, DevComponents.DotNetBar.eMicroChartTextPosition ChartTextPosition, IList<double> DataPoits, List<string> DataPointsToolTip)
        {
            MyUiController.MicroChart_MostraAggiornamentoMicroCharts(ChartType, ChartText, ChartTextPosition, DataPoits, DataPointsToolTip);
        }

        /// <summary>
        /// Shows a line micro chart of one aggregate field. Only a List&lt;double&gt; is drawn; any
        /// other type, or a null report, leaves the current micro charts untouched. Each tooltip is
        /// the value followed by " -&gt; " and the matching date from AGG_Vettore_Date.
        /// </summary>
        public void AssegnaMicrochartVettoreAggregato(string MyPropertyDoubleArrayName, string TitoloChart, fenviLin.AggregatePerfomanceReport AggregatePerformanceReport)
        {
            if (AggregatePerformanceReport != null)
            {
                object MyVettoreDaPlottareObject; List<double> MyVettoreDaPlottareDouble; List<string> MyPointsToolTip;
                try
                {
                    MyVettoreDaPlottareObject = AggregatePerformanceReport.GetType().GetField(MyPropertyDoubleArrayName).GetValue(AggregatePerformanceReport);
                    if (MyVettoreDaPlottareObject is List<double>)
                    {
                        // NaN must become 0 here, because new decimal(double) below throws
                        // OverflowException for NaN; an infinite value would still throw and is
                        // handled by the catch.
                        MyVettoreDaPlottareDouble = ((List<double>)MyVettoreDaPlottareObject).Select(a => Conversions.ToDouble(Interaction.IIf(double.IsNaN(a), 0, a))).ToList();
                        // Tooltips start as one text per date, so a date list shorter than the
                        // value list makes the loop throw, and the catch then hides the charts.
                        MyPointsToolTip = AggregatePerformanceReport.AGG_Vettore_Date.Select(a => a.ToString("NOTRANSLATE")).ToList();
                        var MyIndex = MyVettoreDaPlottareDouble.Count - 1;
                        for (var i = 0; i <= MyIndex; i++)
                            MyPointsToolTip[i] = new decimal(MyVettoreDaPlottareDouble[i]).ToString("NOTRANSLATE") + " -> " + MyPointsToolTip[i];
                        MyUiController.MicroChart_MostraAggiornamentoMicroCharts(eMicroChartType.Line, TitoloChart + " " + AggregatePerformanceReport._Name + "  ", eMicroChartTextPosition.Bottom, MyVettoreDaPlottareDouble, MyPointsToolTip);
                    }
                }
                catch (Exception ex)
                {
                    // On any failure, including a missing field, every micro chart is hidden
                    // instead of leaving stale data on screen.
                    ProjectData.SetProjectError(ex);
                    MyUiController.MicroChart_NascondiTuttiIMicroChart();
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Single-strategy micro chart. It handles List&lt;double&gt; and List&lt;TimeSpan&gt;
        /// members read by property name and builds one tooltip per order, then prefixes it with
        /// the value at the same index. A List&lt;int&gt; member is ignored, and nothing happens
        /// when no strategy report is set.
        /// </summary>
        public void AssegnaMicrochart(string MyPropertyDoubleArrayName, string TitoloChart)
        {
            if (_MyStrategyPerformanceReport != null)
            {
                object MyVettoreDaPlottareObject; List<double> MyVettoreDaPlottareDouble; List<string> MyPointsToolTip;
                try
                {
                    MyVettoreDaPlottareObject = _MyStrategyPerformanceReport.GetType().GetProperty(MyPropertyDoubleArrayName).GetValue(_MyStrategyPerformanceReport, null);
                    if (MyVettoreDaPlottareObject is List<double>)
                    {
                        MyVettoreDaPlottareDouble = ((List<double>)MyVettoreDaPlottareObject).Select(a => Conversions.ToDouble(Interaction.IIf(double.IsNaN(a), 0, a))).ToList();
                        // Tooltips come from the orders, and their count is the order count, so
                        // each value index must have a matching order; otherwise the loop throws
                        // and the catch hides the micro charts.
                        MyPointsToolTip = _MyStrategyPerformanceReport.Orders.Select(a => a.Data_Esecuzione_Segnale.ToString("NOTRANSLATE") + "NOTRANSLATE"
                            + Conversions.ToString(Interaction.IIf(a.Quantita > 0d, "NOTRANSLATE", "NOTRANSLATE"))
                            + a.Quantita.ToString() + "NOTRANSLATE" + Conversions.ToString(a.Sottostante) + "NOTRANSLATE"
                            + a.Prezzo_Eseguito.ToString("NOTRANSLATE")).ToList();
                        var MyIndex = MyVettoreDaPlottareDouble.Count - 1;
                        for (var i = 0; i <= MyIndex; i++)
                            MyPointsToolTip[i] = new decimal(MyVettoreDaPlottareDouble[i]).ToString("NOTRANSLATE") + " -> " + MyPointsToolTip[i];
                        MyUiController.MicroChart_MostraAggiornamentoMicroCharts(eMicroChartType.Line, TitoloChart + " " + _MyStrategyPerformanceReport.SettingsSymbolName + "NOTRANSLATE", eMicroChartTextPosition.Bottom, MyVettoreDaPlottareDouble, MyPointsToolTip);
                    }
                    else if (MyVettoreDaPlottareObject is List<TimeSpan>)
                    {
                        // Durations are shown as days, for example 12 hours becomes 0.5, before
                        // being converted to decimal for the tooltip text.
                        MyVettoreDaPlottareDouble = ((List<TimeSpan>)MyVettoreDaPlottareObject).Select(a => Conversions.ToDouble(Interaction.IIf(a == TimeSpan.Zero, 0d, a.TotalDays))).ToList();
                        MyPointsToolTip = _MyStrategyPerformanceReport.Orders.Select(a => a.Data_Esecuzione_Segnale.ToString("NOTRANSLATE") + "NOTRANSLATE"
                            + Conversions.ToString(Interaction.IIf(a.Quantita > 0d, "NOTRANSLATE", "NOTRANSLATE"))
                            + a.Quantita.ToString() + "NOTRANSLATE" + Conversions.ToString(a.Sottostante) + "NOTRANSLATE"
                            + a.Prezzo_Eseguito.ToString("NOTRANSLATE")).ToList();
                        var MyIndex = MyVettoreDaPlottareDouble.Count - 1;
                        for (int i = 0, loopTo = MyIndex; i <= loopTo; i++)
                            MyPointsToolTip[i] = new decimal(MyVettoreDaPlottareDouble[i]).ToString("NOTRANSLATE") + "NOTRANSLATE" + MyPointsToolTip[i];
                        MyUiController.MicroChart_MostraAggiornamentoMicroCharts(eMicroChartType.Line, TitoloChart + " " + _MyStrategyPerformanceReport.SettingsSymbolName + " ", eMicroChartTextPosition.Bottom, MyVettoreDaPlottareDouble, MyPointsToolTip);
                    }
                }
                catch (Exception ex)
                {
                    // A missing property or a mismatch in list lengths hides every micro chart
                    // instead of showing part of the data.
                    ProjectData.SetProjectError(ex);
                    MyUiController.MicroChart_NascondiTuttiIMicroChart();
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Formats a value and writes it straight into the label's Text, with the same rules as the
        /// FormatString binding handler but with Color.Empty in place of theme colors. A TimeFrame
        /// value returns early, so the label keeps its previous text.
        /// </summary>
        public void FormatStringOfMyNRichTextLabel(object value, MyNRichTextLabel MyNRichTextLabel, string FormatString)
        {
            if (MyNRichTextLabel.MyNumericForeColorRequired)
            {
                double Myval;
                double.TryParse(Conversions.ToString(value), out Myval);
                // Labels that want numeric coloring get the raw text of the value with the format
                // string, and GetRichNumericText builds the colored result; the other branches are
                // skipped.
                value = Tools.GetRichNumericText(10, value.ToString(), FormatString, Color.Empty, true);
            }
            else
            {
                if (value is TimeFrame)
                {
                    return;
                }

                if (value is DateTime)
                {
                    // DateTime.MinValue is treated as an unset date and shown as the NA symbol
                    // instead of the minimum date.
                    if (Operators.ConditionalCompareObjectEqual(value, DateTime.MinValue, false))
                    {
                        value = Tools.FormatColoredText(10, DoubleToStringNaNSymbol.NA.ToString(), Color.Empty, false);
                    }
                    else
                    {
                        var MyDate = Conversions.ToDate(value);
                        value = Tools.FormatColoredText(10, MyDate.ToString(FormatString), Color.Empty, false);
                    }
                }

                if (value is TimeSpan)
                {
                    var MytSpan = (TimeSpan)value;
                    if (MytSpan == TimeSpan.Zero)
                    {
                        value = Tools.FormatColoredText(10, Resources_BackTestReport.TimesLapse_empty, Color.Empty, false);
                    }
                    else
                    {
                        // A TimeSpan is shown as its total days with the given format, so 1 day
                        // and 6 hours gives 1.25 before formatting.
                        var MyDblDays = MytSpan.TotalDays;
                        value = Tools.FormatColoredText(10, MyDblDays.ToString(FormatString), Color.Empty, false);
                    }
                }

                // This check runs on whatever value holds by now, so a raw number such as 12.5 is
                // formatted here at size 9. Text from the earlier branches is changed again only
                // if it parses as a decimal.
                decimal MyDecVal;
                if (decimal.TryParse(Conversions.ToString(value), out MyDecVal))
                {
                    value = Tools.FormatColoredText(9, MyDecVal.ToString(FormatString), Color.Empty, false);
                }
            }

            MyNRichTextLabel.Text = Conversions.ToString(value);
        }

        /// <summary>
        /// Meant for a Binding's Format event. It turns the bound value into colored rich text for
        /// MyNRichTextLabel controls, and other controls keep the default conversion.
        /// </summary>
        public void FormatString(object sender, ConvertEventArgs e)
        {
            if (sender is System.Windows.Forms.Binding)
            {
                var objBinding = (Binding)sender;
                var MyNegativeColor = Color.Red;
                var MyZeroColor = Color.Black;
                // A canvas whose red channel is 127 or less counts as a dark theme, and salmon and
                // white replace red and black, so the text stays readable.
                if (StyleManager.MetroColorGeneratorParameters.CanvasColor.R <= 127)
                {
                    MyNegativeColor = Color.Salmon;
                    MyZeroColor = Color.White;
                }

                if (objBinding.Control is MyNRichTextLabel)
                {
                    // Numeric labels take this path whatever DesiredType is; the others are
                    // formatted only when the binding wants a string.
                    if (((MyNRichTextLabel)objBinding.Control).MyNumericForeColorRequired)
                    {
                        double Myval;
                        double.TryParse(Conversions.ToString(e.Value), out Myval);
                        e.Value = Tools.GetRichNumericText(10, e.Value.ToString(), objBinding.FormatString, Color.Empty, true);
                    }
                    else if (e.DesiredType == typeof(string))
                    {
                        if (e.Value is TimeFrame)
                        {
                            // Leaving e.Value unchanged lets the binding apply its normal
                            // conversion to a TimeFrame.
                            return;
                        }

                        if (e.Value is DateTime)
                        {
                            if (Operators.ConditionalCompareObjectEqual(e.Value, DateTime.MinValue, false))
                            {
                                // An unset date, equal to DateTime.MinValue, is shown as NA in the
                                // negative color so it stands out from real dates.
                                e.Value = Tools.FormatColoredText(10, DoubleToStringNaNSymbol.NA.ToString(), MyNegativeColor, false);
                            }
                            else
                            {
                                var MyDate = Conversions.ToDate(e.Value);
                                e.Value = Tools.FormatColoredText(10, MyDate.ToString(objBinding.FormatString), MyZeroColor, false);
                            }
                        }

                        if (e.Value is TimeSpan)
                        {
                            var MytSpan = (TimeSpan)e.Value;
                            if (MytSpan == TimeSpan.Zero)
                            {
                                e.Value = Tools.FormatColoredText(10, Resources_BackTestReport.TimesLapse_empty, MyZeroColor, false);
                            }
                            else
                            {
                                var MyDblDays = MytSpan.TotalDays;
                                e.Value = Tools.FormatColoredText(10, MyDblDays.ToString(objBinding.FormatString), MyZeroColor, false);
                            }
                        }

                        decimal MyDecVal;
                        // A plain numeric value still unformatted at this point is shown at size 9
                        // with the binding's format string in the neutral color.
                        if (decimal.TryParse(Conversions.ToString(e.Value), out MyDecVal))
                        {
                            e.Value = Tools.FormatColoredText(9, MyDecVal.ToString(objBinding.FormatString), MyZeroColor, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adapter that matches the label's hover event and forwards the label's help key to the
        /// controller.
        /// </summary>
        protected void MostraDynamicHelp(object sender, EventArgs e, string MyDynacHelpKey)
        {
            _MyUIContoller.ShowDynamicHelp(MyDynacHelpKey);
        }

        /// <summary>
        /// Walks a control and all its descendants and attaches up to three handlers to each
        /// MyNRichTextLabel: dynamic help on hover when the help key passes the prefix check, the
        /// micro chart click when the array name differs from the literal, and always the single
        /// chart handler. Each subscription is recorded with its tag for MYremove_Handler. Every
        /// call ends by returning the null local, so the early return in the loop never fires and
        /// the whole tree is visited.
        /// </summary>
        protected Control Assegna_ALL_HandlerAControlliLabel(Control ctrl)
        {
            Control AssegnaAControlliLabel_ = default;
            var withBlock = ctrl as MyNRichTextLabel;
            if (withBlock is object)
            {
                // Appending the long literal makes the string at least 14 characters long even for
                // a short or null key, so Substring(0, 14) cannot throw. Both sides are
                // upper-cased, so the prefix match ignores case.
                if (Operators.CompareString((withBlock.MyDynamicHelpKey + "MyContextualRibbonMetroTab_BackTestReport_AGGREGATE_CHART_EquityCurveAsBar_FilterMainTab.DynamicHelp").Substring(0, 14).ToUpper(), "NOTRANSLATE".ToUpper(), false) == 0)
                {
                    {
                        var LblX = (MyNRichTextLabel)ctrl;
                        LblX.MouseHoverDynamycHelpRequested += MostraDynamicHelp;
                        _MyListaDeControlliCreatiRuntime.Add(new Tuple<Control, int>(LblX, 1));
                    }
                }
            }

            if (ctrl is MyNRichTextLabel)
            {
                if (((MyNRichTextLabel)ctrl).MyPropertyDoubleArrayName != "NOTRANSLATE")
                {
                    var LblX = (MyNRichTextLabel)ctrl;
                    LblX.MouseClickForPropertyDoubleArrayName += AssegnaMicrochart_EventMng;
                    _MyListaDeControlliCreatiRuntime.Add(new Tuple<Control, int>(LblX, 2));
                }
            }

            // Every label gets the single-strategy chart handler, so this walk suits pages whose
            // node is a MyNTreeNode_Signal.
            if (ctrl is MyNRichTextLabel)
            {
                var LblX = (MyNRichTextLabel)ctrl;
                LblX.CreateChartRequested += CreaChartDiUnaMisura_Single_EventMng;
                // Calling this walk twice on the same tree subscribes the handlers twice and
                // records duplicate tuples.
                _MyListaDeControlliCreatiRuntime.Add(new Tuple<Control, int>(LblX, 3));
            }

            foreach (Control c in ctrl.Controls)
            {
                var NRichTextLabel = Assegna_ALL_HandlerAControlliLabel(c);
                if (NRichTextLabel is Control)
                {
                    return NRichTextLabel;
                }
            }

            return AssegnaAControlliLabel_;
        }

        /// <summary>
        /// Walks the control tree and attaches the aggregate chart handler to every
        /// MyNRichTextLabel, recording tag 3. Every call returns null, so all descendants are
        /// visited.
        /// </summary>
        protected Control Assegna_HandlerACreaChartDiUnaMisura_AGGREGATO(Control ctrl)
        {
            Control Assegna_HandlerACreaChartDiUnaMisura_AGGREGATO_ = default;
            if (ctrl is MyNRichTextLabel)
            {
                var LblX = (MyNRichTextLabel)ctrl;
                LblX.CreateChartRequested += CreaChartDiUnaMisura_Aggregate_EventMng;
                _MyListaDeControlliCreatiRuntime.Add(new Tuple<Control, int>(LblX, 3));
            }

            foreach (Control c in ctrl.Controls)
            {
                var NRichTextLabel = Assegna_HandlerACreaChartDiUnaMisura_AGGREGATO(c);
                if (NRichTextLabel is Control)
                {
                    return NRichTextLabel;
                }
            }

            return Assegna_HandlerACreaChartDiUnaMisura_AGGREGATO_;
        }

        /// <summary>
        /// Walks the control tree and attaches only the micro chart click handler to labels whose
        /// array name differs from the literal, recording tag 2. As with the other walks, the null
        /// result visits every descendant.
        /// </summary>
        protected Control Assegna_MicroChart_HandlerAControlliLabel(Control ctrl)
        {
            Control Assegna_MicroChart_HandlerAControlliLabel_ = default;
            if (ctrl is MyNRichTextLabel)
            {
                if (((MyNRichTextLabel)ctrl).MyPropertyDoubleArrayName != "NOTRANSLATE")
                {
                    {
                        var LblX = (MyNRichTextLabel)ctrl;
                        LblX.MouseClickForPropertyDoubleArrayName += AssegnaMicrochart_EventMng;
                        _MyListaDeControlliCreatiRuntime.Add(new Tuple<Control, int>(LblX, 2));
                    }
                }
            }

            foreach (Control c in ctrl.Controls)
            {
                var NRichTextLabel = Assegna_MicroChart_HandlerAControlliLabel(c);
                if (NRichTextLabel != null)
                {
                    return NRichTextLabel;
                }
            }

            return Assegna_MicroChart_HandlerAControlliLabel_;
        }

        /// <summary>
        /// Walks the control tree and attaches only the hover help handler to labels whose help key
        /// passes the same 14-character prefix check, recording tag 1.
        /// </summary>
        protected Control Assegna_DynHelp_HandlerAControlliLabel(Control ctrl)
        {
            Control Assegna_DynHelp_HandlerAControlliLabel_ = default;
            if (ctrl is MyNRichTextLabel)
            {
                if (Operators.CompareString((((MyNRichTextLabel)ctrl).MyDynamicHelpKey + "MyContextualRibbonMetroTab_BackTestReport_AGGREGATE_CHART_EquityCurveAsBar_FilterMainTab.DynamicHelp").Substring(0, 14).ToUpper(), "NOTRANSLATE".ToUpper(), false) == 0)
                {
                    {
                        var LblX = (MyNRichTextLabel)ctrl;
                        LblX.MouseHoverDynamycHelpRequested += MostraDynamicHelp;
                        _MyListaDeControlliCreatiRuntime.Add(new Tuple<Control, int>(LblX, 1));
                    }
                }
            }

            foreach (Control c in ctrl.Controls)
            {
                var NRichTextLabel = Assegna_DynHelp_HandlerAControlliLabel(c);
                if (NRichTextLabel != null)
                {
                    return NRichTextLabel;
                }
            }

            return Assegna_DynHelp_HandlerAControlliLabel_;
        }

        /// <summary>
        /// Replays the recorded subscriptions and removes each one by its tag, then empties the
        /// list so a second call does nothing.
        /// </summary>
        protected void MYremove_Handler()
        {
            foreach (Tuple<Control, int> MyLblTupla in _MyListaDeControlliCreatiRuntime)
            {
                // Each entry is detached inside its own try, so a failing cast or removal on one
                // label does not stop the others from being detached.
                try
                {
                    Control ML;
                    int MI;
                    ML = MyLblTupla.Item1;
                    MI = MyLblTupla.Item2;
                    switch (MI)
                    {
                        case 1:
                            {
                                var LblX = (MyNRichTextLabel)ML;
                                LblX.MouseHoverDynamycHelpRequested -= MostraDynamicHelp;
                                break;
                            }

                        case 2:
                            {
                                var LblX = (MyNRichTextLabel)ML;
                                LblX.MouseClickForPropertyDoubleArrayName -= AssegnaMicrochart_EventMng;
                                break;
                            }

                        // Tag 3 is used by both the single and the aggregate walk, so both chart
                        // handlers are removed. A default .NET event ignores removing a delegate
                        // that was never added.
                        case 3:
                            {
                                var LblX = (MyNRichTextLabel)ML;
                                LblX.CreateChartRequested -= CreaChartDiUnaMisura_Single_EventMng;
                                LblX.CreateChartRequested -= CreaChartDiUnaMisura_Aggregate_EventMng;
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }

            // Clearing after the loop avoids changing the list while it is being enumerated.
            _MyListaDeControlliCreatiRuntime.Clear();
        }
    }
}
