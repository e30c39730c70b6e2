/*
 * Form that holds chart, toolbar, button and aggregate report fields, and releases its
 * designer-held components when it is disposed.
 */
using fenviLin;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using DesignerComponents = beeAnalyzer.My.Resources.AggregateComparisonColumns.DesignerComponents;

namespace beeAnalyzer
{
	[DesignerGenerated]
	public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
	{
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure base disposal still runs if disposing the components
			// throws.
			try
			{
				// Components are released only on explicit disposal, not from a finalizer, and
				// only when the container exists.
				if (disposing && designerComponents.Components != null)
				{
					designerComponents.Components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private Button button;
		private MyChart chart;
		/// <summary>
		/// These attributes keep the field out of the property grid and designer serialization.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private ChartType chartType;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private AggregatePerfomanceReport aggregateReport;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private DevComponents.DotNetBar.Bar toolBar;
		private int index;
		private DesignerComponents designerComponents;
	}
}
