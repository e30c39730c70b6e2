/*
 * Event handlers for the aggregate equity chart: switching 3D on or off, saving a PNG, a landscape
 * print preview, setup when the form loads, and mouse clicks. A left click inside the plot area or
 * gridlines places the X and Y cursors at the click point. A click elsewhere clears and disables
 * the cursors, and a click on a tagged legend cell runs that tag's action.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;

namespace beeAnalyzer;

public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity : BackTestReportBase_Aggregate
{
	public void SetNumberDimension(GraphDimensions GraphDimensions)
	{
		// Any non-zero dimension value turns 3D on; zero keeps the chart flat.
		GetEquityChart().ChartAreas[0].Area3DStyle.Enable3D = GraphDimensions != 0;
		_CurrentChartDimension = GraphDimensions;
	}

	public void SalvaImmagine(string FileNamen)
	{
		GetEquityChart().SaveImage(FileNamen, ChartImageFormat.Png);
	}

	public void StampaImmagineChart()
	{
		// Remembers whether the report window's topmost state was switched here, so the second
		// call after the preview restores only a change this method made.
		bool topMostChanged = false;
		if (MyUiController._mybaktestReportUI.TopMost)
		{
			topMostChanged = true;
			MyUiController.ChangeTopMostUIStatus();
		}
		GetEquityChart().Printing.PrintDocument.DefaultPageSettings.Landscape = true;
		GetEquityChart().Printing.PrintPreview();
		if (topMostChanged)
		{
			MyUiController.ChangeTopMostUIStatus();
		}
	}

	private void Chart_Click(object sender, EventArgs e)
	{
	}

	private void PropertiesButton_Click(object sender, EventArgs e)
	{
		new MyPropertygridFormAdvanced(GetEquityChart()).Show();
	}

	private void Chart_DoubleClick(object sender, EventArgs e)
	{
	}

	private void Chart_Resize(object sender, EventArgs e)
	{
	}

	private void BackTestReport_AGGREGATE_ChartDotNet_Equity_Load(object sender, EventArgs e)
	{
		GetEquityChart().ChartAreas[0].AxisX.ScrollBar.Size = 20.0;
		GetEquityChart().ChartAreas[0].AxisY.ScrollBar.Size = 20.0;
		GetButton1().Visible = false;
		GetButtonX1().Visible = false;
		GetButton2().Visible = false;
		Tools.Ⴀ(GetEquityChart(), _AnalyzerUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Settings, false);
		Tools.Chart_Insert_TradeMarkTitle(GetEquityChart(), _AnalyzerUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Settings.Text_color, true, "", 20);
		Tools.ႨႤ(GetEquityChart());
	}

	private void Chart_MouseDown(object sender, MouseEventArgs e)
	{
		if (ႷႰ)
		{
			return;
		}
		HitTestResult hit = GetEquityChart().HitTest(e.X, e.Y);
		// Both element types are tested with a non-short-circuit OR; either one puts the cursors
		// at the click location.
		if (hit.ChartElementType == ChartElementType.PlottingArea | hit.ChartElementType == ChartElementType.Gridlines)
		{
			GetEquityChart().ChartAreas[0].CursorX.IsUserEnabled = true;
			GetEquityChart().ChartAreas[0].CursorY.IsUserEnabled = true;
			GetEquityChart().ChartAreas[0].CursorX.SetCursorPixelPosition(e.Location, false);
			GetEquityChart().ChartAreas[0].CursorY.SetCursorPixelPosition(e.Location, false);
			return;
		}
		// Setting the cursor positions to double.MinValue moves them off the chart before user
		// cursors are disabled.
		GetEquityChart().ChartAreas[0].CursorX.Position = double.MinValue;
		GetEquityChart().ChartAreas[0].CursorY.Position = double.MinValue;
		GetEquityChart().ChartAreas[0].CursorX.IsUserEnabled = false;
		GetEquityChart().ChartAreas[0].CursorY.IsUserEnabled = false;
		try
		{
			// Only legend cells whose Tag is a TagPerLegendAggregateChart start an action; other
			// hits do nothing.
			if (hit.ChartElementType == ChartElementType.LegendItem && hit.SubObject != null && hit.SubObject is LegendCell)
			{
				LegendCell cell = (LegendCell)hit.SubObject;
				if (cell.Tag != null && cell.Tag is TagPerLegendAggregateChart)
				{
					((TagPerLegendAggregateChart)cell.Tag).EseguiAzione();
				}
			}
		}
		catch (Exception ex)
		{
			// Errors from the legend action are logged and not rethrown, so the mouse event still
			// completes.
			zalneBex.Logger.Main.Error(ex);
		}
	}
}
