/*
 * Holds two nested helper types of the chart control. One carries a chart's data together with its
 * point count, x and y values and their range bounds. The other groups the chart visuals (area,
 * nine strip lines, main and secondary series, title and markers) as a disposable unit and reports
 * the larger point count of its two series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Payoff.Resources;
using IxroLio.Tools;
using IxroLio.UI;
using PrinoTec.EasyScript;
using galdaLio;
using galdaLio.Strategies;

namespace IxroLio.Payoff
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		private sealed class ChartDataContext
		{
			public PayoffChartData ChartData;
			public int Count;
			public IList<double> XValues;
			public IList<double> YValues;
			/// <summary>
			/// Bounds start as NaN rather than zero, so a bound that has not been set stays
			/// distinguishable from a real zero value.
			/// </summary>
			public double MinX = double.NaN;
			public double MaxX = double.NaN;
			public double MinY = double.NaN;
			public double MaxY = double.NaN;
		}

		private sealed partial class ChartElements : IDisposable
		{
			public ChartArea ChartArea;
			public StripLine StripLine1;
			public StripLine StripLine2;
			public StripLine StripLine3;
			public StripLine StripLine4;
			public StripLine StripLine5;
			public StripLine StripLine6;
			public StripLine StripLine7;
			public StripLine StripLine8;
			public StripLine StripLine9;
			public Series MainSeries;
			public Series SecondarySeries;
			public Rectangle Bounds;
			public Title Title;
			public HorizontalValueMarker ValueMarker;
			public LastValueMarker MainLastValueMarker;
			public LastValueMarker SecondaryLastValueMarker;
			private ctlComparisonPayoff.ChartHelper chartHelper;

			/// <summary>
			/// Takes the larger point count of the two series and treats a null series as empty:
			/// 120 main and 80 secondary points give 120, and two null series give 0.
			/// </summary>
			public int MaxPointCount
			{
				get
				{
					int count = 0;
					if (MainSeries != null)
					{
						count = Math.Max(count, MainSeries.Points.Count);
					}
					if (SecondarySeries != null)
					{
						count = Math.Max(count, SecondarySeries.Points.Count);
					}
					return count;
				}
			}
		}
	}
}
