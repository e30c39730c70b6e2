/*
 * Gives the chart back-test report small typed helpers and a builder that turns a trade into
 * chart-point values and a tooltip tag. ControlAccessors holds static wrappers that read or set
 * one member of a chart axis, ribbon, dock bar, trade or date. Each wrapper acts only when the XOR
 * of two of its integer or char arguments equals a fixed number, and otherwise does nothing or
 * returns a fallback. TradePointsBuilder carries a BaseCapital that divides every percent and tag
 * result, so it must be set before those methods run. Its three numbered method sets share one
 * layout and differ only in the arguments passed to helpers.
 */
using System;
using System.IO.Compression;
using System.Windows.Forms;
using fenviLin;
using TradingObjects = fenviLin.TradingObjects;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        internal sealed partial class ControlAccessors
        {
            /// <summary>
            /// Sets the axis title from a reference-typed argument that must hold a string at run
            /// time.
            /// </summary>
            internal static void SetAxisTitle<T0, T1>(T0 a, T1 b, int c, char e)
                where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
                where T1 : class
            {
                // The assignment happens only when e XOR c equals 110, for example c = 100 and e =
                // 10 (100 ^ 10 = 110); any other pair leaves the title unchanged and raises no
                // error.
                if ((e ^ c) - 110 == 0)
                {
                    // The double cast passes null through, but throws InvalidCastException if b
                    // holds a non-string object.
                    a.Title = (string)(object)b;
                }
            }

            internal static void SetCaptionVisible<T0>(T0 a, bool b, short c, char e)
                where T0 : RibbonControl
            {
                // The caption flag changes only when e XOR c equals 107; a mismatch is silently
                // ignored.
                if ((e ^ c) - 107 == 0)
                {
                    a.CaptionVisible = b;
                }
            }

            internal static double GetTradeValue<T0>(T0 a, int b, int c)
                where T0 : TradingObjects.Trade
            {
                // The XOR result picks the field: 49 gives CumProfit and 50 gives TotalCommission,
                // for example b = 0 and c = 50 gives 50 - 49 = 1, which selects TotalCommission.
                switch ((c ^ b) - 49)
                {
                    case 0:
                        return a.CumProfit;
                    case 1:
                        return a.TotalCommission;
                    default:
                        // Any other key returns this fixed constant rather than a value read from
                        // the trade.
                        return 0.19068158332210092;
                }
            }

            /// <summary>
            /// The date is taken by reference but never written, since DateTime.AddSeconds returns
            /// a new value and leaves the caller's date as it was.
            /// </summary>
            internal static DateTime AddSeconds(ref DateTime a, double b, short c, int e)
            {
                if ((c ^ e) - 64 == 0)
                {
                    return a.AddSeconds(b);
                }
                // A mismatched key yields default(DateTime), which is DateTime.MinValue.
                return default(DateTime);
            }

            internal static eDockSide GetDockSide<T0>(T0 a, char b, int c)
                where T0 : Bar
            {
                if ((c ^ b) - 8 == 0)
                {
                    return a.DockSide;
                }
                // A mismatched key reports None instead of the bar's real dock side.
                return eDockSide.None;
            }
        }

        internal sealed partial class TradePointsBuilder
        {
            /// <summary>
            /// Divisor for every percent computed below; if it is zero, double division gives
            /// infinity, or NaN when the numerator is also zero, instead of throwing.
            /// </summary>
            public double BaseCapital;

            /// <summary>
            /// A null source leaves BaseCapital at its default of 0.
            /// </summary>
            public TradePointsBuilder(TradePointsBuilder a)
            {
                if (a != null)
                {
                    BaseCapital = a.BaseCapital;
                }
            }

            /// <summary>
            /// The runtime runs this once, before the first use of the type.
            /// </summary>
            static TradePointsBuilder()
            {
                BackTestReport_Annual.Ⴀ();
            }

            internal double PrimaryPercent1(TradingObjects.Trade a)
            {
                // Divides the trade value read through TagPerCell by BaseCapital and scales it by
                // 100 before passing it to ႭႤ; the result is then handed to Round with 4.
                return global::ႷႷ.ႼႥ.Round(BackTestReport_Monthly.ႭႤ(BackTestReport_Trades.TagPerCell.ႠႣ<TradingObjects.Trade>(a, 1, 21) / BaseCapital * 100d, 'ɺ', 'Ȝ'), 4);
            }

            internal double SecondaryPercent1(TradingObjects.Trade a)
            {
                // Unlike PrimaryPercent1, only the ratio to BaseCapital goes through ႭႤ, and the
                // scaling by 100 happens afterwards.
                return global::ႷႷ.ႼႥ.Round(BackTestReport_Monthly.ႭႤ(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<TradingObjects.Trade>(a, 101, '\u0011') / BaseCapital, 'ƛ', 'ǽ') * 100d, 4);
            }

            /// <summary>
            /// Builds the point tag as one string of five label-value pairs: primary percent,
            /// secondary percent, trade number, entry date and exit date.
            /// </summary>
            internal BackTestReport_ChartDotNet.TagPerPoints PointTag1(TradingObjects.Trade a)
            {
                string primaryLabel = Informative.Ⴈ(2, 1284039822, null);
                // Computed directly from the trade and BaseCapital, without the ႭႤ step that
                // PrimaryPercent1 applies, so the two results need not match.
                double primary = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<TradingObjects.Trade>(a, 611, 631) / BaseCapital * 100d, 4);
                string primaryText = controller.Graphs.Ⴃ<string>(ref primary, BackTestReport_Summary.ႳႷ(531608570, 6, 10L), 907, 'ΐ');
                string secondaryLabel = BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 12, 1061743104);
                double secondary = global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<TradingObjects.Trade>(a, 327, 'ĳ') / BaseCapital * 100d, 4);
                string secondaryText = controller.Graphs.Ⴃ<string>(ref secondary, BackTestReport_Summary.ႳႷ(531608571, 7, 0L), 257, 'Ě');
                string numberLabel = global::ႷႷ.ႼႠ.Ⴀ(1376374171, 1, typeof(ChartType));
                string numberText = global::ႷႷ.ႼႠ.GetTradeNum<TradingObjects.Trade>(a, 490, 416).ToString();
                string entryLabel = Informative.Ⴈ(4, 1284041292, null);
                DateTime entryDate = global::ႷႷ.ႼႷ.GetStartDate<TradingObjects.Trade>(a, 967, 960);
                string entryText = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref entryDate, BackTestresult_Example.Ⴀ(1975276928, 19, 2, 10), 49, 121);
                string exitLabel = BackTestReport_Summary.ႳႷ(531601374, 6, 15L);
                // The exit date is formatted by DateTime.ToString with a looked-up format, while
                // the entry date goes through the ႰႷ helper.
                string exitText = a.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276931, 11, 1, 1));
                // The array order sets the text order, each label directly before its value;
                // string.Concat treats any null element as empty.
                return new BackTestReport_ChartDotNet.TagPerPoints(string.Concat(new string[] { primaryLabel, primaryText, secondaryLabel, secondaryText, numberLabel, numberText, entryLabel, entryText, exitLabel, exitText }));
            }

            /// <summary>
            /// Same steps as PrimaryPercent1, with different helper arguments.
            /// </summary>
            internal double PrimaryPercent2(TradingObjects.Trade a)
            {
                return global::ႷႷ.ႼႥ.Round(BackTestReport_Monthly.ႭႤ(BackTestReport_Trades.TagPerCell.ႠႣ<TradingObjects.Trade>(a, 511, 491) / BaseCapital * 100d, '̺', '͜'), 4);
            }

            /// <summary>
            /// Same order as SecondaryPercent1: ratio through ႭႤ, then scaled by 100.
            /// </summary>
            internal double SecondaryPercent2(TradingObjects.Trade a)
            {
                return global::ႷႷ.ႼႥ.Round(BackTestReport_Monthly.ႭႤ(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<TradingObjects.Trade>(a, 667, '˯') / BaseCapital, 'ƈ', 'Ǯ') * 100d, 4);
            }

            /// <summary>
            /// Same ten-part layout as PointTag1, with different label lookups and helper
            /// arguments.
            /// </summary>
            internal BackTestReport_ChartDotNet.TagPerPoints PointTag2(TradingObjects.Trade a)
            {
                string primaryLabel = Informative.Ⴈ(5, 1284039817, null);
                double primary = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<TradingObjects.Trade>(a, 33, 53) / BaseCapital * 100d, 4);
                string primaryText = controller.Graphs.Ⴃ<string>(ref primary, BackTestReport_Summary.ႳႷ(531608573, 1, 9L), 34, '9');
                string secondaryLabel = BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 21, 1061743105);
                double secondary = global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<TradingObjects.Trade>(a, 859, '̯') / BaseCapital * 100d, 4);
                string secondaryText = controller.Graphs.Ⴃ<string>(ref secondary, BackTestReport_Summary.ႳႷ(531608574, 2, 14L), 903, 'Μ');
                string numberLabel = global::ႷႷ.ႼႠ.Ⴀ(1376374174, 4, typeof(BackTestReport_ChartDotNet.s));
                string numberText = global::ႷႷ.ႼႠ.GetTradeNum<TradingObjects.Trade>(a, 948, 1022).ToString();
                string entryLabel = Informative.Ⴈ(7, 1284041295, null);
                DateTime entryDate = global::ႷႷ.ႼႷ.GetStartDate<TradingObjects.Trade>(a, 144, 151);
                string entryText = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref entryDate, BackTestresult_Example.Ⴀ(1975276932, 7, 6, 6), 957, 1013);
                string exitLabel = BackTestReport_Summary.ႳႷ(531601375, 7, 12L);
                string exitText = a.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276938, 11, 8, 15));
                return new BackTestReport_ChartDotNet.TagPerPoints(string.Concat(new string[] { primaryLabel, primaryText, secondaryLabel, secondaryText, numberLabel, numberText, entryLabel, entryText, exitLabel, exitText }));
            }

            /// <summary>
            /// Same steps as PrimaryPercent1, with different helper arguments.
            /// </summary>
            internal double PrimaryPercent3(TradingObjects.Trade a)
            {
                return global::ႷႷ.ႼႥ.Round(BackTestReport_Monthly.ႭႤ(BackTestReport_Trades.TagPerCell.ႠႣ<TradingObjects.Trade>(a, 839, 851) / BaseCapital * 100d, 'β', 'ϔ'), 4);
            }

            /// <summary>
            /// Same order as SecondaryPercent1, with different helper arguments.
            /// </summary>
            internal double SecondaryPercent3(TradingObjects.Trade a)
            {
                return global::ႷႷ.ႼႥ.Round(BackTestReport_Monthly.ႭႤ(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<TradingObjects.Trade>(a, 55, 'C') / BaseCapital, 'a', '\u0007') * 100d, 4);
            }

            /// <summary>
            /// Same ten-part layout as PointTag1 and PointTag2.
            /// </summary>
            internal BackTestReport_ChartDotNet.TagPerPoints PointTag3(TradingObjects.Trade a)
            {
                string primaryLabel = Informative.Ⴈ(0, 1284039820, null);
                double primary = global::ႷႷ.ႼႥ.Round(BackTestReport_Trades.TagPerCell.ႠႣ<TradingObjects.Trade>(a, 886, 866) / BaseCapital * 100d, 4);
                string primaryText = controller.Graphs.Ⴃ<string>(ref primary, BackTestReport_Summary.ႳႷ(531608568, 4, 3L), 161, 'º');
                string secondaryLabel = BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 31, 1061743105);
                double secondary = global::ႷႷ.ႼႥ.Round(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.Ⴓ<TradingObjects.Trade>(a, 778, ';') / BaseCapital * 100d, 4);
                string secondaryText = controller.Graphs.Ⴃ<string>(ref secondary, BackTestReport_Summary.ႳႷ(531608569, 5, 12L), 585, 'ɒ');
                string numberLabel = global::ႷႷ.ႼႠ.Ⴀ(1376374172, 6, typeof(GraphDimensions));
                string numberText = global::ႷႷ.ႼႠ.GetTradeNum<TradingObjects.Trade>(a, 284, 342).ToString();
                string entryLabel = Informative.Ⴈ(7, 1284041295, null);
                DateTime entryDate = global::ႷႷ.ႼႷ.GetStartDate<TradingObjects.Trade>(a, 173, 170);
                string entryText = BackTestReport_AGGREGATE_Daily.ႰႷ<string>(ref entryDate, BackTestresult_Example.Ⴀ(1975276935, 12, 5, 0), 917, 989);
                string exitLabel = BackTestReport_Summary.ႳႷ(531601369, 1, 14L);
                string exitText = a.EndDate.ToString(BackTestresult_Example.Ⴀ(1975276928, 27, 2, 5));
                return new BackTestReport_ChartDotNet.TagPerPoints(string.Concat(new string[] { primaryLabel, primaryText, secondaryLabel, secondaryText, numberLabel, numberText, entryLabel, entryText, exitLabel, exitText }));
            }

            internal static void SetReportTemplate<T0, T1>(T1 a, T0 b, int c, char e)
                where T0 : ReportGeneralTemplate
                where T1 : CompleteReport
            {
                // The template is assigned only when c XOR e equals 79; otherwise the report keeps
                // its current template.
                if ((c ^ e) - 79 == 0)
                {
                    a.MyReportGeneralTemplate = b;
                }
            }

            internal static bool IsNullOrEmptyText<T0>(T0 a, int b, short c)
                where T0 : class
            {
                if ((c ^ b) - 76 == 0)
                {
                    // The cast throws InvalidCastException if a holds a non-string object; null
                    // reaches IsNullOrEmpty and yields true.
                    return string.IsNullOrEmpty((string)(object)a);
                }
                // A mismatched key reports the text as empty, whatever a holds.
                return true;
            }

            internal static ImageList.ImageCollection GetImages<T0>(T0 a, int b, char c)
            {
                if ((c ^ b) - 67 == 0)
                {
                    // ImageList is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
                    return ((ImageList)(object)a).Images;
                }
                // A mismatched key returns null instead of the image collection.
                return null;
            }

            internal static string GetEntryName<T0>(T0 a, int b, char c)
                where T0 : ZipArchiveEntry
            {
                if ((b ^ c) - 123 == 0)
                {
                    // ZipArchiveEntry.Name is only the file-name part of the entry's FullName,
                    // without its folder path.
                    return a.Name;
                }
                // A mismatched key returns null, just like a missing name would.
                return null;
            }

            internal static void SetTitleName<T0, T1>(T0 a, T1 b, short c, char e)
                where T0 : System.Windows.Forms.DataVisualization.Charting.Title
                where T1 : class
            {
                if ((c ^ e) - 78 == 0)
                {
                    // The title's Name changes only when c XOR e equals 78; a non-string b throws
                    // on the cast.
                    a.Name = (string)(object)b;
                }
            }
        }
    }
}
