/*
 * Turns one Trade into either a single number or a TagPerPoints whose text is a concatenated
 * string, for the ChartDotNet back-test report. Every number produced here, including the drawdown
 * shown in the texts, goes through ႷႷ.ႼႥ.Round with the instance field numdig, so all of these
 * values share one precision setting. Some number methods also apply Math.Abs after rounding and
 * so never return a negative. The text builders join fixed pieces with the trade's number, its
 * dates and one or two of its values in a set order. Beyond the Trade argument, the methods read
 * only the fields numdig and controller.
 */
using fenviLin.TradingObjects;
using System;
using System.Runtime.CompilerServices;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        [SpecialName]
        private TagPerPoints gj(Trade _pol)
        {
            // The value comes from BackTestReport_Analysis.ႣႼ and goes through ႷႷ.ႼႥ.Round with
            // numdig before it is formatted. It is held in a local because controller.Graphs.Ⴃ
            // takes it by ref, and C# cannot pass a method's return value by ref.
            double value = global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<Trade>(_pol, 'Ý', 242), numdig);
            // Stored in a local for the same reason: BackTestReport_AGGREGATE_Daily.ႰႷ takes the
            // date by ref.
            DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 367, 360);
            // Eight pieces in fixed order: text, value, text, trade number, text, start date,
            // text, end date. The start date is formatted through ႰႷ, while EndDate uses
            // DateTime.ToString with a format string. string.Concat treats any null element as
            // empty, so a null piece shortens the text instead of throwing.
            return new TagPerPoints(string.Concat(new string[8]
            {
                Informative.Ⴈ(0, 1284040394, null),
                controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608575, 3, 5L), 768, '̛'),
                global::ႷႷ.ႼႠ.Ⴀ(1376374174, 4, typeof(Informative)),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 115, 57).ToString(),
                Informative.Ⴈ(0, 1284041288, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276935, 28, 5, 3), 842, 770),
                BackTestReport_Summary.ႳႷ(531601371, 3, 13L),
                _pol.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276934, 6, 4, 14))
            }));
        }

        /// <summary>
        /// Returns only the rounded number, with no text. It uses the same ႣႼ source as gj, with
        /// different arguments.
        /// </summary>
        [SpecialName]
        private double gk(Trade _trade)
        {
            return global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<Trade>(_trade, '®', 129), numdig);
        }

        [SpecialName]
        private double gl(Trade _pol)
        {
            // Takes its number from BackTestReport_Trades.TagPerCell.ႠႣ rather than ႣႼ. It has the
            // same rounding and no Math.Abs, so the sign is kept.
            return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 195, 215), numdig);
        }

        [SpecialName]
        private TagPerPoints gm(Trade _pol)
        {
            // Unlike gj, this builder shows a second date from BackTestReport_Annual.GetEndDate
            // instead of the trade's EndDate property.
            DateTime firstDate = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 814, 809);
            DateTime secondDate = BackTestReport_Annual.GetEndDate<Trade>(_pol, 23, 86);
            // Rounded here, before formatting, so the text uses the same numdig precision as the
            // number methods.
            double value = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 698, 686), numdig);
            // Ten pieces in fixed order: text, trade number, text, start date, text, second date,
            // text, value, text, drawdown. DrawDown is rounded with numdig, then formatted by
            // double.ToString with a format string.
            return new TagPerPoints(string.Concat(new string[10]
            {
                Informative.Ⴈ(7, 1284038975, null),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 574, 628).ToString(),
                Informative.Ⴈ(0, 1284041288, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref firstDate, BackTestresult_Example.Ⴀ(1975276934, 9, 4, 11), 132, 204),
                BackTestReport_Summary.ႳႷ(531601368, 0, 11L),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref secondDate, BackTestresult_Example.Ⴀ(1975276935, 3, 5, 4), 816, 888),
                Informative.Ⴈ(6, 1284038957, null),
                controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608570, 6, 10L), 951, 'ά'),
                BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 26, 1061741830),
                global::ႷႷ.ႼႥ.Round(_pol.DrawDown, numdig).ToString(BackTestReport_Summary.ႳႷ(531608569, 5, 6L))
            }));
        }

        /// <summary>
        /// Same shape as gk: ႣႼ through Round with numdig, keeping the sign.
        /// </summary>
        [SpecialName]
        private double gn(Trade _trade)
        {
            return global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<Trade>(_trade, 'ω', 998), numdig);
        }

        /// <summary>
        /// Same shape as gl: ႠႣ through Round with numdig, keeping the sign.
        /// </summary>
        [SpecialName]
        private double go(Trade _trade)
        {
            return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_trade, 987, 975), numdig);
        }

        [SpecialName]
        private TagPerPoints gp(Trade _pol)
        {
            // Both dates are locals so that ႰႷ can take each of them by ref.
            DateTime firstDate = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 218, 221);
            DateTime secondDate = BackTestReport_Annual.GetEndDate<Trade>(_pol, 217, 152);
            double value = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 805, 817), numdig);
            // Same ten-piece layout as gm: trade number, start date, second date, value, then
            // drawdown, each after its text piece. Only the arguments to the helpers differ.
            return new TagPerPoints(string.Concat(new string[10]
            {
                Informative.Ⴈ(5, 1284038973, null),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 831, 885).ToString(),
                Informative.Ⴈ(5, 1284041293, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref firstDate, BackTestresult_Example.Ⴀ(1975276938, 22, 8, 11), 226, 170),
                BackTestReport_Summary.ႳႷ(531601375, 7, 15L),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref secondDate, BackTestresult_Example.Ⴀ(1975276935, 25, 5, 10), 366, 294),
                Informative.Ⴈ(6, 1284038957, null),
                controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608575, 3, 11L), 467, 'ǈ'),
                BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 7, 1061741839),
                global::ႷႷ.ႼႥ.Round(_pol.DrawDown, numdig).ToString(BackTestReport_Summary.ႳႷ(531608574, 2, 0L))
            }));
        }

        /// <summary>
        /// Returns one rounded ႣႼ value, with no text and no Math.Abs.
        /// </summary>
        [SpecialName]
        private double gq(Trade _pol)
        {
            return global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<Trade>(_pol, '˰', 735), numdig);
        }

        /// <summary>
        /// Returns one rounded ႠႣ value with its sign kept.
        /// </summary>
        [SpecialName]
        private double gr(Trade _pol)
        {
            return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 916, 896), numdig);
        }

        [SpecialName]
        private TagPerPoints gs(Trade _pol)
        {
            // Start date and second date are taken from two different helpers and formatted
            // separately, as in gm and gp.
            DateTime firstDate = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 1016, 1023);
            DateTime secondDate = BackTestReport_Annual.GetEndDate<Trade>(_pol, 621, 556);
            double value = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 445, 425), numdig);
            // Same ten-piece layout as gm and gp. The last piece is the trade's own DrawDown
            // property, not a helper result.
            return new TagPerPoints(string.Concat(new string[10]
            {
                Informative.Ⴈ(4, 1284038972, null),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 855, 797).ToString(),
                Informative.Ⴈ(0, 1284041288, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref firstDate, BackTestresult_Example.Ⴀ(1975276928, 27, 2, 6), 297, 353),
                BackTestReport_Summary.ႳႷ(531601375, 7, 9L),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref secondDate, BackTestresult_Example.Ⴀ(1975276934, 9, 4, 1), 718, 646),
                Informative.Ⴈ(7, 1284038956, null),
                controller.Graphs.Ⴃ<string>(ref value, BackTestReport_Summary.ႳႷ(531608569, 5, 6L), 713, '˒'),
                BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 2, 1061741827),
                global::ႷႷ.ႼႥ.Round(_pol.DrawDown, numdig).ToString(BackTestReport_Summary.ႳႷ(531608568, 4, 15L))
            }));
        }

        /// <summary>
        /// Math.Abs is applied after rounding, so the result is never negative. For example, a
        /// rounded value of -3.46 is returned as 3.46.
        /// </summary>
        [SpecialName]
        private double gt(Trade _trade)
        {
            return Math.Abs(global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_trade, 207, 219), numdig));
        }

        /// <summary>
        /// Starts with its values instead of the trade number. Two values from different sources
        /// come first, then the trade number, start date and end date.
        /// </summary>
        [SpecialName]
        private TagPerPoints gu(Trade _pol)
        {
            // The first value comes from ႠႣ and the second from ႣႼ. Both go through the same Round
            // with numdig. Neither gets Math.Abs, even though the nearby number methods do.
            double firstValue = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 759, 739), numdig);
            double secondValue = global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<Trade>(_pol, 'Ĵ', 283), numdig);
            DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 38, 33);
            // Ten pieces in fixed order: text, first value, text, second value, text, trade
            // number, text, start date, text, end date. EndDate is formatted directly with
            // ToString, as in gj.
            return new TagPerPoints(string.Concat(new string[10]
            {
                global::ႷႷ.ႼႠ.Ⴀ(1376374336, 2, typeof(Tools.ag)),
                controller.Graphs.Ⴃ<string>(ref firstValue, BackTestReport_Summary.ႳႷ(531608573, 1, 3L), 643, 'ʘ'),
                BackTestresult_Example.Ⴀ(1975275821, 7, 1, 7),
                controller.Graphs.Ⴃ<string>(ref secondValue, BackTestReport_Summary.ႳႷ(531608570, 6, 14L), 695, 'ʬ'),
                global::ႷႷ.ႼႠ.Ⴀ(1376374169, 3, typeof(My.MyProject.ႣႷႤႷ)),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 680, 738).ToString(),
                Informative.Ⴈ(1, 1284041289, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276929, 10, 3, 7), 97, 41),
                BackTestReport_Summary.ႳႷ(531601372, 4, 9L),
                _pol.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276935, 25, 5, 6))
            }));
        }

        /// <summary>
        /// Non-negative result: rounded first, then Math.Abs, so a rounded -0.5 gives 0.5.
        /// </summary>
        [SpecialName]
        private double gv(Trade _pol)
        {
            return Math.Abs(global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 919, 899), numdig));
        }

        /// <summary>
        /// Same structure as gu: two rounded values, then trade number and dates.
        /// </summary>
        [SpecialName]
        private TagPerPoints gw(Trade _pol)
        {
            // Both values are rounded before formatting, and each is passed by ref to
            // controller.Graphs.Ⴃ with its own format string.
            double firstValue = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 573, 553), numdig);
            double secondValue = global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<Trade>(_pol, '\u007F', 80), numdig);
            DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 2, 5);
            // Same ten-piece order as gu. Only the helper arguments and format strings differ.
            return new TagPerPoints(string.Concat(new string[10]
            {
                global::ႷႷ.ႼႠ.Ⴀ(1376374342, 4, typeof(MyGridPanel)),
                controller.Graphs.Ⴃ<string>(ref firstValue, BackTestReport_Summary.ႳႷ(531608571, 7, 6L), 999, 'ϼ'),
                BackTestresult_Example.Ⴀ(1975275821, 12, 1, 11),
                controller.Graphs.Ⴃ<string>(ref secondValue, BackTestReport_Summary.ႳႷ(531608573, 1, 15L), 96, '{'),
                global::ႷႷ.ႼႠ.Ⴀ(1376374169, 3, typeof(MyNRichTextLabel.MyMouseClick)),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 363, 289).ToString(),
                Informative.Ⴈ(5, 1284041293, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276933, 23, 7, 10), 125, 53),
                BackTestReport_Summary.ႳႷ(531601371, 3, 1L),
                _pol.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276933, 11, 7, 12))
            }));
        }

        /// <summary>
        /// Rounded, then made non-negative with Math.Abs.
        /// </summary>
        [SpecialName]
        private double gx(Trade _trade)
        {
            return Math.Abs(global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_trade, 239, 251), numdig));
        }

        /// <summary>
        /// Rounded ႠႣ value with its sign kept, no Math.Abs.
        /// </summary>
        [SpecialName]
        private double gy(Trade _trade)
        {
            return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_trade, 215, 195), numdig);
        }

        /// <summary>
        /// Third builder in the gu layout: two values, trade number, start date and end date.
        /// </summary>
        [SpecialName]
        private TagPerPoints gz(Trade _pol)
        {
            // First value from ႠႣ, second from ႣႼ. Both are rounded with numdig.
            double firstValue = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 591, 603), numdig);
            double secondValue = global::ႷႷ.ႼႥ.Round(BackTestReport_Analysis.ႣႼ<Trade>(_pol, 'Ⱥ', 533), numdig);
            DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 439, 432);
            // Ten pieces in the gu order. The first and fifth pieces come from ႷႷ.ႼႠ.Ⴀ, each given
            // a type argument.
            return new TagPerPoints(string.Concat(new string[10]
            {
                global::ႷႷ.ႼႠ.Ⴀ(1376374340, 6, typeof(MyNTreeNode_RootSignal)),
                controller.Graphs.Ⴃ<string>(ref firstValue, BackTestReport_Summary.ႳႷ(531608568, 4, 6L), 26, '\u0001'),
                BackTestresult_Example.Ⴀ(1975275817, 12, 5, 13),
                controller.Graphs.Ⴃ<string>(ref secondValue, BackTestReport_Summary.ႳႷ(531608570, 6, 6L), 212, 'Ï'),
                global::ႷႷ.ႼႠ.Ⴀ(1376374170, 0, typeof(ChartDataTableHelper)),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 998, 940).ToString(),
                Informative.Ⴈ(7, 1284041295, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276928, 3, 2, 6), 283, 339),
                BackTestReport_Summary.ႳႷ(531601368, 0, 0L),
                _pol.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276933, 1, 7, 12))
            }));
        }

        /// <summary>
        /// Rounded, then Math.Abs, so only magnitudes come back.
        /// </summary>
        [SpecialName]
        private double ha(Trade _trade)
        {
            return Math.Abs(global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_trade, 328, 348), numdig));
        }

        /// <summary>
        /// The layout matches gu, but the second value comes from a different helper.
        /// </summary>
        [SpecialName]
        private TagPerPoints hb(Trade _pol)
        {
            double firstValue = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 474, 462), numdig);
            // The second value here comes from TagPerLegendAggregateChart.Ⴓ, not ႣႼ. It is still
            // rounded with numdig.
            double secondValue = global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(_pol, 182, 'Â'), numdig);
            DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 168, 175);
            // Ten pieces in fixed order: text, first value, text, second value, text, trade
            // number, text, start date, text, end date.
            return new TagPerPoints(string.Concat(new string[10]
            {
                global::ႷႷ.ႼႠ.Ⴀ(1376374342, 4, typeof(MostraRichiestaSalvataggioSuReportAperto_ReturnValues)),
                controller.Graphs.Ⴃ<string>(ref firstValue, BackTestReport_Summary.ႳႷ(531608570, 6, 8L), 1023, 'Ϥ'),
                BackTestresult_Example.Ⴀ(1975275778, 13, 1, 3),
                controller.Graphs.Ⴃ<string>(ref secondValue, BackTestReport_Summary.ႳႷ(531608570, 6, 10L), 889, '͢'),
                global::ႷႷ.ႼႠ.Ⴀ(1376374170, 0, typeof(BackTestReportBase)),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 77, 7).ToString(),
                Informative.Ⴈ(7, 1284041295, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276928, 0, 2, 11), 838, 782),
                BackTestReport_Summary.ႳႷ(531601371, 3, 11L),
                _pol.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276929, 26, 3, 12))
            }));
        }

        /// <summary>
        /// Rounded, then Math.Abs, so a rounded -12.5 gives 12.5.
        /// </summary>
        [SpecialName]
        private double hc(Trade _pol)
        {
            return Math.Abs(global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 324, 336), numdig));
        }

        /// <summary>
        /// Same sources as hb: ႠႣ for the first value and TagPerLegendAggregateChart.Ⴓ for the
        /// second.
        /// </summary>
        [SpecialName]
        private TagPerPoints hd(Trade _pol)
        {
            // Both values are rounded here, so the text and the number methods share numdig
            // precision.
            double firstValue = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 680, 700), numdig);
            double secondValue = global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(_pol, 276, 'Š'), numdig);
            DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 147, 148);
            // The order is the same as hb. Changing it changes the text that TagPerPoints
            // receives, since the pieces are joined with no separator beyond the text pieces
            // themselves.
            return new TagPerPoints(string.Concat(new string[10]
            {
                global::ႷႷ.ႼႠ.Ⴀ(1376374342, 4, typeof(global::ႷႷ.ႼႰ)),
                controller.Graphs.Ⴃ<string>(ref firstValue, BackTestReport_Summary.ႳႷ(531608570, 6, 14L), 985, 'ς'),
                BackTestresult_Example.Ⴀ(1975275782, 12, 5, 5),
                controller.Graphs.Ⴃ<string>(ref secondValue, BackTestReport_Summary.ႳႷ(531608570, 6, 5L), 654, 'ʕ'),
                global::ႷႷ.ႼႠ.Ⴀ(1376374175, 5, typeof(MostraRichiestaSalvataggioSuReportAperto_ReturnValues)),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 357, 303).ToString(),
                Informative.Ⴈ(2, 1284041290, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276932, 18, 6, 4), 252, 180),
                BackTestReport_Summary.ႳႷ(531601371, 3, 6L),
                _pol.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276938, 7, 8, 2))
            }));
        }

        /// <summary>
        /// Rounded, then Math.Abs, so the result is zero or positive.
        /// </summary>
        [SpecialName]
        private double he(Trade _trade)
        {
            return Math.Abs(global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_trade, 128, 148), numdig));
        }

        /// <summary>
        /// Rounded ႠႣ value with its sign kept, like gy and go.
        /// </summary>
        [SpecialName]
        private double hf(Trade _pol)
        {
            return global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 321, 341), numdig);
        }

        /// <summary>
        /// Last builder in the hb layout: ႠႣ and TagPerLegendAggregateChart.Ⴓ values, then trade
        /// number and dates.
        /// </summary>
        [SpecialName]
        private TagPerPoints hg(Trade _pol)
        {
            // Both values go through Round with numdig, the same precision every other method here
            // uses.
            double firstValue = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<Trade>(_pol, 745, 765), numdig);
            double secondValue = global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<Trade>(_pol, 328, 'ļ'), numdig);
            DateTime date = global::ႷႷ.ႼႷ.GetStartDate<Trade>(_pol, 795, 796);
            // Ten pieces in fixed order. The start date goes through ႰႷ by ref, while EndDate is
            // formatted directly with ToString and a format string.
            return new TagPerPoints(string.Concat(new string[10]
            {
                global::ႷႷ.ႼႠ.Ⴀ(1376374339, 1, typeof(GraphDimensions)),
                controller.Graphs.Ⴃ<string>(ref firstValue, BackTestReport_Summary.ႳႷ(531608572, 0, 5L), 819, '̨'),
                BackTestresult_Example.Ⴀ(1975275781, 0, 6, 8),
                controller.Graphs.Ⴃ<string>(ref secondValue, BackTestReport_Summary.ႳႷ(531608574, 2, 6L), 622, 'ɵ'),
                global::ႷႷ.ႼႠ.Ⴀ(1376374170, 0, typeof(Informative)),
                global::ႷႷ.ႼႠ.GetTradeNum<Trade>(_pol, 569, 627).ToString(),
                Informative.Ⴈ(5, 1284041293, null),
                BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref date, BackTestresult_Example.Ⴀ(1975276938, 8, 8, 3), 907, 963),
                BackTestReport_Summary.ႳႷ(531601373, 5, 10L),
                _pol.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276933, 31, 7, 12))
            }));
        }
    }
}
