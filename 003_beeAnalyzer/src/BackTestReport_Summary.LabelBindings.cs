/*
 * Wires the summary labels to data: BindSummaryLabels creates one Binding per label and passes
 * each to AddFormattedBinding, which attaches it to the control and routes its display value
 * through FormatString. All binding arguments come from helper calls at runtime, so property
 * names, data members and formats can only be checked by running the form. Call BindSummaryLabels
 * once per control set, because a second call would try to bind the same properties again.
 */
using System.Windows.Forms;
namespace beeAnalyzer
{
    public partial class BackTestReport_Summary : global::beeAnalyzer.BackTestReportBase_Signal
    {
        /// <summary>
        /// Binds 24 controls, each returned by its own accessor method, in a fixed sequence; if Add
        /// throws for any control, the rest are left unbound.
        /// </summary>
        private void BindSummaryLabels()
        {
            // The Binding arguments are, in order: the control property, the data source from
            // ႳႷႳ(), the data member, true to enable formatting, OnValidation to write edits back
            // only when the control validates, the value shown for null or DBNull, and the format
            // string.
            AddFormattedBinding(ႣႥႤ(), new Binding(ႳႷ(531608882, 1, 8L), ႳႷႳ(), Informative.Ⴈ(1, 1284040988, null), true, DataSourceUpdateMode.OnValidation, ႳႳ(3, 1568492907, typeof(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari)), ႳႷ(531608570, 6, 0L)));
            AddFormattedBinding(ႣႥႼ(), new Binding(ႳႷ(531608891, 8, 0L), ႳႷႳ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 2, 1061743857), true, DataSourceUpdateMode.OnValidation, ႳႳ(6, 1568492910, typeof(StrategyPerformanceReport)), ႳႷ(531608573, 1, 0L)));
            AddFormattedBinding(ႳႼႥ(), new Binding(ႳႷ(531608884, 7, 11L), ႳႷႳ(), global::ႷႷ.ႼႠ.Ⴀ(1376384863, 3, typeof(BackTestReport_ChartDotNet.ႣႷႨႤ)), true, DataSourceUpdateMode.OnValidation, ႳႳ(2, 1568492906, typeof(BackTestReport_AGGREGATE_SingleNewMeasure.aa)), ႳႷ(531608573, 1, 3L)));
            AddFormattedBinding(ႣႷႰ(), new Binding(ႳႷ(531608887, 4, 4L), ႳႷႳ(), BackTestresult_Example.Ⴀ(1975277107, 13, 4, 6), true));
            AddFormattedBinding(ႣႨႤ(), new Binding(ႳႷ(531608886, 5, 8L), ႳႷႳ(), global::ႷႷ.ႼႠ.Ⴀ(1376372902, 8, typeof(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari)), true));
            AddFormattedBinding(ႣႣႥ(), new Binding(ႳႷ(531608884, 7, 12L), ႳႷႳ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 19, 1061743760), true, DataSourceUpdateMode.OnValidation, ႳႳ(7, 1568492911, typeof(BackTestReport_Daily)), ႳႷ(531608568, 4, 8L)));
            AddFormattedBinding(ႣႣႳ(), new Binding(ႳႷ(531608891, 8, 7L), ႳႷႳ(), global::ႷႷ.ႼႠ.Ⴀ(1376372977, 8, typeof(MyNTreeNode)), true, DataSourceUpdateMode.OnValidation, ႳႳ(5, 1568492909, typeof(SingletonImagesManager)), ႳႷ(531608573, 1, 14L)));
            AddFormattedBinding(ႣႰႥ(), new Binding(ႳႷ(531608887, 4, 3L), ႳႷႳ(), BackTestresult_Example.Ⴀ(1975277167, 20, 4, 10), true, DataSourceUpdateMode.OnValidation, ႳႳ(7, 1568492911, typeof(BackTestReport_AGGREGATE_SingleNewMeasure)), ႳႷ(531608564, 8, 5L)));
            AddFormattedBinding(ႰႼႥ(), new Binding(ႳႷ(531608885, 6, 0L), ႳႷႳ(), BackTestReportBase_Aggregate.Ⴓ(null, 286986289, 2), true));
            AddFormattedBinding(ႰႭႤ(), new Binding(ႳႷ(531608881, 2, 10L), ႳႷႳ(), BackTestresult_Example.Ⴀ(1975277216, 15, 3, 15), true, DataSourceUpdateMode.OnValidation, ႳႳ(3, 1568492907, typeof(controller.ah)), global::ႷႷ.ႼႠ.Ⴀ(1376382181, 5, typeof(IDialogManager))));
            AddFormattedBinding(ႰႭႳ(), new Binding(ႳႷ(531608880, 3, 0L), ႳႷႳ(), BackTestReportBase_Aggregate.Ⴓ(null, 286986312, 2), true, DataSourceUpdateMode.OnValidation, ႳႳ(7, 1568492911, typeof(beeAnalyzer.My.Resources.Icon_Resource)), ႳႷ(531608575, 3, 5L)));
            AddFormattedBinding(ႰႼႼ(), new Binding(ႳႷ(531608882, 1, 13L), ႳႷႳ(), ႳႷ(531600376, 7, 14L), true, DataSourceUpdateMode.OnValidation, ႳႳ(2, 1568492906, typeof(BackTestReport_Monthly.n)), ႳႷ(531608564, 8, 6L)));
            AddFormattedBinding(ႰႼႤ(), new Binding(ႳႷ(531608891, 8, 4L), ႳႷႳ(), ႳႳ(0, 1568497761, typeof(beeAnalyzer.My.Resources.Images)), true, DataSourceUpdateMode.OnValidation, ႳႳ(0, 1568492904, typeof(ChartDataTableHelper)), ႳႷ(531608574, 2, 1L)));
            AddFormattedBinding(ႣႳႥ(), new Binding(ႳႷ(531608880, 3, 4L), ႳႷႳ(), Informative.Ⴈ(2, 1284041047, null), true, DataSourceUpdateMode.OnValidation, ႳႳ(2, 1568492906, typeof(ႷႷ.ႼႷ)), ႳႷ(531608568, 4, 7L)));
            AddFormattedBinding(ႣႳႳ(), new Binding(ႳႷ(531608881, 2, 7L), ႳႷႳ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 17, 1061743707), true, DataSourceUpdateMode.OnValidation, ႳႳ(1, 1568492905, typeof(MyNTreeNode_RootAggregate)), ႳႷ(531608574, 2, 12L)));
            AddFormattedBinding(ႣႣႼ(), new Binding(ႳႷ(531608886, 5, 6L), ႳႷႳ(), global::ႷႷ.ႼႠ.Ⴀ(1376372787, 3, typeof(BackTestReport_ChartDotNet_SingleNewMeasure.TagPerPoints)), true, DataSourceUpdateMode.OnValidation, ႳႳ(4, 1568492908, typeof(controller.ႣႷႼႰ)), ႳႷ(531608573, 1, 14L)));
            AddFormattedBinding(ႣႣႤ(), new Binding(ႳႷ(531608884, 7, 11L), ႳႷႳ(), BackTestresult_Example.Ⴀ(1975277215, 15, 8, 10), true));
            AddFormattedBinding(ႣႰႤ(), new Binding(ႳႷ(531608881, 2, 13L), ႳႷႳ(), global::ႷႷ.ႼႠ.Ⴀ(1376372744, 5, typeof(BackTestReport_ChartDotNet.s)), true, DataSourceUpdateMode.OnValidation, ႳႳ(1, 1568492905, typeof(ႷႷ.ႠႷႷ)), ႳႷ(531608571, 7, 10L)));
            AddFormattedBinding(ႣႠႼ(), new Binding(ႳႷ(531608884, 7, 1L), ႳႷႳ(), BackTestresult_Example.Ⴀ(1975277262, 23, 2, 5), true, DataSourceUpdateMode.OnValidation, ႳႳ(5, 1568492909, typeof(BackTestReport_Settings)), ႳႷ(531608571, 7, 14L)));
            AddFormattedBinding(ႣႠႰ(), new Binding(ႳႷ(531608885, 6, 4L), ႳႷႳ(), BackTestReportBase_Aggregate.Ⴓ(null, 286987141, 6), true, DataSourceUpdateMode.OnValidation, ႳႳ(4, 1568492908, typeof(BackTestReport_Monthly.n)), ႳႷ(531608569, 5, 9L)));
            AddFormattedBinding(ႰႼႰ(), new Binding(ႳႷ(531608883, 0, 12L), ႳႷႳ(), ႳႷ(531600333, 1, 4L), true));
            AddFormattedBinding(ႰႤႼ(), new Binding(ႳႷ(531608880, 3, 7L), ႳႷႳ(), BackTestReportBase_Aggregate.Ⴓ(null, 286987221, 5), true, DataSourceUpdateMode.OnValidation, ႳႳ(1, 1568492905, typeof(ႷႷ.ႠႷႳ)), global::ႷႷ.ႼႠ.Ⴀ(1376382183, 7, typeof(ႷႷ.ႼႥ))));
            AddFormattedBinding(ႰႤႳ(), new Binding(ႳႷ(531608886, 5, 13L), ႳႷႳ(), ႳႷ(531600153, 0, 15L), true, DataSourceUpdateMode.OnValidation, ႳႳ(1, 1568492905, typeof(BackTestReport_Daily)), BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 23, 1061743811)));
            AddFormattedBinding(ႰႤႥ(), new Binding(ႳႷ(531608881, 2, 3L), ႳႷႳ(), ႳႳ(8, 1568497712, typeof(MyChart)), true, DataSourceUpdateMode.OnValidation, ႳႳ(2, 1568492906, typeof(BackTestReport_AGGREGATE_GANTT.TagPerInterval)), ႳႷ(531608572, 0, 13L)));
        }

        /// <summary>
        /// Every binding in BindSummaryLabels passes through here, so all 24 share the one
        /// FormatString handler for converting data to display text.
        /// </summary>
        private void AddFormattedBinding(Control control, Binding binding)
        {
            // ControlBindingsCollection.Add throws ArgumentException if the control already has a
            // binding on the same property, so each control and property pair may be bound only
            // once.
            control.DataBindings.Add(binding);
            // The handler is attached after Add, so a value pushed during Add itself, which can
            // happen when the control already has a binding context, is not passed through
            // FormatString. Later pushes do go through it. Subscribing before Add would cover that
            // first value as well.
            binding.Format += new ConvertEventHandler(FormatString);
        }
    }
}
