/*
 * Static helpers for an optimizer's user interface. They fill a Nevron 3D surface from a matrix of
 * parameter combinations, find the surface's highest and lowest points, pick red/green/neutral
 * colors by a value's sign, and style Windows Forms charts. They also round-trip objects through
 * BinaryFormatter and extract parameter tokens from script text with a shared regex pattern.
 * SurfaceAssign relies on GetMisureDelGrafico to split the parameters into two plotted axes and a
 * set of fixed filters, and on GetMeasureValue for the height of each point. GetMaxMinValues is
 * meant to run after the surface is filled. No member keeps state between calls; each works only
 * on what it is given.
 */
namespace beeOptimizer
{
    using System;
    using System.Runtime.Serialization;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.IO;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using Nevron.Chart;
    using Nevron.Chart.WinForm;
    using beeScripts;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using System.Threading.Tasks;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    using Microsoft.VisualBasic;
    using fenviLin;
    using Microsoft.VisualBasic.CompilerServices;

    using System.Linq;

    public partial class Tools
    {

        /// <summary>
        /// Rebuilds the surface from scratch. The first two selected parameters give X and Z, the
        /// chosen measure gives Y, and every unselected parameter acts as a filter pinned to its
        /// CurrentSettedValue. Each row of MatriceDellecombinazioni is one combination, and its
        /// column for a parameter is that parameter's index. A row becomes a point only when it
        /// matches every filter.
        /// </summary>
        public static void SurfaceAssign(ref NTriangulatedSurfaceSeries surface, Dictionary<Param, Object_3DTools_Parameters_ComboBox> listparams, OptimizationResult Res, Object_3DTools_Measures_ComboBox RequestedMeasure)
        {
            // The three value lists are cleared first so that the early return below leaves an
            // empty surface instead of the previous data.
            surface.Values.Clear();
            surface.XValues.Clear();
            surface.ZValues.Clear();
            int IndiceMisura_1 = -1, IndiceMisura_2 = -1;
            List<int> IndiciAltriParametri = new List<int>();
            // At least two parameters are needed to have an X and a Z axis; with fewer, the chart
            // is simply left blank.
            if (listparams.Count < 2)
            {
                return;
            }
            //individua e quindi separa gli indici del parametro del grafico dalle misure del grafico
            GetMisureDelGrafico(listparams, ref IndiceMisura_1, ref IndiceMisura_2, ref IndiciAltriParametri);

            //carica valori
            int NumeroCombinazioni = checked(Res.MatriceDellecombinazioni.GetUpperBound(0) - 1);
            int j = 0;
            while (j <= NumeroCombinazioni)
            {
                bool Condizione = true;
                //svolge il ciclo x verificare se la combinazione corrente ha tutti i parametri desiderati
                //dal grafico
                int i = 0;
                // With no unselected parameters the loop body never runs, Condizione stays true,
                // and every row becomes a point.
                int loopTo = checked(IndiciAltriParametri.Count - 1);
                object SelParam;
                for (i = 0;i <= loopTo;i++)
                {
                    KeyValuePair<Param, Object_3DTools_Parameters_ComboBox> dd = listparams.ElementAt(IndiciAltriParametri[i]);
                    SelParam = dd.Value;
                    // The combination passes only if the value in this filter's column equals,
                    // with exact double equality, the value picked for it. For example, with a
                    // filter set to 14 and a row holding 14.0 in that column, the row stays in;
                    // with 15.0 it is dropped for good, since the &= can never set Condizione back
                    // to true.
                    Condizione &= Res.MatriceDellecombinazioni[j, ((Object_3DTools_Parameters_ComboBox) SelParam).index] == ((Object_3DTools_Parameters_ComboBox) SelParam).CurrentSettedValue;
                }

                if (Condizione == true)
                {
                    KeyValuePair<Param, Object_3DTools_Parameters_ComboBox> d1 = listparams.ElementAt(IndiceMisura_1);
                    double valX = Res.MatriceDellecombinazioni[j, d1.Value.index];
                    KeyValuePair<Param, Object_3DTools_Parameters_ComboBox> d2 = listparams.ElementAt(IndiceMisura_2);
                    double valZ = Res.MatriceDellecombinazioni[j, d2.Value.index];
                    // Y is not a matrix column. It is read from the row's backtest result object,
                    // so row j of the matrix and entry j of VettoreRisultati must describe the
                    // same combination.
                    double valY = GetMeasureValue(Res, j, RequestedMeasure.index);

                    // The three lists are appended in step, so index n in Values, XValues and
                    // ZValues is always the same point; GetMaxMinValues depends on this alignment.
                    surface.Values.Add(valY);
                    surface.XValues.Add(valX);
                    surface.ZValues.Add(valZ);


                }

                j = checked(j + 1);
            }
            // When no combination passed the filters, the palette is turned off and tied to the
            // axis scale. Otherwise a fixed 15-step palette is used.
            if (surface.Values.Count == 0)
            {
                surface.PaletteSteps = 0;
                surface.SyncPaletteWithAxisScale = true;
            }
            else
            {
                surface.PaletteSteps = 15;
                surface.SyncPaletteWithAxisScale = false;
            }
        }


