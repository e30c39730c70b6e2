using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer{
	public partial class BackTestReport_AGGREGATE_SingleNewMeasure : beeAnalyzer.BackTestReportBase_Aggregate {
		public void ResetChart()
		{
			ႼႷ();
			ReportChart.Series.Clear();
			ReportChart.ChartAreas.Clear();

			ChartArea area = new ChartArea();
			global::ႷႷ.ႼႨ.SetEnable3D<ChartArea3DStyle>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.GetArea3DStyle<ChartArea>(area, 565, 523), true, 'Ϛ', 982);
			BackTestReport_ChartDotNet.TagPerPoints.SetLightStyle<ChartArea3DStyle>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.GetArea3DStyle<ChartArea>(area, 524, 562), LightStyle.Realistic, 259, 276);
			ChartDataTableHelper.SetBackColor<ChartArea>(area, global::beeAnalyzer.My.MyApplication.FromArgb(131, 131, 131, '_', 3), 'ˍ', 'ʚ');
			BackTestReport_Analysis.SetBackImageAlignment<ChartArea>(area, ChartImageAlignmentStyle.BottomLeft, 387, 409);
			ChartDataTableHelper.SetBackImageWrapMode<ChartArea>(area, ChartImageWrapMode.Unscaled, '\u0379', 792);
			BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.SetName<ChartArea, string>(area, BackTestReport_Summary.ႳႷ(531607700, 5, 0L), 694, 'ʬ');
			ReportChart.ChartAreas.Add(area);

			Series series = new Series();
			beeAnalyzer.My.Resources.Images.SetChartArea<Series, string>(series, BackTestReport_Summary.ႳႷ(531607705, 8, 15L), 288, 'ŏ');
			BackTestReport_ChartDotNet.ႣႷႨႥ.SetLegend<Series, string>(series, BackTestReportBase_Aggregate.Ⴓ(null, 286985280, 6), 263, 289);
			global::ႷႷ.ႼႥ.SetName<Series, string>(series, global::ႷႷ.ႼႠ.Ⴀ(1376381507, 0, typeof(beeAnalyzerUI.ႣႷႤႭ)), 402, 'ƈ');
			ReportChart.Series.Add(series);

			if (ReportChart.Series.Count > 1)
			{
				for (int i = ReportChart.Series.Count - 1; i >= 1; i--)
				{
					ReportChart.Series.RemoveAt(i);
				}
			}

			if (ReportChart.Legends.Count > 0)
			{
				ReportChart.Legends[0].CustomItems.Clear();
			}

			ReportChart.Series[0].Points.Clear();
			ReportChart.Series[0].ResetIsValueShownAsLabel();

			if (ReportChart.Series.Count > 0)
			{
				ReportChart.Series[0].MarkerSize = 8;
			}

			ReportChart.ChartAreas[0].AxisX.StripLines.Clear();
			ReportChart.ChartAreas[0].AxisY.StripLines.Clear();
			ReportChart.ChartAreas[0].AxisY.Crossing = double.NaN;
			ReportChart.Titles.Clear();
		}

		private void ButtonClick(object sender, EventArgs e)
		{
		}

		[System.Security.SecuritySafeCritical()]
		static BackTestReport_AGGREGATE_SingleNewMeasure() {
			BackTestReport_Annual.Ⴀ();
		}

		[System.Security.SecuritySafeCritical]
		internal static object InvokeOnControl<T0, T1>(T0 control, T1 method, object[] args, int key1, int key2) where T0 : global::System.Windows.Forms.Control where T1 : global::System.Delegate {
			return ((global::System.Windows.Forms.Control)control).Invoke((global::System.Delegate)method, args);
		}

		[System.Security.SecuritySafeCritical]
		internal static void LoadRichTextFromStream<T0, T1>(T0 box, T1 stream, global::System.Windows.Forms.RichTextBoxStreamType streamType, int key1, int key2) where T0 : DevComponents.DotNetBar.Controls.RichTextBoxEx where T1 : global::System.IO.Stream {
			((global::DevComponents.DotNetBar.Controls.RichTextBoxEx)box).LoadFile((global::System.IO.Stream)stream, streamType);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRichText<T0, T1>(T1 box, T0 rtf, short key1, int key2) where T0 : class where T1 : DevComponents.DotNetBar.Controls.RichTextBoxEx {
			((global::DevComponents.DotNetBar.Controls.RichTextBoxEx)box).Rtf = (string)(object)rtf;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::System.Windows.Forms.DataVisualization.Charting.TitleCollection GetChartTitles<T0>(T0 chart, short key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Chart {
			return ((global::System.Windows.Forms.DataVisualization.Charting.Chart)chart).Titles;
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetCommonAppDataPath(int key1, short key2) {
			return global::System.Windows.Forms.Application.CommonAppDataPath;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::System.Windows.Forms.DataVisualization.Charting.StripLinesCollection GetAxisStripLines<T0>(T0 axis, int key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
			return ((global::System.Windows.Forms.DataVisualization.Charting.Axis)axis).StripLines;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::DevComponents.DotNetBar.SuperGrid.ExpressionColors GetFilterExpressionColors<T0>(T0 grid, char key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl {
			return ((global::DevComponents.DotNetBar.SuperGrid.SuperGridControl)grid).FilterExprColors;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::System.Globalization.CultureInfo GetInvariantCulture(int key1, int key2) {
			return global::System.Globalization.CultureInfo.InvariantCulture;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetGridRows<T0>(T0 container, int key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridContainer {
			return ((global::DevComponents.DotNetBar.SuperGrid.GridContainer)container).Rows;
		}

		[System.Security.SecuritySafeCritical]
		internal static int AddRowStyle<T0, T1>(T0 rowStyles, T1 style, short key1, int key2) where T0 : global::System.Windows.Forms.TableLayoutRowStyleCollection where T1 : global::System.Windows.Forms.RowStyle {
			return ((global::System.Windows.Forms.TableLayoutRowStyleCollection)rowStyles).Add((global::System.Windows.Forms.RowStyle)style);
		}
	}
}
