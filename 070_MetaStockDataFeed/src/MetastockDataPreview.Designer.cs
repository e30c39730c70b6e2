using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic.CompilerServices;

namespace MetaStockDataFeed
{
	public partial class MetastockDataPreview : DevComponents.DotNetBar.Metro.MetroForm
	{
		private void OnChartMouseMove(object e, MouseEventArgs v)
		{
			HitTestResult ap = GetChart().HitTest(v.X, v.Y);

			if (ap.ChartElementType == ChartElementType.PlottingArea | ap.ChartElementType == ChartElementType.Gridlines) {
				GetChart().ChartAreas[0].CursorX.IsUserEnabled = true;
				GetChart().ChartAreas[0].CursorX.IsUserEnabled = true;
				GetChart().ChartAreas[0].CursorX.SetCursorPixelPosition((PointF)v.Location, false);
				GetChart().ChartAreas[0].CursorY.SetCursorPixelPosition((PointF)v.Location, false);
				return;
			}

			GetChart().ChartAreas[0].CursorX.Position = double.MinValue;
			GetChart().ChartAreas[0].CursorY.Position = double.MinValue;
			GetChart().ChartAreas[0].CursorX.IsUserEnabled = false;
			GetChart().ChartAreas[0].CursorY.IsUserEnabled = false;
		}

		private void ResetPointSelection(object e, MouseEventArgs v)
		{
			if (v.Button != MouseButtons.None) {
				return;
			}

			HitTestResult ap = null;
			bool aq = false;
			try {
				ap = GetChart().HitTest(v.X, v.Y);
			} catch (Exception ar) {
				ProjectData.SetProjectError(ar);
				aq = true;
				ProjectData.ClearProjectError();
			}

			if (aq) {
				GetChart().Cursor = Cursors.Default;
				GetChart().Titles[1].Text = string.Empty;
				foreach (DataPoint pointResetForHoverPosition in GetChart().Series[0].Points) {
					pointResetForHoverPosition.MarkerSize = 8;
					pointResetForHoverPosition.MarkerBorderColor = Color.LightGreen;
					pointResetForHoverPosition.MarkerBorderWidth = 1;
				}
				return;
			}

			if (ap.ChartElementType != ChartElementType.DataPoint) {
				return;
			}

			DataPoint point = GetChart().Series[0].Points[ap.PointIndex];
			object tag = point.Tag;
			if (tag != null) {
				if (tag is TagPerPoints) {
					var tagCasted = (TagPerPoints)tag;
					GetChart().Titles[0].Text = tagCasted.Testo;
				}
			}

			GetChart().Cursor = Cursors.Hand;
			My.Resources.MetaStockDataFeed.SetMarkerProperties<DataPointCustomProperties>(point, 12, 562, 'ȝ');
			My.Resources.MetaStockDataFeed.SetMarkerProperties<DataPointCustomProperties>(point, 1, 283, 'ī');

			if (GetChart().Series[0].ChartType != SeriesChartType.Candlestick) {
				return;
			}

			foreach (DataPoint resetPoint in GetChart().Series[0].Points) {
				resetPoint.MarkerSize = 8;
				resetPoint.MarkerBorderColor = Color.LightGreen;
				resetPoint.MarkerBorderWidth = 1;
			}
		}
	}
}
