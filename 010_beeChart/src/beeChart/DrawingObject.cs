/*
 * Represents one chart drawing object: its anchor coordinates, style and a list of numeric
 * parameters, with a copy constructor, a text dump and a binary save/load pair. SaveBinaryWriter
 * writes a magic number, a version and then every field into a private memory stream, and passes
 * that buffer to LoadSave.Write. ReadBinaryReader gets the buffer back through LoadSave.Read and
 * must read the fields in exactly the order they were written. The date and value fields are
 * marked as optional fields added in later versions.
 */
using System;
using System.Drawing;
using STOCKCHARTXLib;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using calneVo;

namespace beeChart
{
    public class DrawingObject
    {
        public string Key = string.Empty;
        public SelectedObjectType ObjectType = SelectedObjectType.ChartTool_Undefined_None;
        public int X1;
        public double Y1;
        public int X2;
        public double Y2;
        public bool Selectable = true;
        public string Text = string.Empty;
        public ChartFont Font = new ChartFont();
        public int Color = System.Drawing.Color.Empty.ToBgrColor();
        public int LineStyle = 0;
        public int LineWidth = 1;
        public FillStyle FillStyle = FillStyle.Solid;
        public ZOrder ZOrder = ZOrder.ZOrder_Bottom;
        /// <summary>
        /// Each instance owns its own list; the copy constructor appends into it instead of sharing
        /// the source list.
        /// </summary>
        public List<double> Parameters = new List<double>();

        /// <summary>
        /// Left at DateTime.MinValue unless set; saved and restored as raw ticks.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public DateTime X1Date = DateTime.MinValue;
        [OptionalField(VersionAdded = 2)]
        public DateTime X2Date = DateTime.MinValue;

        /// <summary>
        /// Starts as NaN, the same value ProtoBeforeDeserialization restores.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public double Y1Value = double.NaN;
        [OptionalField(VersionAdded = 3)]
        public double Y2Value = double.NaN;

        public DrawingObject()
        {
        }

        /// <summary>
        /// A null rhs leaves every field at its initializer default; a non-null rhs must have a
        /// non-null Parameters list, or AddRange throws.
        /// </summary>
        public DrawingObject(DrawingObject rhs)
        {
            if (rhs == null)
            {
                return;
            }

            Key = rhs.Key;
            ObjectType = rhs.ObjectType;
            X1 = rhs.X1;
            X2 = rhs.X2;
            Y1 = rhs.Y1;
            Y2 = rhs.Y2;
            Selectable = rhs.Selectable;
            Text = rhs.Text;
            // Builds a new ChartFont from rhs.Font rather than sharing the reference.
            Font = new ChartFont(rhs.Font);
            Color = rhs.Color;
            LineStyle = rhs.LineStyle;
            LineWidth = rhs.LineWidth;
            FillStyle = rhs.FillStyle;
            ZOrder = rhs.ZOrder;
            // Copies the doubles into this object's own list, so later edits to either list do not
            // reach the other.
            Parameters.AddRange(rhs.Parameters);

            X1Date = rhs.X1Date;
            X2Date = rhs.X2Date;

            Y1Value = rhs.Y1Value;
            Y2Value = rhs.Y2Value;
        }