        /// <summary>
        /// Walks the parameters in dictionary order. The first selected one becomes IndiceMisura_1
        /// (X), the second becomes IndiceMisura_2 (Z), and any further selected ones are skipped
        /// without being used as axes or filters. Every unselected one is appended to
        /// IndiciAltriParametri. The caller must pass both indices as -1 and an empty list, because
        /// the method only fills slots still at -1 and never clears the list.
        /// </summary>
        public static void GetMisureDelGrafico(Dictionary<Param, Object_3DTools_Parameters_ComboBox> listparams, ref int IndiceMisura_1, ref int IndiceMisura_2, ref List<int> IndiciAltriParametri)
        {
            //seleziona misure e parametri del grafico
            int i = 0;
            int loopTo = checked(listparams.Count - 1);
            for (i = 0;i <= loopTo;i++)
            {
                var Param = listparams.ElementAt(i);
                if (Param.Value.IsSelected == true)
                {
                    // The -1 sentinel is what tells an axis slot is still free. For example, with
                    // selections [false, true, true, false], X = 1, Z = 2 and the filter list is
                    // [0, 3].
                    if (IndiceMisura_1 == -1)
                    {
                        IndiceMisura_1 = i;
                    }
                    else if (IndiceMisura_2 == -1)
                    {
                        IndiceMisura_2 = i;
                    }
                }
                else
                {
                    IndiciAltriParametri.Add(i);
                }
            }
        }

        /// <summary>
        /// Maps a measure index to one statistic of the backtest result at row indiceRiga. The
        /// statistic is the first element of the matching result array. If the row holds an object
        /// of another type, or the index is outside 0 to 22, the method returns 0.
        /// </summary>
        public static double GetMeasureValue(OptimizationResult OpR, int indiceRiga, int indiceMisura)
        {
            double Measure = default;

            object oggettoRes = OpR.VettoreRisultati[indiceRiga];
            if (oggettoRes is BackTestResultsOptimizzer)
            {
                Measure = 0.0D;

                // Combination numbers are stored from zero but shown from one. For example,
                // _NumeroCombinazione 4 gives a measure of 5.
                double combinazione = checked(((BackTestResultsOptimizzer)oggettoRes)._NumeroCombinazione + 1);

                switch (indiceMisura)
                {
                    // Index 0 plots the combination number itself rather than a backtest
                    // statistic. The remaining cases must keep the same order as the measure list
                    // that supplies RequestedMeasure.index.
                    case 0:
                        {
                            Measure = combinazione;
                            break;
                        }

                    case 1:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._001_1_TotalNetProfit[0];
                            break;
                        }

                    case 2:
                        {
                            Measure = ((BackTestResultsOptimizzer)oggettoRes)._005_1_TotalOpenedTrade[0];
                            break;
                        }

                    case 3:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._506_1_PercentProfitable[0];
                            break;
                        }

                    case (4):
                        {
                            Measure = ((BackTestResultsOptimizzer)oggettoRes)._018_1_MaxIntradayDrowdown[0];
                            break;
                        }

                    case 5:
                        {
                            Measure = ((BackTestResultsOptimizzer)oggettoRes)._022_1_ReturnOnAccount[0];
                            break;
                        }

                    case 6:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._019_1_ProfictFactor[0];
                            break;
                        }

                    case 7:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._501_1_LargestWinningTrade[0];

