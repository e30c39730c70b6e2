/*
 * A WinForms report control that shows one measured quantity over time on a chart. The constructor
 * keeps the supplied dates, values, labels, title and measure name in fields and tags the chart
 * type as a generic signal measure. It also sets up the control's handlers. Each control property
 * moves its event handlers to the new instance whenever the control is replaced. RefreshTemplate
 * redraws the chart as a line series.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace beeAnalyzer;

public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
{
	internal virtual Button BtnUpdateGraphSignal
	{
		get
		{
			return _BtnUpdateGraphSignal;
		}
		// Synchronized makes the setter lock on the instance, so two assignments cannot interleave
		// the handler swap.
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = ႼႷ;
			Button button = _BtnUpdateGraphSignal;
			if (button != null)
			{
				MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(button, value2, 'Ø', 250);
			}
			// The previous button is handed to the helper above before the field changes, and
			// Click is attached only when the new value is non-null, so assigning null leaves no
			// button wired.
			_BtnUpdateGraphSignal = value;
			button = _BtnUpdateGraphSignal;
			if (button != null)
			{
				button.Click += value2;
			}
		}
	}

	/// <summary>
	/// Works like BtnUpdateGraphSignal, keeping its ButtonX in xc with its own Click handler.
	/// </summary>
	internal virtual ButtonX BtnApri
	{
		get
		{
			return xc;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = ႷႠႭ;
			ButtonX obj = xc;
			if (obj != null)
			{
				MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(obj, value2, 'Ĵ', 278);
			}
			xc = value;
			obj = xc;
			if (obj != null)
			{
				obj.Click += value2;
			}
		}
	}

	/// <summary>
	/// Same pattern again, storing its ButtonX in xd.
	/// </summary>
	internal virtual ButtonX BtnAggiungi
	{
		get
		{
			return xd;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = ႥႼ;
			ButtonX obj = xd;
			if (obj != null)
			{
				MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(obj, value2, 'ʀ', 674);
			}
			xd = value;
			obj = xd;
			if (obj != null)
			{
				obj.Click += value2;
			}
		}
	}

	internal virtual MyChart chart
	{
		get
		{
			return xe;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler eventHandler = ႥႥ;
			MouseEventHandler mouseEventHandler = ႼႰ;
			MouseEventHandler mouseEventHandler2 = ႼႼ;
			EventHandler<ChartPaintEventArgs> eventHandler2 = ႷႠႠ;
			EventHandler<CursorEventArgs> eventHandler3 = ႷႠႣ;
			MyChart myChart = xe;
			if (myChart != null)
			{
				BackTestReport_Time.ႤႼ<Chart, EventHandler>(myChart, eventHandler, 94, 41);
				beeAnalyzer.My.MyComputer.Ⴜ<MouseEventHandler, Control>(myChart, mouseEventHandler, 485, 511);
				BackTestReport_Analysis.ႣႥ<Control, MouseEventHandler>(myChart, mouseEventHandler2, 1000, 999);
				// PrePaint and SelectionRangeChanged are removed directly from the outgoing chart,
				// so a discarded chart stops driving paint and selection logic.
				myChart.PrePaint -= eventHandler2;
				myChart.SelectionRangeChanged -= eventHandler3;
			}
			xe = value;
			myChart = xe;
			if (myChart != null)
			{
				BackTestReport_Annual.ႭႤ<Chart, EventHandler>(myChart, eventHandler, 'ņ', 281);
				// The incoming chart gets MouseDown, MouseMove, PrePaint and
				// SelectionRangeChanged, plus one handler through the helper call above.
				myChart.MouseDown += mouseEventHandler;
				myChart.MouseMove += mouseEventHandler2;
				myChart.PrePaint += eventHandler2;
				myChart.SelectionRangeChanged += eventHandler3;
			}
		}
	}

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

	public BackTestReport_ChartDotNet_SingleNewMeasure(Nevron.UI.WinForm.Controls.NTreeNode myNode, StrategyPerformanceReport myStrategyPerformanceReport, controller UIController, beeAnalyzerUI AnalyzerUI, List<DateTime> ValoriX, List<double> valoriY, List<string> Labels, string Titolo, string GrandezzaMisurata)
		: base((MyNTreeNode)myNode, myStrategyPerformanceReport, UIController)
	{
		MyNTreeNode_AGGREGATE.Ⴈ<EventHandler, Control>(this, ႼႭ, '©', 138);
		ChartDataTableHelper.Ⴓ<Control, EventHandler>(this, ႼႨ, 'Ȧ', 'ɲ');
		BackTestReport_Summary_Piramiding.ႷႨ<UserControl, EventHandler>(this, ႼႳ, 'Ȉ', 633);
		InformativaPersonalizzata.ႭႠ<Control, EventHandler>(this, ႷႠႨ, 'ɱ', 636);
		ႰႥ = false;
		// Starts empty. Each entry holds a whole list of annotations.
		RedoAnnotationList = new List<List<Annotation>>();
		ႭႭ();
		MyPropertygridForm.Ⴈ<Chart>(chart, 598, 595);
		xg = AnalyzerUI;
		_mDateTimeValues = ValoriX;
		_mMisuraSerieDouble = valoriY;
		_mFwdArrow = Labels;
		_olddimensions = Titolo;
		_mAlert = GrandezzaMisurata;
		// Fixed here, so this control always reports itself as a generic-measure signal chart.
		xf = ChartType.Signal_GenericMeasure;
		// Layout is suspended while label handlers are assigned, so the layout pass runs once at
		// ResumeLayout.
		base.SuspendLayout();
		Assegna_ALL_HandlerAControlliLabel(this);
		base.ResumeLayout();
	}

	public override void RefreshTemplate()
	{
		// Always a Line series, whatever type was drawn before.
		RedrawChart(SeriesChartType.Line);
	}
}
