namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Weekly : global::beeAnalyzer.BackTestReportBase_Aggregate
    {
        private void InitializeComponent()
        {
            int state;
            int[] intTableA = global::beeAnalyzer.BackTestReport_ChartDotNet.ႣႷႨႠ.Ⴀ;
            char[] charTableA = global::ႷႷ.ႼႤ.ႣႥ;
            char[] charTableB = global::beeAnalyzer.SupportoGrafici.Ⴄ;
            char[] charTableC = global::beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႣႳ;
            int[] intTableB = global::beeAnalyzer.MyNTreeNode.Ⴗ;
            char[] charTableD = global::beeAnalyzer.BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ;
            byte[] byteTable = global::beeAnalyzer.BackTestReport_WinLoss.ႤႰ;
            state = 89;
            while (true)
            {
                switch (state)
                {
                    case 89:
                    default:
                        ႥႣ(new global::beeAnalyzer.MyNRichTextLabel());
                        ႥႨ(new global::beeAnalyzer.MyNRichTextLabel());
                        ႥႭ(new global::beeAnalyzer.MySuperGrid());
                        ႥႰ(new global::beeAnalyzer.MySuperGrid());
                        state = 102;
                        break;

                    case 102:
                        ႠႣ(new global::DevComponents.DotNetBar.Controls.ReflectionLabel());
                        ႠႤ(new global::DevComponents.DotNetBar.Controls.ReflectionLabel());
                        ႠႨ(new global::DevComponents.DotNetBar.SuperTabControl());
                        ႭႰ(new global::DevComponents.DotNetBar.SuperTabItem());
                        state = intTableA[249] - 54440;
                        break;

                    case 96:
                        ႠႭ(new global::DevComponents.DotNetBar.SuperTabControlPanel());
                        ႥႤႨ(new global::DevComponents.DotNetBar.SuperTabItem());
                        ႥႤႤ(new global::DevComponents.DotNetBar.SuperTabControlPanel());
                        ႼႰ(new global::DevComponents.DotNetBar.SuperTabItem());
                        state = charTableA[154] - 7895;
                        break;

                    case 123:
                        ႼႨ(new global::DevComponents.DotNetBar.SuperTabControlPanel());
                        ႥႤႣ(new global::DevComponents.DotNetBar.PanelEx());
                        ႼႭ(new global::DevComponents.DotNetBar.PanelEx());
                        ႠႰ(new global::DevComponents.DotNetBar.PanelEx());
                        state = 39;
                        break;

                    case 39:
                        ႭႭ(new global::DevComponents.DotNetBar.Controls.ProgressBarX());
                        ႥႤႰ(new global::beeUI.beeTableLayoutPanel());
                        ႥႤႭ(new global::beeUI.beeTableLayoutPanel());
                        ((global::System.ComponentModel.ISupportInitialize)ႠႠ()).BeginInit();
                        state = charTableB[93] - 58663;
                        break;

                    case 52:
                        MyNTreeNode_Signal.Ⴅ<global::System.Windows.Forms.Control>(ႠႠ(), 287, 'Ĥ');
                        MyNTreeNode_Signal.Ⴅ<global::System.Windows.Forms.Control>(ႠႷ(), 1011, 'ψ');
                        state = 107;
                        break;

                    case 107:
                        MyNTreeNode_Signal.Ⴅ<global::System.Windows.Forms.Control>(ႼႼ(), 157, '¦');
                        MyNTreeNode_Signal.Ⴅ<global::System.Windows.Forms.Control>(ႭႼ(), 420, 'Ɵ');
                        state = 6;
                        break;

                    case 6:
                        MyNTreeNode_Signal.Ⴅ<global::System.Windows.Forms.Control>(ႥႤႥ(), 351, 'Ť');
                        MyNTreeNode_Signal.Ⴅ<global::System.Windows.Forms.Control>(ႼႷ(), 72, 's');
                        state = charTableC[250] - 50676;
                        break;

                    case 8:
                        MyNTreeNode_Signal.Ⴅ<global::System.Windows.Forms.Control>(ႠႳ(), 183, '\u008C');
                        MyNTreeNode_Signal.Ⴅ<global::System.Windows.Forms.Control>(ႥႤႳ(), 922, 'Ρ');
                        state = 37;
                        break;

                    case 37:
                    case 97:
                        MyNTreeNode_Signal.Ⴅ<global::System.Windows.Forms.Control>(ႥႤႷ(), 494, 'Ǖ');
                        MyChart.Ⴄ<global::System.Windows.Forms.Control>(this, 'ƶ', 454);
                        state = intTableA[487] - 62708;
                        break;

                    case 93:
                        FORM_AggregateChart_GANTT_Settings.ႳႭ<global::System.Windows.Forms.Control>(ႥႥ(), global::beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('Ϟ', 1019), 92, 'P');
                        state = intTableB[190] - 31665;
                        break;

                    case 59:
                        BackTestReport_Aggregate_Summary.ႷႥ<global::DevComponents.DotNetBar.ElementStyle>(global::ႷႷ.ႼႠ.Ⴃ<global::DevComponents.DotNetBar.BaseItemControl>(ႥႥ(), '˴', 'ʦ'), global::DevComponents.DotNetBar.eCornerType.Square, 966, 946);
                        state = 23;
                        break;

                    case 23:
                        BackTestReportBase.Ⴓ<global::System.Windows.Forms.Control>(ႥႥ(), global::System.Windows.Forms.DockStyle.Fill, ';', 773);
                        TagPerLegendChart.Ⴈ<global::System.Windows.Forms.Control, global::System.Drawing.Font>(ႥႥ(), new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608179, 1, 1L), 15.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0), 424, 401);
                        state = 106;
                        break;

                    case 106:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႥႥ(), new global::System.Drawing.Point(11, 11), 202, 'æ');
                        ႥႥ().MyDynamicHelpKey = BackTestReportBase_Aggregate.Ⴓ(null, 286985459, 5);
                        state = charTableD[92] - 21983;
                        break;

                    case 16:
                        ႥႥ().MyEnableOveredEffect = false;
                        ႥႥ().MyIsForAggregateArray = false;
                        ႥႥ().MyPropertyDoubleArrayName = null;
                        state = 95;
                        break;

                    case 95:
                        ႥႥ().MyTitoloChart = null;
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႥႥ(), BackTestReportBase_Aggregate.Ⴓ(null, 286985459, 5), 725, 649);
                        state = charTableA[110] - 17525;
                        break;

                    case 83:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႥႥ(), new global::System.Drawing.Size(798, 54), 'Q', 'h');
                        BackTestReport_ChartDotNet_SingleNewMeasure.TagPerPoints.Ⴗ<global::DevComponents.DotNetBar.BaseItemControl>(ႥႥ(), (global::DevComponents.DotNetBar.eDotNetBarStyle)9, 'Ȱ', 562);
                        state = charTableB[50] - 24612;
                        break;

                    case 84:
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႥႥ(), 0, 748, 722);
                        ChartDataTableHelper.Ⴃ<string, global::DevComponents.DotNetBar.LabelX>(ႥႥ(), Informative.Ⴈ(4, 1284034519, null), 499, 472);
                        state = 109;
                        break;

                    case 109:
                        FORM_AggregateChart_GANTT_Settings.ႳႭ<global::System.Windows.Forms.Control>(ႥႠ(), global::beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('˹', 732), 23, '\u001B');
                        state = 121;
                        break;

                    case 121:
                        BackTestReport_Aggregate_Summary.ႷႥ<global::DevComponents.DotNetBar.ElementStyle>(global::ႷႷ.ႼႠ.Ⴃ<global::DevComponents.DotNetBar.BaseItemControl>(ႥႠ(), 's', '!'), global::DevComponents.DotNetBar.eCornerType.Square, 283, 367);
                        state = intTableB[183] - 32479;
                        break;

                    case 60:
                        BackTestReportBase.Ⴓ<global::System.Windows.Forms.Control>(ႥႠ(), global::System.Windows.Forms.DockStyle.Fill, 'Ŵ', 271);
                        TagPerLegendChart.Ⴈ<global::System.Windows.Forms.Control, global::System.Drawing.Font>(ႥႠ(), new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608180, 6, 6L), 15.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, (byte)0), 808, 785);
                        state = charTableC[148] - 46083;
                        break;

                    case 99:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႥႠ(), new global::System.Drawing.Point(11, 11), 620, 'ɀ');
                        ႥႠ().MyDynamicHelpKey = Informative.Ⴈ(1, 1284034103, null);
                        state = 43;
                        break;

                    case 43:
                        ႥႠ().MyEnableOveredEffect = false;
                        ႥႠ().MyIsForAggregateArray = false;
                        ႥႠ().MyPropertyDoubleArrayName = null;
                        state = 117;
                        break;

                    case 117:
                        ႥႠ().MyTitoloChart = null;
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႥႠ(), BackTestReport_Summary.ႳႳ(2, 1568490485, typeof(BackTestReport_AGGREGATE_SingleNewMeasure.aa)), 770, 862);
                        state = 68;
                        break;

                    case 68:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႥႠ(), new global::System.Drawing.Size(1215, 54), '́', '\u0378');
                        BackTestReport_ChartDotNet_SingleNewMeasure.TagPerPoints.Ⴗ<global::DevComponents.DotNetBar.BaseItemControl>(ႥႠ(), (global::DevComponents.DotNetBar.eDotNetBarStyle)9, 'n', 108);
                        state = 27;
                        break;

                    case 27:
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႥႠ(), 3, 251, 197);
                        ChartDataTableHelper.Ⴃ<string, global::DevComponents.DotNetBar.LabelX>(ႥႠ(), BackTestresult_Example.Ⴀ(1975285619, 12, 5, 3), 625, 602);
                        state = 74;
                        break;

                    case 74:
                        BackTestReport_Params.Ⴅ<global::System.Windows.Forms.Control>(ႥႠ(), false, '\0', 25);
                        FORM_AggregateChart_GANTT_Settings.ႳႭ<global::System.Windows.Forms.Control>(ႥႷ(), global::beeAnalyzer.My.MyApplication.Ⴍ(45, 45, 48, 'Γ', 975), 241, 'ý');
                        state = intTableB[47] - 29723;
                        break;

                    case 75:
                        BackTestReportBase.Ⴓ<global::System.Windows.Forms.Control>(ႥႷ(), global::System.Windows.Forms.DockStyle.Fill, 'Ț', 609);
                        global::ႷႷ.ChartSettingsApplier.Ⴄ<global::DevComponents.DotNetBar.SuperGrid.ExpressionColors>(BackTestReport_AGGREGATE_SingleNewMeasure.ႰႣ<global::DevComponents.DotNetBar.SuperGrid.SuperGridControl>(ႥႷ(), 'ϟ', 'κ'), BackTestReport_Analysis.ႣႤ('ˎ', 'ʁ'), 962, '\u0383');
                        state = intTableA[270] - 47487;
                        break;

                    case 126:
                        FORM_AggregateChart_GANTT_Settings.ႳႨ<global::System.Windows.Forms.Control>(ႥႷ(), MyNTreeNode_RootSignal.Ⴀ(232, 187), 181, 250);
                        state = 101;
                        break;

                    case 101:
                        BackTestReport_AGGREGATE_Annual.ႰႰ<global::DevComponents.DotNetBar.SuperGrid.SuperGridControl, string>(ႥႷ(), BackTestReportBase_Aggregate.Ⴓ(null, 286985484, 6), 533, 'Ɋ');
                        state = charTableA[358] - 34447;
                        break;

                    case 111:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႥႷ(), new global::System.Drawing.Point(11, 71), 45, '\u0001');
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႥႷ(), BackTestresult_Example.Ⴀ(1975285536, 25, 3, 2), 570, 614);
                        state = 45;
                        break;

                    case 45:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႥႷ(), new global::System.Drawing.Size(798, 471), 'ξ', '·');
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႥႷ(), 12, 434, 396);
                        state = 40;
                        break;

                    case 40:
                        BackTestReport_OrdersStats.ႤႥ<global::System.Windows.Forms.Control, string>(ႥႷ(), BackTestresult_Example.Ⴀ(1975285543, 8, 4, 15), 637, 'ɱ');
                        state = charTableC[334] - 19737;
                        break;

                    case 42:
                        FORM_AggregateChart_GANTT_Settings.ႳႭ<global::System.Windows.Forms.Control>(ႥႳ(), global::beeAnalyzer.My.MyApplication.Ⴍ(45, 45, 48, 'ǉ', 405), 352, 'Ŭ');
                        state = 19;
                        break;

                    case 19:
                        BackTestReportBase.Ⴓ<global::System.Windows.Forms.Control>(ႥႳ(), global::System.Windows.Forms.DockStyle.Fill, 'ɹ', 514);
                        global::ႷႷ.ChartSettingsApplier.Ⴄ<global::DevComponents.DotNetBar.SuperGrid.ExpressionColors>(BackTestReport_AGGREGATE_SingleNewMeasure.ႰႣ<global::DevComponents.DotNetBar.SuperGrid.SuperGridControl>(ႥႳ(), '̪', '\u034F'), BackTestReport_Analysis.ႣႤ('ħ', 'Ũ'), 873, '̨');
                        state = 41;
                        break;

                    case 41:
                        FORM_AggregateChart_GANTT_Settings.ႳႨ<global::System.Windows.Forms.Control>(ႥႳ(), MyNTreeNode_RootSignal.Ⴀ(788, 839), 250, 181);
                        state = 33;
                        break;

                    case 33:
                        BackTestReport_AGGREGATE_Annual.ႰႰ<global::DevComponents.DotNetBar.SuperGrid.SuperGridControl, string>(ႥႳ(), BackTestReportBase_Aggregate.Ⴓ(null, 286985474, 8), 133, 'Ú');
                        state = 34;
                        break;

                    case 34:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႥႳ(), new global::System.Drawing.Point(11, 71), 304, 'Ĝ');
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႥႳ(), ႣႣ(4, null, 30, 1061735442), 947, 1007);
                        state = 104;
                        break;

                    case 104:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႥႳ(), new global::System.Drawing.Size(1215, 577), '́', '̸');
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႥႳ(), 11, 399, 433);
                        state = intTableB[152] - 28680;
                        break;

                    case 124:
                        BackTestReport_OrdersStats.ႤႥ<global::System.Windows.Forms.Control, string>(ႥႳ(), ႣႣ(5, null, 27, 1061735443), 289, 'ĭ');
                        state = 88;
                        break;

                    case 88:
                        BackTestReport_Params.Ⴅ<global::System.Windows.Forms.Control>(ႥႳ(), false, 'ʉ', 656);
                        BackTestReport_Aggregate_Summary.ႷႥ<global::DevComponents.DotNetBar.ElementStyle>(BackTestReport_Analysis.ႣႨ<global::DevComponents.DotNetBar.Controls.ControlWithBackgroundStyle>(ႠႥ(), 'ɓ', 'ɍ'), global::DevComponents.DotNetBar.eCornerType.Square, 772, 880);
                        state = 10;
                        break;

                    case 10:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႠႥ(), new global::System.Drawing.Point(3, 36), 865, '͍');
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႠႥ(), BackTestReport_Summary.ႳႳ(0, 1568489554, typeof(BackTestReport_Trades)), 198, 154);
                        state = 11;
                        break;

                    case 11:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႠႥ(), new global::System.Drawing.Size(281, 64), 'Ρ', 'Θ');
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႠႥ(), 4, 882, 844);
                        state = charTableC[137] - 34361;
                        break;

                    case 94:
                        BackTestReportBase_Signal.Ⴗ<string, global::DevComponents.DotNetBar.Controls.ReflectionLabel>(ႠႥ(), Informative.Ⴈ(1, 1284034349, null), 221, 182);
                        state = charTableC[297] - 40107;
                        break;

                    case 20:
                        BackTestReport_Aggregate_Summary.ႷႥ<global::DevComponents.DotNetBar.ElementStyle>(BackTestReport_Analysis.ႣႨ<global::DevComponents.DotNetBar.Controls.ControlWithBackgroundStyle>(ႥႼ(), 'ɶ', 'ɨ'), global::DevComponents.DotNetBar.eCornerType.Square, 733, 681);
                        state = charTableB[65] - 22822;
                        break;

                    case 35:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႥႼ(), new global::System.Drawing.Point(3, 96), 487, 'ǋ');
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႥႼ(), BackTestReportBase_Aggregate.Ⴓ(null, 286985400, 0), 561, 621);
                        state = 55;
                        break;

                    case 55:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႥႼ(), new global::System.Drawing.Size(281, 64), 'Ȉ', 'ȱ');
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႥႼ(), 3, 290, 284);
                        state = charTableB[90] - 13991;
                        break;

                    case 30:
                        BackTestReportBase_Signal.Ⴗ<string, global::DevComponents.DotNetBar.Controls.ReflectionLabel>(ႥႼ(), BackTestReport_Summary.ႳႷ(531607954, 1, 10L), 136, 227);
                        state = charTableC[1] - 14953;
                        break;

                    case 120:
                        BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴀ<global::DevComponents.DotNetBar.BaseItem, string>(controller.Ⴜ<global::DevComponents.DotNetBar.SuperTabControlBox>(BackTestReport_Trades.ႭႷ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), 937, 1001), 529, 'ȍ'), ႣႣ(7, null, 21, 1061735887), 483, 488);
                        state = 61;
                        break;

                    case 61:
                        BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴀ<global::DevComponents.DotNetBar.BaseItem, string>(BackTestReport_AGGREGATE_GANTT.ႰႰ<global::DevComponents.DotNetBar.SuperTabControlBox>(BackTestReport_Trades.ႭႷ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), 797, 861), 182, 148), ႣႣ(5, null, 1, 1061735885), 168, 163);
                        state = 116;
                        break;

                    case 116:
                        BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴀ<global::DevComponents.DotNetBar.BaseItem, string>(BackTestReport_Trades.ႭႷ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), 445, 509), ႣႣ(7, null, 6, 1061735887), 381, 374);
                        state = 54;
                        break;

                    case 54:
                        MyNTreeNode_AGGREGATE.Ⴅ<global::DevComponents.DotNetBar.SubItemsCollection>(BackTestReport_Daily.ႭႤ<global::DevComponents.DotNetBar.BaseItem>(BackTestReport_Trades.ႭႷ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), 259, 323), 914, 920), new global::DevComponents.DotNetBar.BaseItem[] {
                            BackTestReport_AGGREGATE_GANTT.ႰႰ<global::DevComponents.DotNetBar.SuperTabControlBox>(BackTestReport_Trades.ႭႷ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), 688, 752), 210, 240),
                            controller.Ⴜ<global::DevComponents.DotNetBar.SuperTabControlBox>(BackTestReport_Trades.ႭႷ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), 728, 664), 119, 'k')
                        }, 320, 'ı');
                        state = 53;
                        break;

                    case 53:
                        MyNRichTextLabel.ႷႳ<global::System.Windows.Forms.Control>(ႠႠ(), 1007, 'ή').Add(ႠႷ());
                        MyNRichTextLabel.ႷႳ<global::System.Windows.Forms.Control>(ႠႠ(), 840, '̉').Add(ႭႼ());
                        state = 7;
                        break;

                    case 7:
                        MyNRichTextLabel.ႷႳ<global::System.Windows.Forms.Control>(ႠႠ(), 563, 'ɲ').Add(ႼႼ());
                        BackTestReportBase.Ⴓ<global::System.Windows.Forms.Control>(ႠႠ(), global::System.Windows.Forms.DockStyle.Fill, 'ϵ', 910);
                        state = 12;
                        break;

                    case 12:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႠႠ(), new global::System.Drawing.Point(0, 0), 548, 'Ȉ');
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႠႠ(), BackTestReport_Summary.ႳႳ(8, 1568489545, typeof(Tools.TextAlignment)), 916, 968);
                        state = byteTable[68];
                        break;

                    case 113:
                        global::beeAnalyzer.My.MyComputer.Ⴓ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), true, 171, 189);
                        MyNTreeNode_AGGREGATE.Ⴗ<global::DevComponents.DotNetBar.SuperTabControl, global::System.Drawing.Font>(ႠႠ(), new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608181, 7, 7L), 9f, global::System.Drawing.FontStyle.Bold), 858, '̄');
                        state = 28;
                        break;

                    case 28:
                        BackTestReport_Trades.ႭႥ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), 0, 'ˬ', 'ʃ');
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႠႠ(), new global::System.Drawing.Size(1237, 684), 'Ƞ', 'ș');
                        state = charTableD[195] - 12196;
                        break;

                    case 78:
                        BackTestReport_AGGREGATE_Monthly.ႳႤ<global::DevComponents.DotNetBar.SuperTabControl, global::System.Drawing.Font>(ႠႠ(), new global::System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608182, 4, 15L), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, (byte)0), 'ʍ', '˾');
                        state = 80;
                        break;

                    case 80:
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႠႠ(), 6, 274, 300);
                        MyNTreeNode_AGGREGATE.Ⴅ<global::DevComponents.DotNetBar.SubItemsCollection>(BackTestReport_Time.ႤႷ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), 759, 'ʤ'), new global::DevComponents.DotNetBar.BaseItem[] { ႭႳ(), ႥႤႠ(), ႼႳ() }, 809, '͘');
                        state = byteTable[382] / 2;
                        break;

                    case 9:
                        BackTestReportBase.Ⴜ<global::DevComponents.DotNetBar.SuperTabControl>(ႠႠ(), (global::DevComponents.DotNetBar.eSuperTabStyle)3, 'Ń', 'Ń');
                        BackTestReport_OrdersStats.ႤႥ<global::System.Windows.Forms.Control, string>(ႠႠ(), BackTestReportBase_Aggregate.Ⴓ(null, 286985385, 4), 759, '˻');
                        state = byteTable[92] - 153;
                        break;

                    case 0:
                        MyCommand.Ⴅ<global::DevComponents.DotNetBar.SuperTabItem, global::System.Windows.Forms.Control>(ႭႳ(), ႠႷ(), 283, 311);
                        global::ႷႷ.ChartSettingsApplier.Ⴅ<global::DevComponents.DotNetBar.BaseItem>(ႭႳ(), false, 605, 548);
                        state = 125;
                        break;

                    case 125:
                        BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴀ<global::DevComponents.DotNetBar.BaseItem, string>(ႭႳ(), Informative.Ⴈ(5, 1284034391, null), 28, 23);
                        state = byteTable[17];
                        break;

                    case 86:
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴍ<global::DevComponents.DotNetBar.SuperTabItem>(ႭႳ(), (global::DevComponents.DotNetBar.eTabItemColor)23, 169, '\u009C');
                        global::beeAnalyzer.My.Resources.Resources.Ⴜ<string, global::DevComponents.DotNetBar.SuperTabItem>(ႭႳ(), BackTestReport_Summary.ႳႳ(8, 1568489537, typeof(BackTestReport_Weekly)), 788, 802);
                        state = 76;
                        break;

                    case 76:
                        MyNRichTextLabel.ႷႳ<global::System.Windows.Forms.Control>(ႠႷ(), 519, 'Ɇ').Add(ႠႳ());
                        global::ႷႷ.ႼႭ.Ⴗ<global::DevComponents.DotNetBar.SuperTabControlPanel>(ႠႷ(), global::System.Windows.Forms.DockStyle.Fill, 987, 944);
                        state = 71;
                        break;

                    case 71:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႠႷ(), new global::System.Drawing.Point(0, 25), 216, 'ô');
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႠႷ(), BackTestReport_Summary.ႳႷ(531608005, 8, 3L), 213, 137);
                        state = 48;
                        break;

                    case 48:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႠႷ(), new global::System.Drawing.Size(1237, 659), '«', '\u0092');
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႠႷ(), 1, 214, 232);
                        state = charTableB[134] - 6341;
                        break;

                    case 115:
                        BackTestReport_AGGREGATE_Daily.ႰႰ<global::DevComponents.DotNetBar.SuperTabItem, global::DevComponents.DotNetBar.SuperTabControlPanel>(ႠႷ(), ႭႳ(), 557, 621);
                        MyCommand.Ⴅ<global::DevComponents.DotNetBar.SuperTabItem, global::System.Windows.Forms.Control>(ႥႤႠ(), ႼႼ(), 995, 975);
                        state = 129;
                        break;

                    case 129:
                        global::ႷႷ.ChartSettingsApplier.Ⴅ<global::DevComponents.DotNetBar.BaseItem>(ႥႤႠ(), false, 464, 425);
                        BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴀ<global::DevComponents.DotNetBar.BaseItem, string>(ႥႤႠ(), Informative.Ⴈ(3, 1284034469, null), 717, 710);
                        state = intTableB[162] - 63740;
                        break;

                    case 51:
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴍ<global::DevComponents.DotNetBar.SuperTabItem>(ႥႤႠ(), (global::DevComponents.DotNetBar.eTabItemColor)16, 239, 'Ú');
                        global::beeAnalyzer.My.Resources.Resources.Ⴜ<string, global::DevComponents.DotNetBar.SuperTabItem>(ႥႤႠ(), Informative.Ⴈ(3, 1284034075, null), 124, 74);
                        state = 22;
                        break;

                    case 22:
                        MyNRichTextLabel.ႷႳ<global::System.Windows.Forms.Control>(ႼႼ(), 311, 'Ŷ').Add(ႥႤႥ());
                        global::ႷႷ.ႼႭ.Ⴗ<global::DevComponents.DotNetBar.SuperTabControlPanel>(ႼႼ(), global::System.Windows.Forms.DockStyle.Fill, 697, 722);
                        state = 58;
                        break;

                    case 58:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႼႼ(), new global::System.Drawing.Point(0, 25), 670, 'ʲ');
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႼႼ(), Informative.Ⴈ(5, 1284034481, null), 101, 57);
                        state = 90;
                        break;

                    case 90:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႼႼ(), new global::System.Drawing.Size(820, 553), 'ʛ', 'ʢ');
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႼႼ(), 0, 765, 707);
                        state = 85;
                        break;

                    case 85:
                        BackTestReport_AGGREGATE_Daily.ႰႰ<global::DevComponents.DotNetBar.SuperTabItem, global::DevComponents.DotNetBar.SuperTabControlPanel>(ႼႼ(), ႥႤႠ(), 283, 347);
                        MyCommand.Ⴅ<global::DevComponents.DotNetBar.SuperTabItem, global::System.Windows.Forms.Control>(ႼႳ(), ႭႼ(), 768, 812);
                        state = 50;
                        break;

                    case 50:
                        global::ႷႷ.ChartSettingsApplier.Ⴅ<global::DevComponents.DotNetBar.BaseItem>(ႼႳ(), false, 880, 777);
                        BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴀ<global::DevComponents.DotNetBar.BaseItem, string>(ႼႳ(), Informative.Ⴈ(1, 1284034489, null), 752, 763);
                        state = 91;
                        break;

                    case 91:
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴍ<global::DevComponents.DotNetBar.SuperTabItem>(ႼႳ(), (global::DevComponents.DotNetBar.eTabItemColor)17, 374, 'Ń');
                        global::beeAnalyzer.My.Resources.Resources.Ⴜ<string, global::DevComponents.DotNetBar.SuperTabItem>(ႼႳ(), BackTestReport_Summary.ႳႷ(531607819, 1, 4L), 398, 440);
                        state = 18;
                        break;

                    case 18:
                        MyNRichTextLabel.ႷႳ<global::System.Windows.Forms.Control>(ႭႼ(), 913, 'ϐ').Add(ႼႷ());
                        global::ႷႷ.ႼႭ.Ⴗ<global::DevComponents.DotNetBar.SuperTabControlPanel>(ႭႼ(), global::System.Windows.Forms.DockStyle.Fill, 774, 877);
                        state = 81;
                        break;

                    case 81:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႭႼ(), new global::System.Drawing.Point(0, 25), 542, 'Ȳ');
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႭႼ(), Informative.Ⴈ(5, 1284034378, null), 931, 1023);
                        state = 79;
                        break;

                    case 79:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႭႼ(), new global::System.Drawing.Size(1237, 659), '¯', '\u0096');
                        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴓ<global::System.Windows.Forms.Control>(ႭႼ(), 0, 441, 391);
                        state = intTableB[198] - 3741;
                        break;

                    case 70:
                        state = intTableB[198] - 3741;
                        break;

                    case 110:
                        BackTestReport_AGGREGATE_Daily.ႰႰ<global::DevComponents.DotNetBar.SuperTabItem, global::DevComponents.DotNetBar.SuperTabControlPanel>(ႭႼ(), ႼႳ(), 685, 749);
                        FORM_AggregateChart_SettingsForm.ႤႥ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), BackTestReport_Params.ႳႰ('ʘ', 'ʁ'), 'Ϗ', 914);
                        state = 38;
                        break;

                    case 38:
                        BackTestReport_ChartDotNet.ႭႠ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), (global::DevComponents.DotNetBar.eDotNetBarStyle)9, 527, 558);
                        MyNRichTextLabel.ႷႳ<global::System.Windows.Forms.Control>(ႥႤႥ(), 488, 'Ʃ').Add(ႥႤႳ());
                        state = 130;
                        break;

                    case 130:
                        RibbonTabDrawingButton.Ⴍ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), global::System.Drawing.Color.Empty, 877, 818);
                        BackTestReportBase.Ⴓ<global::System.Windows.Forms.Control>(ႥႤႥ(), global::System.Windows.Forms.DockStyle.Fill, 'Ġ', 347);
                        state = byteTable[65] - 160;
                        break;

                    case 17:
                        global::beeAnalyzer.My.MyComputer.Ⴐ<global::System.Windows.Forms.Control>(ႥႤႥ(), new global::System.Drawing.Point(0, 0), 773, '̩');
                        MyCommand.Ⴗ<global::System.Windows.Forms.Control, string>(ႥႤႥ(), BackTestReport_Summary.ႳႷ(531607847, 1, 0L), 461, 401);
                        state = charTableA[101] - 43344;
                        break;

                    case 14:
                        MyPropertygridFormAdvanced.Ⴍ<global::System.Windows.Forms.Control>(ႥႤႥ(), new global::System.Drawing.Size(820, 553), 'ˋ', '˲');
                        BackTestReport_Params.ႳႤ<global::DevComponents.DotNetBar.ItemStyle>(BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Ⴃ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), 656, 740), global::System.Drawing.StringAlignment.Center, 795, 821);
                        state = charTableC[44] - 13831;
                        break;

                    case 65:
                        global::ႷႷ.ႼႷ.Ⴈ<global::DevComponents.DotNetBar.ColorEx>(MyChart.Ⴅ<global::DevComponents.DotNetBar.ItemStyle>(BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Ⴃ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), 323, 311), 815, 851), (global::DevComponents.DotNetBar.eColorSchemePart)51, 547, 635);
                        state = 1;
                        break;

                    case 1:
                        global::ႷႷ.ႼႷ.Ⴈ<global::DevComponents.DotNetBar.ColorEx>(BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Ⴍ<global::DevComponents.DotNetBar.ItemStyle>(BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Ⴃ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), 200, 188), 442, 448), (global::DevComponents.DotNetBar.eColorSchemePart)52, 158, 198);
                        state = 25;
                        break;

                    case 25:
                        FORM_AggregateChart_CHARTS_Settings.ႭႠ<global::DevComponents.DotNetBar.ItemStyle>(BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Ⴃ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), 676, 720), global::DevComponents.DotNetBar.eBorderType.SingleLine, 739, 705);
                        state = 112;
                        break;

                    case 112:
                        global::ႷႷ.ႼႷ.Ⴈ<global::DevComponents.DotNetBar.ColorEx>(BackTestReport_Trades.TagPerCell.Ⴍ<global::DevComponents.DotNetBar.ItemStyle>(BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Ⴃ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), 660, 736), 794, '̦'), (global::DevComponents.DotNetBar.eColorSchemePart)53, 764, 676);
                        state = charTableB[72] - 19758;
                        break;

                    case 105:
                        global::ႷႷ.ႼႷ.Ⴈ<global::DevComponents.DotNetBar.ColorEx>(BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Ⴍ<global::DevComponents.DotNetBar.ItemStyle>(BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Ⴃ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), 368, 260), 98, 25), (global::DevComponents.DotNetBar.eColorSchemePart)54, 779, 851);
                        state = charTableA[95] - 15834;
                        break;

                    case 5:
                        BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.Ⴃ<global::DevComponents.DotNetBar.PanelEx>(ႥႤႥ(), 664, 748).GradientAngle = 90;
                        ႥႤႥ().TabIndex = 0;
                        state = charTableB[152] - 29769;
                        break;

                    case 100:
                        ႼႷ().CanvasColor = global::System.Drawing.SystemColors.Control;
                        ႼႷ().ColorSchemeStyle = (global::DevComponents.DotNetBar.eDotNetBarStyle)9;
                        ႼႷ().Controls.Add(ႥႤႷ());
                        state = intTableB[70] - 12988;
                        break;

                    case 56:
                        ႼႷ().DisabledBackColor = global::System.Drawing.Color.Empty;
                        ႼႷ().Dock = global::System.Windows.Forms.DockStyle.Fill;
                        ႼႷ().Location = new global::System.Drawing.Point(0, 0);
                        state = charTableB[0] - 65148;
                        break;

                    case 67:
                        ႼႷ().Name = BackTestReport_Summary.ႳႷ(531607861, 6, 8L);
                        ႼႷ().Size = new global::System.Drawing.Size(1237, 659);
                        state = charTableA[412] - 16804;
                        break;

                    case 63:
                        ႼႷ().Style.Alignment = global::System.Drawing.StringAlignment.Center;
                        ႼႷ().Style.BackColor1.ColorSchemePart = (global::DevComponents.DotNetBar.eColorSchemePart)51;
                        state = 82;
                        break;

                    case 82:
                        ႼႷ().Style.BackColor2.ColorSchemePart = (global::DevComponents.DotNetBar.eColorSchemePart)52;
                        ႼႷ().Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
                        state = charTableD[54] - 65130;
                        break;

                    case 29:
                        ႼႷ().Style.BorderColor.ColorSchemePart = (global::DevComponents.DotNetBar.eColorSchemePart)53;
                        ႼႷ().Style.ForeColor.ColorSchemePart = (global::DevComponents.DotNetBar.eColorSchemePart)54;
                        state = 127;
                        break;

                    case 127:
                        ႼႷ().Style.GradientAngle = 90;
                        ႼႷ().TabIndex = 0;
                        ႠႳ().CanvasColor = global::System.Drawing.SystemColors.Control;
                        state = intTableA[557] - 2160;
                        break;

                    case 47:
                        ႠႳ().ColorSchemeStyle = (global::DevComponents.DotNetBar.eDotNetBarStyle)9;
                        ႠႳ().Controls.Add(ႭႨ());
                        state = charTableB[152] - 29747;
                        break;

                    case 122:
                        ႠႳ().Controls.Add(ႠႥ());
                        ႠႳ().Controls.Add(ႥႼ());
                        state = 15;
                        break;

                    case 15:
                        ႠႳ().DisabledBackColor = global::System.Drawing.Color.Empty;
                        ႠႳ().Dock = global::System.Windows.Forms.DockStyle.Fill;
                        ႠႳ().Location = new global::System.Drawing.Point(0, 0);
                        state = 24;
                        break;

                    case 24:
                        ႠႳ().Name = BackTestresult_Example.Ⴀ(1975285558, 5, 1, 2);
                        ႠႳ().Size = new global::System.Drawing.Size(1237, 659);
                        state = charTableB[45] - 45147;
                        break;

                    case 103:
                        ႠႳ().Style.Alignment = global::System.Drawing.StringAlignment.Center;
                        ႠႳ().Style.BackColor1.ColorSchemePart = (global::DevComponents.DotNetBar.eColorSchemePart)51;
                        state = charTableA[404] - 23523;
                        break;

                    case 69:
                        ႠႳ().Style.BackColor2.ColorSchemePart = (global::DevComponents.DotNetBar.eColorSchemePart)52;
                        ႠႳ().Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
                        state = charTableB[1] - 45585;
                        break;

                    case 87:
                        ႠႳ().Style.BorderColor.ColorSchemePart = (global::DevComponents.DotNetBar.eColorSchemePart)53;
                        ႠႳ().Style.ForeColor.ColorSchemePart = (global::DevComponents.DotNetBar.eColorSchemePart)54;
                        state = charTableB[118] - 10902;
                        break;

                    case 26:
                        ႠႳ().Style.GradientAngle = 90;
                        ႠႳ().TabIndex = 4;
                        ႭႨ().BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
                        state = intTableA[521] - 34512;
                        break;

                    case 44:
                        ႭႨ().Location = new global::System.Drawing.Point(4, 4);
                        ႭႨ().Name = BackTestresult_Example.Ⴀ(1975285508, 2, 1, 11);
                        state = 62;
                        break;

                    case 62:
                        ႭႨ().Size = new global::System.Drawing.Size(209, 23);
                        ႭႨ().TabIndex = 6;
                        state = 57;
                        break;

                    case 57:
                        ႭႨ().Text = BackTestresult_Example.Ⴀ(1975285507, 18, 6, 11);
                        ႥႤႳ().ColumnCount = 3;
                        state = charTableB[152] - 29848;
                        break;

                    case 21:
                        ႥႤႳ().ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8f));
                        ႥႤႳ().ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
                        state = 118;
                        break;

                    case 118:
                        ႥႤႳ().ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8f));
                        ႥႤႳ().Controls.Add(ႥႥ(), 1, 1);
                        state = 31;
                        break;

                    case 31:
                        ႥႤႳ().Controls.Add(ႥႷ(), 1, 2);
                        ႥႤႳ().Dock = global::System.Windows.Forms.DockStyle.Fill;
                        state = 108;
                        break;

                    case 108:
                        ႥႤႳ().Location = new global::System.Drawing.Point(0, 0);
                        ႥႤႳ().Name = BackTestresult_Example.Ⴀ(1975285600, 18, 5, 3);
                        state = charTableA[198] - 10735;
                        break;

                    case 13:
                        ႥႤႳ().RowCount = 4;
                        ႥႤႳ().RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8f));
                        state = 4;
                        break;

                    case 4:
                        ႥႤႳ().RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 60f));
                        ႥႤႳ().RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
                        state = charTableC[177] - 17723;
                        break;

                    case 77:
                        ႥႤႳ().RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8f));
                        ႥႤႳ().Size = new global::System.Drawing.Size(820, 553);
                        state = 2;
                        break;

                    case 2:
                        ႥႤႳ().TabIndex = 0;
                        ႥႤႷ().ColumnCount = 3;
                        ႥႤႷ().ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8f));
                        state = 36;
                        break;

                    case 36:
                        ႥႤႷ().ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
                        ႥႤႷ().ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8f));
                        state = charTableB[153] - 32587;
                        break;

                    case 64:
                        ႥႤႷ().Controls.Add(ႥႠ(), 1, 1);
                        ႥႤႷ().Controls.Add(ႥႳ(), 1, 2);
                        state = 66;
                        break;

                    case 66:
                        ႥႤႷ().Dock = global::System.Windows.Forms.DockStyle.Fill;
                        ႥႤႷ().Location = new global::System.Drawing.Point(0, 0);
                        state = 92;
                        break;

                    case 92:
                        ႥႤႷ().Name = BackTestresult_Example.Ⴀ(1975285520, 12, 5, 7);
                        ႥႤႷ().RowCount = 4;
                        state = byteTable[281] - 247;
                        break;

                    case 3:
                        ႥႤႷ().RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8f));
                        ႥႤႷ().RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 60f));
                        state = 119;
                        break;

                    case 119:
                        ႥႤႷ().RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
                        ႥႤႷ().RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8f));
                        state = 98;
                        break;

                    case 98:
                        ႥႤႷ().Size = new global::System.Drawing.Size(1237, 659);
                        ႥႤႷ().TabIndex = 0;
                        state = 49;
                        break;

                    case 49:
                    case 114:
                        AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 14f);
                        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
                        AutoScroll = true;
                        state = intTableA[350] - 24134;
                        break;

                    case 73:
                        Controls.Add(ႠႠ());
                        Name = BackTestReport_Summary.ႳႷ(531607912, 4, 8L);
                        state = 72;
                        break;

                    case 72:
                        ((global::System.ComponentModel.ISupportInitialize)ႠႠ()).EndInit();
                        ႠႠ().ResumeLayout(false);
                        ႠႷ().ResumeLayout(false);
                        state = 32;
                        break;

                    case 32:
                        ႼႼ().ResumeLayout(false);
                        ႭႼ().ResumeLayout(false);
                        ႥႤႥ().ResumeLayout(false);
                        state = intTableB[174] - 4865;
                        break;

                    case 46:
                        ႼႷ().ResumeLayout(false);
                        ႠႳ().ResumeLayout(false);
                        ႥႤႳ().ResumeLayout(false);
                        state = 128;
                        break;

                    case 128:
                        ႥႤႷ().ResumeLayout(false);
                        ResumeLayout(false);
                        return;
                }
            }
        }
    }
}
