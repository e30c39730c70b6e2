using System.Windows.Forms;

namespace beeAnalyzer
{
    public partial class BackTestReport_Summary : BackTestReportBase_Signal
    {
        private void InitializeDataBindings()
        {
            Binding binding1 = new Binding(ႳႷ(531608887, 4, 9L), ႳႷႳ(), ႳႷ(531606641, 5, 15L), true, DataSourceUpdateMode.OnValidation, ႳႳ(8, 1568492896, typeof(BackTestReport_AGGREGATE_ChartDotNet_Equity)), ႳႷ(531608573, 1, 1L));
            ႰႰႰ().DataBindings.Add(binding1);
            binding1.Format += new ConvertEventHandler(FormatString);

            Binding binding2 = new Binding(ႳႷ(531608887, 4, 6L), ႳႷႳ(), ႳႳ(1, 1568497904, typeof(beeAnalyzer.My.MyProject)), true, DataSourceUpdateMode.OnValidation, ႳႳ(7, 1568492911, typeof(beeAnalyzer.My.MyProject.ႣႷႤႰ<>)), ႳႷ(531608573, 1, 6L));
            ႰႰႳ().DataBindings.Add(binding2);
            binding2.Format += new ConvertEventHandler(FormatString);

            Binding binding3 = new Binding(ႳႷ(531608891, 8, 7L), ႳႷႳ(), Informative.Ⴈ(7, 1284042301, null), true, DataSourceUpdateMode.OnValidation, ႳႳ(5, 1568492909, typeof(RichiestaSalvataggioSuChiusuraReport_ReturnValues)), ႳႷ(531608574, 2, 14L));
            ႳႼႳ().DataBindings.Add(binding3);
            binding3.Format += new ConvertEventHandler(FormatString);

            Binding binding4 = new Binding(ႳႷ(531608885, 6, 8L), ႳႷႳ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 13, 1061744077), true);
            ႰႰႥ().DataBindings.Add(binding4);
            binding4.Format += new ConvertEventHandler(FormatString);

            Binding binding5 = new Binding(ႳႷ(531608882, 1, 1L), ႳႷႳ(), Informative.Ⴈ(7, 1284042256, null), true);
            ႰႰႤ().DataBindings.Add(binding5);
            binding5.Format += new ConvertEventHandler(FormatString);

            Binding binding6 = new Binding(ႳႷ(531608885, 6, 13L), ႳႷႳ(), ႳႳ(4, 1568497863, typeof(BackTestReport_Monthly.ႣႷႨႳ)), true, DataSourceUpdateMode.OnValidation, ႳႳ(1, 1568492905, typeof(beeAnalyzer.My.Resources.AggregateComparisonColumns)), ႳႷ(531608571, 7, 11L));
            ႰႨႤ().DataBindings.Add(binding6);
            binding6.Format += new ConvertEventHandler(FormatString);

            Binding binding7 = new Binding(ႳႷ(531608883, 0, 9L), ႳႷႳ(), Informative.Ⴈ(4, 1284042333, null), true, DataSourceUpdateMode.OnValidation, ႳႳ(8, 1568492896, typeof(ChartTAG)), ႳႷ(531608569, 5, 6L));
            ႰႨႥ().DataBindings.Add(binding7);
            binding7.Format += new ConvertEventHandler(FormatString);

            Binding binding8 = new Binding(ႳႷ(531608880, 3, 7L), ႳႷႳ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 29, 1061744020), true, DataSourceUpdateMode.OnValidation, ႳႳ(7, 1568492911, typeof(beeAnalyzerUI.ႣႷႤႤ)), ႳႷ(531608572, 0, 3L));
            ႰႨႳ().DataBindings.Add(binding8);
            binding8.Format += new ConvertEventHandler(FormatString);

            Binding binding9 = new Binding(ႳႷ(531608884, 7, 0L), ႳႷႳ(), global::ႷႷ.ႼႠ.Ⴀ(1376384587, 2, typeof(BackTestReport_AGGREGATE_GANTT.v)), true);
            ႰႷႼ().DataBindings.Add(binding9);
            binding9.Format += new ConvertEventHandler(FormatString);

            Binding binding10 = new Binding(ႳႷ(531608891, 8, 7L), ႳႷႳ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(7, null, 6, 1061744033), true, DataSourceUpdateMode.OnValidation, ႳႳ(8, 1568492896, typeof(beeAnalyzer.My.MyComputer)), global::ႷႷ.ႼႠ.Ⴀ(1376382182, 6, typeof(BackTestReport_AGGREGATE_GANTT.TagPerPoints)));
            ႰႳႰ().DataBindings.Add(binding10);
            binding10.Format += new ConvertEventHandler(FormatString);

            Binding binding11 = new Binding(ႳႷ(531608881, 2, 8L), ႳႷႳ(), global::ႷႷ.ႼႠ.Ⴀ(1376384898, 3, typeof(controller.ah)), true, DataSourceUpdateMode.OnValidation, ႳႳ(0, 1568492904, typeof(BackTestReport_ChartDotNet.ႣႷႨႠ)), ႳႷ(531608574, 2, 6L));
            ႰႥႼ().DataBindings.Add(binding11);
            binding11.Format += new ConvertEventHandler(FormatString);

            Binding binding12 = new Binding(ႳႷ(531608881, 2, 1L), ႳႷႳ(), BackTestresult_Example.Ⴀ(1975282084, 6, 4, 4), true, DataSourceUpdateMode.OnValidation, ႳႳ(2, 1568492906, typeof(TagPerStripLine)), ႳႷ(531608570, 6, 13L));
            ႰႳႥ().DataBindings.Add(binding12);
            binding12.Format += new ConvertEventHandler(FormatString);

