using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer {
	public partial class BackTestReport_AGGREGATE_SingleNewMeasure : BackTestReportBase_Aggregate {
		public void AssegnaGrafico_MisuraGenerica(SeriesChartType ChartType, GraphDimensions GraphDimensions, List<DateTime> ValoriX, List<double> valoriY, List<string> Labels, string Titolo, string GrandezzaMisurata) {
			ResetChart();
			ႣႷ.Ⴍ = global::beeAnalyzer.ChartType.Signal_GenericMeasure;
			object ValoriYDouble = valoriY.Select(valore => System.Convert.ToDouble(valore)).ToList();
			object ValoriXString = ValoriX.Select(data => data.ToString("yyyyMMdd HH:mm")).ToList();
			object LabelList = new List<TagPerPoints>();
			(LabelList as List<TagPerPoints>).AddRange(Labels.Select(etichetta => new TagPerPoints(etichetta, string.Empty)).ToList());
			ႨႭ.Titles.Add(Titolo.ReplaceWithBreak());
			ႨႭ.Titles[0].Text = Titolo;
			ႨႭ.Titles.Add(BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 4, 1061735881));
			ႨႭ.Titles[1].Text = BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 28, 1061735883);
			ႨႭ.Series[0].Points.SuspendUpdates();
			ႨႭ.Series[0].ChartType = ChartType;
			ႨႭ.Series[0].BorderWidth = 3;
			ႨႭ.Series[0].SetCustomProperty(BackTestReport_Summary.ႳႷ(531607804, 1, 1L), "True");
			ႨႭ.Series[0].Points.DataBindXY(ValoriXString as List<string>, ValoriYDouble as List<double>);
			ႨႭ.Series[0].IsValueShownAsLabel = ႨႭ.Series[0].Points.Count <= 15;
			ႨႭ.Series[0].LegendText = GrandezzaMisurata;
			int ultimoPunto = ႨႭ.Series[0].Points.Count - 1;
			for (int indice = 0; indice <= ultimoPunto; indice++) {
				ႨႭ.Series[0].Points[indice].Tag = ((List<TagPerPoints>)LabelList)[indice];
			}
			ႨႭ.Series[0].Points.ResumeUpdates();
			ႨႭ.Series[0].MarkerStyle = MarkerStyle.Circle;
			ႨႭ.Series[0].MarkerSize = 8;
			ႨႭ.Series[0].MarkerColor = BackTestReport_Analysis.ႣႤ('ϸ', 'η');
			ႨႭ.Series[0].MarkerBorderWidth = 1;
			ႨႭ.Series[0].Color = Color.FromArgb(200, BackTestReport_Analysis.ႣႤ('͒', '̜').R, BackTestReport_Analysis.ႣႤ('ʫ', '˥').G, BackTestReport_Analysis.ႣႤ('ķ', 'Ź').B);
			ႨႭ.Legends[0].Title = BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 22, 1061735881);
			ႨႭ.Palette = ChartColorPalette.SemiTransparent;
			ChartArea3DStyle _Area3DStyle_Graph = ႨႭ.ChartAreas[0].Area3DStyle;
			_Area3DStyle_Graph.Perspective = 0;
			_Area3DStyle_Graph.LightStyle = LightStyle.Realistic;
			ႨႭ.ChartAreas[0].AxisX.Title = GrandezzaMisurata;
			ႨႭ.ChartAreas[0].AxisY.Title = GrandezzaMisurata;
			ႨႭ.ChartAreas[0].CursorX.IsUserEnabled = true;
			ႨႭ.ChartAreas[0].CursorY.IsUserEnabled = true;
			ႨႭ.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Auto;
			ႨႭ.ChartAreas[0].CursorY.IntervalType = DateTimeIntervalType.Number;
			ႨႭ.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
			ႨႭ.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
			SupportoGrafici.SetScaleBreak(ႨႭ);
			ႨႭ.ChartAreas[0].AxisX.Interval = 0;
			ႨႭ.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
			ႨႭ.ChartAreas[0].AxisY.Interval = 0;
			ႨႭ.ChartAreas[0].AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
			SetNumberDimension(GraphDimensions);
			MyUiController.CambiaStatoSwitchPerNumberDimension(GraphDimensions);
			Tools.Ⴓ(ႨႭ, _AnalyzerUI.MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings, false);
			Tools.Chart_Insert_TradeMarkTitle(ႨႭ, _AnalyzerUI.MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings.Text_color, true, "bramedor.net tools", 32);
			ႨႭ.Update();
		}
		public void SetNumberDimension(GraphDimensions GraphDimensions) {
			ႨႭ.ChartAreas[0].Area3DStyle.Enable3D = GraphDimensions != GraphDimensions._2D;
			this.ႣႷ.Ⴈ = GraphDimensions;
		}
		public void SalvaImmagine(string FileNamen) {
			ႨႭ.SaveImage(FileNamen, ChartImageFormat.Png);
		}
		public void StampaImmagineChart() {
			bool _chiudimenu = false;
			if (MyUiController._mybaktestReportUI.TopMost) {
				_chiudimenu = true;
				MyUiController.ChangeTopMostUIStatus();
			}
			ႨႭ.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
			ႨႭ.Printing.PrintPreview();
			if (_chiudimenu) MyUiController.ChangeTopMostUIStatus();
		}
		private void ႥႠ(object a, EventArgs b) {
		}
		private void ႥႥ(object a, EventArgs b) {
			MyPropertygridFormAdvanced finestraProprieta = new MyPropertygridFormAdvanced(ႨႭ);
			finestraProprieta.Show();
		}
		private void ႥႷ(object a, EventArgs b) {
		}
		private void ႥႼ(object a, EventArgs b) {
		}
		private void ႼႳ(object a, EventArgs b) {
			ႨႭ.ChartAreas[0].AxisX.ScrollBar.Size = 20;
			ႨႭ.ChartAreas[0].AxisY.ScrollBar.Size = 20;
			ႭႭ.Visible = false;
			ႨႣ.Visible = false;
		}
	}
}