                            break;
                        }

                    case 8:
                        {
                            Measure = ((BackTestResultsOptimizzer)oggettoRes)._508_1_LargestLosingTrade[0];
                            break;
                        }

                    case 9:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._003_1_GrossProfit[0];
                            break;
                        }

                    case 10:
                        {
                            Measure = ((BackTestResultsOptimizzer)oggettoRes)._004_1_GrossLoss[0];
                            break;
                        }

                    case 11:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._500_1_NumberWinningTrade[0];
                            break;
                        }

                    case 12:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._500_2_NumberLosingTrade[0];
                            break;
                        }

                    case 13:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._502_1_AverageWinningTrade[0];

                            break;
                        }

                    case 14:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._502_2_AveragLoosingTrade[0];
                            break;
                        }

                    case 15:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._503_1_RatioAvgWinAvgLoss[0];
                            break;
                        }

                    case 16:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._510_1_AverageTrade[0];
                            break;
                        }

                    case 17:
                        {
                            Measure = ((BackTestResultsOptimizzer)oggettoRes)._504_2_MaxConsecutiveWinner[0];
                            break;
                        }

                    case 18:
                        {
                            Measure = ((BackTestResultsOptimizzer)oggettoRes)._511_2_MaxConsecutiveLosers[0];
                            break;
                        }

                    case 19:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._505_1_AvgNumBarsInWinners[0];
                            break;
                        }

                    case 20:
                        {
                            Measure = ((BackTestResultsOptimizzer)oggettoRes)._512_1_AvgNumBarsInLosers[0];
                            break;
                        }

                    case 21:
                        {
                            Measure = ((BackTestResultsOptimizzer)oggettoRes)._020_1_MaxNumContractHeld[0];
                            break;
                        }

                    case 22:
                        {
                            Measure = (oggettoRes as BackTestResultsOptimizzer)._021_3_AccountSizeRequired[0];
                            break;
                        }
                }
            }

            return Measure;
        }


        /// <summary>
        /// Scans the surface's Y values once and reports the lowest and highest points, together
        /// with their X and Z. With no points, every ref argument keeps the value the caller passed
        /// in, so callers should start them at sensible defaults.
        /// </summary>
        public static void GetMaxMinValues(ref NTriangulatedSurfaceSeries _surface, ref double Min_X, ref double Min_y, ref double Min_z, ref double Max_X, ref double Max_y, ref double Max_z)
        {
            int numeropunti = _surface.Values.Count;
            if (numeropunti >= 1)
            {
                // The starting bounds are the extreme doubles, so the first point always replaces
                // both. A surface with a single point reports that point as both min and max.
                double Min = double.MaxValue;
                double Max = double.MinValue;
                int IndMIN = 0;
                int IndMAX = 0;
                double val;
                // valori di Y


                int loopTo = checked(numeropunti - 1);
                for (int i = 0;i <= loopTo;i++)
                {
                    val = Conversions.ToDouble(_surface.Values[i]);
                    // The comparisons are strict, so on ties the earliest point wins. For example,
                    // Y values [3, 1, 5, 1] give Min 1 at index 1 and Max 5 at index 2.
                    if (val < Min)
                    {
                        Min = val;
                        IndMIN = i;
                    }

                    if (val > Max)
                    {
                        Max = val;
                        IndMAX = i;
                    }
                }

                Min_y = Min;
                // X and Z are read at the index of the extreme Y. This only works because
                // SurfaceAssign fills the three lists in step.
                Min_X = Conversions.ToDouble(_surface.XValues[IndMIN]);
                Min_z = Conversions.ToDouble(_surface.ZValues[IndMIN]);
                Max_y = Max;
                Max_X = Conversions.ToDouble(_surface.XValues[IndMAX]);
                Max_z = Conversions.ToDouble(_surface.ZValues[IndMAX]);
            }
        }


        /// <summary>
        /// Draws a semi-transparent cross in the given color on a 21x21 transparent ARGB bitmap.
        /// The alpha is fixed at 125 and the color's own alpha is ignored. The returned bitmap
        /// belongs to the caller, who has to dispose it.
        /// </summary>
        public static Bitmap GetWatermarkBitmap(Color myColor)
        {
            var WatermarkImage = new Bitmap(21, 21, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            var WatermarkImageGrph = Graphics.FromImage(WatermarkImage);
            using (var WatermarkLogoBrush = new SolidBrush(Color.FromArgb(125, myColor.R, myColor.G, myColor.B)) as Brush)
            {
                // The polygon is computed on a 20x20 rectangle inside the 21-pixel image, which
                // leaves the last row and column empty.
                WatermarkImageGrph.FillPolygon(WatermarkLogoBrush, GetPolygonPoints(new RectangleF(0f, 0f, 20f, 20f)));
                WatermarkLogoBrush.Dispose();
            }

            WatermarkImageGrph.Dispose();
            return WatermarkImage;
        }

        /// <summary>
        /// Returns the 12 corners of a plus-shaped outline whose arms are one third of the
        /// rectangle's width and height. The points go clockwise from the top-left of the upper
        /// arm. For the rectangle 0,0,20,20 the cut lines fall at about 6.67 and 13.33, so the
        /// first points are (6.67,0), (13.33,0) and (13.33,6.67), then (20,6.67), and so on.
        /// </summary>
        public static PointF[] GetPolygonPoints(RectangleF rect)
        {
            float lLeftX = rect.X + 1f / 3f * rect.Width;
            float lRightX = rect.X + 2f / 3f * rect.Width;
            float lTopY = rect.Y + 1f / 3f * rect.Height;
            float lBottomY = rect.Y + 2f / 3f * rect.Height;
            return new[] { new PointF(lLeftX, rect.Y), new PointF(lRightX, rect.Y), new PointF(lRightX, lTopY), new PointF(rect.Right, lTopY), new PointF(rect.Right, lBottomY), new PointF(lRightX, lBottomY), new PointF(lRightX, rect.Bottom), new PointF(lLeftX, rect.Bottom), new PointF(lLeftX, lBottomY), new PointF(rect.X, lBottomY), new PointF(rect.X, lTopY), new PointF(lLeftX, lTopY) };
        }


        /// <summary>
        /// Deep-copies an object graph by serializing it to an in-memory stream and reading it
        /// back. Every object reachable from obj must be serializable, otherwise Serialize throws.
        /// </summary>
        public static T Clone<T>(T obj) where T : class, ISerializable
        {
            var _clone = default(T);
            var bf = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                // Rewinds the stream to the start; without this, Deserialize would begin at the
                // end of the written data and fail.
                ms.Position = 0L;
                _clone = (T)bf.Deserialize(ms);
            }

            return _clone;
        }

        /// <summary>
        /// Reverses SerializzeInByteArray. If the bytes hold a different type, the cast to T throws
        /// InvalidCastException.
        /// </summary>
        public static T DeSerializzeFromByteArray<T>(byte[] obj) where T : class, ISerializable
        {
            var _des = default(T);
            var bf = new BinaryFormatter();
            using (var ms = new MemoryStream(obj))
                _des = (T)bf.Deserialize(ms);
            return _des;
        }

        public static byte[] SerializzeInByteArray<T>(T obj) where T : class, ISerializable
        {
            var bf = new BinaryFormatter();
            using (Stream ms = new MemoryStream())
            {
                bf.Serialize(ms as MemoryStream, obj);
                // ToArray copies the whole buffer whatever the stream position, so no rewind is
                // needed here.
                return ((MemoryStream)ms).ToArray();
            }
        }


        /// <summary>
        /// Returns the raw matches so callers also get positions and groups.
        /// FindListOfParamInScript keeps only the matched text.
        /// </summary>
        public static MatchCollection GetMatchCollectionListOfParamInScript(string Script)
        {
            return Regex.Matches(Script, CostStorageClass.MatchParameters);
        }

        /// <summary>
        /// Returns the matched text in the order it appears in the script, keeping duplicates. When
        /// nothing matches it returns a new empty list rather than null.
        /// </summary>
        public static List<string> FindListOfParamInScript(string Script)
        {
            MatchCollection Matches;
            Matches = Regex.Matches(Script, CostStorageClass.MatchParameters);
            if (Matches.Count != 0)
            {
                List<string> ListofMatches = new List<string>();
                int i, CC = checked(Matches.Count - 1);
                int loopTo = CC;
                for (i = 0;i <= loopTo;i++)
                {
                    ListofMatches.Add(Matches[i].Value);
                }

                return ListofMatches;
            }

            return new List<string>();
        }

        /// <summary>
        /// Two matching halves of manual ISerializable support. GetObjectDataHelper writes each
        /// field under its name, and ISerializzableCostructorHelper reads the same names back into
        /// a new instance. Both use GetMembers on the runtime type, so the keys written and the
        /// keys read always agree.
        /// </summary>
        public struct SerializzationHelpers
        {
            public static void GetObjectDataHelper<T>(SerializationInfo info, StreamingContext context, T obj)
            {

                // obj.GetType() is used instead of typeof(T), so fields declared on a derived
                // class are included even when T is a base type.
                var memebers = GetMembers(obj.GetType());
                var values = FormatterServices.GetObjectData(obj, memebers);

                int i = 0, loopTo = checked(memebers.Length - 1);
                for (i = 0;i <= loopTo;i++)
                    info.AddValue(memebers[i].Name, values[i]);
            }

            public static void ISerializzableCostructorHelper<T>(SerializationInfo info, StreamingContext context, T obj)
            {
                var memebers = GetMembers(obj.GetType());

                // Allocates exactly one slot per member; the -1 + 1 cancels out.
                var values = new object[checked(memebers.Length - 1 + 1)];
                int i = 0, loopTo = checked(memebers.Length - 1);
                for (i = 0;i <= loopTo;i++)
                {
                    var m = memebers[i];
                    // this wont recurse cause it will skip the delegate.
                    if (m.MemberType == MemberTypes.Field)
                        values[i] = info.GetValue(m.Name, (m as FieldInfo).FieldType); // getting the typed field value.
                }

                // Writes all values into obj in the same order as memebers, which fills an
                // instance that the serialization constructor has already created.
                FormatterServices.PopulateObjectMembers(obj, memebers, values);
            }

            /// <summary>
            /// Narrows the serializable members to plain fields and drops any field whose type is a
            /// delegate, such as event backing fields. Handlers attached to the object are
            /// therefore neither written nor restored. The order comes from
            /// FormatterServices.GetSerializableMembers.
            /// </summary>
            private static MemberInfo[] GetMembers(Type type)
            {
                ArrayList members = new ArrayList();
                MemberInfo[] ret = FormatterServices.GetSerializableMembers(type);
                int i = 0, loopTo = checked(ret.Length - 1);
                for (i = 0;i <= loopTo;i++)
                {
                    MemberInfo m = ret[i];
                    if (!(m is FieldInfo))

                        // part of a property
                        continue;
                    // is a delegate.skip
                    if (typeof(Delegate).IsAssignableFrom(((FieldInfo)m).FieldType))
                        continue;
                    members.Add(m);
                }

                // return the array of field info.
                return (MemberInfo[])members.ToArray(typeof(MemberInfo));
            }
        }

        /// <summary>
        /// Collects parameter tokens from several scripts, either all of them or only distinct
        /// values. Below a small total size the work runs sequentially and the order of first
        /// appearance is kept; above it the scripts are scanned in parallel and the order is
        /// arbitrary. Unless searchincomment is true, the caller's list is modified in place, with
        /// each script replaced by its text with block comments removed.
        /// </summary>
        public static List<string> FindListOfParamInScripts(List<string> Scripts, bool UniqueResults, bool searchincomment = false)
        {
            var ListofMatches = new List<string>();
            long LunghezzaTotale = 0L;
            // The total length is measured before comments are stripped, so it reflects the
            // original scripts.
            Scripts.ForEach(S => LunghezzaTotale = checked(LunghezzaTotale + S.Length));

            if (searchincomment == false)
            {
                int i, CC = checked(Scripts.Count - 1);
                var commentRegexBlock = new Regex(@"/\*.*?\*/", RegexOptions.Multiline);
                for (i = 0;i <= CC;i++)
                    Scripts[i] = commentRegexBlock.Replace(Scripts[i], "");
            }

            MatchCollection Matches;
            var ConcurrentMatches = new ConcurrentBag<string>();
            // A total of 100 characters or less is cheap enough that starting parallel tasks would
            // cost more than the regex work, so a plain loop is used.
            if (LunghezzaTotale <= 100L)
            {
                foreach (var script in Scripts)
                {
                    Matches = Regex.Matches(script, CostStorageClass.MatchParameters);
                    if (Matches.Count > 0)
                    {
                        int j, Conteggio = checked(Matches.Count - 1);
                        for (j = 0;j <= Conteggio;j++)
                        {
                            if (UniqueResults == true)
                            {
                                // List.Contains is a linear search, so keeping values unique costs
                                // O(n) for each match; this is acceptable only because this branch
                                // handles small inputs.
                                if (ListofMatches.Contains(Matches[j].Value) == false)
                                    ListofMatches.Add(Matches[j].Value);
                            }
                            else
                                ListofMatches.Add(Matches[j].Value);
                        }
                    }
                }
            }
            else
            {
                var po = new ParallelOptions();
                // Runs at most one worker per logical processor.
                po.MaxDegreeOfParallelism = Environment.ProcessorCount;
                //
                Parallel.ForEach(Scripts, po, scrip =>
                {
                    MatchCollection ScriptMatches = Regex.Matches(scrip, CostStorageClass.MatchParameters);
                    if (ScriptMatches.Count == 0)
                        return;
                    int k, Totale = checked(ScriptMatches.Count - 1);
                    for (k = 0;k <= Totale;k++)
                    {
                        if (UniqueResults == true)
                        {
                            // The Contains check and the Add run under one lock, so threads cannot
                            // both add the same value; order is also not preserved on this path.
                            lock (ConcurrentMatches)
                            {
                                // Contains on a ConcurrentBag is the LINQ extension, which
                                // enumerates a snapshot of the bag; the lock keeps that check and
                                // the following Add together.
                                if (ConcurrentMatches.Contains(ScriptMatches[k].Value) == false)
                                    ConcurrentMatches.Add(ScriptMatches[k].Value);
                            }
                        }
                        else
                            ConcurrentMatches.Add(ScriptMatches[k].Value);
                    }
                });
                // Copies the bag into a new list, replacing the empty one created at the start.
                ListofMatches = ConcurrentMatches.ToArray().ToList();

            }

            return ListofMatches;
        }

        /// <summary>
        /// Applies colors from the settings to the chart's background, its first chart area, axes,
        /// grids, cursors, legends, series labels and titles. It also makes axis and chart titles
        /// bold, and gives the first series the signal color. Pass update as false when more
        /// changes follow, so the chart redraws only once.
        /// </summary>
        internal static void ApplyChartSettings(Chart chart, Optimizer_Chart_Settings settings, bool update = true)
        {
            chart.BackColor = settings.BackgroundTop_Color;
            chart.BackSecondaryColor = settings.backgroundBottom_Color;
            chart.BackGradientStyle = GradientStyle.TopBottom;
            chart.ChartAreas[0].BackGradientStyle = GradientStyle.TopBottom;
            if (chart.ChartAreas.Count > 0)
            {
                chart.ChartAreas[0].BackColor = settings.InnerBackgroundTop_color;
                chart.ChartAreas[0].BackSecondaryColor = settings.InnerbackgroundBottom_color;

                chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = settings.Text_color;
                chart.ChartAreas[0].AxisX2.LabelStyle.ForeColor = settings.Text_color;
                chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = settings.Text_color;
                chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = settings.Text_color;

                chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = settings.Text_color;
                chart.ChartAreas[0].AxisX2.MajorTickMark.LineColor = settings.Text_color;
                chart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = settings.Text_color;
                chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = settings.Text_color;

                chart.ChartAreas[0].AxisX.LineColor = settings.Text_color;
                chart.ChartAreas[0].AxisX2.LineColor = settings.Text_color;
                chart.ChartAreas[0].AxisY2.LineColor = settings.Text_color;
                chart.ChartAreas[0].AxisY.LineColor = settings.Text_color;

                chart.ChartAreas[0].AxisX.TitleForeColor = settings.Text_color;
                chart.ChartAreas[0].AxisX2.TitleForeColor = settings.Text_color;
                chart.ChartAreas[0].AxisY2.TitleForeColor = settings.Text_color;
                chart.ChartAreas[0].AxisY.TitleForeColor = settings.Text_color;

                chart.ChartAreas[0].AxisX.MajorGrid.LineColor = settings.Grid_color;
                chart.ChartAreas[0].AxisX2.MajorGrid.LineColor = settings.Grid_color;
                chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = settings.Grid_color;
                chart.ChartAreas[0].AxisY.MajorGrid.LineColor = settings.Grid_color;

                chart.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisX2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                chart.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

                chart.ChartAreas[0].CursorX.LineColor = settings.Text_color;
                chart.ChartAreas[0].CursorY.LineColor = settings.Text_color;

                // Each bold font is built from the current font, so calling the method again keeps
                // the same family and size and stays bold.
                chart.ChartAreas[0].AxisX.TitleFont = new Font(chart.ChartAreas[0].AxisX.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisX2.TitleFont = new Font(chart.ChartAreas[0].AxisX2.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisY2.TitleFont = new Font(chart.ChartAreas[0].AxisY2.TitleFont, FontStyle.Bold);
                chart.ChartAreas[0].AxisY.TitleFont = new Font(chart.ChartAreas[0].AxisY.TitleFont, FontStyle.Bold);
            }

            if (chart.Titles.Count > 0)
            {
                chart.Titles[0].Font = new Font(chart.Titles[0].Font, FontStyle.Bold);
            }

            // This loop covers every chart area, not only the first, and also colors the text of
            // strip lines, such as those added by AddStripLine.
            foreach (var area in chart.ChartAreas)
            {
                foreach (var axis in area.Axes)
                {
                    axis.TitleForeColor = settings.Text_color;
                    axis.LabelStyle.ForeColor = settings.Text_color;
                    foreach (var strip in axis.StripLines)
                        strip.ForeColor = settings.Text_color;
                }
            }

            foreach (var legend in chart.Legends)
            {
                legend.ForeColor = settings.Text_color;
                legend.TitleForeColor = settings.Text_color;
            }

            foreach (var serie in chart.Series)
                serie.LabelForeColor = settings.Text_color;

            foreach (var title in chart.Titles)
                title.ForeColor = settings.Text_color;

            if (chart.Series.Count > 0)
            {
                var FirstSeries = chart.Series[0];
                // IsNothing is an extra check for a null entry in the series collection.
                if (Information.IsNothing(FirstSeries) == false)
                {
                    FirstSeries.Color = settings.SignalSerie_color;
                }
            }

            if (update == true)
            {
                chart.Update();
            }
        }

        /// <summary>
        /// Adds a dashed horizontal or vertical marker to the axis at Value, labelled with Text,
        /// which is also its tooltip. The decimal is converted to double because chart positions
        /// are doubles.
        /// </summary>
        public static void AddStripLine(Color StripLineColor, Axis axis, decimal Value, string Text, int CharDimension = 10, string FontName = "Microsoft Sans Serif")
        {
            StripLine Linea = new StripLine();
            double Valore = Convert.ToDouble(Value);
            Linea.Text = Text;
            Linea.Font = new Font(FontName, CharDimension);
            Linea.ToolTip = Text;
            Linea.BorderColor = StripLineColor;
            Linea.IntervalType = DateTimeIntervalType.Auto;
            Linea.BorderDashStyle = ChartDashStyle.Dash;
            // The Interval is left at its default of 0, so the strip is drawn only once at the
            // offset. The width of 0.01 axis units makes it look like a line rather than a band.
            Linea.IntervalOffset = Valore;
            Linea.StripWidth = 0.01;
            axis.StripLines.Add(Linea);
        }

        /// <summary>
        /// Picks a color from the value's sign. The method is fixed at ZeroIsNeutral, so positive
        /// values give LightGreen, exactly zero gives Black, and negative values give LightCoral.
        /// For example, 12.5 gives LightGreen and -0.01 gives LightCoral. NaN fails both
        /// comparisons and therefore gets the bad color.
        /// </summary>
        public static Color GetColorByValue(double Value)
        {
            BadColorMethod Metodo = BadColorMethod.ZeroIsNeutral;
            Color BadValueColor = Color.LightCoral;
            Color GoodValueColor = Color.LightGreen;
            Color NeutralValueColor = Color.Black;
            Color Risultato = default;
            switch (Metodo)
            {
                case BadColorMethod.ZeroIsBad:
                    {
                        Risultato = Value <= 0d ? BadValueColor : GoodValueColor;
                        break;
                    }

                case BadColorMethod.ZeroIsGood:
                    {
                        Risultato = Value >= 0d ? GoodValueColor : BadValueColor;
                        break;
                    }

                case BadColorMethod.ZeroIsNeutral:
                    {
                        Risultato = Value >= 0d ? (Value == 0d ? NeutralValueColor : GoodValueColor) : BadValueColor;
                        break;
                    }
            }

            return Risultato;
        }

        /// <summary>
        /// Uses the same sign rule as the overload above, but with stronger red and pure green, and
        /// with the caller's color for exactly zero.
        /// </summary>
        public static Color GetColorByValue(double Value, Color YourNeutralColor)
        {
            BadColorMethod Metodo = BadColorMethod.ZeroIsNeutral;
            Color BadValueColor = Color.Red;
            Color GoodValueColor = Color.FromArgb(0, 255, 0);
            Color NeutralValueColor = YourNeutralColor;
            Color Risultato = default;
            switch (Metodo)
            {
                case BadColorMethod.ZeroIsBad:
                    {
                        Risultato = Value <= 0d ? BadValueColor : GoodValueColor;
                        break;
                    }

                case BadColorMethod.ZeroIsGood:
                    {
                        Risultato = Value >= 0d ? GoodValueColor : BadValueColor;
                        break;
                    }

                case BadColorMethod.ZeroIsNeutral:
                    {
                        Risultato = Value >= 0d ? (Value == 0d ? NeutralValueColor : GoodValueColor) : BadValueColor;
                        break;
                    }
            }

            return Risultato;
        }

        /// <summary>
        /// Colors a boxed value by its sign. A string is always gray. Empty color arguments are
        /// replaced with defaults that contrast with the current Metro theme canvas.
        /// </summary>
        public static Color GetColorByValue(object Value, Color YourNeutralColor, Color badColor, Color goodcolor)
        {
            if (Value is string)
            {
                return Color.Gray;
            }

            BadColorMethod Metodo = BadColorMethod.ZeroIsNeutral;
            Color BadValueColor = badColor;
            Color GoodValueColor = goodcolor;
            Color NeutralValueColor = YourNeutralColor;
            // The canvas red channel stands in for brightness: above 127 the canvas is treated as
            // light and darker colors are chosen, otherwise lighter ones. For example, with a
            // canvas red of 240 and an empty good color, the result is Green.
            MetroColorGeneratorParameters MetroParams = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            int CanvasRed = MetroParams.CanvasColor.R;

            if (NeutralValueColor == Color.Empty)
            {
                NeutralValueColor = CanvasRed > 127 ? Color.Black : Color.White;
            }

            if (GoodValueColor == Color.Empty)
            {
                GoodValueColor = CanvasRed > 127 ? Color.Green : Color.LightGreen;
            }

            if (BadValueColor == Color.Empty)
            {
                BadValueColor = CanvasRed > 127 ? Color.Red : Color.LightCoral;
            }

            Color Risultato = default;
            switch (Metodo)
            {
                case BadColorMethod.ZeroIsBad:
                    {
                        // The Visual Basic object comparisons convert Value to a number before
                        // comparing it with 0. This is how boxed ints, doubles and decimals all
                        // reach the same sign rule; strings are handled earlier by the gray
                        // return.
                        Risultato = Operators.ConditionalCompareObjectLessEqual(Value, 0, false) ? BadValueColor : GoodValueColor;
                        break;
                    }

                case BadColorMethod.ZeroIsGood:
                    {
                        Risultato = Operators.ConditionalCompareObjectGreaterEqual(Value, 0, false) ? GoodValueColor : BadValueColor;
                        break;
                    }

                case BadColorMethod.ZeroIsNeutral:
                    {
                        Risultato = Operators.ConditionalCompareObjectGreaterEqual(Value, 0, false) ? (Operators.ConditionalCompareObjectEqual(Value, 0, false) ? NeutralValueColor : GoodValueColor) : BadValueColor;
                        break;
                    }
            }

            return Risultato;
        }

        /// <summary>
        /// The members start at 1, so the default value 0 of this enum matches no named alignment.
        /// </summary>
        public enum TextAlignment : int
        {
            left = 1,
            right = 2,
            center = 3,
        }
    }


}