            Binding binding13 = new Binding(ႳႷ(531608881, 2, 4L), ႳႷႳ(), BackTestReportBase_Aggregate.Ⴓ(null, 286986415, 4), true, DataSourceUpdateMode.OnValidation, ႳႳ(5, 1568492909, typeof(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.TipoDiAzione)), ႳႷ(531608569, 5, 7L));
            ႰႳႳ().DataBindings.Add(binding13);
            binding13.Format += new ConvertEventHandler(FormatString);

            Binding binding14 = new Binding(ႳႷ(531608891, 8, 6L), ႳႷႳ(), ႳႷ(531606607, 8, 3L), true, DataSourceUpdateMode.OnValidation, ႳႳ(2, 1568492906, typeof(RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues)), ႳႷ(531608568, 4, 14L));
            ႰႣႥ().DataBindings.Add(binding14);
            binding14.Format += new ConvertEventHandler(FormatString);

            Binding binding15 = new Binding(ႳႷ(531608880, 3, 15L), ႳႷႳ(), ႳႳ(0, 1568497813, typeof(controller.ႣႷႼႷ)), true, DataSourceUpdateMode.OnValidation, ႳႳ(1, 1568492905, typeof(BackTestReport_AGGREGATE_GANTT.TagPerPoints)), ႳႷ(531608571, 7, 3L));
            ႰႣႳ().DataBindings.Add(binding15);
            binding15.Format += new ConvertEventHandler(FormatString);

            Binding binding16 = new Binding(ႳႷ(531608883, 0, 11L), ႳႷႳ(), Informative.Ⴈ(8, 1284042380, null), true, DataSourceUpdateMode.OnValidation, ႳႳ(7, 1568492911, typeof(BackTestReport_ChartDotNet.TagPerPoints)), ႳႷ(531608572, 0, 6L));
            ႰႣႰ().DataBindings.Add(binding16);
            binding16.Format += new ConvertEventHandler(FormatString);

            Binding binding17 = new Binding(ႳႷ(531608886, 5, 5L), ႳႷႳ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 11, 1061743979), true);
            ႰႰႼ().DataBindings.Add(binding17);
            binding17.Format += new ConvertEventHandler(FormatString);

            Binding binding18 = new Binding(ႳႷ(531608885, 6, 11L), ႳႷႳ(), Informative.Ⴈ(1, 1284042441, null), true, DataSourceUpdateMode.OnValidation, ႳႳ(0, 1568492904, typeof(BackTestReport_AGGREGATE_GANTT.v)), ႳႷ(531608571, 7, 13L));
            ႰႷႤ().DataBindings.Add(binding18);
            binding18.Format += new ConvertEventHandler(FormatString);

            Binding binding19 = new Binding(ႳႷ(531608891, 8, 11L), ႳႷႳ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 0, 1061743930), true, DataSourceUpdateMode.OnValidation, ႳႳ(1, 1568492905, typeof(controller.ႣႷႼႷ)), ႳႷ(531608568, 4, 8L));
            ႰႷႥ().DataBindings.Add(binding19);
            binding19.Format += new ConvertEventHandler(FormatString);

            Binding binding20 = new Binding(ႳႷ(531608884, 7, 4L), ႳႷႳ(), global::ႷႷ.ႼႠ.Ⴀ(1376384820, 1, typeof(MyNRichTextLabel.MyCreateChartRequestedClick)), true, DataSourceUpdateMode.OnValidation, ႳႳ(4, 1568492908, typeof(TagPerRibbonBar)), ႳႷ(531608575, 3, 0L));
            ႰႷႳ().DataBindings.Add(binding20);
            binding20.Format += new ConvertEventHandler(FormatString);

            Binding binding21 = new Binding(ႳႷ(531608887, 4, 15L), ႳႷႳ(), BackTestresult_Example.Ⴀ(1975282056, 26, 6, 15), true);
            ႰႷႰ().DataBindings.Add(binding21);
            binding21.Format += new ConvertEventHandler(FormatString);

            Binding binding22 = new Binding(ႳႷ(531608891, 8, 15L), ႳႷႳ(), global::ႷႷ.ႼႠ.Ⴀ(1376384769, 2, typeof(controller.ႣႷႼႷ)), true, DataSourceUpdateMode.OnValidation, ႳႳ(1, 1568492905, typeof(beeAnalyzer.My.MyComputer)), global::ႷႷ.ႼႠ.Ⴀ(1376382183, 7, typeof(ChartType)));
            ႰႥႥ().DataBindings.Add(binding22);
            binding22.Format += new ConvertEventHandler(FormatString);

            Binding binding23 = new Binding(ႳႷ(531608881, 2, 15L), ႳႷႳ(), BackTestresult_Example.Ⴀ(1975282115, 0, 3, 4), true, DataSourceUpdateMode.OnValidation, ႳႳ(6, 1568492910, typeof(TagPerChartAnnotation)), BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 1, 1061743815));
            ႰႨႼ().DataBindings.Add(binding23);
            binding23.Format += new ConvertEventHandler(FormatString);

            Binding binding24 = new Binding(ႳႷ(531608887, 4, 1L), ႳႷႳ(), BackTestReportBase_Aggregate.Ⴓ(null, 286986495, 2), true, DataSourceUpdateMode.OnValidation, ႳႳ(0, 1568492904, typeof(MyNRichTextLabel.MyMouseClick)), ႳႷ(531608573, 1, 7L));
            ႰႥႰ().DataBindings.Add(binding24);
            binding24.Format += new ConvertEventHandler(FormatString);
        }
    }
}
