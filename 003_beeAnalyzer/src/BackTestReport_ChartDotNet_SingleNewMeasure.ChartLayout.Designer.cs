using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using static beeAnalyzer.controller;
using static beeAnalyzer.beeAnalyzerUI;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
    {
        private void ႭႭ()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Title title1 = new Title();

            Setchart(new MyChart());
            SetBtnUpdateGraphSignal(new Button());
            SetBtnApri(new ButtonX());
            SetBtnAggiungi(new ButtonX());
            ((ISupportInitialize)Getchart()).BeginInit();

            // Chart Settings
            MyChart.Ⴄ<Control>(this, '̃', 883);
            global::ႷႷ.ႼႥ.SetBackColor<Chart>(Getchart(), beeAnalyzer.My.MyApplication.FromArgb(80, 80, 80, 'Ȋ', 598), 499, 472);

            // ChartArea Settings
            global::ႷႷ.ႼႨ.SetEnable3D<ChartArea3DStyle>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.GetArea3DStyle<ChartArea>(chartArea1, 304, 270), true, 'ʯ', 675);
            BackTestReport_ChartDotNet.TagPerPoints.SetLightStyle<ChartArea3DStyle>(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.GetArea3DStyle<ChartArea>(chartArea1, 689, 655), LightStyle.Realistic, 291, 308);
            
            // Axis Settings
            Tools.SetIsLabelAutoFit<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 721, 728), false, 'ê', 241);
            BackTestReportBase_Aggregate.SetFont<LabelStyle, Font>(MyNTreeNode_AGGREGATE.GetLabelStyle<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 581, 588), 418, 426), new Font(BackTestReport_Summary.ႳႷ(531608180, 6, 7L), 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0)), 'ú', 166);
            controller.Graphs.SetForeColor<LabelStyle>(MyNTreeNode_AGGREGATE.GetLabelStyle<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 84, 93), 876, 868), MyNTreeNode_RootSignal.Ⴀ(531, 576), 'í', 232);
            BackTestReport_AGGREGATE_GANTT.TagPerInterval.SetLineColor<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 172, 165), MyNTreeNode_RootSignal.Ⴀ(819, 864), 'ˉ', 717);
            BackTestReport_Weekly.SetLineColor<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 240, 249), 914, 950), MyNTreeNode_RootSignal.Ⴀ(421, 496), 'Ő', 'Ĭ');
            MyNTreeNode_RootSignal.SetLineDashStyle<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 588, 581), 115, 87), ChartDashStyle.Dot, 526, 539);
            BackTestReport_Weekly.SetLineColor<Grid>(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.GetMajorTickMark<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 662, 671), 683, 670), MyNTreeNode_RootSignal.Ⴀ(316, 367), 'ŏ', 'ĳ');
            beeAnalyzer.My.Resources.Images.SetTitleFont<Font, Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 218, 211), new Font(BackTestReport_Summary.ႳႷ(531608181, 7, 13L), 9.75f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0)), 840, 787);
            BackTestReport_ChartDotNet.ႣႷႨႥ.SetTitleForeColor<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 421, 428), MyNTreeNode_RootSignal.Ⴀ(671, 716), '\u0086', 134);

            Tools.SetIsLabelAutoFit<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 172, 166), false, 'Ē', 265);
            BackTestReportBase_Aggregate.SetFont<LabelStyle, Font>(MyNTreeNode_AGGREGATE.GetLabelStyle<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 963, 969), 70, 78), new Font(BackTestReport_Summary.ႳႷ(531608176, 2, 6L), 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0)), 'ȝ', 577);
            controller.Graphs.SetForeColor<LabelStyle>(MyNTreeNode_AGGREGATE.GetLabelStyle<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 4, 14), 84, 92), MyNTreeNode_RootSignal.Ⴀ(268, 351), '\u0090', 149);
            BackTestReport_AGGREGATE_GANTT.TagPerInterval.SetLineColor<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 945, 955), MyNTreeNode_RootSignal.Ⴀ(863, 780), '̃', 775);
            BackTestReport_Weekly.SetLineColor<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 622, 612), 514, 550), MyNTreeNode_RootSignal.Ⴀ(338, 263), 'û', '\u0087');
            MyNTreeNode_RootSignal.SetLineDashStyle<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 59, 49), 568, 540), ChartDashStyle.Dot, 622, 635);
            BackTestReport_Weekly.SetLineColor<Grid>(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.GetMajorTickMark<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 382, 372), 56, 13), MyNTreeNode_RootSignal.Ⴀ(195, 144), 'k', '\u0017');
            beeAnalyzer.My.Resources.Images.SetTitleFont<Font, Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 465, 475), new Font(BackTestReport_Summary.ႳႷ(531608183, 5, 2L), 9.75f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0)), 1014, 941);
            BackTestReport_ChartDotNet.ႣႷႨႥ.SetTitleForeColor<Axis>(global::ႷႷ.ႼႷ.Ⴗ<ChartArea>(chartArea1, 105, 99), MyNTreeNode_RootSignal.Ⴀ(509, 430), 'Ǟ', 478);

            Tools.SetIsLabelAutoFit<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(chartArea1, 135, 'Ê'), false, 'Ȭ', 567);
            BackTestReportBase_Aggregate.SetFont<LabelStyle, Font>(MyNTreeNode_AGGREGATE.GetLabelStyle<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(chartArea1, 679, '˪'), 939, 931), new Font(BackTestReport_Summary.ႳႷ(531608182, 4, 12L), 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0)), '̣', 895);
            controller.Graphs.SetForeColor<LabelStyle>(MyNTreeNode_AGGREGATE.GetLabelStyle<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(chartArea1, 1005, 'Π'), 353, 361), MyNTreeNode_RootSignal.Ⴀ(478, 397), 'ˢ', 743);
            BackTestReport_AGGREGATE_GANTT.TagPerInterval.SetLineColor<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(chartArea1, 296, 'ť'), MyNTreeNode_RootSignal.Ⴀ(862, 781), 'Ò', 214);
            BackTestReport_Weekly.SetLineColor<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(chartArea1, 723, 'ʞ'), 701, 665), MyNTreeNode_RootSignal.Ⴀ(531, 582), 'ȣ', 'ɟ');
            MyNTreeNode_RootSignal.SetLineDashStyle<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(chartArea1, 10, 'G'), 430, 394), ChartDashStyle.Dot, 137, 156);
            BackTestReport_Weekly.SetLineColor<Grid>(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.GetMajorTickMark<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(chartArea1, 796, '͑'), 522, 575), MyNTreeNode_RootSignal.Ⴀ(604, 527), '̼', '̀');
            beeAnalyzer.My.Resources.Images.SetTitleFont<Font, Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(chartArea1, 271, 'ł'), new Font(BackTestReport_Summary.ႳႷ(531608182, 4, 4L), 9.75f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0)), 823, 876);
            BackTestReport_ChartDotNet.ႣႷႨႥ.SetTitleForeColor<Axis>(BackTestReport_Analysis.GetAxisY<ChartArea>(chartArea1, 334, 'ă'), MyNTreeNode_RootSignal.Ⴀ(30, 77), '\u001C', 28);

            // AxisY2 Settings
            Tools.SetIsLabelAutoFit<Axis>(FORM_AggregateChart_CHARTS_Settings.GetAxisY2<ChartArea>(chartArea1, 'ç', 158), false, 'Ǫ', 497);
            BackTestReportBase_Aggregate.SetFont<LabelStyle, Font>(MyNTreeNode_AGGREGATE.GetLabelStyle<Axis>(FORM_AggregateChart_CHARTS_Settings.GetAxisY2<ChartArea>(chartArea1, ')', 80), 472, 464), new Font(BackTestReport_Summary.ႳႷ(531608178, 0, 1L), 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0)), 'Ȋ', 598);
            controller.Graphs.SetForeColor<LabelStyle>(MyNTreeNode_AGGREGATE.GetLabelStyle<Axis>(FORM_AggregateChart_CHARTS_Settings.GetAxisY2<ChartArea>(chartArea1, 'Ȍ', 629), 215, 223), MyNTreeNode_RootSignal.Ⴀ(526, 605), 'ď', 266);
            BackTestReport_AGGREGATE_GANTT.TagPerInterval.SetLineColor<Axis>(FORM_AggregateChart_CHARTS_Settings.GetAxisY2<ChartArea>(chartArea1, '̙', 864), MyNTreeNode_RootSignal.Ⴀ(980, 903), 'ʄ', 640);
            BackTestReport_Weekly.SetLineColor<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(FORM_AggregateChart_CHARTS_Settings.GetAxisY2<ChartArea>(chartArea1, 'Ù', 160), 889, 861), MyNTreeNode_RootSignal.Ⴀ(582, 531), '̒', 'ͮ');
            MyNTreeNode_RootSignal.SetLineDashStyle<Grid>(BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(FORM_AggregateChart_CHARTS_Settings.GetAxisY2<ChartArea>(chartArea1, '͒', 811), 408, 444), ChartDashStyle.Dot, 682, 703);
            BackTestReport_Weekly.SetLineColor<Grid>(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.GetMajorTickMark<Axis>(FORM_AggregateChart_CHARTS_Settings.GetAxisY2<ChartArea>(chartArea1, 'Ă', 379), 585, 636), MyNTreeNode_RootSignal.Ⴀ(532, 583), 'Ǉ', 'ƻ');
            BackTestReport_AGGREGATE_GANTT.ႰႣ<Axis>(FORM_AggregateChart_CHARTS_Settings.GetAxisY2<ChartArea>(chartArea1, 'ȱ', 584), TextOrientation.Rotated270, 149, 239);

            FORM_AggregateChart_CHARTS_Settings.GetAxisY2<ChartArea>(chartArea1, '\u008F', 246).TitleFont = new Font(BackTestReport_Summary.ႳႷ(531608178, 0, 0L), 9.75f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            chartArea1.AxisY2.TitleForeColor = Color.White;
            chartArea1.BackColor = Color.FromArgb(131, 131, 131);
            chartArea1.BackImageAlignment = ChartImageAlignmentStyle.BottomLeft;
            chartArea1.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            chartArea1.Name = BackTestReport_Summary.ႳႷ(531607700, 5, 12L);
            Getchart().ChartAreas.Add(chartArea1);
            Getchart().Dock = DockStyle.Fill;

            // Legend Settings
            legend1.BackColor = Color.Transparent;
            legend1.Font = new Font(BackTestReport_Summary.ႳႷ(531608181, 7, 15L), 9f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            legend1.ForeColor = Color.White;
            legend1.IsTextAutoFit = false;
            legend1.Name = BackTestReportBase_Aggregate.Ⴓ(null, 286985281, 7);
            Getchart().Legends.Add(legend1);

            Getchart().Location = new System.Drawing.Point(0, 0);
            Getchart().Name = BackTestReport_Summary.ႳႳ(8, 1568490358, typeof(beeAnalyzer.My.Resources.Images));
            Getchart().Palette = ChartColorPalette.SemiTransparent;

            // Series Settings
            series1.ChartArea = BackTestReport_Summary.ႳႷ(531607701, 4, 1L);
            series1.Legend = BackTestReportBase_Aggregate.Ⴓ(null, 286985284, 2);
            series1.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381511, 4, typeof(BackTestReport_Daily));
            Getchart().Series.Add(series1);

            // Chart Settings Continued
            Getchart().Size = new System.Drawing.Size(1237, 684);
            ((Control)Getchart()).TabIndex = 1;
            Getchart().Text = BackTestReport_Summary.ႳႳ(2, 1568490364, typeof(BackTestReport_ChartDotNet.ႣႷႨႥ));

            // Title Settings
            title1.BackColor = Color.Transparent;
            title1.BorderColor = Color.Transparent;
            title1.Font = new Font(BackTestReport_Summary.ႳႷ(531607686, 2, 15L), 12f);
            title1.Name = BackTestReport_Summary.ႳႳ(0, 1568490343, typeof(Lingua));
            title1.TextStyle = TextStyle.Shadow;
            Getchart().Titles.Add(title1);

            // Button Settings
            GetBtnUpdateGraphSignal().Location = new System.Drawing.Point(399, 3);
            GetBtnUpdateGraphSignal().Name = global::ႷႷ.ႼႠ.Ⴀ(1376381530, 7, typeof(controller.ႣႷႼႰ));
            GetBtnUpdateGraphSignal().Size = new System.Drawing.Size(96, 25);
            GetBtnUpdateGraphSignal().TabIndex = 2;
            GetBtnUpdateGraphSignal().Text = global::ႷႷ.ႼႠ.Ⴀ(1376381530, 7, typeof(beeAnalyzerUI.ႣႷႤႥ));
            GetBtnUpdateGraphSignal().UseVisualStyleBackColor = true;

            GetBtnApri().AccessibleRole = AccessibleRole.PushButton;
            GetBtnApri().Location = new System.Drawing.Point(21, 4);
            GetBtnApri().Name = BackTestReport_Summary.ႳႳ(7, 1568490347, typeof(BackTestReport_ChartDotNet.s));
            GetBtnApri().Size = new System.Drawing.Size(91, 31);
            ((PopupItemControl)GetBtnApri()).Style = eDotNetBarStyle.StyleManagerControlled;
            ((Control)GetBtnApri()).TabIndex = 3;
            GetBtnApri().Text = BackTestresult_Example.Ⴀ(1975284777, 30, 7, 6);

            GetBtnAggiungi().AccessibleRole = AccessibleRole.PushButton;
            GetBtnAggiungi().Anchor = AnchorStyles.Top | AnchorStyles.Right;
            GetBtnAggiungi().ColorTable = eButtonColor.Magenta;
            ((Control)GetBtnAggiungi()).Location = new System.Drawing.Point(4788, 4);
            ((Control)GetBtnAggiungi()).Name = BackTestresult_Example.Ⴀ(1975284787, 5, 8, 8);
            ((Control)GetBtnAggiungi()).Size = new System.Drawing.Size(93, 24);
            ((PopupItemControl)GetBtnAggiungi()).Style = eDotNetBarStyle.StyleManagerControlled;
            ((Control)GetBtnAggiungi()).TabIndex = 4;
            GetBtnAggiungi().Text = Informative.Ⴈ(7, 1284032823, null);

            // Form Settings
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoScroll = true;
            this.BackColor = Color.FromArgb(80, 80, 80);
            base.Controls.Add(GetBtnAggiungi());
            base.Controls.Add(GetBtnApri());
            base.Controls.Add(GetBtnUpdateGraphSignal());
            base.Controls.Add(Getchart());
            base.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381518, 7, typeof(BackTestReport_ChartDotNet.ႣႷႨႥ));
            ((ISupportInitialize)Getchart()).EndInit();
            base.ResumeLayout(false);
        }
    }
}
