using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorChart2D : System.Windows.Forms.UserControl
    {
        #region CODE Windows Form Designer generated code

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.   

        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            chartState.Components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            StripLine stripLine2 = new StripLine();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            Series series4 = new Series();
            Series series5 = new Series();
            Series series6 = new Series();
            Series series7 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            chartState.StatusPanel = new System.Windows.Forms.Panel();
            statusLabel = new System.Windows.Forms.Label();
            exportDialog = new System.Windows.Forms.SaveFileDialog();
            chartState.RefreshTimer = new System.Windows.Forms.Timer(chartState.Components);
            chartPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(chart)).BeginInit();
            LongShortPremiumIntelligence.SerializationSupport.RefreshControl<Control>(chartState.StatusPanel, 8, 58);
            LongShortPremiumIntelligence.SerializationSupport.RefreshControl<Control>(chartPanel, 758, 708);
            FrmExportSettings.SuspendControlLayout<Control>(this, 854, '̨');
            // 
            // chart
            // 
            AnalysisGridPanel.SetControlBackColor<Control>(chart, frmAnalysisChartSettings.MakeColor(31, 50, 56, 439, 'ǧ'), 242, 238);
            IxroLio.Tools.SerializationSupport.SetBackGradientStyle<Chart>(chart, GradientStyle.TopBottom, 'f', 1);
            ctlOptionEvaluatorChart3D.SetChartColors<Chart>(chart, ctlVolatilityCalculator.BuildColor(659, 737), '±', 172);
            ctlOptionEvaluatorChart3D.SetAxisFlags<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 265, 323), false, 376, 306);
            ctlOptionEvaluatorChart3D.SetAxisFlags<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 657, 731), false, 62, 117);
            SkewCalculator.SetLabelFont<LabelStyle, System.Drawing.Font>(DpdCalculator.GetLabelStyle<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 597, 543), 305, 339), new System.Drawing.Font(SymbolGridControl.DecodeString(151282026, 2, 4), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), 999, 941);
            PayoffChartPanel.SetLabelColor<LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 767, 693), 819, 849), CtlAnalysisChartSettingsAxis.PickColor('Ă', 327), 264, 314);
            frmAnalysisChartSettings.SetLabelFormat<string, LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 614, 556), 708, 678), frmVolatilityCalculator.LookupString(typeof(CtlAnalysisChartSettingsAxis), 7, 518045529), 484, 409);
            IxroLio.Tools.Properties.Resources.SetAxisLineColor<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 208, 154), ctlVolatilityCalculator.BuildColor(518, 629), 732, 'ˬ');
            ProbabilityMapCalculator.SetLineColor<Grid>(PIEntry.GetMajorGrid<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 961, 907), '\u0082', 144), AddOptionToStrategyEventArgs.ResolveStatusColor(221, 145), 'ˮ', 'ʤ');
            PremiumEntryList.SetLineDashStyle<Grid>(PIEntry.GetMajorGrid<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 807, 877), 'ϟ', 973), ChartDashStyle.Dot, 554, 591);
            ProbabilityMapCalculator.SetLineColor<Grid>(IxroLio.Tools.Resources.ctlMontecarlo.GetMajorTickMark<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 778, 832), 463, 505), CtlAnalysisChartSettingsAxis.PickColor('ġ', 356), 'Ý', '\u0097');
            SymbolGridControl.SetStripLineColors<StripLine>(stripLine1, IxroLio.Tools.Resources.ctlMarketStrategy.ChooseColorByCode(1021, 897), '4', 76);
            AddOptionToStrategyEventArgs.SetStripLineBorderColor<StripLine>(stripLine1, IxroLio.Tools.Resources.ctlMarketStrategy.ChooseColorByCode(929, 989), 906, 'α');
            FrmExportSettings.SetStripLineBorderWidth<StripLine>(stripLine1, 2, 'ĸ', 334);
            DpdChartControl.SetStripLineFont<StripLine, System.Drawing.Font>(stripLine1, new System.Drawing.Font(SymbolGridControl.DecodeString(151282031, 7, 3), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), 861, 778);
            SymbolGridControl.SetStripLineColors<StripLine>(stripLine1, CtlAnalysisChartSettingsAxis.PickColor('ˤ', 673), '¶', 207);
            SymbolGridControl.SetStripLineColors<StripLine>(stripLine2, CtlAnalysisChartSettingsAxis.PickColor('®', 235), 'ɕ', 557);
            AddOptionToStrategyEventArgs.SetStripLineBorderColor<StripLine>(stripLine2, CtlAnalysisChartSettingsAxis.PickColor('μ', 1017), 74, 'q');
            PropertyAccessors.GetStripLines<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 357, 303), 100, 21).Add(stripLine1);
            PropertyAccessors.GetStripLines<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 403, 473), 915, 994).Add(stripLine2);
            LongShortPremiumIntelligence.SerializationSupport.SetAxisTitle<Axis, string>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 479, 405), frmVolatilityCalculator.LookupString(typeof(ctlStrategyEvaluatorCompound.StrategyAnalysisView), 3, 518044601), '\u0083', 'Ï');
            AddOptionToStrategyEventArgs.SetTitleFont<System.Drawing.Font, Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 132, 206), new System.Drawing.Font(SymbolGridControl.DecodeString(151282027, 3, 12), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), 538, 623);
            IxroLio.Tools.SerializationSupport.SetTitleForeColor<Axis>(AnalysisGridPanel.ReadAxisX<ChartArea>(chartArea1, 549, 623), CtlAnalysisChartSettingsAxis.PickColor('÷', 178), '͵', 778);
            ctlOptionEvaluatorChart3D.SetAxisFlags<Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, 'č', 'ı'), false, 881, 827);
            SkewCalculator.SetLabelFont<LabelStyle, System.Drawing.Font>(DpdCalculator.GetLabelStyle<Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, 'ȿ', 'ȃ'), 445, 479), new System.Drawing.Font(SymbolGridControl.DecodeString(151282024, 0, 6), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), 481, 427);
            PayoffChartPanel.SetLabelColor<LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, 'Ɩ', 'ƪ'), 65, 35), CtlAnalysisChartSettingsAxis.PickColor('Ŷ', 307), 92, 110);
            frmAnalysisChartSettings.SetLabelFormat<string, LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, 'ϰ', 'ό'), 778, 872), frmVolatilityCalculator.LookupString(typeof(SymbolGridControl.OptionChainLoadClosure), 8, 518045526), 771, 894);
            IxroLio.Tools.Properties.Resources.SetAxisLineColor<Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, '˛', '˧'), CtlAnalysisChartSettingsAxis.PickColor('Ĭ', 361), 342, 'Ŧ');
            LongShortPremiumIntelligence.SerializationSupport.SetGridEnabled<Grid>(PIEntry.GetMajorGrid<Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, 'Ĥ', 'Ę'), 'Ϋ', 953), false, 759, 'ʅ');
            ProbabilityMapCalculator.SetLineColor<Grid>(PIEntry.GetMajorGrid<Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, '=', '\u0001'), 'ƛ', 393), AddOptionToStrategyEventArgs.ResolveStatusColor(175, 227), 'χ', '\u038D');
            ProbabilityMapCalculator.SetLineColor<Grid>(IxroLio.Tools.Resources.ctlMontecarlo.GetMajorTickMark<Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, '"', '\u001E'), 846, 888), CtlAnalysisChartSettingsAxis.PickColor('ʜ', 729), 'Ɣ', 'Ǟ');
            LongShortPremiumIntelligence.SerializationSupport.SetAxisTitle<Axis, string>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, 'ϗ', 'ϫ'), frmVolatilityCalculator.LookupString(typeof(AnalysisExportControl), 4, 518044011), 'p', '<');
            AddOptionToStrategyEventArgs.SetTitleFont<System.Drawing.Font, Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, 'ʻ', 'ʇ'), new System.Drawing.Font(SymbolGridControl.DecodeString(151282029, 5, 9), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), 257, 372);
            IxroLio.Tools.SerializationSupport.SetTitleForeColor<Axis>(ctlOptionEvaluator.ReadAxisY<ChartArea>(chartArea1, 'ˉ', '˵'), CtlAnalysisChartSettingsAxis.PickColor('˲', 695), 'ʱ', 718);
            ctlOptionEvaluatorChart3D.SetAxisFlags<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 377, 'Ł'), false, 684, 742);
            SkewCalculator.SetLabelFont<LabelStyle, System.Drawing.Font>(DpdCalculator.GetLabelStyle<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 120, '@'), 842, 808), new System.Drawing.Font(SymbolGridControl.DecodeString(151282030, 6, 12), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), 332, 262);
            PayoffChartPanel.SetLabelColor<LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 248, 'À'), 804, 838), CtlAnalysisChartSettingsAxis.PickColor('ï', 170), 250, 200);
            frmAnalysisChartSettings.SetLabelFormat<string, LabelStyle>(DpdCalculator.GetLabelStyle<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 932, 'Μ'), 164, 198), frmVolatilityCalculator.LookupString(typeof(OptionSeriesLinks), 6, 518045528), 550, 603);
            IxroLio.Tools.Properties.Resources.SetAxisLineColor<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 174, '\u0096'), CtlAnalysisChartSettingsAxis.PickColor('˩', 684), 633, 'ɉ');
            ProbabilityMapCalculator.SetLineColor<Grid>(PIEntry.GetMajorGrid<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 176, '\u0088'), '\u0379', 875), AddOptionToStrategyEventArgs.ResolveStatusColor(203, 135), 'ͷ', '̽');
            PremiumEntryList.SetLineDashStyle<Grid>(PIEntry.GetMajorGrid<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 540, 'Ȥ'), '̺', 808), ChartDashStyle.Dot, 574, 603);
            ProbabilityMapCalculator.SetLineColor<Grid>(IxroLio.Tools.Resources.ctlMontecarlo.GetMajorTickMark<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 337, 'ũ'), 868, 850), CtlAnalysisChartSettingsAxis.PickColor('ˎ', 651), 'ˤ', 'ʮ');
            SetAxisTextOrientation<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 117, 'M'), TextOrientation.Rotated270, 419, 447);
            LongShortPremiumIntelligence.SerializationSupport.SetAxisTitle<Axis, string>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 1001, 'ϑ'), ctlMontecarlo.GetCachedString(8, 16, 300329558), 'ʬ', 'ˠ');
            AddOptionToStrategyEventArgs.SetTitleFont<System.Drawing.Font, Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 735, '˧'), new System.Drawing.Font(SymbolGridControl.DecodeString(151282016, 8, 4), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))), 162, 215);
            IxroLio.Tools.SerializationSupport.SetTitleForeColor<Axis>(ctlMarketStrategy.GetChartAxis<ChartArea>(chartArea1, 106, 'R'), CtlAnalysisChartSettingsAxis.PickColor('õ', 176), 'Ǚ', 422);
            ctlVolatilityCalculator.SetChartAreaColors<ChartArea>(chartArea1, ctlVolatilityCalculator.BuildColor(718, 701), 277, 'ġ');
            LongShortPremiumIntelligence.SerializationSupport.SetBackGradientStyle<ChartArea>(chartArea1, GradientStyle.TopBottom, 'Ǎ', 'ƍ');
            IxroLio.Tools.SerializationSupport.SetBackSecondaryColor<ChartArea>(chartArea1, ctlVolatilityCalculator.BuildColor(543, 620), 'ɤ', 'ȷ');
            ctlOptionEvaluatorChart3D.SetElementName<ChartNamedElement, string>(chartArea1, ctlMontecarlo.GetCachedString(6, 23, 300328475), 'Ü', 'á');
            PIEntry.GetChartAreas<Chart>(chart, 'þ', 223).Add(chartArea1);
            PIEntry.SetControlDock<Control>(chart, System.Windows.Forms.DockStyle.Fill, 948, 907);
            SetLegendAlignment<Legend>(legend1, StringAlignment.Center, 43, 1);
            CtlPremiumIntelligence.SetLegendBackColor<Legend>(legend1, ctlVolatilityCalculator.BuildColor(777, 890), 289, 285);
            frmAnalysisChartSettings.SetLegendDocking<Legend>(legend1, Docking.Top, 517, 579);
            frmVolatilityCalculator.SetLegendFont<Legend, System.Drawing.Font>(legend1, new System.Drawing.Font(SymbolGridControl.DecodeString(151282031, 7, 3), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), 743, 758);
            IxroLio.Tools.Resources.ctlStrategyEvaluator.SetLegendColors<Legend>(legend1, CtlAnalysisChartSettingsAxis.PickColor('Ĵ', 369), 'ϧ', 'Ώ');
            FrmExportSettings.SetLegendTextAutoFit<Legend>(legend1, false, '̜', '̝');
            ctlOptionEvaluatorChart3D.SetElementName<ChartNamedElement, string>(legend1, SymbolGridControl.DecodeString(151283504, 1, 15), '©', '\u0094');
            DpdChartControl.GetLegends<Chart>(chart, 777, 893).Add(legend1);
            ctlOptionEvaluatorChart3D.SetControlLocation<Control>(chart, new System.Drawing.Point(0, 0), 218, '\u0092');
            PayoffChartPanel.SetControlName<Control>(chart, frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceGrid.ColumnId), 0, 518044574), 997, 933);
            ctlVolatilityCalculator.SetBorderColorCustom<DataPointCustomProperties>(series1, frmAnalysisChartSettings.MakeColor(251, 251, 152, 693, '˥'), 'ş', 322);
            AddOptionToStrategyEventArgs.ApplyDataPointProperties<DataPointCustomProperties>(series1, 2, 237, 196);
            DpdChartControl.SetChartArea<string, Series>(series1, ctlMontecarlo.GetCachedString(6, 14, 300328475), '¾', '\u0096');
            SymbolDefinitionList.SetChartType<Series>(series1, SeriesChartType.Line, 615, 'ɨ');
            frmOptionEvaluator.SetPointColor<DataPointCustomProperties>(series1, frmAnalysisChartSettings.MakeColor(251, 251, 152, 35, 's'), 'ť', 'Ĝ');
            PropertyAccessors.SetLegend<Series, string>(series1, SymbolGridControl.DecodeString(151283505, 0, 6), 217, '¿');
            SetCustomPropertyText<string, DataPointCustomProperties>(series1, ProbabilityMapCalculator.DecodeString(438895561, null, 1, null), 604, 590);
            ctlOptionEvaluatorChart3D.SetElementName<ChartNamedElement, string>(series1, PremiumIntelligenceData.LookupString(29, 5, 2000925920), '´', '\u0089');
            ctlVolatilityCalculator.SetBorderColorCustom<DataPointCustomProperties>(series2, frmAnalysisChartSettings.MakeColor(152, 152, 251, 925, 'ύ'), 'ȕ', 520);
            AddOptionToStrategyEventArgs.ApplyDataPointProperties<DataPointCustomProperties>(series2, 2, 998, 975);
            DpdChartControl.SetChartArea<string, Series>(series2, ctlMontecarlo.GetCachedString(7, 16, 300328474), 'ą', 'ĭ');
            SymbolDefinitionList.SetChartType<Series>(series2, SeriesChartType.Line, 947, 'μ');
            frmOptionEvaluator.SetPointColor<DataPointCustomProperties>(series2, frmAnalysisChartSettings.MakeColor(152, 152, 251, 802, 'Ͳ'), 'Ɲ', 'Ǥ');
            PropertyAccessors.SetLegend<Series, string>(series2, SymbolGridControl.DecodeString(151283504, 1, 1), 606, 'ȸ');
            SetCustomPropertyText<string, DataPointCustomProperties>(series2, frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Resources.ctlMontecarlo), 3, 518045432), 338, 320);
            ctlOptionEvaluatorChart3D.SetElementName<ChartNamedElement, string>(series2, SymbolGridControl.DecodeString(151284615, 1, 13), 'ň', 'ŵ');
            IxroLio.Tools.Resources.ctlMarketStrategy.SetDataPointColors<DataPointCustomProperties>(series3, frmAnalysisChartSettings.MakeColor(152, 251, 251, 537, 'ɉ'), 'ʛ', 678);
            AddOptionToStrategyEventArgs.ApplyDataPointProperties<DataPointCustomProperties>(series3, 2, 318, 279);
            DpdChartControl.SetChartArea<string, Series>(series3, ctlMontecarlo.GetCachedString(5, 5, 300328472), 'Ϙ', 'ϰ');
            SymbolDefinitionList.SetChartType<Series>(series3, SeriesChartType.Line, 353, 'Ů');
            frmOptionEvaluator.SetPointColor<DataPointCustomProperties>(series3, frmAnalysisChartSettings.MakeColor(152, 251, 251, 241, '¡'), 'ť', 'Ĝ');
            PropertyAccessors.SetLegend<Series, string>(series3, SymbolGridControl.DecodeString(151283510, 7, 0), 77, '+');
            SetCustomPropertyText<string, DataPointCustomProperties>(series3, ProbabilityMapCalculator.DecodeString(438895552, null, 0, null), 1019, 1001);
            ctlOptionEvaluatorChart3D.SetElementName<ChartNamedElement, string>(series3, ProbabilityMapCalculator.DecodeString(438895759, null, 8, null), 'ΐ', 'έ');
            ctlVolatilityCalculator.SetBorderColorCustom<DataPointCustomProperties>(series4, frmAnalysisChartSettings.MakeColor(251, 152, 152, 622, 'Ⱦ'), 'Ň', 346);
            AddOptionToStrategyEventArgs.ApplyDataPointProperties<DataPointCustomProperties>(series4, 2, 960, 1001);
            DpdChartControl.SetChartArea<string, Series>(series4, ctlMontecarlo.GetCachedString(5, 11, 300328472), 'Ċ', 'Ģ');
            SymbolDefinitionList.SetChartType<Series>(series4, SeriesChartType.Line, 719, 'ˀ');
            frmOptionEvaluator.SetPointColor<DataPointCustomProperties>(series4, frmAnalysisChartSettings.MakeColor(251, 152, 152, 298, 'ź'), '(', 'Q');
            PropertyAccessors.SetLegend<Series, string>(series4, SymbolGridControl.DecodeString(151283507, 2, 14), 271, 'ũ');
            SetCustomPropertyText<string, DataPointCustomProperties>(series4, frmVolatilityCalculator.LookupString(typeof(SkewCalculator.OptionMarketPriceClosure), 5, 518045430), 17, 3);
            ctlOptionEvaluatorChart3D.SetElementName<ChartNamedElement, string>(series4, PremiumIntelligenceData.LookupString(13, 6, 2000925929), 'Ǆ', 'ǹ');
            ctlVolatilityCalculator.SetBorderColorCustom<DataPointCustomProperties>(series5, CtlAnalysisChartSettingsAxis.PickColor('̱', 886), '\u0018', 5);
            AddOptionToStrategyEventArgs.ApplyDataPointProperties<DataPointCustomProperties>(series5, 2, 358, 335);
            DpdChartControl.SetChartArea<string, Series>(series5, ctlMontecarlo.GetCachedString(1, 21, 300328476), 'Ͷ', '͞');
            SymbolDefinitionList.SetChartType<Series>(series5, SeriesChartType.Line, 931, 'ά');
            frmOptionEvaluator.SetPointColor<DataPointCustomProperties>(series5, CtlAnalysisChartSettingsAxis.PickColor('͓', 788), 'ɜ', 'ȥ');
            PropertyAccessors.SetLegend<Series, string>(series5, SymbolGridControl.DecodeString(151283505, 0, 4), 481, 'Ƈ');
            SetCustomPropertyText<string, DataPointCustomProperties>(series5, ctlMontecarlo.GetCachedString(1, 3, 300327856), 423, 437);
            series5.Name = SymbolGridControl.DecodeString(151284621, 0, 3);
            series6.BorderColor = System.Drawing.Color.FromArgb(247, 50, 70);
            series6.BorderWidth = 3;
            series6.ChartArea = ctlMontecarlo.GetCachedString(1, 12, 300328476);
            series6.ChartType = SeriesChartType.Line;
            series6.Color = System.Drawing.Color.FromArgb(247, 50, 70);
            series6.Legend = SymbolGridControl.DecodeString(151283504, 1, 13);
            series6.LegendText = PremiumIntelligenceData.LookupString(1, 8, 2000925951);
            series6.Name = ProbabilityMapCalculator.DecodeString(438895753, null, 6, null);
            series6.YAxisType = AxisType.Secondary;
            series7.BorderColor = System.Drawing.Color.FromArgb(253, 158, 38);
            series7.BorderWidth = 2;
            series7.ChartArea = ctlMontecarlo.GetCachedString(4, 19, 300328473);
            series7.ChartType = SeriesChartType.Line;
            series7.Color = System.Drawing.Color.FromArgb(253, 158, 38);
            series7.Legend = SymbolGridControl.DecodeString(151283508, 5, 8);
            series7.LegendText = SymbolDefinitionList.DecodeString(7, null, 235150609);
            series7.Name = ProbabilityMapCalculator.DecodeString(438895793, null, 1, null);
            series7.YAxisType = AxisType.Secondary;
            chart.Series.Add(series1);
            chart.Series.Add(series2);
            chart.Series.Add(series3);
            chart.Series.Add(series4);
            chart.Series.Add(series5);
            chart.Series.Add(series6);
            chart.Series.Add(series7);
            chart.Size = new System.Drawing.Size(964, 437);
            chart.TabIndex = 2;
            chart.Text = SymbolGridControl.DecodeString(151284629, 0, 4);
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = ctlMontecarlo.GetCachedString(8, 0, 300328469);
            title1.Docking = Docking.Bottom;
            title1.Font = new System.Drawing.Font(SymbolGridControl.DecodeString(151282030, 6, 0), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = Color.White;
            title1.Name = SymbolDefinitionList.DecodeString(0, null, 235147770);
            title1.Text = PremiumIntelligenceData.LookupString(15, 6, 2000924895);
            title2.DockedToChartArea = ctlMontecarlo.GetCachedString(5, 1, 300328472);
            title2.Font = new System.Drawing.Font(SymbolGridControl.DecodeString(151282025, 1, 5), 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
            title2.Name = PremiumIntelligenceData.LookupString(15, 3, 2000924881);
            title2.Text = ProbabilityMapCalculator.DecodeString(438895776, null, 0, null);
            chart.Titles.Add(title1);
            chart.Titles.Add(title2);
            chart.PrePaint += new EventHandler<ChartPaintEventArgs>(OnChartPaint);
            chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(OnCustomizeLegend);
            chart.Paint += new System.Windows.Forms.PaintEventHandler(OnChartPaint);
            chart.MouseLeave += new EventHandler(OnChartLoadReset);
            chart.MouseMove += new System.Windows.Forms.MouseEventHandler(OnChartMouseMove);
            chart.MouseUp += new System.Windows.Forms.MouseEventHandler(OnChartMouseDown);
            // 
            // status panel
            // 
            chartState.StatusPanel.BackColor = System.Drawing.Color.Black;
            chartState.StatusPanel.Controls.Add(statusLabel);
            chartState.StatusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            chartState.StatusPanel.Location = new System.Drawing.Point(0, 437);
            chartState.StatusPanel.Name = ctlMontecarlo.GetCachedString(0, 13, 300328323);
            chartState.StatusPanel.Size = new System.Drawing.Size(964, 26);
            chartState.StatusPanel.TabIndex = 3;
            chartState.StatusPanel.Visible = false;
            // 
            // statusLabel
            // 
            statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            statusLabel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
            statusLabel.Location = new System.Drawing.Point(0, 0);
            statusLabel.Name = ctlMontecarlo.GetCachedString(0, 24, 300328275);
            statusLabel.Size = new System.Drawing.Size(964, 26);
            statusLabel.TabIndex = 0;
            statusLabel.Text = ctlMontecarlo.GetCachedString(3, 31, 300329538);
            statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // exportDialog
            // 
            exportDialog.DefaultExt = ctlMontecarlo.GetCachedString(3, 28, 300328691);
            exportDialog.Filter = SymbolDefinitionList.DecodeString(1, null, 235150854);
            exportDialog.SupportMultiDottedExtensions = true;
            exportDialog.Title = PremiumIntelligenceData.LookupString(19, 0, 2000925950);
            chartState.RefreshTimer.Enabled = true;
            chartState.RefreshTimer.Tick +=
                new EventHandler(OnChartStateChanged);
            chartPanel.CanvasColor = Color.Empty;
            chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
            chartPanel.Controls.Add(chart);
            chartPanel.Controls.Add(chartState.StatusPanel);
            chartPanel.DisabledBackColor = Color.Empty;
            chartPanel.Dock = DockStyle.Fill;
            chartPanel.Location = new Point(0, 0);
            chartPanel.Name = SymbolGridControl.DecodeString(151283639, 5, 14);
            chartPanel.Size = new Size(964, 463);
            chartPanel.Style.Alignment = StringAlignment.Center;
            chartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            chartPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            chartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            chartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            chartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            chartPanel.Style.GradientAngle = 90;
            chartPanel.TabIndex = 4;
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(chartPanel);
            DoubleBuffered = true;
            Font = new System.Drawing.Font(SymbolGridControl.DecodeString(151282026, 2, 15),
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            Name = SymbolGridControl.DecodeString(151284630, 8, 13);
            Size = new Size(964, 463);
            ((System.ComponentModel.ISupportInitialize)(chart)).EndInit();
            chartState.StatusPanel.ResumeLayout(false);
            chartPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
