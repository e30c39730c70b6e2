using fenviLin;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;


namespace beeAnalyzer
{
	public partial class BackTestReport_AGGREGATE_GANTT : BackTestReportBase_Aggregate
	{
		public GraphDimensions CurrentChartDimension
		{
			get
			{
				return ww._GraphDimensions;
			}
			set
			{
				ww._GraphDimensions = value;
			}
		}

		public BackTestReport_AGGREGATE_GANTT(beeAnalyzerUI AnalyzerUI, Bar barraDeiDocumentiCheContieneIReport, Nevron.UI.WinForm.Controls.NTreeNode MyNode, AggregatePerfomanceReport MyAggregatePerfomanceReport, List<BackTestResults> results_NonEspansi, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager, Lingua Lingua, MyNTreeNode AggreateSummaryNode, Dictionary<BackTestResults, MyNTreeNode> ListaNodiDeireport) : base((MyNTreeNode)MyNode, (controller)VisualizzatoreDynamicHelp)
		{
			MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(this, new EventHandler(ႨႠ), 'Ɣ', 439);
			ChartDataTableHelper.Ⴓ<Control, EventHandler>(this, new EventHandler(ႨႭ), '4', '`');
			BackTestReport_Summary_Piramiding.ႷႨ<UserControl, EventHandler>(this, new EventHandler(ႨႼ), '̓', 866);
			InformativaPersonalizzata.ႭႠ<Control, EventHandler>(this, new EventHandler(ႼႨ), 'ȑ', 540);
			ev = false;
			RedoAnnotationList = new List<List<Annotation>>();
			ႨႨ = new List<string>();
			AggregateAtMarketValue = 93.358;
			ႥႤ();
			MyPropertygridForm.Ⴈ<Chart>(MyChart, 789, 784);
			_Controlli_Agg_ = AnalyzerUI;
			_barraDeiDocumentiCheContieneIReport = barraDeiDocumentiCheContieneIReport;
			ww.Ⴅ = MyNode;
            ww._MyBackTestResults = MyAggregatePerfomanceReport as AggregatePerfomanceReport;
            _MyBackTestResultsCollection = results_NonEspansi;
			eu = Lingua;
			ww.Ⴓ = AggreateSummaryNode as MyNTreeNode;
            ww.Ⴍ = ListaNodiDeireport as Dictionary<BackTestResults, MyNTreeNode>;

			if (BackTestReport_Weekly.ႨႳ<object>(global::ႷႷ.ႼႨ.GetMyReportGeneralTemplate<CompleteReport>(MyUiController._mybaktestReportUI.MyReportCompleto, 685, 668)._GANTT_MyGanttFunctions, 173, 'å'))
			{
				MyUiController._mybaktestReportUI.MyReportCompleto.MyReportGeneralTemplate._GANTT_MyGanttFunctions = (Gantt_Functions)Gantt_Functions.GetDefault;
			}

			SuspendLayout();
			Assegna_ALL_HandlerAControlliLabel(this);
			ResumeLayout();
			AssegnaGrafico_GANTT(SeriesChartType.RangeBar, GraphDimensions._2D);
		}

		internal virtual Button Save_Button
		{
			get
			{
				return _Save_Button;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႨႣ;
				ButtonBase button = _Save_Button;
				if (button != null)
				{
					MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(button as Button, value2, 'Y', 123);
				}
				_Save_Button = value;
				ButtonBase button2 = _Save_Button;
				if (button2 != null)
				{
					((Control)(button2 as Button)).Click += value2;
				}
			}
		}

		internal virtual ButtonX PrintPreviewButton
		{
			get
			{
				return _PrintPreviewButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = ႨႥ;
				IButtonControl button = _PrintPreviewButton;
				if (button is ButtonX)
				{
					MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(button as ButtonX, handler, 'ǿ', 477);
				}
				_PrintPreviewButton = value;
				IButtonControl button2 = _PrintPreviewButton;
				if (button2 is ButtonX)
				{
					((Control)button2).Click += handler;
				}
			}
		}

		internal virtual ButtonX BtnShareLinkHITO
		{
			get
			{
				return ww.Ⴃ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = ႼႷ;
				PopupItemControl button = ww.Ⴃ;
				if (button is ButtonX)
				{
					MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(button as ButtonX, handler, 'ź', 344);
				}
				ww.Ⴃ = value;
				PopupItemControl button2 = ww.Ⴃ;
				if (button2 is ButtonX)
				{
					((Control)(button2 as ButtonX)).Click += handler;
				}
			}
		}

		internal virtual MyChart MyChart
		{
			get
			{
				return Ⴍ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = ႠႷ;
				MouseEventHandler value2 = ႭႨ;
				MouseEventHandler value3 = Crt2D_MouseMove;
				EventHandler<ChartPaintEventArgs> value4 = ႭႰ;
				EventHandler<CursorEventArgs> value5 = Chart_CursorSelectionChanged;
				Chart myChart = Ⴍ;
				if (myChart is MyChart)
				{
					BackTestReport_Time.ႤႼ<Chart, EventHandler>(myChart as MyChart, handler, 740, 659);
					beeAnalyzer.My.MyComputer.Ⴜ<MouseEventHandler, Control>(myChart as MyChart, value2, 951, 941);
					BackTestReport_Analysis.ႣႥ<Control, MouseEventHandler>(myChart as MyChart, value3, 146, 157);
					(myChart as MyChart).PostPaint -= value4;
					(myChart as MyChart).SelectionRangeChanged -= value5;
				}
				Ⴍ = value;
				Chart myChart2 = Ⴍ;
				if (myChart2 is MyChart)
				{
					BackTestReport_Annual.ႭႤ<Chart, EventHandler>(myChart2 as MyChart, handler, 'Ƹ', 487);
					((Control)(myChart2 as MyChart)).MouseDown += value2;
					((Control)(myChart2 as MyChart)).MouseMove += value3;
					(myChart2 as MyChart).PostPaint += value4;
					(myChart2 as MyChart).SelectionRangeChanged += value5;
				}
			}
		}

		public override void RefreshTemplate()
		{
			RedrawChart();
			MyUiController.RIBBON_AggiornaRibbon_TEMPLATE_GANTT();
		}
	}
}