        /// <summary>
        /// Emits one name=value line per field; doubles use the invariant culture, dates use the
        /// "u" format, and the integer fields use the current culture.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("Key=").AppendLine(Key);
            sb.Append("ObjectType=").AppendLine(this.ObjectType.ToString());
            sb.Append("X1=").AppendLine(this.X1.ToString());
            sb.Append("Y1=").AppendLine(this.Y1.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append("X2=").AppendLine(this.X2.ToString());
            sb.Append("Y2=").AppendLine(this.Y2.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append("Selectable=").AppendLine(this.Selectable.ToString());
            sb.Append("Text=").AppendLine(this.Text);
            sb.Append("Font=").AppendLine(Font.ToString());
            sb.Append("Color=").AppendLine(this.Color.ToString());
            sb.Append("LineStyle=").AppendLine(this.LineStyle.ToString());
            sb.Append("LineWidth=").AppendLine(this.LineWidth.ToString());
            sb.Append("FillStyle=").AppendLine(this.FillStyle.ToString());
            sb.Append("ZOrder=").AppendLine(this.ZOrder.ToString());
            sb.Append("X1Date=").AppendLine(this.X1Date.ToString("u"));
            sb.Append("X2Date=").AppendLine(this.X2Date.ToString("u"));

            sb.Append("Y1Value=").AppendLine(this.Y1Value.ToString(System.Globalization.CultureInfo.InvariantCulture));

            sb.Append("Y2Value=").AppendLine(this.Y2Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append("Parameters.Count=").AppendLine(Parameters.Count.ToString());
            // Running index for the labels, e.g. two parameters print as Parameters[0]= and
            // Parameters[1]=.
            int i = 0;
            foreach (var item in Parameters)
            {
                sb.Append("Parameters[").Append(i++).Append("]=").AppendLine(item.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// ReadBinaryReader rejects any record that does not start with this value; the version
        /// after it is written but the reader discards it.
        /// </summary>
        private const int MAGIC_NUMBER = 899194345;
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Restores the optional fields to the same sentinels their initializers use.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            X1Date = DateTime.MinValue;
            X2Date = DateTime.MinValue;
            Y1Value = double.NaN;
            Y2Value = double.NaN;
        }

        /// <summary>
        /// Guarantees a non-null Parameters list after a read, whatever LoadSave.ReadObject
        /// returned.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (Parameters == null)
            {
                Parameters = new List<double>();
            }
        }

        /// <summary>
        /// A null writer writes nothing. Fields are buffered in a memory stream so the whole record
        /// reaches LoadSave.Write in one call.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                w.Write(MAGIC_NUMBER);
                w.Write(BINARYWRITER_VERSION);

                // BinaryWriter.Write(string) throws on null, so a null Key is replaced with an
                // empty string; this also changes the object itself.
                if (string.IsNullOrEmpty(Key))
                {
                    Key = string.Empty;
                }
                w.Write(Key);
                w.Write((int)ObjectType);
                w.Write(X1);
                w.Write(Y1);
                w.Write(X2);
                w.Write(Y2);
                w.Write(Selectable);
                if (string.IsNullOrEmpty(Text))
                {
                    Text = string.Empty;
                }
                w.Write(Text);
                SerializationSupport.Write(w, Font);
                w.Write(Color);
                w.Write(LineStyle);
                w.Write(LineWidth);
                w.Write((int)FillStyle);
                w.Write((int)ZOrder);
                LoadSave.WriteObject(w, Parameters);

                // Only the ticks are stored, so the DateTimeKind is lost; the reader rebuilds
                // these with new DateTime(ticks), which has Unspecified kind.
                w.Write(X1Date.Ticks);
                w.Write(X2Date.Ticks);

                w.Write(Y1Value);
                w.Write(Y2Value);

                // Runs inside the using blocks, while the memory stream still holds every field
                // written above.
                LoadSave.Write(bw, ms);
            }
        }

        /// <summary>
        /// Returns null for a null reader or a record whose first integer is not MAGIC_NUMBER.
        /// </summary>
        internal static DrawingObject ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            using (var ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // Rewinds the buffer so reading starts at the magic number.
                ms.Seek(0, SeekOrigin.Begin);
                using (var r = new BinaryReader(ms))
                {
                    var magicNumber = r.ReadInt32();
                    if (magicNumber != MAGIC_NUMBER)
                    {
                        return null;
                    }
                    // Reads the version only to move past it; every record is parsed with the same
                    // layout.
                    r.ReadInt32();

                    var result = new DrawingObject();
                    result.Key = r.ReadString();
                    // The enum casts are not range-checked, so an unknown stored integer comes
                    // back as an unnamed enum value.
                    result.ObjectType = (SelectedObjectType)r.ReadInt32();
                    result.X1 = r.ReadInt32();
                    result.Y1 = r.ReadDouble();
                    result.X2 = r.ReadInt32();
                    result.Y2 = r.ReadDouble();
                    result.Selectable = r.ReadBoolean();
                    result.Text = r.ReadString();
                    result.Font = SerializationSupport.ReadChartFont(r);
                    result.Color = r.ReadInt32();
                    result.LineStyle = r.ReadInt32();
                    result.LineWidth = r.ReadInt32();
                    result.FillStyle = (FillStyle)r.ReadInt32();
                    result.ZOrder = (ZOrder)r.ReadInt32();
                    result.Parameters = LoadSave.ReadObject<List<double>>(r);

                    result.X1Date = new DateTime(r.ReadInt64());
                    result.X2Date = new DateTime(r.ReadInt64());

                    result.Y1Value = r.ReadDouble();
                    result.Y2Value = r.ReadDouble();

                    // Replaces a null Parameters list with an empty one before the object is
                    // returned.
                    result.ProtoAfterDeserialization();
                    return result;
                }
            }
        }
    }
}
