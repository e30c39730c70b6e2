/*
 * Builds a dark-themed report control with a 3D chart docked to fill it and three buttons drawn on
 * top of the chart. Each button's Click handler is attached in its property setter. The chart and
 * the action button live in designerControls rather than in their own fields.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure : BackTestReportBase_Aggregate
    {
        private Button _btnCopyToClipboard;
        private ButtonX _btnExportToExcel;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private beeAnalyzerUI analyzerUI;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        private fenviLin.AggregatePerfomanceReport aggregateReport;
        private List<double> reportValues;
        private string reportText;
        private ButtonItem settingsToolStripMenuItem;
        private ButtonItem copyToClipboardToolStripMenuItem;
        public List<List<Annotation>> RedoAnnotationList;
        private MyCommand.ႠႷ designerControls;

        /// <summary>
        /// The try/finally makes base.Dispose run even if disposing the designerControls member
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && designerControls.Ⴐ != null)
                    designerControls.Ⴐ.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Title title1 = new Title();
            ႨႨ(new MyChart());
            BtnCopyToClipboard = new Button();
            BtnExportToExcel = new ButtonX();
            BtnAction = new ButtonX();
            ((ISupportInitialize)ReportChart).BeginInit();
            SuspendLayout();
            ReportChart.BackColor = Color.FromArgb(80, 80, 80);
            chartArea1.Area3DStyle.Enable3D = true;
            chartArea1.Area3DStyle.LightStyle = LightStyle.Realistic;
            chartArea1.BackColor = Color.FromArgb(131, 131, 131);
            chartArea1.BackImageAlignment = ChartImageAlignmentStyle.BottomLeft;
            chartArea1.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            chartArea1.Name = BackTestReport_Summary.ႳႷ(531607697, 0, 2L);
            ReportChart.ChartAreas.Add(chartArea1);
            ReportChart.Dock = DockStyle.Fill;
            legend1.BackColor = beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('Ϟ', 1019);
            legend1.Font = new Font(BackTestReport_Summary.ႳႷ(531607692, 8, 1L), 8f);
            legend1.IsTextAutoFit = false;
            legend1.Name = BackTestReportBase_Aggregate.Ⴓ(null, 286985294, 8);
            ReportChart.Legends.Add(legend1);
            ReportChart.Location = new Point(0, 0);
            ReportChart.Name = BackTestReport_Summary.ႳႳ(5, 1568490363, typeof(BackTestReport_ChartDotNet.ႣႷႨႤ));
            ReportChart.Palette = ChartColorPalette.SemiTransparent;
            series1.ChartArea = BackTestReport_Summary.ႳႷ(531607702, 7, 9L);
            series1.Legend = BackTestReportBase_Aggregate.Ⴓ(null, 286985286, 0);
            series1.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381515, 8, typeof(MyNRichTextLabel.MyCreateChartRequestedClick));
            ReportChart.Series.Add(series1);
            ReportChart.Size = new Size(1237, 684);
            ReportChart.TabIndex = 1;
            ReportChart.Text = BackTestReport_Summary.ႳႳ(1, 1568490367, typeof(BackTestReport_ChartDotNet.ႣႷႨႤ));
            title1.BackColor = beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ(',', 9);
            title1.BorderColor = beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('ʥ', 640);
            title1.Font = new Font(BackTestReport_Summary.ႳႷ(531607684, 0, 13L), 12f);
            title1.Name = BackTestReport_Summary.ႳႳ(0, 1568490343, typeof(BackTestReport_ChartDotNet));
            title1.TextStyle = TextStyle.Shadow;
            ReportChart.Titles.Add(title1);
            BtnCopyToClipboard.Location = new Point(399, 3);
            BtnCopyToClipboard.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381532, 1, typeof(StrategyPerformanceReport));
            BtnCopyToClipboard.Size = new Size(96, 25);
            BtnCopyToClipboard.TabIndex = 2;
            BtnCopyToClipboard.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381531, 6, typeof(global::ႷႷ.ႼႠ));
            BtnCopyToClipboard.UseVisualStyleBackColor = true;
            BtnExportToExcel.AccessibleRole = AccessibleRole.PushButton;
            BtnExportToExcel.Location = new Point(21, 4);
            BtnExportToExcel.Name = BackTestReport_Summary.ႳႳ(3, 1568490351, typeof(beeAnalyzerUI));
            BtnExportToExcel.Size = new Size(91, 31);
            BtnExportToExcel.Style = eDotNetBarStyle.StyleManagerControlled;
            BtnExportToExcel.TabIndex = 3;
            BtnExportToExcel.Text = BackTestresult_Example.Ⴀ(1975284782, 21, 0, 4);
            BtnAction.AccessibleRole = AccessibleRole.PushButton;
            BtnAction.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnAction.ColorTable = eButtonColor.OrangeWithBackground;
            BtnAction.Location = new Point(3573, 4);
            BtnAction.Name = BackTestresult_Example.Ⴀ(1975284798, 27, 5, 10);
            BtnAction.Size = new Size(93, 24);
            BtnAction.Style = eDotNetBarStyle.StyleManagerControlled;
            BtnAction.TabIndex = 4;
            BtnAction.Text = Informative.Ⴈ(0, 1284032816, null);
            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.FromArgb(80, 80, 80);
            Controls.Add(BtnAction);
            Controls.Add(BtnExportToExcel);
            Controls.Add(BtnCopyToClipboard);
            Controls.Add(ReportChart);
            Name = BackTestresult_Example.Ⴀ(1975284759, 0, 7, 6);
            ((ISupportInitialize)ReportChart).EndInit();
            ResumeLayout(false);
        }

        internal virtual Button BtnCopyToClipboard
        {
            get => _btnCopyToClipboard;
            // Synchronized locks on this instance, so two concurrent assignments cannot leave the
            // handler attached to both buttons.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate for the same method and target compares equal, so the -= below
                // removes the handler added by an earlier assignment.
                EventHandler eventHandler = new EventHandler(ႥႥ);
                if (_btnCopyToClipboard != null)
                    _btnCopyToClipboard.Click -= eventHandler;
                _btnCopyToClipboard = value;
                if (_btnCopyToClipboard != null)
                    _btnCopyToClipboard.Click += eventHandler;
            }
        }

        internal virtual ButtonX BtnExportToExcel
        {
            get => _btnExportToExcel;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(ႼႼ);
                if (_btnExportToExcel != null)
                    _btnExportToExcel.Click -= eventHandler;
                _btnExportToExcel = value;
                if (_btnExportToExcel != null)
                    _btnExportToExcel.Click += eventHandler;
            }
        }

        /// <summary>
        /// Same swap pattern as the other buttons, but the button is stored in designerControls.
        /// </summary>
        internal virtual ButtonX BtnAction
        {
            get => designerControls.Ⴗ;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(ႥႠ);
                ButtonX button = designerControls.Ⴗ;
                if (button != null)
                    button.Click -= eventHandler;
                designerControls.Ⴗ = value;
                button = designerControls.Ⴗ;
                if (button != null)
                    button.Click += eventHandler;
            }
        }

        internal virtual MyChart ReportChart => designerControls.Ⴄ;
    }
}
