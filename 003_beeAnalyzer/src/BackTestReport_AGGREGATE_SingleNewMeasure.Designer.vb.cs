/*
 * Draws and clears user annotations on the chart, redraws the generic-measure signal chart and
 * supplies a clamped decimal-digit count. DrawAnnotation builds a two-pixel polyline annotation in
 * the colour picked in AnnotationColorPicker, adds it to the chart, starts interactive placement
 * and sets ႣႷ.Ⴃ to true. Clearing ends any placement, saves the chart's current annotations as one
 * batch in RedoAnnotationList, empties the chart and sets ႣႷ.Ⴃ back to false.
 */
using beeAnalyzer.My.Resources;
using fenviLin;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
	public partial class BackTestReport_AGGREGATE_SingleNewMeasure : BackTestReportBase_Aggregate
	{
		public void DrawAnnotation(bool IsFreeDrawPlacement)
		{
			PolylineAnnotation annotation = new PolylineAnnotation();
			AggregateComparisonColumns.Ⴜ<Annotation>(annotation, controller.Graphs.GetSelectedColor<ColorPickerDropDown>(AnnotationColorPicker, 174, '\u009F'), 748, 668);
			BackTestReport_ChartDotNet.SetLineWidth<Annotation>(annotation, 2, '̼', 822);
			BackTestReportBase_Signal.Ⴄ<Annotation>(annotation, 2, 'ϻ', 'Ϻ');
			MyNTreeNode_AGGREGATE.Ⴄ<Annotation>(annotation, true, 594, 'ȷ');
			controller.ႣႷႼႣ.SetAllowResizing<Annotation>(annotation, true, 269, 306);
			MyNTreeNode_AGGREGATE.Ⴄ<Annotation>(annotation, true, 13, 'k');
			annotation.IsFreeDrawPlacement = IsFreeDrawPlacement;
			Chart().Annotations.Add(annotation);
			// Placement starts only after Add, so the annotation is already part of the chart
			// while the user draws it.
			annotation.BeginPlacement();
			ႣႷ.Ⴃ = true;
		}

		private void FreeDrawButton_Click(object sender, EventArgs e)
		{
			// The two checks are independent, so if both buttons are checked, two annotations are
			// drawn: a free-draw one first, then a fixed one.
			if (BackTestReport_AGGREGATE_Daily.GetChecked<ButtonItem>(ႣႷ.Ⴜ, 285, 380))
			{
				DrawAnnotation(IsFreeDrawPlacement: true);
			}
			if (BackTestReport_AGGREGATE_Daily.GetChecked<ButtonItem>(ႣႷ.ႷႰ, 725, 692))
			{
				DrawAnnotation(IsFreeDrawPlacement: false);
			}
		}

		private void ClearAnnotationsButton_Click(object sender, EventArgs e)
		{
			EndAnnotationPlacement();
			// The annotations are gathered into a separate list before Clear so the batch kept for
			// redo still holds them; an empty chart still adds an empty batch.
			List<Annotation> removedAnnotations = new List<Annotation>();
			foreach (Annotation annotation in BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.GetAnnotations<Chart>(Chart(), 26, '\u0006'))
			{
				removedAnnotations.Add(annotation);
			}
			RedoAnnotationList.Add(removedAnnotations);
			BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.GetAnnotations<Chart>(Chart(), 279, 'ċ').Clear();
			ႣႷ.Ⴃ = false;
		}

		public void RedrawChart()
		{
			SeriesChartType seriesChartType;
			// Only Signal_GenericMeasure redraws; the listed types and any unlisted value leave
			// the chart as it is.
			switch (ႣႷ.Ⴍ)
			{
			case ChartType.EQ_Area:
			case ChartType.EQ_SubTrade:
			case ChartType.TRADE_Total:
			case ChartType.TRADE_Winning:
			case ChartType.TRADE_Loosing:
			case ChartType.Monthly_NetProfit:
			case ChartType.Monthly_Average:
			case ChartType.Efficiency_Entry:
			case ChartType.Efficiency_Exit:
			case ChartType.Efficiency_Total:
			case ChartType.DrawDown:
			case ChartType.DrawDown_PL:
			case ChartType.RunUp:
			case ChartType.RunUp_PL:
			case ChartType.Maximum_Adverse_Excursion:
			case ChartType.Maximum_Adverse_Excursion_perc:
			case ChartType.Maximum_Favorable_Excursion:
			case ChartType.Maximum_Favorable_Excursion_perc:
			case ChartType.Aggregate_EQ:
			case ChartType.Aggregate_GANTT:
			case ChartType.Aggregate_Monthly_Standard:
			case ChartType.Aggregate_Monthly_Averaged:
				break;
			case ChartType.Signal_GenericMeasure:
				// Above 200 points the chart uses FastLine, otherwise Spline; for example, 201
				// points give FastLine and 200 give Spline.
				if (ႣႷ.Ⴅ.Count > 200)
				{
					seriesChartType = SeriesChartType.FastLine;
				}
				else
				{
					seriesChartType = SeriesChartType.Spline;
				}
				AssegnaGrafico_MisuraGenerica(seriesChartType, ႣႷ.Ⴈ, ႣႷ.Ⴅ, _valoriY, ႣႷ.Ⴀ, ႣႷ.Ⴓ, _GrandezzaMisurata);
				break;
			}
		}

		public int numdig
		{
			get
			{
				return GetNumDig();
			}
		}

		private int GetNumDig()
		{
			int num = BackTestReportBase_Signal.GetNumberDecimalDigits<NumberFormatInfo>(ChartDataTableHelper.GetNumberFormat<CultureInfo>(BackTestReport_AGGREGATE_ChartDotNet_Equity.ႣႰ(664, 645), 999, 989), '\u0092', 192);
			// The count is clamped to the range 0 to 15, so 17 becomes 15 and -1 becomes 0.
			if (num > 15)
			{
				num = 15;
			}
			if (num < 0)
			{
				num = 0;
			}
			return num;
		}
	}
}
