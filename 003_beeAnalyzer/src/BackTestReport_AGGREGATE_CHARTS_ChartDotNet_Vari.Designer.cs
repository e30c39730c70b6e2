namespace beeAnalyzer
{
	public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
	{
		private void InitializeComponent()
		{
			global::System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new global::System.Windows.Forms.DataVisualization.Charting.ChartArea();
			global::System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new global::System.Windows.Forms.DataVisualization.Charting.Legend();
			global::System.Windows.Forms.DataVisualization.Charting.Series series1 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
			global::System.Windows.Forms.DataVisualization.Charting.Title title1 = new global::System.Windows.Forms.DataVisualization.Charting.Title();
			Chart1 = new MyChart();
			Button1 = new global::System.Windows.Forms.Button();
			ButtonX1 = new global::DevComponents.DotNetBar.ButtonX();
			ButtonX2 = new global::DevComponents.DotNetBar.ButtonX();
			((global::System.ComponentModel.ISupportInitialize)Chart1).BeginInit();
			SuspendLayout();

			Chart1.BackColor = global::System.Drawing.Color.FromArgb(80, 80, 80);
			chartArea1.Area3DStyle.Enable3D = true;
			chartArea1.Area3DStyle.LightStyle = global::System.Windows.Forms.DataVisualization.Charting.LightStyle.Realistic;

			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.LabelStyle.Font = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608182, 4, 9L), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)0);
			chartArea1.AxisX.LabelStyle.ForeColor = MyNTreeNode_RootSignal.Ⴀ(366, 317);
			chartArea1.AxisX.LineColor = MyNTreeNode_RootSignal.Ⴀ(420, 503);
			chartArea1.AxisX.MajorGrid.LineColor = MyNTreeNode_RootSignal.Ⴀ(780, 857);
			chartArea1.AxisX.MajorGrid.LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisX.MajorTickMark.LineColor = MyNTreeNode_RootSignal.Ⴀ(615, 564);
			chartArea1.AxisX.TitleFont = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608180, 6, 8L), 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0);
			chartArea1.AxisX.TitleForeColor = MyNTreeNode_RootSignal.Ⴀ(52, 103);

			chartArea1.AxisX2.IsLabelAutoFit = false;
			chartArea1.AxisX2.LabelStyle.Font = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608176, 2, 12L), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)0);
			chartArea1.AxisX2.LabelStyle.ForeColor = MyNTreeNode_RootSignal.Ⴀ(478, 397);
			chartArea1.AxisX2.LineColor = MyNTreeNode_RootSignal.Ⴀ(970, 921);
			chartArea1.AxisX2.MajorGrid.LineColor = MyNTreeNode_RootSignal.Ⴀ(442, 495);
			chartArea1.AxisX2.MajorGrid.LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisX2.MajorTickMark.LineColor = MyNTreeNode_RootSignal.Ⴀ(286, 333);
			chartArea1.AxisX2.TitleFont = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608178, 0, 11L), 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0);
			chartArea1.AxisX2.TitleForeColor = MyNTreeNode_RootSignal.Ⴀ(654, 733);

			chartArea1.AxisY.IsLabelAutoFit = false;
			chartArea1.AxisY.LabelStyle.Font = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608186, 8, 6L), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)0);
			chartArea1.AxisY.LabelStyle.ForeColor = MyNTreeNode_RootSignal.Ⴀ(327, 276);
			chartArea1.AxisY.LineColor = MyNTreeNode_RootSignal.Ⴀ(225, 178);
			chartArea1.AxisY.MajorGrid.LineColor = MyNTreeNode_RootSignal.Ⴀ(154, 207);
			chartArea1.AxisY.MajorGrid.LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY.MajorTickMark.LineColor = MyNTreeNode_RootSignal.Ⴀ(303, 380);
			chartArea1.AxisY.TitleFont = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608186, 8, 3L), 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0);
			chartArea1.AxisY.TitleForeColor = MyNTreeNode_RootSignal.Ⴀ(467, 384);

			chartArea1.AxisY2.IsLabelAutoFit = false;
			chartArea1.AxisY2.LabelStyle.Font = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608177, 3, 10L), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)0);
			chartArea1.AxisY2.LabelStyle.ForeColor = MyNTreeNode_RootSignal.Ⴀ(928, 1011);
			chartArea1.AxisY2.LineColor = MyNTreeNode_RootSignal.Ⴀ(885, 806);
			chartArea1.AxisY2.MajorGrid.LineColor = MyNTreeNode_RootSignal.Ⴀ(242, 167);
			chartArea1.AxisY2.MajorGrid.LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY2.MajorTickMark.LineColor = MyNTreeNode_RootSignal.Ⴀ(979, 896);
			chartArea1.AxisY2.TextOrientation = global::System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
			chartArea1.AxisY2.TitleFont = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608183, 5, 10L), 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0);
			chartArea1.AxisY2.TitleForeColor = global::System.Drawing.Color.White;

			chartArea1.BackColor = global::System.Drawing.Color.FromArgb(131, 131, 131);
			chartArea1.BackImageAlignment = global::System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.BottomLeft;
			chartArea1.BackImageWrapMode = global::System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Unscaled;
			chartArea1.Name = BackTestReport_Summary.ႳႷ(531607702, 7, 6L);
			Chart1.ChartAreas.Add(chartArea1);
			Chart1.Dock = global::System.Windows.Forms.DockStyle.Fill;

			legend1.BackColor = global::System.Drawing.Color.Transparent;
			legend1.Font = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608183, 5, 10L), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)0);
			legend1.ForeColor = global::System.Drawing.Color.White;
			legend1.IsTextAutoFit = false;
			legend1.Name = BackTestReportBase_Aggregate.Ⴓ(null, 286985280, 6);
			Chart1.Legends.Add(legend1);
			Chart1.Location = new global::System.Drawing.Point(0, 0);
			Chart1.Name = BackTestReport_Summary.ႳႳ(2, 1568490364, typeof(Tools.TagPerTitle));
			Chart1.Palette = global::System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.SemiTransparent;

			series1.ChartArea = BackTestReport_Summary.ႳႷ(531607700, 5, 9L);
			series1.Legend = BackTestReportBase_Aggregate.Ⴓ(null, 286985281, 7);
			series1.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381509, 6, typeof(MyGridPanel));
			Chart1.Series.Add(series1);
			Chart1.Size = new global::System.Drawing.Size(1237, 684);
			Chart1.TabIndex = 1;
			Chart1.Text = BackTestReport_Summary.ႳႳ(6, 1568490360, typeof(ChartTAG));

			title1.BackColor = global::System.Drawing.Color.Transparent;
			title1.BorderColor = global::System.Drawing.Color.Transparent;
			title1.Font = new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531607683, 7, 12L), 12f);
			title1.Name = BackTestReport_Summary.ႳႳ(8, 1568490351, typeof(MyNTreeNode_AGGREGATE));
			title1.TextStyle = global::System.Windows.Forms.DataVisualization.Charting.TextStyle.Shadow;
			Chart1.Titles.Add(title1);

			Button1.Location = new global::System.Drawing.Point(399, 3);
			Button1.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381533, 0, typeof(BackTestReport_Trades.TagPerCell));
			Button1.Size = new global::System.Drawing.Size(96, 25);
			Button1.TabIndex = 2;
			Button1.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381535, 2, typeof(global::ႷႷ.ႼႣ));
			Button1.UseVisualStyleBackColor = true;

			ButtonX1.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			ButtonX1.Location = new global::System.Drawing.Point(21, 4);
			ButtonX1.Name = BackTestReport_Summary.ႳႳ(6, 1568490346, typeof(beeAnalyzer.My.Resources.Images));
			ButtonX1.Size = new global::System.Drawing.Size(91, 31);
			ButtonX1.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			ButtonX1.TabIndex = 3;
			ButtonX1.Text = BackTestresult_Example.Ⴀ(1975284782, 7, 0, 8);

			ButtonX2.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			ButtonX2.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
			ButtonX2.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			ButtonX2.Location = new global::System.Drawing.Point(2329, 4);
			ButtonX2.Name = BackTestresult_Example.Ⴀ(1975284795, 31, 0, 9);
			ButtonX2.Size = new global::System.Drawing.Size(93, 24);
			ButtonX2.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			ButtonX2.TabIndex = 4;
			ButtonX2.Text = Informative.Ⴈ(6, 1284032822, null);

			AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 14f);
			AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			AutoScroll = true;
			BackColor = global::System.Drawing.Color.FromArgb(80, 80, 80);
			Controls.Add(ButtonX2);
			Controls.Add(ButtonX1);
			Controls.Add(Button1);
			Controls.Add(Chart1);
			Name = global::ႷႷ.ႼႠ.Ⴀ(1376381932, 5, typeof(Lingua));
			((global::System.ComponentModel.ISupportInitialize)Chart1).EndInit();
			ResumeLayout(false);
		}
	}
}
