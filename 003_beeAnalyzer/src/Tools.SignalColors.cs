/*
 * Maps signal types to display colors and short text codes, picks a good, bad or neutral color for
 * a value by its sign, and saves a complete report to a file the user picks. The two signal
 * mappings are plain switches with no shared state. The value colorer fills each empty caller
 * color with a default chosen by a brightness threshold, then compares the value with zero. The
 * saver gets a path from a save dialog and writes the report through gzip and a binary writer; if
 * that throws, it writes a serialized byte array instead.
 */
namespace beeAnalyzer
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using fenviLin;
    using DevComponents.DotNetBar.Metro.ColorTables;

    public partial class Tools
    {
        /// <summary>
        /// Blank and any value not listed both give Color.Empty, so callers can treat "no color"
        /// the same way for both.
        /// </summary>
        public static Color GetColor1BySygnalType(SignalType sygnaltype) => sygnaltype switch
        {
            SignalType.Standby => My.Resources.AggregateComparisonColumns.StandbyCapital,
            SignalType.Long => My.Resources.AggregateComparisonColumns.LongCapital,
            SignalType.Short => Color.Red,
            SignalType.Short_ClosedBeforeTrigger => Color.DarkRed,
            SignalType.Long_ClosedBeforeTrigger => Color.DarkGreen,
            SignalType.PositionOpened => My.Resources.AggregateComparisonColumns.PreviousPositionOpened,
            SignalType.Blank => Color.Empty,
            SignalType.EmergencyStop => Color.Coral,
            _ => Color.Empty,
        };

        /// <summary>
        /// Blank gives an empty string, while an unlisted value gives the "╳" mark, so the two
        /// cases stay distinguishable in text where they are not in color.
        /// </summary>
        public static string GetSynteticStringBySygnalType(SignalType sygnaltype) => sygnaltype switch
        {
            SignalType.Standby => "F",
            SignalType.Long => "B",
            SignalType.Short => "S",
            SignalType.Short_ClosedBeforeTrigger => "SX",
            SignalType.Long_ClosedBeforeTrigger => "BX",
            SignalType.PositionOpened => "G",
            SignalType.Blank => string.Empty,
            SignalType.EmergencyStop => "EMERGENCY",
            _ => "╳",
        };

        /// <summary>
        /// An empty Color for any of the three colors means "use the default" for that role. The
        /// value is compared with VB late-bound operators, so any boxed numeric type works.
        /// </summary>
        public static Color GetColorByValue(object Value, Color YourNeutralColor, Color badColor, Color goodcolor)
        {
            BadColorMethod _BadColorMethod;
            Color AdaptBadColor;
            Color AdaptGoodColor;
            Color AdaptNeutralColor;
            Color ResultColor = Color.Empty;
            MetroColorGeneratorParameters val;
            int recursivecoloradaptivness;

            // A string value never reaches the zero comparison below; it gets a fixed resource
            // color instead.
            if (Value is string) return beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('Ņ', 353);

            _BadColorMethod = BadColorMethod.ZeroIsNeutral;
            AdaptBadColor = badColor;
            AdaptGoodColor = goodcolor;
            AdaptNeutralColor = YourNeutralColor;
            val = ႷႷ.ႼႭ.GetMetroColorGeneratorParameters(967, 'ϲ');
            // The integer from this Luminance call is compared with 127 below: above 127 selects
            // the first default of each pair, otherwise the second.
            recursivecoloradaptivness = BackTestReport_AGGREGATE_GANTT.TagPerInterval.Luminance(beeAnalyzer.My.Resources.Resources.Ⴃ(ref val, '̍', 865), '½', 243);

            // Caller colors win; defaults are applied only to roles passed as Color.Empty, each
            // one independently.
            if (AdaptNeutralColor == Color.Empty)
            {
                AdaptNeutralColor = recursivecoloradaptivness > 127 ? MyNTreeNode_RootSignal.Ⴀ(961, 917) : MyNTreeNode_RootSignal.Ⴀ(255, 172);
            }
            if (AdaptGoodColor == Color.Empty)
            {
                AdaptGoodColor = recursivecoloradaptivness > 127 ? TagPerLegendChart.Ⴗ(780, 794) : TagPerLegendChart.Ⴗ(148, 129);
            }
            if (AdaptBadColor == Color.Empty)
            {
                AdaptBadColor = recursivecoloradaptivness > 127 ? beeAnalyzer.My.MyComputer.Ⴗ(808, 'ͻ') : TagPerLegendChart.Ⴗ(583, 595);
            }

            switch (_BadColorMethod)
            {
                case BadColorMethod.ZeroIsBad:
                    ResultColor = BackTestReport_AGGREGATE_GANTT.ConditionalCompareObjectLessEqual<object, object>(Value, 0, false, 'ŉ', 309) ? AdaptBadColor : AdaptGoodColor;
                    break;
                case BadColorMethod.ZeroIsGood:
                    ResultColor = Operators.ConditionalCompareObjectGreaterEqual(Value, 0, false) ? AdaptGoodColor : AdaptBadColor;
                    break;
                // With ZeroIsNeutral, 5 gives the good color, 0 the neutral color and -3 the bad
                // color.
                case BadColorMethod.ZeroIsNeutral:
                    if (Operators.ConditionalCompareObjectGreaterEqual(Value, 0, false))
                    {
                        // IIf evaluates both color arguments and returns an object, hence the cast
                        // back to Color.
                        ResultColor = (Color)Interaction.IIf(Operators.ConditionalCompareObjectEqual(Value, 0, false), AdaptNeutralColor, AdaptGoodColor);
                    }
                    else
                    {
                        ResultColor = AdaptBadColor;
                    }
                    break;
            }
            return ResultColor;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled. A failure in both write attempts shows a
        /// message and rethrows it wrapped with the original as inner exception.
        /// </summary>
        public static bool SaveCompleteReport(string ProposedName, CompleteReport CompleteReport, string SaveFolder)
        {
            FileDialog fileDialog;
            DialogResult value;

            fileDialog = new SaveFileDialog();
            // A null folder, or one equal to this compared string (case-sensitive), is replaced
            // with a default folder before the dialog opens.
            if (SaveFolder == null || Operators.CompareString(SaveFolder, BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 23, 1061735886), false) == 0)
            {
                SaveFolder = BackTestReport_AGGREGATE_SingleNewMeasure.ႰႨ(347, 336);
            }

            try
            {
                // A folder that cannot be made current only shows a message; the dialog still
                // opens with that folder as its initial directory.
                Directory.SetCurrentDirectory(SaveFolder);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show(BackTestReport_Summary.ႳႳ(5, 1568489700, typeof(BackTestReport_ChartDotNet_SingleNewMeasure.y)));
                ProjectData.ClearProjectError();
            }

            fileDialog.InitialDirectory = SaveFolder;
            fileDialog.FileName = ProposedName;
            fileDialog.Filter = ႷႷ.ႼႠ.Ⴀ(1376381261, 6, typeof(ႷႷ.ႼႤ));
            value = fileDialog.ShowDialog();
            if (value != DialogResult.OK)
            {
                return false;
            }

            string Fname = fileDialog.FileName;
            try
            {
                using FileStream FS = new FileStream(Fname, FileMode.Create);
                using GZipStream GZS = new GZipStream(FS, CompressionMode.Compress, false);
                using BinaryWriter BW = new BinaryWriter(GZS);
                BackTestReport_ChartDotNet.SaveBinaryWriter<BinaryWriter, CompleteReport>(CompleteReport, BW, 624, 560);
            }
            catch (Exception ex3)
            {
                ProjectData.SetProjectError(ex3);
                try
                {
                    byte[] CurrentReportBytes = fenviLin.Tools.SerializzeInByteArray(CompleteReport);
                    // Split('.').Last() takes the text after the final dot, or the whole name when
                    // there is no dot; it is lower-cased before the comparison.
                    string extension = BackTestReport_Summary.ToLower<string>(Fname.Split('.').Last(), 971, 'Ε');
                    string reportExtension = BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.ႤႷ<string>(BackTestReport_Summary.ႳႳ(6, 1568489610, typeof(MostraRichiestaSalvataggioSuReportAperto_ReturnValues)), 643, '˛');
                    if (Operators.CompareString(extension, reportExtension, false) == 0)
                    {
                        // WriteAllBytes with append false overwrites whatever the failed gzip
                        // attempt left in the file.
                        beeAnalyzer.My.MyProject.Computer.FileSystem.WriteAllBytes(Fname, CurrentReportBytes, false);
                    }
                    else
                    {
                        // When the extension does not match, the bytes go to a new name formed by
                        // appending two more strings to the chosen name, and the chosen file keeps
                        // what the failed attempt wrote.
                        beeAnalyzer.My.MyProject.Computer.FileSystem.WriteAllBytes(string.Concat(Fname, BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 2, 1061735530), BackTestReport_Summary.ႳႳ(7, 1568489611, typeof(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.TipoDiAzione)).ToLower()), CurrentReportBytes, false);
                    }
                }
                catch (Exception ex2)
                {
                    ProjectData.SetProjectError(ex2);
                    Exception _error = ex2;
                    MessageBox.Show(string.Concat(Informative.Ⴈ(8, 1284033665, ProposedName), _error.Message));
                    throw new Exception(BackTestReportBase_Aggregate.Ⴓ(null, 286985579, 3), _error);
                }
                // Reached only when the fallback write succeeded; the error from the first attempt
                // is cleared and not reported to the user.
                ProjectData.ClearProjectError();
            }
            return false;
        }
    }
}
