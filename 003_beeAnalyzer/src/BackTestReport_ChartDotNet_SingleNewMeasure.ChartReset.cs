/*
 * Rebuilds the chart for a fresh plot: it discards all series and areas, adds one 3D area named
 * "Default" with one series bound to it, then clears points, legend items, strip lines and titles.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    // BackTestReport_ChartDotNet_SingleNewMeasure
	public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
		{

public void ResetChart()
		{
		PrepareReset();
		mChartNetChart.Series.Clear();
		mChartNetChart.ChartAreas.Clear();
		
		ChartArea _ChartArea = new ChartArea();
		_ChartArea.Area3DStyle.Enable3D = true;
		_ChartArea.Area3DStyle.LightStyle = LightStyle.Realistic;
		
		_ChartArea.BorderColor = Color.FromArgb(131, 131, 131);
		
		_ChartArea.BackImageAlignment = ChartImageAlignmentStyle.BottomLeft;
		_ChartArea.BackImageWrapMode = ChartImageWrapMode.Unscaled;
		
		_ChartArea.Name = "Default";
		mChartNetChart.ChartAreas.Add(_ChartArea);
		
		
		Series _Series = new Series();
		// Fixes each bar at 15 pixels wide whatever the number of points.
		_Series.CustomProperties = "PixelPointWidth=15";
		_Series.ChartArea = "Default";
		// The legend name is the "Images" member of controller.ImageType, matched
		// case-insensitively; Enum.Parse throws if no such member exists.
		_Series.Legend = Conversions.ToString(Enum.Parse(typeof(controller.ImageType), "Images", true));
		mChartNetChart.Series.Add(_Series);
		
		if (mChartNetChart.Series.Count > 1)
		{
		int _index = 0;
		for (_index = mChartNetChart.Series.Count - 1; _index >= 1; _index += -1)
		{
		mChartNetChart.Series.RemoveAt(_index);
		}
		}
		
		if (mChartNetChart.Legends.Count > 0)
		{
		mChartNetChart.Legends[0].CustomItems.Clear();
		}
		
		// Index 0 is the series added above, so it always exists here.
		mChartNetChart.Series[0].Points.Clear();
		mChartNetChart.Series[0].ResetIsValueShownAsLabel();
		
		if (mChartNetChart.Series.Count > 0)
		{
		mChartNetChart.Series[0].MarkerSize = 8;
		}
		
		mChartNetChart.ChartAreas[0].AxisX.StripLines.Clear();
		mChartNetChart.ChartAreas[0].AxisY.StripLines.Clear();
		// NaN restores automatic placement of the Y-axis crossing.
		mChartNetChart.ChartAreas[0].AxisY.Crossing = double.NaN;
		mChartNetChart.Titles.Clear();
		
		}

		private void mChartNetChart_Click(object sender, System.EventArgs e)
		{
		}
}

}
