using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using lorriTix;
using lorriTix.Resources.Classes;
using Filters = lorriTix.Resources.Classes.Filters;
using AssetInternalPosition = lorriTix.Resources.Classes.AssetInternalPosition;

namespace App.Charting
{
    partial class SpreadChartControl2
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                    components.Dispose ();
            }
            base.Dispose ( disposing );
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent ()
        {
            var chartArea1 = new ChartArea();
            var series1 = new Series();
            var series2 = new Series();
            var series3 = new Series();
            var title1 = new Title();
            var title2 = new Title();
            PriceChart = new Chart();
            ResetZoomButton = new ButtonX();
            ((System.ComponentModel.ISupportInitialize)(PriceChart)).BeginInit();
            SuspendLayout();
            //
            // PriceChart
            //
            PriceChart.BackColor = CointegrationGridPanel.MakeColor(0, 0, 153, 683, 759);
            PriceChart.BackGradientStyle = GradientStyle.TopBottom;
            PriceChart.BackSecondaryColor = ZScoreBacktestResult.SelectColor('\u030A', 827);
            //
            // chartArea1
            //
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new Font(Filters.DecodeCachedString(4, 1, null, 1323793347), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisX.LabelStyle.ForeColor = ZScoreBacktestResult.SelectColor('F', 118);
            chartArea1.AxisX.LineColor = ZScoreBacktestResult.SelectColor('T', 100);
            chartArea1.AxisX.MajorGrid.LineColor = MarketOrderGrid.GetStatusColor(780, 787);
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = ZScoreBacktestResult.SelectColor('\u0238', 520);
            chartArea1.AxisX.TitleFont = new Font(Filters.DecodeCachedString(0, 26, null, 1323793351), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisX.TitleForeColor = ZScoreBacktestResult.SelectColor('k', 91);
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new Font(Filters.DecodeCachedString(4, 28, null, 1323793347), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisY.LabelStyle.ForeColor = ZScoreBacktestResult.SelectColor('\u03AB', 923);
            chartArea1.AxisY.LineColor = ZScoreBacktestResult.SelectColor('\u0161', 337);
            chartArea1.AxisY.MajorGrid.LineColor = MarketOrderGrid.GetStatusColor(781, 786);
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = ZScoreBacktestResult.SelectColor('\u01AE', 414);
            chartArea1.AxisY.Title = AssetInternalPosition.DecodeString(1, null, 567992610);
            chartArea1.AxisY.TitleFont = new Font(Filters.DecodeCachedString(2, 18, null, 1323793349), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisY.TitleForeColor = ZScoreBacktestResult.SelectColor('\u0337', 775);
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.IsStartedFromZero = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font(Filters.DecodeCachedString(3, 23, null, 1323793348), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisY2.LabelStyle.ForeColor = ZScoreBacktestResult.SelectColor('\u025D', 621);
            chartArea1.AxisY2.LabelStyle.Format = PairChartControl.DecodeString(1, 34842678, 1, typeof(ConstantData));
            chartArea1.AxisY2.LineColor = ZScoreBacktestResult.SelectColor('\u0379', 841);
            chartArea1.AxisY2.MajorGrid.LineColor = MarketOrderGrid.GetStatusColor(408, 391);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = ZScoreBacktestResult.SelectColor('\u03DF', 1007);
            chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = AssetInternalPosition.DecodeString(4, null, 567992615);
            chartArea1.AxisY2.TitleFont = new Font(Filters.DecodeCachedString(1, 27, null, 1323793350), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisY2.TitleForeColor = ZScoreBacktestResult.SelectColor('\u0145', 373);
            chartArea1.BackColor = MarketOrderGrid.GetStatusColor(246, 232);
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.BackImageAlignment = ChartImageAlignmentStyle.Center;
            chartArea1.BackImageWrapMode = ChartImageWrapMode.Scaled;
            chartArea1.BackSecondaryColor = MarketOrderGrid.GetStatusColor(485, 507);
            chartArea1.CursorX.Interval = 0D;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineColor = ZScoreBacktestResult.SelectColor('\u0290', 672);
            chartArea1.CursorY.AxisType = AxisType.Secondary;
            chartArea1.CursorY.Interval = 0D;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.CursorY.LineColor = ZScoreBacktestResult.SelectColor(')', 25);
            chartArea1.Name = Filters.DecodeCachedString(6, 21, null, 1323793003);
            PriceChart.ChartAreas.Add(chartArea1);
            PriceChart.Dock = DockStyle.Fill;
            PriceChart.Location = new Point(0, 0);
            PriceChart.Name = PairChartControl.DecodeString(6, 34843560, 14, typeof(ConstantData));
            //
            // series1
            //
            series1.BorderWidth = 2;
            series1.ChartArea = Filters.DecodeCachedString(5, 24, null, 1323793000);
            series1.ChartType = SeriesChartType.Line;
            series1.Color = Color.FromArgb(0, 204, 0);
            series1.Font = new Font(Filters.DecodeCachedString(2, 7, null, 1323793349), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            series1.IsXValueIndexed = true;
            series1.LabelForeColor = Color.White;
            series1.Name = AssetInternalPosition.DecodeString(8, null, 567992619);
            series1.XValueType = ChartValueType.DateTime;
            series1.YAxisType = AxisType.Secondary;
            series1.YValueType = ChartValueType.Double;
            //
            // series2
            //
            series2.BorderWidth = 2;
            series2.ChartArea = Filters.DecodeCachedString(0, 1, null, 1323793005);
            series2.ChartType = SeriesChartType.Line;
            series2.Color = Color.FromArgb(204, 0, 0);
            series2.IsXValueIndexed = true;
            series2.Name = PairChartControl.DecodeString(6, 34844242, 7, typeof(AssetSlot));
            series2.XValueType = ChartValueType.DateTime;
            series2.YAxisType = AxisType.Secondary;
            series2.YValueType = ChartValueType.Double;
            //
            // series3
            //
            series3.BorderColor = Color.Yellow;
            series3.BorderWidth = 2;
            series3.ChartArea = Filters.DecodeCachedString(7, 7, null, 1323793002);
            series3.Color = Color.FromArgb(128, 255, 255, 0);
            series3.Font = new Font(Filters.DecodeCachedString(3, 19, null, 1323793348), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            series3.IsXValueIndexed = true;
            series3.LabelForeColor = Color.White;
            series3.Name = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098414948, 1);
            series3.XValueType = ChartValueType.DateTime;
            series3.YAxisType = AxisType.Secondary;
            series3.YValueType = ChartValueType.Double;
            PriceChart.Series.Add(series1);
            PriceChart.Series.Add(series2);
            PriceChart.Series.Add(series3);
            PriceChart.Size = new Size(981, 531);
            PriceChart.TabIndex = 3;
            PriceChart.Text = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 4, null, 868756215);
            //
            // title1
            //
            title1.Font = new Font(Filters.DecodeCachedString(7, 16, null, 1323793344), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            title1.ForeColor = Color.White;
            title1.Name = AssetInternalPosition.DecodeString(2, null, 567994309);
            title1.Text = AssetInternalPosition.DecodeString(0, null, 567992611);
            //
            // title2
            //
            title2.Alignment = ContentAlignment.BottomLeft;
            title2.DockedToChartArea = Filters.DecodeCachedString(0, 0, null, 1323793005);
            title2.Docking = Docking.Bottom;
            title2.Font = new Font(Filters.DecodeCachedString(0, 20, null, 1323793351), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            title2.ForeColor = Color.White;
            title2.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868756223);
            title2.Text = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415543, 7);
            PriceChart.Titles.Add(title1);
            PriceChart.Titles.Add(title2);
            PriceChart.AxisViewChanged += ChartSpreadAxisViewChanged;
            PriceChart.Paint += ChartSpreadPaint;
            PriceChart.MouseLeave += ChartSpreadMouseLeave;
            PriceChart.MouseMove += ChartSpreadMouseMove;
            PriceChart.MouseUp += ChartSpreadMouseUp;
            //
            // ResetZoomButton
            //
            ResetZoomButton.AccessibleRole = AccessibleRole.PushButton;
            ResetZoomButton.Location = new Point(4, 4);
            ResetZoomButton.Name = Filters.DecodeCachedString(8, 25, null, 1323793399);
            ResetZoomButton.Size = new Size(90, 25);
            ResetZoomButton.Style = eDotNetBarStyle.Office2010;
            ResetZoomButton.TabIndex = 4;
            ResetZoomButton.Text = SpreadUtilities.GetCachedString(null, 8, 1529763422);
            ResetZoomButton.Visible = false;
            ResetZoomButton.Click += ButtonRestZoomClick;
            //
            // SpreadChartControl2
            //
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ResetZoomButton);
            Controls.Add(PriceChart);
            Font = new Font(Filters.DecodeCachedString(0, 17, null, 1323793351), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = PairChartControl.DecodeString(0, 34843446, 4, typeof(AssetActionsDialog));
            Size = new Size(981, 531);
            ((System.ComponentModel.ISupportInitialize)(PriceChart)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        static SpreadChartControl2()
        {
            lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
        }
    }
}
