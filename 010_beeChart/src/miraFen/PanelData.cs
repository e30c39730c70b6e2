/*
 * Holds one chart panel's state (index, two Y values, status) together with its drawing objects
 * and colored areas, and moves that state in and out of a versioned binary record.
 * SaveBinaryWriter writes the fields into a private memory buffer and passes that buffer to
 * LoadSave.Write. ReadBinaryReader reverses this through LoadSave.Read and rebuilds a PanelData,
 * reading only the sections that the stored version contains. A copy constructor duplicates a
 * panel element by element. An internal constructor turns a beeChart.PanelData into this type,
 * mapping each old drawing object's fill style, font, z-order and object type to the StockChartDX
 * equivalents.
 */
using calneVo;
using zalneBex;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace miraFen
{
    public class PanelData
    {
        public int Index;
        public double Y1;
        public double Y2;
        /// <summary>
        /// Status is the last field of the binary record and exists only in version 3 records;
        /// panels read from older records keep the enum's default value.
        /// </summary>
        public ChartPanelStatus Status;
        /// <summary>
        /// Both lists start empty rather than null, so the constructors and the reader can call Add
        /// on them without creating them first.
        /// </summary>
        public List<DrawingObject> DrawingObjects = new List<DrawingObject>();
        public List<ColoredAreaData> ColoredAreas = new List<ColoredAreaData>();

        /// <summary>
        /// Written as the first Int32 of every record; when the reader finds any other value there,
        /// it returns null instead of parsing further.
        /// </summary>
        private const int MAGIC_NUMBER = 271276502;
        /// <summary>
        /// Stamped into every record written here. The reader uses it to decide which trailing
        /// sections exist: colored areas need a version above 1, and Status needs a version above
        /// 2.
        /// </summary>
        private const int BINARYWRITER_VERSION = 3;


        /// <summary>
        /// Runs at the end of ReadBinaryReader and puts back an empty DrawingObjects list if the
        /// field is null at that point.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (DrawingObjects == null)
                DrawingObjects = new List<DrawingObject>();
        }

        public PanelData()
        {
        }

        /// <summary>
        /// A null source leaves every field at its default and both lists empty. Elements are
        /// rebuilt through the DrawingObject and ColoredAreaData copy constructors and added to
        /// this instance's own lists, so adding or removing items on one panel does not change the
        /// other panel's list.
        /// </summary>
        public PanelData(PanelData rhs)
        {
            if (rhs == null)
                return;

            Index = rhs.Index;
            Y1 = rhs.Y1;
            Y2 = rhs.Y2;
            Status = rhs.Status;

            if (rhs.DrawingObjects != null)
            {
                foreach (DrawingObject dobj in rhs.DrawingObjects)
                    DrawingObjects.Add(new DrawingObject(dobj));
            }

            if (rhs.ColoredAreas != null)
            {
                foreach (ColoredAreaData donj in rhs.ColoredAreas)
                    ColoredAreas.Add(new ColoredAreaData(donj));
            }
        }



        #region New Charting Module Conversions

        /// <summary>
        /// Only Index, Y1, Y2 and the drawing objects are taken from the old panel; Status keeps
        /// its default value and ColoredAreas stays empty. Old objects that convert to null are
        /// dropped, so the new list can be shorter than the old one.
        /// </summary>
        internal PanelData(beeChart.PanelData oldData)
        {
            if (oldData == null)
                return;

            Index = oldData.Index;
            Y1 = oldData.Y1;
            Y2 = oldData.Y2;
            if (oldData.DrawingObjects != null)
            {
                foreach (beeChart.DrawingObject dobj in oldData.DrawingObjects)
                {
                    StockChartDX.DrawingObject t = ConvertDrawingObject(dobj);
                    if (t != null)
                        DrawingObjects.Add(t);
                }
            }
        }

        /// <summary>
        /// Geometry, dates, values, text and plain style fields are copied directly, while fill
        /// style, font, z-order and object type go through converters. Old parameters are appended
        /// only when both the old list and the new object's list are non-null; otherwise the new
        /// object ends up without them.
        /// </summary>
        private static StockChartDX.DrawingObject ConvertDrawingObject(beeChart.DrawingObject oldObj)
        {
            if (oldObj == null)
                return null;

            StockChartDX.DrawingObject result = new StockChartDX.DrawingObject()
            {
                Color = oldObj.Color,
                FillStyle = ConvertFillStyle(oldObj.FillStyle),
                Font = ChartTemplate.ConvertChartFont(oldObj.Font),
                Key = oldObj.Key,
                LineStyle = oldObj.LineStyle,
                LineWidth = oldObj.LineWidth,
                Selectable = oldObj.Selectable,
                Text = oldObj.Text,
                X1 = oldObj.X1,
                X2 = oldObj.X2,
                Y1 = oldObj.Y1,
                Y2 = oldObj.Y2,
                X1Date = oldObj.X1Date,
                X2Date = oldObj.X2Date,
                Y1Value = oldObj.Y1Value,
                Y2Value = oldObj.Y2Value,
                ZOrder = ConvertZOrder(oldObj.ZOrder),
                ObjectType = ConvertObjectType(oldObj.ObjectType)
            };

            if (oldObj.Parameters != null)
            {
                if(result.Parameters != null)
                    result.Parameters.AddRange(oldObj.Parameters);
            }

            return result;
        }

        /// <summary>
        /// Only CHART_FILL_NONE becomes transparent; every other old fill style becomes opaque.
        /// </summary>
        private static FillStyle ConvertFillStyle(STOCKCHARTXLib.FillStyle fs)
        {
            if (fs == STOCKCHARTXLib.FillStyle.CHART_FILL_NONE)
                return FillStyle.fsTransparent;
            return FillStyle.fsOpaque;
        }

        /// <summary>
        /// Only CHART_BRING_TOP maps to the front. The raw value -1 and every other value map to
        /// the back, so an old z-order of -1 yields zOrderBack.
        /// </summary>
        private static ZOrder ConvertZOrder(STOCKCHARTXLib.ZOrder z)
        {
            if((int)z == -1)
                return ZOrder.zOrderBack;
            if(z == STOCKCHARTXLib.ZOrder.CHART_BRING_TOP)
                return ZOrder.zOrderFront;
            return ZOrder.zOrderBack;
        }

        /// <summary>
        /// Maps each old object type to the new type of the same kind. Any value not listed here
        /// becomes a horizontal line.
        /// </summary>
        private static ObjectType ConvertObjectType(STOCKCHARTXLib.SelectedObjectType t)
        {
            switch (t)
            {
                case STOCKCHARTXLib.SelectedObjectType.CHART_ANGLES: return ObjectType.CHART_ANGLES;
                case STOCKCHARTXLib.SelectedObjectType.CHART_ANDREWS_PITCH: return ObjectType.CHART_ANDREWS_PITCH;
                case STOCKCHARTXLib.SelectedObjectType.CHART_ARROW: return ObjectType.CHART_ARROW;
                case STOCKCHARTXLib.SelectedObjectType.CHART_ARROW_MARK: return ObjectType.CHART_ARROW_MARK;
                case STOCKCHARTXLib.SelectedObjectType.CHART_BARS_PATTERN: return ObjectType.CHART_BARS_PATTERN;
                case STOCKCHARTXLib.SelectedObjectType.CHART_BET: return ObjectType.CHART_BET;
                // Some kinds, such as buy and sell marks, Fibonacci tools, the Gann fan, plain
                // lines, the rectangle and text, map to ot-prefixed names in the new enum; the
                // rest keep their old names.
                case STOCKCHARTXLib.SelectedObjectType.CHART_BUY: return ObjectType.otBuySymbolObject;
                case STOCKCHARTXLib.SelectedObjectType.CHART_CB: return ObjectType.CHART_CB;
                case STOCKCHARTXLib.SelectedObjectType.CHART_COLORED_AREA: return ObjectType.CHART_COLORED_AREA;
                case STOCKCHARTXLib.SelectedObjectType.CHART_CROSS_MARK: return ObjectType.CHART_CROSS_MARK;
                case STOCKCHARTXLib.SelectedObjectType.CHART_CYCLE_LINES: return ObjectType.CHART_CYCLE_LINES;
                case STOCKCHARTXLib.SelectedObjectType.CHART_DOWN_ARROW: return ObjectType.CHART_DOWN_ARROW;
                case STOCKCHARTXLib.SelectedObjectType.CHART_DOWN_FRACTAL: return ObjectType.CHART_DOWN_FRACTAL;
                case STOCKCHARTXLib.SelectedObjectType.CHART_ENVELOPE: return ObjectType.CHART_ENVELOPE;
                case STOCKCHARTXLib.SelectedObjectType.CHART_FIBO_ARC: return ObjectType.otFibonacciArcs;
                case STOCKCHARTXLib.SelectedObjectType.CHART_FIBO_FAN: return ObjectType.otFibonacciFan;
                case STOCKCHARTXLib.SelectedObjectType.CHART_FIBO_RETRACEMENT: return ObjectType.otFibonacciRetracements;
                case STOCKCHARTXLib.SelectedObjectType.CHART_FIBO_TIME_ZONE: return ObjectType.otFibonacciTimeZones;
                case STOCKCHARTXLib.SelectedObjectType.CHART_GANN_FAN: return ObjectType.otGannFan;
                case STOCKCHARTXLib.SelectedObjectType.CHART_GANN_SQUARE_FIN: return ObjectType.CHART_GANN_SQUARE_FIN;
                case STOCKCHARTXLib.SelectedObjectType.CHART_GANN_SQUARE_MID: return ObjectType.CHART_GANN_SQUARE_MID;
                case STOCKCHARTXLib.SelectedObjectType.CHART_GRAPH_PAPER: return ObjectType.CHART_GRAPH_PAPER;
                case STOCKCHARTXLib.SelectedObjectType.CHART_HORIZONTAL_LINE: return ObjectType.otHorizontalLine;
                case STOCKCHARTXLib.SelectedObjectType.CHART_KLINEPATTERN: return ObjectType.CHART_KLINEPATTERN;
                case STOCKCHARTXLib.SelectedObjectType.CHART_LINEARREGR: return ObjectType.CHART_LINEARREGR;
                case STOCKCHARTXLib.SelectedObjectType.CHART_LINEARREGRSLOPE: return ObjectType.CHART_LINEARREGRSLOPE;
                case STOCKCHARTXLib.SelectedObjectType.CHART_LINE_TOOL: return ObjectType.CHART_LINE_TOOL;
                case STOCKCHARTXLib.SelectedObjectType.CHART_MESSAGE_MARK: return ObjectType.CHART_MESSAGE_MARK;
                case STOCKCHARTXLib.SelectedObjectType.CHART_MOVING_AVERAGE: return ObjectType.CHART_MOVING_AVERAGE;
                case STOCKCHARTXLib.SelectedObjectType.CHART_MULTIPLE_LINE_MARK: return ObjectType.CHART_MULTIPLE_LINE_MARK;
                // CHART_NO_OBJECT is the only case mapped to otUndefined; any value not listed
                // falls through to the horizontal-line default below, not to undefined.
                case STOCKCHARTXLib.SelectedObjectType.CHART_NO_OBJECT: return ObjectType.otUndefined;
                case STOCKCHARTXLib.SelectedObjectType.CHART_PARALLEL_LINES: return ObjectType.CHART_PARALLEL_LINES;
                case STOCKCHARTXLib.SelectedObjectType.CHART_PITCH_FORK: return ObjectType.CHART_PITCH_FORK;
                case STOCKCHARTXLib.SelectedObjectType.CHART_RAY: return ObjectType.CHART_RAY;
                case STOCKCHARTXLib.SelectedObjectType.CHART_RECTANGLE: return ObjectType.otRectangle;
                case STOCKCHARTXLib.SelectedObjectType.CHART_ROTATED_RECTANGLE: return ObjectType.CHART_ROTATED_RECTANGLE;
                case STOCKCHARTXLib.SelectedObjectType.CHART_SAR: return ObjectType.CHART_SAR;
                case STOCKCHARTXLib.SelectedObjectType.CHART_SCHIFF: return ObjectType.CHART_SCHIFF;
                case STOCKCHARTXLib.SelectedObjectType.CHART_SCHIFF_MODIFIED: return ObjectType.CHART_SCHIFF_MODIFIED;
                case STOCKCHARTXLib.SelectedObjectType.CHART_SELL: return ObjectType.otSellSymbolObject;
                case STOCKCHARTXLib.SelectedObjectType.CHART_SPINNING_TOP: return ObjectType.CHART_SPINNING_TOP;
                case STOCKCHARTXLib.SelectedObjectType.CHART_STAR: return ObjectType.CHART_STAR;
                case STOCKCHARTXLib.SelectedObjectType.CHART_SUHINN: return ObjectType.CHART_SUHINN;
                case STOCKCHARTXLib.SelectedObjectType.CHART_TEXT: return ObjectType.otTextArea;
                case STOCKCHARTXLib.SelectedObjectType.CHART_TRANSPARENT_RECTANGLE: return ObjectType.CHART_TRANSPARENT_RECTANGLE;
                case STOCKCHARTXLib.SelectedObjectType.CHART_TREND_LINE: return ObjectType.otTrendLine;
                case STOCKCHARTXLib.SelectedObjectType.CHART_TRIANGLE: return ObjectType.CHART_TRIANGLE;
                case STOCKCHARTXLib.SelectedObjectType.CHART_UP_ARROW: return ObjectType.CHART_UP_ARROW;
                case STOCKCHARTXLib.SelectedObjectType.CHART_UP_FRACTAL: return ObjectType.CHART_UP_FRACTAL;
                case STOCKCHARTXLib.SelectedObjectType.CHART_VERTICAL_LINE: return ObjectType.otVerticalLine;
                case STOCKCHARTXLib.SelectedObjectType.CHART_WAVE_ELLIOTT: return ObjectType.CHART_WAVE_ELLIOTT;
                case STOCKCHARTXLib.SelectedObjectType.CHART_WAVE_ELLIOTT_EXT: return ObjectType.CHART_WAVE_ELLIOTT_EXT;
            }
            return ObjectType.otHorizontalLine;
        }
        #endregion

        /// <summary>
        /// Builds a multi-line dump: one Name=value line for each scalar, then one DOn line for
        /// each drawing object, numbered from 0 (DO0, DO1, and so on). Colored areas are not
        /// listed. The Y values use eight decimals in the current culture, so 1.5 prints as
        /// 1.50000000.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("Index=").AppendLine(Index.ToString());
            s.Append("Y1=").AppendLine(Y1.ToString("F8"));
            s.Append("Y2=").AppendLine(Y2.ToString("F8"));
            s.Append("Status=").AppendLine(Status.ToString());
            s.Append("DrawingObjects.Count=").AppendLine(DrawingObjects.Count.ToString());
            int j = 0;
            foreach (DrawingObject dobj in DrawingObjects)
                s.Append("DO").Append(j ++).Append('=').AppendLine(dobj.ToString());
            return s.ToString();
        }

        /// <summary>
        /// A null writer writes nothing. The record is built in a MemoryStream and handed whole to
        /// LoadSave.Write, and ReadBinaryReader gets it back with LoadSave.Read. The field order
        /// here must match the read order exactly, or every later field is misread.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bwgz = new BinaryWriter(ms))
            {
                bwgz.Write(MAGIC_NUMBER);
                bwgz.Write(BINARYWRITER_VERSION);
                bwgz.Write(Index);
                bwgz.Write(Y1);
                bwgz.Write(Y2);
                // A null list is written as count 0, so the reader finds an empty section and its
                // loop runs zero times.
                int n = 0;
                if (DrawingObjects != null)
                    n = DrawingObjects.Count;
                bwgz.Write(n);
                if (n > 0)
                {
                    foreach (DrawingObject dobj in DrawingObjects)
                        DrawingObjectSerializationSupport.Write(bwgz, dobj);
                }

                n = 0;
                if (ColoredAreas != null)
                    n = ColoredAreas.Count;
                bwgz.Write(n);
                if (n > 0)
                {
                    // Each colored area writes itself; the reader must read it back with
                    // ColoredAreaData.ReadColoredArea, in the same order.
                    foreach (ColoredAreaData dobj in ColoredAreas)
                        dobj.SaveBinaryWriter(bwgz);
                }

                // Status is the final field, matching the reader, which reads it only after the
                // colored areas and only when the version is above 2.
                bwgz.Write((int)Status);

                LoadSave.Write(bw, ms);
            }
        }

        /// <summary>
        /// Returns null for a null reader or for a record whose first Int32 is not MAGIC_NUMBER.
        /// Otherwise it returns a panel whose optional sections depend on the stored version.
        /// </summary>
        internal static PanelData ReadBinaryReader(BinaryReader br)
        {
            if(br == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br,ms);

                // Rewinds to offset 0, so parsing starts at the magic number whatever position
                // LoadSave.Read left the buffer at.
                ms.Seek(0L, SeekOrigin.Begin);

                using (BinaryReader brgz = new BinaryReader(ms))
                {
                    int v = brgz.ReadInt32();
                    if(v != MAGIC_NUMBER)
                        return null;

                    // The version selects the optional sections. A version 1 record ends after the
                    // drawing objects, version 2 adds colored areas, and version 3, which
                    // SaveBinaryWriter writes, adds Status. A version 1 panel therefore has empty
                    // ColoredAreas and the default Status.
                    int version = brgz.ReadInt32();
                
                    var pd = new PanelData()
                    {
                        Index = brgz.ReadInt32(),
                        Y1 = brgz.ReadDouble(),
                        Y2 = brgz.ReadDouble(),
                    };

                    int n = brgz.ReadInt32();
                    for (int i = 0; i < n; i ++ )
                    {
                        var dobj = DrawingObjectSerializationSupport.ReadDrawingObject(brgz);
                        // Objects that the support reader returns as null are skipped, but the
                        // loop still runs n times, so the count read above sets how many reads
                        // happen.
                        if (dobj != null)
                            pd.DrawingObjects.Add(dobj);
                    }

                    if(version > 1)
                    {
                        n = brgz.ReadInt32();
                        for (int i = 0; i < n; i++)
                        {
                            var dobj = ColoredAreaData.ReadColoredArea(brgz);
                            if (dobj != null)
                                pd.ColoredAreas.Add(dobj);
                        }
                    }

                    if (version > 2)
                    {
                        // Cast straight back from the Int32 that SaveBinaryWriter wrote with
                        // (int)Status.
                        pd.Status = (ChartPanelStatus)brgz.ReadInt32();
                    }

                    pd.ProtoAfterDeserialization();

                    return pd;
                }
            }
        }
    }
}
